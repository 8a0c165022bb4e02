/*
 * Rewrites stored report data for rows whose Version is '2.4.11' and whose ChannelSizes is not
 * null. Each such row gets its ChannelEnabled flags recomputed from how many sizes ChannelSizes
 * holds, and those sizes are copied into the front of FullChannelSizes. Up first runs four SELECTs
 * with the same filter, one per column, collecting the report IDs and the deserialized JSON arrays
 * into lists that are matched by position. Only after all readers are closed does it issue two
 * parameterized UPDATEs per row. Down is empty, and BuildTargetModel records the entity model as
 * of this migration, in which Report and ReportData share the Reports table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LS20.Models.Database;
using LS20.Models.Report;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Newtonsoft.Json;

namespace LS20.Migrations
{
    /// <summary>
    /// The attributes tie this migration to LsDatabase and give it the ID under which EF Core
    /// orders it and records it as applied.
    /// </summary>
    [DbContext(typeof(LsDatabase))]
    [Migration("20250123230056_FixChannelEnabled")]
    public class FixChannelEnabled : Migration
    {
        /// <summary>
        /// Works with raw SQL over a connection taken from a new LsDatabase instead of adding
        /// operations to migrationBuilder, so the reads and writes run at the moment Up is called.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The using blocks dispose the connection and then the context when Up returns or
            // throws.
            using (var db = new LsDatabase())
            {
                // GetDbConnection gives the context's underlying ADO.NET connection; this inner
                // using block disposes it before the context itself.
                using (var c = db.Database.GetDbConnection())
                {
                    // Opened explicitly because every command below is created and executed
                    // directly on this connection.
                    c.Open();

                    // reportIds, arr, ce, cs and fcs are parallel lists: index i in each refers to
                    // the i-th row returned by its own query, and the update loop pairs them only
                    // by that index.
                    var reportIds = new List<int>();
                    // arr holds the element count of each ChannelSizes array, which decides both
                    // how many channel flags are turned on and how many sizes are copied.
                    var arr = new List<int>();
                    var ce = new List<bool[]>();
                    // cs and fcs hold the ChannelSizes and FullChannelSizes arrays, and ce holds
                    // the ChannelEnabled arrays; ce and fcs are changed in place before being
                    // written back.
                    var cs = new List<double[]>();
                    var fcs = new List<double[]>();

                    // One command object is reused for all four SELECTs by swapping CommandText,
                    // and each reader is disposed before the next query runs.
                    using (var r = c.CreateCommand())
                    {
                        // All four queries share this exact WHERE clause so that they select the
                        // same set of rows; none has an ORDER BY, so pairing by index depends on
                        // each query returning those rows in the same order.
                        r.CommandText = "SELECT ReportId from Reports WHERE Version == '2.4.11' AND ChannelSizes IS NOT NULL";

                        using (var reader = r.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // ReportId is the key that both UPDATEs use to find the row again.
                                reportIds.Add(reader.GetFieldValue<int>(0));
                            }
                        }

                        r.CommandText = "SELECT ChannelSizes from Reports WHERE Version == '2.4.11' AND ChannelSizes IS NOT NULL";
                        // Same filter as the ReportId query, so this reader yields one
                        // ChannelSizes string for each collected ID.
                        using (var reader = r.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // ChannelSizes is stored as JSON text; a value such as
                                // [0.5,1.0,2.0] becomes a three-element double array.
                                var deserialized = JsonConvert.DeserializeObject<double[]>(reader.GetFieldValue<string>(0));
                                // Count() on an array gives its length, so the example above
                                // stores 3.
                                arr.Add(deserialized.Count());
                                cs.Add(deserialized);
                            }
                        }

                        r.CommandText = "SELECT ChannelEnabled from Reports WHERE Version == '2.4.11' AND ChannelSizes IS NOT NULL";
                        using (var reader = r.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Each ChannelEnabled value must deserialize to an array of at
                                // least eight flags, since the update loop writes indices 0
                                // through 7.
                                var deserialized = JsonConvert.DeserializeObject<bool[]>(reader.GetFieldValue<string>(0));
                                ce.Add(deserialized);
                            }
                        }

                        r.CommandText = "SELECT FullChannelSizes from Reports WHERE Version == '2.4.11' AND ChannelSizes IS NOT NULL";
                        using (var reader = r.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Each FullChannelSizes array must hold at least as many entries
                                // as the matching ChannelSizes array, because the copy loop writes
                                // that many positions.
                                var deserialized = JsonConvert.DeserializeObject<double[]>(reader.GetFieldValue<string>(0));
                                fcs.Add(deserialized);
                            }
                        }
                    }

                    // Runs only after every reader is closed and issues two UPDATEs per collected
                    // row; when no row matched the filter, nothing is written.
                    for (int i = 0; i < reportIds.Count();i++)
                    {
                        // Rewrites the first eight flags so that exactly the leading arr[i]
                        // channels are enabled, whatever the stored flags were.
                        for (int j = 0; j < 8; j++)
                        {
                            // With arr[i] = 3 the flags become true, true, true, false, false,
                            // false, false, false; with arr[i] of 8 or more all eight are true,
                            // and entries past index 7, if any, keep their stored values.
                            ce[i][j] = arr[i] > j;
                        }

                        // A fresh command per UPDATE means parameters bound for one row never
                        // carry over to the next.
                        using (var ru = c.CreateCommand())
                        {
                            // Parameters are bound by name, so the order in which they are added
                            // does not matter.
                            ru.CommandText = "UPDATE Reports SET ChannelEnabled = @ChannelEnabled WHERE ReportId = @ReportId";
                            // reportIds[i] selects the row whose flag count was used to compute
                            // ce[i].
                            ru.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ReportId", reportIds[i]));
                            // The modified array is serialized back to JSON text, matching the
                            // string ChannelEnabled property in the model below.
                            ru.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ChannelEnabled", JsonConvert.SerializeObject(ce[i])));
                            ru.ExecuteNonQuery();
                        }

                        // Overwrites the leading arr[i] entries of FullChannelSizes with
                        // ChannelSizes and leaves later entries as read; for ChannelSizes
                        // [0.5,1.0,2.0] and an eight-value FullChannelSizes, positions 0 to 2
                        // become 0.5, 1.0 and 2.0.
                        for (int j = 0; j < arr[i]; j++)
                        {
                            fcs[i][j] = cs[i][j];
                        }

                        // Written in a separate statement from ChannelEnabled, though both target
                        // the same row by ReportId.
                        using (var ri = c.CreateCommand())
                        {
                            // If this statement throws, Up stops and the remaining rows in the
                            // lists are not processed.
                            ri.CommandText = "UPDATE Reports SET FullChannelSizes = @FullChannelSizes WHERE ReportId = @ReportId";
                            ri.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@ReportId", reportIds[i]));
                            ri.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@FullChannelSizes", JsonConvert.SerializeObject(fcs[i])));
                            ri.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Left empty, so rolling back this migration does not restore the previous ChannelEnabled
        /// or FullChannelSizes values.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }

        /// <summary>
        /// Declares, by entity name and property type, the model that the database matches once
        /// this migration has been applied.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The ProductVersion annotation records the EF Core tooling version that produced this
            // model.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            // Maps AppSettings to the settings table with AppSettingsId as its key.
            modelBuilder.Entity("LS20.Models.Database.AppSettings", b =>
            {
                // ValueGeneratedOnAdd lets the database assign the key when a row is inserted.
                b.Property<int>("AppSettingsId")
                    .ValueGeneratedOnAdd();

                b.Property<bool>("AllowUsersToEnterAuditTrailLogs");

                b.Property<bool>("ComplexityRequired");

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

                b.Property<string>("ThemeColor");

                b.Property<bool>("UsersEnabled");

                b.HasKey("AppSettingsId");

                b.ToTable("settings");
            });

            // Message is stored as an int and Values as a string in the AuditTrail table.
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

            modelBuilder.Entity("LS20.Models.Database.User", b =>
            {
                b.Property<int>("UserId")
                    .ValueGeneratedOnAdd();

                b.Property<bool>("AccountLocked");

                b.Property<bool>("BuiltInUser");

                b.Property<int>("ConsecutiveFailedLogins");

                // FirstName, LastName and Username are limited to 25 characters in the model.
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

            // Recipe keeps its per-channel settings as separately numbered columns
            // (ParticleEnabled1 to ParticleEnabled8, ParticleSize1 to ParticleSize8, ThresholdMin
            // and ThresholdMax 1 to 8, T1Enabled to T8Enabled), unlike ReportData, which keeps
            // channel data in JSON strings.
            modelBuilder.Entity("LS20.Models.Recipe.Recipe", b =>
            {
                b.Property<int>("RecipeId")
                    .ValueGeneratedOnAdd();

                b.Property<bool>("Average");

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

                b.Property<bool>("KeepPreviousInputs");

                b.Property<string>("Label1Label");

                // The five LabelNRequirement properties are required strings here, while
                // ReportData declares its LabelNRequirement properties as int.
                b.Property<string>("Label1Requirement")
                    .IsRequired();

                b.Property<string>("Label2Label");

                b.Property<string>("Label2Requirement")
                    .IsRequired();

                b.Property<string>("Label3Label");

                b.Property<string>("Label3Requirement")
                    .IsRequired();

                b.Property<string>("Label4Label");

                b.Property<string>("Label4Requirement")
                    .IsRequired();

                b.Property<string>("Label5Label");

                b.Property<string>("Label5Requirement")
                    .IsRequired();

                b.Property<bool>("Normalized");

                b.Property<bool>("ParticleEnabled1");

                b.Property<bool>("ParticleEnabled2");

                b.Property<bool>("ParticleEnabled3");

                b.Property<bool>("ParticleEnabled4");

                b.Property<bool>("ParticleEnabled5");

                b.Property<bool>("ParticleEnabled6");

                b.Property<bool>("ParticleEnabled7");

                b.Property<bool>("ParticleEnabled8");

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

                b.Property<int>("Volume");

                b.HasKey("RecipeId");

                b.ToTable("Recipes");
            });

            // Report and ReportData both map to the Reports table, so Version, used in Up's
            // filter, belongs to Report while the three channel columns that Up rewrites belong to
            // ReportData.
            modelBuilder.Entity("LS20.Models.Report.Report", b =>
            {
                b.Property<int>("ReportId")
                    .ValueGeneratedOnAdd();

                b.Property<string>("AlarmStatus");

                b.Property<string>("Approved");

                b.Property<string>("Author");

                b.Property<DateTime>("GeneratedOn");

                b.Property<string>("Label1");

                b.Property<string>("Label2");

                b.Property<string>("Label3");

                b.Property<string>("Name");

                b.Property<string>("RecipeName");

                b.Property<int>("ReportType");

                // Version is the column Up filters on, matching only rows whose stored value is
                // exactly '2.4.11'.
                b.Property<string>("Version");

                b.HasKey("ReportId");

                b.ToTable("Reports");
            });

            modelBuilder.Entity("LS20.Models.Report.ReportData", b =>
            {
                // Id is mapped to the ReportId column, so ReportData shares its key with Report in
                // the same table.
                b.Property<int>("Id")
                    .HasColumnName("ReportId");

                b.Property<bool>("AlarmInformation");

                b.Property<string>("Alarms");

                b.Property<string>("AuditTrails");

                b.Property<bool>("Average");

                b.Property<double>("CalculatedFlowRate");

                b.Property<double>("CalculatedVolume");

                b.Property<double>("Ch1BlankCounts");

                b.Property<double>("Ch1Counts");

                b.Property<double>("Ch1RawCounts");

                b.Property<double>("Ch2BlankCounts");

                b.Property<double>("Ch2RawCounts");

                // ChannelEnabled, ChannelSizes and FullChannelSizes are plain string columns; the
                // JSON arrays that Up reads and writes are stored in them as text.
                b.Property<string>("ChannelEnabled");

                b.Property<string>("ChannelSizes");

                b.Property<bool>("CompareRuns");

                b.Property<double>("ConcentrationCounts");

                b.Property<int>("ConcentrationTest");

                b.Property<int>("ConcentrationTestResult");

                b.Property<double>("ConcentrationTestThresholdHigh");

                b.Property<double>("ConcentrationTestThresholdLow");

                // ContainerCount and ContainerSize are declared as int? and double?, so those
                // columns may hold NULL.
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

                b.Property<string>("FullChannelSizes");

                b.Property<byte[]>("GeneratedPdf");

                b.Property<bool>("IncludeBlankSolution");

                b.Property<double>("InitialWeight");

                b.Property<string>("Label1Label");

                b.Property<int>("Label1Requirement");

                b.Property<string>("Label2Label");

                b.Property<int>("Label2Requirement");

                b.Property<string>("Label3Label");

                b.Property<int>("Label3Requirement");

                b.Property<string>("Label4");

                b.Property<string>("Label4Label");

                b.Property<int>("Label4Requirement");

                b.Property<string>("Label5");

                b.Property<string>("Label5Label");

                b.Property<int>("Label5Requirement");

                b.Property<DateTime?>("LastCalibrated");

                b.Property<double>("LowerLimit");

                b.Property<string>("MovingRecords");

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

                b.Property<bool>("ReportCumulativeHistogramEnable");

                b.Property<bool>("ReportCumulativeSampleDataTable");

                b.Property<bool>("ReportDifferentialHistogramEnable");

                b.Property<bool>("ReportDifferentialSampleDataTable");

                b.Property<bool>("ReportModelEnable");

                b.Property<bool>("RequestContainerVolume");

                b.Property<double>("ResolutionCriteria");

                b.Property<string>("ResolutionRecords");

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

                b.Property<bool>("ThresholdCheck");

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

                b.Property<double>("UserSuppliedFillTime");

                b.Property<double>("ViewVolume");

                b.Property<double>("VolumeMax");

                b.Property<double>("VolumeMin");

                b.HasKey("Id");

                // Mapping ReportData to Reports as well makes it share rows with Report instead of
                // having its own table.
                b.ToTable("Reports");
            });

            // The relationship is declared in a second Entity block for the same type, after its
            // properties.
            modelBuilder.Entity("LS20.Models.Report.ReportData", b =>
            {
                // One-to-one from Report to ReportData through Id with cascade delete, so deleting
                // a Report also removes its ReportData, which lives in the same table row.
                b.HasOne("LS20.Models.Report.Report")
                    .WithOne("ReportData")
                    .HasForeignKey("LS20.Models.Report.ReportData", "Id")
                    .OnDelete(DeleteBehavior.Cascade);
            });
        }
    }
}
