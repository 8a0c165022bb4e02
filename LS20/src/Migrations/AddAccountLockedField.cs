/*
 * Adds a non-nullable boolean AccountLocked column to the Users table and records the model EF
 * Core expects once that column exists. Up adds the column with false as the value for every
 * existing row, Down drops it again, and BuildTargetModel gives the full five-entity snapshot that
 * EF compares against when the next migration is scaffolded. The id in the Migration attribute
 * sorts after AddUserLockout's, so this migration runs later. For that reason the snapshot's User
 * entity already holds AccountLockedOn and ConsecutiveFailedLogins from that migration.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using LS20.Models.Database;

namespace LS20.Migrations
{
    /// <summary>
    /// DbContext ties this migration to LsDatabase, so EF only applies it when migrating that
    /// context, and it orders it among the others by the id string below.
    /// </summary>
    [DbContext(typeof(LsDatabase))]
    [Migration("20210325002759_AddAccountLockedField")]
    public class AddAccountLockedField : Migration
    {
        /// <summary>
        /// Runs when the database is migrated forward past this migration. Because the column is
        /// NOT NULL, rows already in Users need a value, and defaultValue false sets each existing
        /// user to unlocked, so upgrading locks nobody out.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<bool>(
                name: "AccountLocked",
                table: "Users",
                nullable: false,
                defaultValue: false);
        }

        /// <summary>
        /// Reverses Up by removing the column, which discards every user's locked flag; applying Up
        /// again afterwards brings all users back as false.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "AccountLocked",
                table: "Users");
        }

        /// <summary>
        /// Describes the whole model as it stands after Up, not just this change, with entities
        /// referred to by name strings rather than CLR types; EF diffs the model classes against
        /// this to produce the next migration.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            // AppSettings maps to the lowercase table settings, and its int key is generated by
            // the database on insert.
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

            // Message is stored as an int and Values as free text, while Timestamp is a
            // non-nullable DateTime.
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

            // GeneratedPdf keeps the whole PDF as a byte array inside the Reports row, next to its
            // name and generation time.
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

            // User as of this migration; unlike the ProcessReports snapshot, it now carries all
            // three lockout columns.
            modelBuilder.Entity("LS20.Models.Database.User", b =>
                {
                    b.Property<int>("UserId")
                        .ValueGeneratedOnAdd();

                    // The column added by Up; listing it here keeps the next diff from adding it
                    // again.
                    b.Property<bool>("AccountLocked");

                    // AccountLockedOn and ConsecutiveFailedLogins come from AddUserLockout and are
                    // unchanged here.
                    b.Property<DateTime>("AccountLockedOn");

                    b.Property<bool>("BuiltInUser");

                    b.Property<int>("ConsecutiveFailedLogins");

                    // FirstName, LastName and Username are capped at 25 characters in the model,
                    // while Password has no length limit.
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

            // BatchIdRequirement, LotIdRequirement and UserInputRequirement are marked IsRequired
            // and so map as NOT NULL; every other string property in this snapshot may be null.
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

                    // The particle sizes, the T enabled flags and the threshold min/max pairs are
                    // stored as separate numbered columns, one set for each index from 1 to 8,
                    // rather than as rows of a child table.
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
