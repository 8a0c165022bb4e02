/*
 * Defines an Entity Framework Core schema migration. Up renames the Users lock-time column to
 * UserUnlockTime and adds two non-nullable integer lockout columns to the settings table. Down
 * undoes those steps in reverse order. BuildTargetModel records the whole model as it stands after
 * Up, and EF Core compares it with the next model change to work out what the following migration
 * has to alter.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using LS20.Models.Database;

namespace LS20.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to LsDatabase, so migration tooling only
    /// applies it for that context. The Migration attribute's id sets its place in the ordered
    /// migration list, and that id is what gets recorded once the migration has been applied.
    /// </summary>
    [DbContext(typeof(LsDatabase))]
    [Migration("20210402232052_AddLockoutSettings")]
    public class AddLockoutSettings : Migration
    {
        /// <summary>
        /// The rename keeps the column's existing values and does not convert them. Rows that held
        /// a lock time keep that same DateTime under the new name. The new columns are
        /// non-nullable, so a default is needed to fill rows that already exist; for example, the
        /// existing settings row gets 0 in both LockoutDuration and MaxFailedLoginAttempts.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Rename the lock out time column
            migrationBuilder.RenameColumn(name: "AccountLockedOn", table: "Users", newName: "UserUnlockTime");

            // Add the lockout duration setting
            migrationBuilder.AddColumn<int>(name: "LockoutDuration",
                                            table: "settings",
                                            nullable: false,
                                            defaultValue: 0);

            // Add the max failed login attempts setting
            migrationBuilder.AddColumn<int>(name: "MaxFailedLoginAttempts",
                                            table: "settings",
                                            nullable: false,
                                            defaultValue: 0);
        }

        /// <summary>
        /// Dropping the two columns discards their stored values, so running Up again resets them
        /// to 0. The rename runs last so the steps mirror Up in reverse order.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Remove the lockout duration setting.
            migrationBuilder.DropColumn(name: "LockoutDuration",
                                        table: "settings");

            // Remove the max failed login attempts setting.
            migrationBuilder.DropColumn(name: "MaxFailedLoginAttempts",
                                        table: "settings");

            // Rename the lock out time column back
            migrationBuilder.RenameColumn(name: "UserUnlockTime", table: "Users", newName: "AccountLockedOn");
        }

        /// <summary>
        /// This snapshot describes the model, not the live database, and must match the entity
        /// mappings as they stood after Up. Properties are listed alphabetically within each
        /// entity.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The ProductVersion annotation records the EF Core tooling that generated this
            // snapshot.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            // Entities are named by string rather than by CLR type, so the snapshot does not
            // depend on the current shape of the classes. This entity maps to the lowercase
            // "settings" table that Up and Down alter.
            modelBuilder.Entity("LS20.Models.Database.AppSettings", b =>
                {
                    // An int key marked ValueGeneratedOnAdd gets its value from the database on
                    // insert.
                    b.Property<int>("AppSettingsId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("AllowUsersToEnterAuditTrailLogs");

                    b.Property<string>("ConnectionString");

                    b.Property<string>("LoadedRecipe");

                    // This is the column added by Up, so it appears in the target model.
                    b.Property<int>("LockoutDuration");

                    b.Property<int>("LogOutTime");

                    // This is the second column added by Up, non-nullable like LockoutDuration.
                    b.Property<int>("MaxFailedLoginAttempts");

                    b.Property<int>("MaxPasswordAge");

                    b.Property<int>("MinPasswordLength");

                    b.Property<string>("RecipeDirectory");

                    b.Property<string>("ReportDirectory");

                    b.Property<int>("StirSpeedLowerLimit");

                    b.Property<int>("StirSpeedUpperLimit");

                    b.Property<bool>("UsersEnabled");

                    b.HasKey("AppSettingsId");

                    b.ToTable("settings");
                });

            // Message is stored as an int, while User and Values are plain strings with no length
            // limit.
            modelBuilder.Entity("LS20.Models.Database.AuditTrailEntry", b =>
                {
                    b.Property<int>("AuditTrailEntryId")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Message");

                    b.Property<DateTime>("Timestamp");

                    b.Property<string>("User");

                    b.Property<string>("Values");

                    b.HasKey("AuditTrailEntryId");

                    b.ToTable("AuditTrail");
                });

            modelBuilder.Entity("LS20.Models.Database.Report", b =>
                {
                    b.Property<int>("ReportId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("GeneratedOn");

                    // The generated PDF is stored inline as binary in the Reports table.
                    b.Property<byte[]>("GeneratedPdf");

                    b.Property<string>("Name");

                    b.HasKey("ReportId");

                    b.ToTable("Reports");
                });

            // This entity reflects the renamed column: UserUnlockTime is present and
            // AccountLockedOn is gone.
            modelBuilder.Entity("LS20.Models.Database.User", b =>
                {
                    b.Property<int>("UserId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("AccountLocked");

                    b.Property<bool>("BuiltInUser");

                    b.Property<int>("ConsecutiveFailedLogins");

                    // The 25-character limit applies to FirstName, LastName and Username only;
                    // Password has no length limit in this model.
                    b.Property<string>("FirstName")
                        .HasMaxLength(25);

                    b.Property<DateTime>("LastLogin");

                    b.Property<string>("LastName")
                        .HasMaxLength(25);

                    b.Property<string>("Password");

                    b.Property<DateTime>("PasswordDate");

                    b.Property<int>("UserLevel");

                    // DateTime is a non-nullable type here, so every user row must hold an unlock
                    // time value even when the account is not locked.
                    b.Property<DateTime>("UserUnlockTime");

                    b.Property<string>("Username")
                        .HasMaxLength(25);

                    b.HasKey("UserId");

                    b.ToTable("Users");
                });

            // The Recipe entity comes from a separate namespace but maps to a table in the same
            // context.
            modelBuilder.Entity("LS20.Models.Recipe.Recipe", b =>
                {
                    b.Property<int>("RecipeId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("Average");

                    // IsRequired makes this string column non-nullable. The other strings in the
                    // snapshot, apart from LotIdRequirement and UserInputRequirement, are nullable
                    // by default.
                    b.Property<string>("BatchIdRequirement")
                        .IsRequired();

                    b.Property<bool>("CompareRuns");

                    b.Property<bool>("Cumulative");

                    b.Property<double>("DilutionFactor");

                    b.Property<bool>("DiscardFirstSample");

                    b.Property<string>("DisplayName");

                    b.Property<bool>("DisplayTwoHistograms");

                    b.Property<int>("Dividend");

                    b.Property<int>("Divisor");

                    b.Property<bool>("IgnoreParticleSizes");

                    b.Property<bool>("IgnorePlatformHeight");

                    b.Property<string>("LotIdRequirement")
                        .IsRequired();

                    b.Property<bool>("Normalized");

                    // ParticleSize1 through ParticleSize8 form a numbered set, matching T1Enabled
                    // through T8Enabled and the ThresholdMin and ThresholdMax columns 1 to 8.
                    b.Property<double>("ParticleSize1");

                    b.Property<double>("ParticleSize2");

                    b.Property<double>("ParticleSize3");

                    b.Property<double>("ParticleSize4");

                    b.Property<double>("ParticleSize5");

                    b.Property<double>("ParticleSize6");

                    b.Property<double>("ParticleSize7");

                    b.Property<double>("ParticleSize8");

                    b.Property<int>("Prime");

                    b.Property<bool>("RatioEnabled");

                    b.Property<double>("RatioMax");

                    b.Property<double>("RatioMin");

                    b.Property<bool>("ReportAlarmEnable");

                    b.Property<bool>("ReportEndOfRunEnable");

                    b.Property<bool>("ReportHistogramDiffEnable");

                    b.Property<bool>("ReportHistogramEnable");

                    b.Property<bool>("ReportModelEnable");

                    b.Property<bool>("ReportPrintSettings");

                    b.Property<bool>("ReportRunToRunDataTable");

                    b.Property<bool>("ReportSampleDataTable");

                    b.Property<bool>("ReportSampleDataTableDiff");

                    b.Property<bool>("ReportSampleEnable");

                    b.Property<bool>("ReportSerialNumber");

                    b.Property<bool>("ReportSignOffLines");

                    b.Property<bool>("RequestContainerVolume");

                    b.Property<int>("Samples");

                    b.Property<int>("SetPointHeight");

                    b.Property<string>("Standard");

                    b.Property<int>("StirrerSpeed");

                    b.Property<bool>("T1Enabled");

                    b.Property<bool>("T2Enabled");

                    b.Property<bool>("T3Enabled");

                    b.Property<bool>("T4Enabled");

                    b.Property<bool>("T5Enabled");

                    b.Property<bool>("T6Enabled");

                    b.Property<bool>("T7Enabled");

                    b.Property<bool>("T8Enabled");

                    b.Property<double>("Tare");

                    b.Property<bool>("ThresholdCheckEverySample");

                    // Each numbered ThresholdMax has a matching ThresholdMin with the same index
                    // further down.
                    b.Property<double>("ThresholdMax1");

                    b.Property<double>("ThresholdMax2");

                    b.Property<double>("ThresholdMax3");

                    b.Property<double>("ThresholdMax4");

                    b.Property<double>("ThresholdMax5");

                    b.Property<double>("ThresholdMax6");

                    b.Property<double>("ThresholdMax7");

                    b.Property<double>("ThresholdMax8");

                    b.Property<double>("ThresholdMin1");

                    b.Property<double>("ThresholdMin2");

                    b.Property<double>("ThresholdMin3");

                    b.Property<double>("ThresholdMin4");

                    b.Property<double>("ThresholdMin5");

                    b.Property<double>("ThresholdMin6");

                    b.Property<double>("ThresholdMin7");

                    b.Property<double>("ThresholdMin8");

                    b.Property<string>("UserInputRequirement")
                        .IsRequired();

                    b.Property<int>("Volume");

                    // RecipeId is the key and is generated on insert like the other entity keys in
                    // this snapshot.
                    b.HasKey("RecipeId");

                    b.ToTable("Recipes");
                });
#pragma warning restore 612, 618
        }
    }
}
