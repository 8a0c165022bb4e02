/*
 * An Entity Framework Core migration that adds a Reports table and drops it again on rollback.
 * Each row holds an auto-numbered id, an optional name, an optional PDF stored as a byte array and
 * a required generation timestamp. Up also sets a static flag, NeedsReportImport, so code that
 * reads it after migrations run in the same process can tell that this migration's Up ran.
 * ReportsFolder gives a fixed folder path alongside it. BuildTargetModel records the whole model
 * as it stands after this migration, which EF Core compares against when building later
 * migrations; it changes no schema itself.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using LS20.Models.Database;

namespace LS20.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to LsDatabase. The Migration id sorts it among
    /// that context's migrations, and EF Core writes the id to its history table once the migration
    /// is applied.
    /// </summary>
    [DbContext(typeof(LsDatabase))]
    [Migration("20200123211439_ImportReports")]
    public class ImportReports : Migration
    {
        /// <summary>
        /// Static and process-wide, and false until Up runs. EF Core runs Up only for a migration
        /// not yet in its history table, so on later starts against an already migrated database
        /// the flag stays false. Nothing here resets it to false, and Down leaves it as it is.
        /// </summary>
        public static bool NeedsReportImport { get; set; } = false;

        /// <summary>
        /// Built once, when the type is first used, by appending backslash-separated segments to
        /// the common application data folder. That gives a Windows-style path. Nothing here
        /// creates the folder or checks that it exists.
        /// </summary>
        public static readonly string ReportsFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                                                      + "\\EvriVia\\LS Series Batch Sampler\\Reports";

        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // ReportId is a non-null int with the SQLite autoincrement annotation, so the database
            // assigns ids. Name and GeneratedPdf accept null, while GeneratedOn must always have a
            // value.
            migrationBuilder.CreateTable(
                name: "Reports",
                columns: table => new
                {
                    ReportId = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Name = table.Column<string>(nullable: true),
                    GeneratedPdf = table.Column<byte[]>(nullable: true),
                    GeneratedOn = table.Column<DateTime>(nullable: false)
                },
                constraints: table =>
                {
                    // The key name PK_Reports matches the HasKey("ReportId") mapping of the Report
                    // entity in BuildTargetModel below.
                    table.PrimaryKey("PK_Reports", x => x.ReportId);
                });

            // Up only queues operations on migrationBuilder, and EF Core executes their SQL
            // afterwards. The flag therefore turns true when the migration is prepared, before the
            // table exists in the database.
            NeedsReportImport = true;
        }

        /// <summary>
        /// Rolling back drops the Reports table together with every stored row and PDF.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "Reports");
        }

        /// <summary>
        /// This snapshot must list every entity as it stands after this migration, including the
        /// unchanged ones. It is a model description used for comparison, not a set of schema
        /// operations.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            // AppSettings maps to a table named in lower case, "settings", unlike the other tables
            // here. Its key is generated on add.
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

            // Message is stored as an int rather than text, and Values is a single string column.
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

            // These properties must agree with the columns created in Up: same names and types,
            // with ReportId as the generated key. If they differ, the next migration EF Core
            // generates would try to reconcile the difference.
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

            // FirstName, LastName and Username are limited to 25 characters by HasMaxLength.
            // Password and the other columns carry no length limit here.
            modelBuilder.Entity("LS20.Models.Database.User", b =>
                {
                    b.Property<int>("UserId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("BuiltInUser");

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

            // Recipe lives in a different namespace from the other entities but is mapped by the
            // same context to the Recipes table.
            modelBuilder.Entity("LS20.Models.Recipe.Recipe", b =>
                {
                    b.Property<int>("RecipeId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("Average");

                    // BatchIdRequirement, LotIdRequirement and UserInputRequirement are the only
                    // columns of this entity marked IsRequired, so their strings cannot be null.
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

                    // ParticleSize1 to ParticleSize8 form one numbered set of eight. They line up
                    // by number with T1Enabled to T8Enabled and with the ThresholdMin and
                    // ThresholdMax columns below.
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

                    // Each numbered channel has its own maximum and minimum double. They are
                    // stored as separate columns, with no relation between them enforced in this
                    // mapping.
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

                    // RecipeId is the only key, and no indexes or relationships to other entities
                    // are declared in this snapshot.
                    b.HasKey("RecipeId");

                    b.ToTable("Recipes");
                });
        }
    }
}
