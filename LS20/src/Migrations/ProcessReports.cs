/*
 * Copies PDF files from a reports folder on disk into the Reports table, one row per file, when
 * ImportReports.NeedsReportImport says an import is due. Up adds no schema operations through
 * migrationBuilder. Instead it opens the connection behind a fresh LsDatabase and runs raw
 * parameterized INSERT statements, so the work happens as a side effect of calling Up itself. Down
 * does nothing, and BuildTargetModel records the model at this point: its Reports table is where
 * the INSERT writes, and its User entity has none of the lockout columns yet. Its id sorts before
 * both lockout migrations, so it runs ahead of them.
 */
using System;
using System.IO;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using LS20.Models.Database;
using LS20.Models.Report;
using Microsoft.Data.Sqlite;

namespace LS20.Migrations
{
    /// <summary>
    /// Ties the migration to LsDatabase; of the three migrations here, its id string sorts first.
    /// </summary>
    [DbContext(typeof(LsDatabase))]
    [Migration("20200124211439_ProcessReports")]
    public class ProcessReports : Migration
    {
        /// <summary>
        /// The import depends on ImportReports.NeedsReportImport; when that is false, Up returns
        /// having done nothing and added no operations.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            if (ImportReports.NeedsReportImport)
            {
                // A separate LsDatabase instance supplies the connection for the raw SQL below, so
                // rows are written through it and not through the migrationBuilder that the
                // migrator executes.
                using (LsDatabase db = new LsDatabase())
                {
                    // The variable named cmd holds the connection itself; it is opened by hand and
                    // disposed when this using block ends.
                    using (var cmd = db.Database.GetDbConnection())
                    {
                        cmd.Open();

                        // A missing folder skips the import without any message, and an existing
                        // but empty folder just yields no rows.
                        if (Directory.Exists(ImportReports.ReportsFolder))
                        {
                            // Only files matching *.pdf in the top folder are taken, since
                            // EnumerateFiles without a SearchOption does not look into subfolders.
                            foreach (string f in Directory.EnumerateFiles(ImportReports.ReportsFolder, "*.pdf"))
                            {
                                // The Report object only gathers the values for the INSERT; it is
                                // never added to the context, so EF tracks nothing here.
                                Report r = new Report();
                                // Name is the file name without folder or extension, so
                                // reports/Run 12.pdf becomes Run 12. The model has no unique index
                                // on Name, so a name already present in Reports gets a second row
                                // with its own ReportId.
                                r.Name = Path.GetFileNameWithoutExtension(f);
                                r.ReportData = new ReportData();
                                // The whole file is read into memory and bound as the GeneratedPdf
                                // blob.
                                r.ReportData.GeneratedPdf = File.ReadAllBytes(f);
                                // GeneratedOn comes from the file's creation time on disk,
                                // converted to UTC, not from anything inside the PDF.
                                r.GeneratedOn = File.GetCreationTimeUtc(f);

                                // Each file gets its own command, and the inserts run outside any
                                // transaction opened here. An exception on a later file stops the
                                // loop but keeps the rows already inserted.
                                using (var c = cmd.CreateCommand())
                                {
                                    // ReportId is left out so the database assigns it, and named
                                    // parameters carry the values, so names containing quotes need
                                    // no escaping.
                                    c.CommandText =
                                        "INSERT INTO Reports (Name,GeneratedPdf,GeneratedOn) VALUES (@Name,@GeneratedPdf,@GeneratedOn)";
                                    c.Parameters.Add(new SqliteParameter("@Name", r.Name));
                                    c.Parameters.Add(new SqliteParameter("@GeneratedPdf", r.ReportData.GeneratedPdf));
                                    c.Parameters.Add(new SqliteParameter("@GeneratedOn", r.GeneratedOn));

                                    // Executes the insert at once; the affected-row count it
                                    // returns is not used.
                                    c.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Left empty, so rolling back past this migration leaves the imported Report rows in the
        /// table.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }

        /// <summary>
        /// Model as of this migration, unchanged by Up because Up adds no operations; Reports, with
        /// its Name, GeneratedPdf and GeneratedOn columns, is the table the INSERT writes to.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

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

            // In the model, GeneratedPdf sits directly on Report, while the code above reaches it
            // through r.ReportData; the INSERT writes it straight into the Reports column.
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

            // User has no AccountLocked, AccountLockedOn or ConsecutiveFailedLogins yet; the two
            // later migrations add them.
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

            // Recipe matches the later snapshots, and BatchIdRequirement, LotIdRequirement and
            // UserInputRequirement are its only IsRequired strings.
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
