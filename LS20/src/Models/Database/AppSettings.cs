/*
 * Holds one row of the "settings" table: login and password limits, report and recipe folders, the
 * recipe file to load, stirring speed limits, theme and whether users may enter audit trail logs;
 * CreateDefault supplies starting values for a new row.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace LS20.Models.Database
{
    [Table("settings")]
    public class AppSettings
    {
        public bool AllowUsersToEnterAuditTrailLogs { get; set; }
        public int AppSettingsId { get; set; }
        public bool ComplexityRequired { get; set; }
        public string ConnectionString { get; set; }
        public string LoadedRecipe { get; set; }
        public int LockoutDuration { get; set; }
        public int LogOutTime { get; set; }
        public int MaxFailedLoginAttempts { get; set; }
        public int MaxPasswordAge { get; set; }
        public int MinPasswordLength { get; set; }
        public string RecipeDirectory { get; set; }
        public string ReportDirectory { get; set; }
        public int StirSpeedLowerLimit { get; set; }
        public int StirSpeedUpperLimit { get; set; }
        public string ThemeColor { get; set; }
        public bool UsersEnabled { get; set; }

        /// <summary>
        /// Members left out of the initializer keep their type defaults, so AppSettingsId,
        /// LockoutDuration and MaxFailedLoginAttempts come back as 0; the folder paths are
        /// relative, so they resolve against the process working directory.
        /// </summary>
        public static AppSettings CreateDefault()
        {
            return new AppSettings
            {
                ConnectionString = string.Empty,
                ReportDirectory = ".\\Reports\\",
                RecipeDirectory = ".\\Recipes\\",
                UsersEnabled = false,
                LoadedRecipe = "Basic.rcp",
                MaxPasswordAge = 90,
                MinPasswordLength = 1,
                ComplexityRequired = false,
                LogOutTime = 5,
                StirSpeedUpperLimit = 50,
                StirSpeedLowerLimit = 0,
                AllowUsersToEnterAuditTrailLogs = true,
                ThemeColor = "Light"
            };
        }
    }
}
