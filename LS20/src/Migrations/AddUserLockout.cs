/*
 * Adds two columns that hold a user's lockout state, AccountLockedOn and ConsecutiveFailedLogins,
 * to the Users table, and snapshots the model that results. Up adds both as NOT NULL with defaults
 * so that existing rows get a value, Down drops them in the same order, and BuildTargetModel lists
 * every entity as EF Core should see it afterwards. Its id sorts after ProcessReports and before
 * AddAccountLockedField, so it runs between them. As a result, the User entity here has the two
 * new columns but not yet AccountLocked.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using LS20.Models.Database;

namespace LS20.Migrations
{
    /// <summary>
    /// Binds the migration to LsDatabase; the id string in Migration fixes its place in the
    /// sequence EF applies, compared as text against the other ids.
    /// </summary>
    [DbContext(typeof(LsDatabase))]
    [Migration("20210309184936_AddUserLockout")]
    public class AddUserLockout : Migration
    {
        /// <summary>
        /// Applied when migrating forward past this point. Both columns go onto an existing table,
        /// so each needs a default for the rows already present.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing users get year 1, January 1, midnight, with Unspecified kind, the same
            // value as DateTime.MinValue. Any code reading AccountLockedOn sees this for every
            // user whose lock time was never written.
            migrationBuilder.AddColumn<DateTime>(
                name: "AccountLockedOn",
                table: "Users",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // Every existing user starts at 0 failed logins, so the upgrade itself puts no one
            // nearer a lockout.
            migrationBuilder.AddColumn<int>(
                name: "ConsecutiveFailedLogins",
                table: "Users",
                nullable: false,
                defaultValue: 0);
        }

        /// <summary>
        /// Removes both columns, dropping each user's lockout time and failure count; running Up
        /// again resets them to the defaults above.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "AccountLockedOn",
                table: "Users");

            migrationBuilder.DropColumn(
                name: "ConsecutiveFailedLogins",
                table: "Users");
        }

        /// <summary>
        /// Full snapshot of the model after Up. EF compares it with the model classes to work out
        /// the next migration, so it has to match the columns Up actually creates.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            // AppSettings maps to the table named settings, and AppSettingsId is its key,
            // generated by the database when a row is inserted.
            modelBuilder.Entity("LS20.Models.Database.AppSettings", b =>
                {
                    b.Property<int>("AppSettingsId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("AllowUsersToEnterAuditTrailLogs");

                    b.Property<string>("ConnectionString");

                    b.Property<string>("LoadedRecipe");

                    b.Property<int>("LogOutTime");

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

            // AuditTrailEntry rows keep Message as an int, alongside a timestamp, a User string
            // and a Values string.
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

            // Report keeps the PDF bytes, name and generation time in one Reports row;
            // ProcessReports inserts into these same columns.
            modelBuilder.Entity("LS20.Models.Database.Report", b =>
                {
                    b.Property<int>("ReportId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("GeneratedOn");

                    b.Property<byte[]>("GeneratedPdf");

                    b.Property<string>("Name");

                    b.HasKey("ReportId");

                    b.ToTable("Reports");
                });

            // User at this point: AccountLockedOn and ConsecutiveFailedLogins appear to match Up,
            // while AccountLocked is only added later by AddAccountLockedField.
            modelBuilder.Entity("LS20.Models.Database.User", b =>
                {
                    b.Property<int>("UserId")
                        .ValueGeneratedOnAdd();

                    // Listed as a non-nullable DateTime, consistent with nullable: false in Up.
                    b.Property<DateTime>("AccountLockedOn");

                    b.Property<bool>("BuiltInUser");

                    b.Property<int>("ConsecutiveFailedLogins");

                    // The name fields and Username carry a 25-character maximum in the model,
                    // while Password and the DateTime fields have no such limit.
                    b.Property<string>("FirstName")
                        .HasMaxLength(25);

                    b.Property<DateTime>("LastLogin");

                    b.Property<string>("LastName")
                        .HasMaxLength(25);

                    b.Property<string>("Password");

                    b.Property<DateTime>("PasswordDate");

                    b.Property<int>("UserLevel");

                    b.Property<string>("Username")
                        .HasMaxLength(25);

                    b.HasKey("UserId");

                    b.ToTable("Users");
                });

            // Recipe is unchanged by this migration, and its three Requirement strings are marked
            // IsRequired, so they map as NOT NULL.
            modelBuilder.Entity("LS20.Models.Recipe.Recipe", b =>
                {
                    b.Property<int>("RecipeId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("Average");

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

                    // The per-index settings run from 1 to 8 as separate columns: ParticleSize,
                    // T-Enabled, ThresholdMax and ThresholdMin each have eight.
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

                    b.HasKey("RecipeId");

                    b.ToTable("Recipes");
                });
#pragma warning restore 612, 618
        }
    }
}
