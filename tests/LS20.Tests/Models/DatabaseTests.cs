/*
 * Checks the data layer against the store that LsDatabase opens: opening, migrating and reopening
 * it, saving users, settings and reports, user password handling, and writing and reading recipe
 * files. Each database test writes through one context, disposes it, and checks through a second
 * one, so values must have reached storage rather than only living in tracked entities. The
 * Database collection keeps those tests from running in parallel, because they share one store and
 * each resets it with Open(true).
 */
using System;
using System.IO;
using System.Linq;
using LS20.Enums;
using LS20.Models.Database;
using LS20.Models.Recipe;
using LS20.Models.Report;
using LS20.Models.Users;
using LS20.ViewModels.Users;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace LS20.Tests.Models
{
    /// <summary>The database where LsDatabase keeps it; these tests run one at a time.</summary>
    [CollectionDefinition("Database", DisableParallelization = true)]
    public class DatabaseCollection
    {
    }

    /// <summary>
    /// Joining the Database collection serialises this class with the other classes in it, since
    /// each test resets the shared store with Open(true).
    /// </summary>
    [Collection("Database")]
    public class DatabaseTests
    {
        [Fact]
        public void OpenMigratesANewDatabaseAndKeepsWhatWasSaved()
        {
            // Open(true) is expected to return a fully migrated store holding only seeded
            // settings: no pending migrations, ThemeColor at "Light", and no users, as the
            // Assert.Single after reopening confirms.
            using (var database = LsDatabase.Open(true))
            {
                Assert.NotNull(database);
                Assert.Empty(database.Database.GetPendingMigrations());
                Assert.Equal("Light", database.AppSettings.ThemeColor);
                database.AppSettings.LogOutTime = 17;
                database.Users.Add(new User("Ada", "Lovelace", "secret", "ada", DateTime.Now, UserLevels.Admin));
                database.SaveChanges();
            }

            // Open() without the flag keeps existing data, so the log-out time of 17 and the one
            // user saved above must come back.
            using (var reopened = LsDatabase.Open())
            {
                Assert.Equal(17, reopened.AppSettings.LogOutTime);
                Assert.Equal("ada", Assert.Single(reopened.Users).Username);
            }
        }

        [Fact]
        public void ReportDataIsLoadedLazilyInANewContext()
        {
            // The generated key is read after SaveChanges fills it in, then used to find the same
            // row through the second context.
            int id;
            using (var database = LsDatabase.Open(true))
            {
                // ReportType and TestResult are stored as int, hence the casts; ChannelSizes is
                // plain text that must come back unchanged.
                var report = new Report
                {
                    Name = "Run 7",
                    GeneratedOn = new DateTime(2026, 2, 3),
                    ReportType = (int)ReportType.SensorResolutionTest,
                    ReportData = new ReportData { ChannelSizes = "[1.0,2.0]", Samples = 3, TestResult = (int)TestResults.Passed },
                };
                database.Reports.Add(report);
                database.SaveChanges();
                id = report.ReportId;
            }

            using (var reopened = LsDatabase.Open())
            {
                // No Include is used, so report.ReportData below can only be filled by lazy
                // loading through the new context.
                var report = reopened.Reports.Single(r => r.ReportId == id);
                Assert.Equal("Run 7", report.Name);
                Assert.Equal(3, report.ReportData.Samples);
                Assert.Equal("[1.0,2.0]", report.ReportData.ChannelSizes);
                Assert.Equal(TestResults.Passed, (TestResults)report.ReportData.TestResult);
            }
        }
    }

    /// <summary>
    /// These tests need no database: they work on the User object alone.
    /// </summary>
    public class UserTests
    {
        [Fact]
        public void PasswordVerifiesAndOtherPasswordsAreRefused()
        {
            var user = new User("Ada", "Lovelace", "s3cret!", "ada", DateTime.Now, UserLevels.User);

            // The stored Password must differ from the plain text, yet PasswordIsValid still
            // matches it and refuses an input one character shorter.
            Assert.NotEqual("s3cret!", user.Password);
            Assert.True(user.PasswordIsValid("s3cret!"));
            Assert.False(user.PasswordIsValid("s3cret"));
            // A password set empty is accepted when checked as empty, as for a built-in Service
            // account.
            Assert.True(new User("Built", "In", string.Empty, "builtin", DateTime.Now, UserLevels.Service).PasswordIsValid(string.Empty));
        }

        [Theory]
        [InlineData(ChangePasswordViewModel.PasswordChangeReason.AdminChanged, true)]
        [InlineData(ChangePasswordViewModel.PasswordChangeReason.UserChanged, false)]
        [InlineData(ChangePasswordViewModel.PasswordChangeReason.Expired, false)]
        public void ChangedPasswordIsDatedByWhoChangedIt(ChangePasswordViewModel.PasswordChangeReason reason, bool mustChangeAgain)
        {
            // The password date starts 100 days back so either branch shows: an admin change sets
            // PasswordDate to DateTime.MinValue, read here as must change again, while a user or
            // expiry change sets it to now, within a minute.
            var user = new User("Ada", "Lovelace", "old", "ada", DateTime.Now.AddDays(-100), UserLevels.User);

            user.ChangePassword("new", reason);

            Assert.True(user.PasswordIsValid("new"));
            Assert.False(user.PasswordIsValid("old"));
            Assert.Equal(mustChangeAgain, user.PasswordDate == DateTime.MinValue);
            Assert.Equal(!mustChangeAgain, DateTime.Now - user.PasswordDate < TimeSpan.FromMinutes(1));
        }
    }

    public class RecipeFileTests
    {
        [Fact]
        public async System.Threading.Tasks.Task SavedRecipeParsesBackWithItsValues()
        {
            var recipe = new Recipe();
            recipe.SetDefaultValues();
            recipe.DisplayName = "Water";
            recipe.Samples = 4;
            recipe.Volume = 7;
            recipe.ThresholdMax3 = 250.5;
            recipe.Label2Requirement = RequirementOptions.Required;
            recipe.Label2Label = "Lot";
            // A fresh GUID file name keeps runs from reading each other's recipe.
            var file = new FileInfo(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".rcp"));

            await recipe.SaveFile(file);
            var parsed = new Recipe();
            parsed.ParseFile(file);

            // CompareTo returning 0 means the compared fields survived the round trip; the two
            // asserts after it check an enum and a fractional value directly.
            Assert.Equal(0, recipe.CompareTo(parsed));
            Assert.Equal(RequirementOptions.Required, parsed.Label2Requirement);
            Assert.Equal(250.5, parsed.ThresholdMax3);
        }

        [Fact]
        public void RequirementsStoredByNumberAndMissingKeysTakeTheirDefaults()
        {
            var file = new FileInfo(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".rcp"));
            // Keys are written in brackets before "=": Label1Requirement is given by its number 2
            // and must map to Required, Label3Requirement by its name.
            File.WriteAllLines(file.FullName, new[] { "[SAMPLES]=2", "[Label1Requirement]=2", "[Label3Requirement]=NotAvailable" });

            var recipe = new Recipe();
            recipe.ParseFile(file);

            Assert.Equal(2, recipe.Samples);
            Assert.Equal(RequirementOptions.Required, recipe.Label1Requirement);
            Assert.Equal(RequirementOptions.NotAvailable, recipe.Label3Requirement);
            // Average and Label4Label are absent from the file, so they must end at true and
            // "Custom 1".
            Assert.True(recipe.Average);
            Assert.Equal("Custom 1", recipe.Label4Label);
        }
    }
}
