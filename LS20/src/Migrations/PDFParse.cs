/*
 * Fills the metadata columns of every row in the Reports table from the PDF stored in that row,
 * and records the model snapshot EF Core compares against when this migration is applied. Up first
 * collects all report IDs with one query. Then, for each ID, it loads the PDF blob, parses it with
 * PdfSharp, and writes the document-info values back to the same row, tagging it as a legacy
 * report. BuildTargetModel then describes the entities as they stand after this migration,
 * including Report and ReportData sharing the Reports table.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using LS20.Enums;
using LS20.Models.Database;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace LS20.Migrations
{
    /// <summary>
    /// EF Core sorts migrations by this id string, so the timestamp prefix decides where this data
    /// step runs relative to the others for LsDatabase.
    /// </summary>
    [DbContext(typeof(LsDatabase))]
    [Migration("20230809192247_PDFParse")]
    public class PDFParse : Migration
    {
        /// <summary>
        /// Does its work through raw ADO.NET commands that run at once when Up is called. It never
        /// adds operations to migrationBuilder.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A separate LsDatabase instance supplies the connection, so the updates go through
            // that context's connection rather than through migration operations.
            using (LsDatabase database = new LsDatabase())
            {
                using (DbConnection connection = database.Database.GetDbConnection())
                {
                    // The connection is opened by hand because the commands below need it open.
                    // The using block disposes it when the loop ends.
                    connection.Open();
                    // The IDs are gathered first and the reader is closed before any UPDATE runs
                    // on the same connection. With no reports the list stays empty and no row is
                    // touched.
                    List<int> rowIds = new List<int>();
                    using (DbCommand dbCommand = connection.CreateCommand())
                    {
                        dbCommand.CommandText = "SELECT ReportId from Reports";
                        using (DbDataReader sqlRequest = dbCommand.ExecuteReader())
                        {
                            while (sqlRequest.Read())
                            {
                                // Column 0 is ReportId, the only column selected.
                                rowIds.Add(sqlRequest.GetInt32(0));
                            }
                        }
                    }

                    // Each report is handled with its own SELECT and UPDATE. With no explicit
                    // transaction, every UPDATE commits on its own, so an exception partway leaves
                    // the earlier rows already filled.
                    foreach (int rowId in rowIds)
                    {
                        using (DbCommand dbCommand = connection.CreateCommand())
                        {
                            dbCommand.CommandText = "SELECT GeneratedPDF from Reports WHERE ReportId = @ReportId";
                            // This @ReportId parameter stays in the command's collection and is
                            // reused by the UPDATE below, which also filters on @ReportId.
                            dbCommand.Parameters.Add(new SqliteParameter("@ReportId", rowId));
                            // ExecuteScalar returns the single blob. If GeneratedPDF is SQL NULL,
                            // it returns DBNull.Value, the cast to byte[] throws, and the
                            // migration stops at that row.
                            using (MemoryStream memoryStream = new MemoryStream((byte[])dbCommand.ExecuteScalar()))
                            {
                                // The whole PDF is parsed from memory, so only its Info dictionary
                                // is read below and the blob itself is not rewritten.
                                PdfDocument document = PdfReader.Open(memoryStream);
                                // The same command object is repointed from the SELECT to the
                                // UPDATE. The new parameters are added alongside the existing
                                // @ReportId rather than replacing it.
                                dbCommand.CommandText = "UPDATE Reports SET GeneratedOn = @GeneratedOn, Author = @Author, AlarmStatus = @AlarmStatus, Batch = @Batch, Lot = @Lot, SerialNumber = @SerialNumber, Approved = @Approved, RecipeName = @RecipeName, ReportType = @ReportType WHERE ReportId = @ReportId";
                                // CreationDate is the PDF's own creation timestamp, which becomes
                                // GeneratedOn for the row.
                                dbCommand.Parameters.Add(new SqliteParameter("@GeneratedOn", document.Info.CreationDate));
                                // Author uses the standard single-slash key. The null-conditional
                                // ToString turns a missing key into a null value instead of an
                                // exception.
                                dbCommand.Parameters.Add(new SqliteParameter("@Author", document.Info.Elements["/Author"]?.ToString()));
                                // These custom keys are looked up exactly as written, with two
                                // leading slashes. A PDF whose Info dictionary lacks a key yields
                                // null for that column, the same way as Author.
                                dbCommand.Parameters.Add(new SqliteParameter("@AlarmStatus", document.Info.Elements["//AlarmStatus"]?.ToString()));
                                dbCommand.Parameters.Add(new SqliteParameter("@Batch", document.Info.Elements["//Batch"]?.ToString()));
                                dbCommand.Parameters.Add(new SqliteParameter("@Lot", document.Info.Elements["//Lot"]?.ToString()));
                                dbCommand.Parameters.Add(new SqliteParameter("@SerialNumber", document.Info.Elements["//SerialNumber"]?.ToString()));
                                dbCommand.Parameters.Add(new SqliteParameter("@Approved", document.Info.Elements["//Approved"]?.ToString()));
                                dbCommand.Parameters.Add(new SqliteParameter("@RecipeName", document.Info.Elements["//RecipeName"]?.ToString()));
                                // Every row this migration processes is tagged ReportType.Legacy,
                                // whatever its PDF contains, so these rows can be told apart from
                                // reports created later.
                                dbCommand.Parameters.Add(new SqliteParameter("@ReportType", ReportType.Legacy));
                                
                                dbCommand.ExecuteNonQuery();
                            }
                        }
                    }
                }

            }
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            
        }

        /// <summary>
        /// Describes the full model after this migration. EF Core compares it against the next
        /// migration's snapshot, so it must match the entity classes as they stood at this point.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            modelBuilder.Entity("LS20.Models.Database.AppSettings", b =>
            {
                // ValueGeneratedOnAdd means the database assigns AppSettingsId on insert. The same
                // pattern is used for each entity's key except ReportData.
                b.Property<int>("AppSettingsId")
                    .ValueGeneratedOnAdd();

                b.Property<bool>("AllowUsersToEnterAuditTrailLogs");

                b.Property<string>("ConnectionString");

                b.Property<string>("LoadedRecipe");

                b.Property<int>("LockoutDuration");

                b.Property<int>("LogOutTime");

                b.Property<int>("MaxFailedLoginAttempts");

                b.Property<int>("MaxPasswordAge");

                b.Property<int>("MinPasswordLength");

                b.Property<string>("RecipeDirectory");

                b.Property<string>("ReportDirectory");

                b.Property<int>("StirSpeedLowerLimit");

                b.Property<int>("StirSpeedUpperLimit");

                b.Property<int>("Theme");

                b.Property<bool>("UsersEnabled");

                b.HasKey("AppSettingsId");

                b.ToTable("settings");
            });

            // Audit trail rows store Message as an int and User as a plain string, with no
            // relation to the Users table in this model.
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

            // User entity in the Users table. Lockout and password-age values are stored per user
            // alongside the counters they are compared with in AppSettings.
            modelBuilder.Entity("LS20.Models.Database.User", b =>
            {
                b.Property<int>("UserId")
                    .ValueGeneratedOnAdd();

                b.Property<bool>("AccountLocked");

                b.Property<bool>("BuiltInUser");

                b.Property<int>("ConsecutiveFailedLogins");

                // FirstName, LastName and Username are each capped at 25 characters in the model.
                b.Property<string>("FirstName")
                    .HasMaxLength(25);

                b.Property<DateTime>("LastLogin");

                b.Property<string>("LastName")
                    .HasMaxLength(25);

                b.Property<string>("Password");

                b.Property<DateTime>("PasswordDate");

                b.Property<int>("UserLevel");

                b.Property<DateTime>("UserUnlockTime");

                b.Property<string>("Username")
                    .HasMaxLength(25);

                b.HasKey("UserId");

                b.ToTable("Users");
            });

            // Recipe keeps eight parallel sets of columns, numbered 1 to 8: particle sizes, T
            // enable flags, and min and max thresholds.
            modelBuilder.Entity("LS20.Models.Recipe.Recipe", b =>
            {
                b.Property<int>("RecipeId")
                    .ValueGeneratedOnAdd();

                b.Property<bool>("Average");

                // BatchIdRequirement, LotIdRequirement and UserInputRequirement are the only
                // required strings here, so they map to non-nullable columns.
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

            // Report holds the summary columns that Up fills from each PDF's Info dictionary, plus
            // Name, UserEntry and Version, which Up leaves as they are.
            modelBuilder.Entity("LS20.Models.Report.Report", b =>
            {
                b.Property<int>("ReportId")
                    .ValueGeneratedOnAdd();

                b.Property<string>("AlarmStatus");

                b.Property<string>("Approved");

                b.Property<string>("Author");

                b.Property<string>("Batch");

                b.Property<DateTime>("GeneratedOn");

                b.Property<string>("Lot");

                b.Property<string>("Name");

                b.Property<string>("RecipeName");

                // ReportType is stored as an int. Up writes ReportType.Legacy into it for every
                // existing row.
                b.Property<int>("ReportType");

                b.Property<string>("UserEntry");

                b.Property<string>("Version");

                b.HasKey("ReportId");

                b.ToTable("Reports");
            });

            // ReportData maps to the same Reports table as Report, so the two entities split one
            // row between them.
            modelBuilder.Entity("LS20.Models.Report.ReportData", b =>
            {
                // The CLR property Id is mapped onto the ReportId column, so ReportData shares
                // Report's primary key value rather than generating its own.
                b.Property<int>("Id")
                    .HasColumnName("ReportId");

                b.Property<bool>("AlarmInformation");

                b.Property<string>("Alarms");

                b.Property<string>("AuditTrails");

                b.Property<bool>("Average");

                b.Property<int>("BatchIdRequirement");

                b.Property<double>("CalculatedFlowRate");

                b.Property<double>("CalculatedVolume");

                b.Property<double>("Ch1BlankCounts");

                b.Property<double>("Ch1Counts");

                b.Property<double>("Ch1RawCounts");

                b.Property<double>("Ch2BlankCounts");

                b.Property<double>("Ch2RawCounts");

                b.Property<string>("ChannelSizes");

                b.Property<bool>("CompareRuns");

                b.Property<double>("ConcentrationCounts");

                b.Property<int>("ConcentrationTest");

                b.Property<int>("ConcentrationTestResult");

                b.Property<double>("ConcentrationTestThresholdHigh");

                b.Property<double>("ConcentrationTestThresholdLow");

                // ContainerCount, ContainerSize, LastCalibrated and the user-entered expiration
                // and deviation are nullable, so they can be absent in a row. The other value-type
                // columns always hold a value.
                b.Property<int?>("ContainerCount");

                b.Property<double?>("ContainerSize");

                b.Property<string>("CumulativeData");

                b.Property<string>("DataMessage");

                b.Property<bool>("DemoMode");

                b.Property<string>("DifferentialData");

                b.Property<double>("DilutionFactor");

                b.Property<bool>("DiscardFirstSample");

                b.Property<int>("Dividend");

                b.Property<int>("Divisor");

                b.Property<bool>("EndOfRunData");

                b.Property<double>("ExpectedParticleSizeError");

                b.Property<int>("ExpectedVoltage");

                b.Property<double>("ExpectedVolume");

                b.Property<double>("FinalWeight");

                b.Property<double>("FlowRate");

                b.Property<string>("FlowUnit");

                // GeneratedPdf is the blob Up reads through the name GeneratedPDF. SQLite matches
                // column names without regard to case.
                b.Property<byte[]>("GeneratedPdf");

                b.Property<bool>("IncludeBlankSolution");

                b.Property<double>("InitialWeight");

                b.Property<DateTime?>("LastCalibrated");

                b.Property<int>("LotIdRequirement");

                b.Property<double>("LowerLimit");

                b.Property<int>("MovingWindowResult");

                b.Property<bool>("Normalized");

                b.Property<double>("ObservedParticleSizeError");

                b.Property<double>("ObservedSize");

                b.Property<int>("ObservedVoltage");

                b.Property<string>("ParticleCounter");

                b.Property<double>("ParticleRatioHighLimit");

                b.Property<double>("ParticleRatioLowLimit");

                b.Property<double>("RatioCounts");

                b.Property<bool>("RatioEnabled");

                b.Property<double>("RatioMax");

                b.Property<double>("RatioMin");

                b.Property<int>("RatioTestResult");

                b.Property<string>("Records");

                b.Property<bool>("ReportCumulativeHistogramEnable");

                b.Property<bool>("ReportCumulativeSampleDataTable");

                b.Property<bool>("ReportDifferentialHistogramEnable");

                b.Property<bool>("ReportDifferentialSampleDataTable");

                b.Property<bool>("ReportModelEnable");

                b.Property<bool>("RequestContainerVolume");

                b.Property<double>("ResolutionCriteria");

                b.Property<string>("RunData");

                b.Property<int>("SampleVolume");

                b.Property<int>("Samples");

                b.Property<double>("SensorResolution");

                b.Property<int>("SensorResolutionTestResults");

                b.Property<string>("SerialNumber");

                b.Property<bool>("SignOffLines");

                b.Property<double>("SpecificGravity");

                b.Property<string>("Standard");

                b.Property<int>("Syringe");

                b.Property<double>("Tare");

                b.Property<double>("TargetParticleSize");

                b.Property<int>("TestResult");

                // The three threshold columns are single strings here, while Recipe spreads
                // thresholds over eight numbered double columns.
                b.Property<string>("ThresholdEnabled");

                b.Property<string>("ThresholdMax");

                b.Property<string>("ThresholdMin");

                b.Property<bool>("ThresholdTest");

                b.Property<double>("UpperLimits");

                b.Property<DateTime?>("UserEnteredExpiration");

                b.Property<string>("UserEnteredLot");

                b.Property<string>("UserEnteredManufacturer");

                b.Property<double?>("UserEnteredStandardDeviation");

                b.Property<string>("UserEnteredStdUnits");

                b.Property<int>("UserInputRequirement");

                b.Property<double>("UserSuppliedFillTime");

                b.Property<double>("ViewVolume");

                b.Property<double>("VolumeMax");

                b.Property<double>("VolumeMin");

                b.HasKey("Id");

                // The second mapping to Reports is what makes this table splitting rather than a
                // separate table.
                b.ToTable("Reports");
            });

            // This block only adds the relationship. The ReportData properties were configured in
            // the block above.
            modelBuilder.Entity("LS20.Models.Report.ReportData", b =>
            {
                // One-to-one from Report to ReportData, keyed on Id, with cascade delete. Because
                // both live in one row, deleting a Report also removes its ReportData.
                b.HasOne("LS20.Models.Report.Report")
                    .WithOne("ReportData")
                    .HasForeignKey("LS20.Models.Report.ReportData", "Id")
                    .OnDelete(DeleteBehavior.Cascade);
            });
#pragma warning restore 612, 618
        }
    }
}
