/*
 * Adds a non-null boolean ThresholdCheck column to the Reports table, filling existing rows with
 * false, and drops it on rollback. Its identifier sorts after PasswordComplexity's, so it is
 * applied after it, and its target model already includes ComplexityRequired on settings. The new
 * column belongs to ReportData, not Report. Both entities are split across the Reports table, so
 * the column is added to that table. Apart from ThresholdCheck, the model described here matches
 * the one in PasswordComplexity.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using LS20.Models.Database;

namespace LS20.Migrations
{
    /// <summary>
    /// Binds the migration to LsDatabase and gives it the identifier EF Core stores in its history
    /// table. That identifier decides where this migration falls in the apply order.
    /// </summary>
    [DbContext(typeof(LsDatabase))]
    [Migration("20240702195240_ThresholdCheckReport")]
    public class ThresholdCheckReport : Migration
    {
        /// <summary>
        /// Forward step with one schema change. Nothing else in the database is touched.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The table is Reports because ReportData shares that table with Report. NOT NULL with
            // a default of false means every report saved before this migration reads back
            // ThresholdCheck as false. Rows are never left without a value.
            migrationBuilder.AddColumn<bool>(
                name: "ThresholdCheck",
                table: "Reports",
                nullable: false,
                defaultValue: false);
        }

        /// <summary>
        /// Reverses Up. Stored ThresholdCheck values are lost, and a later Up sets them all back to
        /// false.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "ThresholdCheck",
                table: "Reports");
        }

        /// <summary>
        /// Full picture of the model after Up, used by EF Core as the starting point when comparing
        /// for the next schema change. Entities are referred to by string name so that later class
        /// edits do not alter it.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Tooling version annotation. It adds no schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            // settings already carries ComplexityRequired here, because the earlier migration
            // added it and this description has to include every prior change.
            modelBuilder.Entity("LS20.Models.Database.AppSettings", b =>
                {
                    // Key assigned by the database on insert.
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

            // Unchanged AuditTrail table, with an int Message column and a non-nullable Timestamp.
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

            // Unchanged Users table.
            modelBuilder.Entity("LS20.Models.Database.User", b =>
                {
                    b.Property<int>("UserId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("AccountLocked");

                    b.Property<bool>("BuiltInUser");

                    b.Property<int>("ConsecutiveFailedLogins");

                    // FirstName, LastName and Username are limited to 25 characters in the schema,
                    // so longer input has to be rejected or shortened before saving.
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

            // Unchanged Recipes table.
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

                    // The five LabelNRequirement strings are required, so a recipe cannot be
                    // stored with any of them null. The LabelNLabel strings may be null.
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

                    // ThresholdCheckEverySample on Recipe is a separate, unchanged column. This
                    // migration does not alter the Recipes table.
                    b.Property<bool>("ThresholdCheckEverySample");

                    // Eight ThresholdMax and eight ThresholdMin columns, one per index. Changing
                    // the count means a schema migration.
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

            // Report owns the Reports key, generated on insert. ReportData reuses it rather than
            // generating its own.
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

                    b.Property<string>("Version");

                    b.HasKey("ReportId");

                    b.ToTable("Reports");
                });

            // ReportData is mapped onto Reports alongside Report. Its Id is stored in the ReportId
            // column, so both entities read and write the same key for a given row.
            modelBuilder.Entity("LS20.Models.Report.ReportData", b =>
                {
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

                    b.Property<string>("ChannelSizes");

                    b.Property<bool>("CompareRuns");

                    b.Property<double>("ConcentrationCounts");

                    b.Property<int>("ConcentrationTest");

                    b.Property<int>("ConcentrationTestResult");

                    b.Property<double>("ConcentrationTestThresholdHigh");

                    b.Property<double>("ConcentrationTestThresholdLow");

                    // Nullable value-type columns, so a report may leave these empty. This holds
                    // also for LastCalibrated, UserEnteredExpiration and
                    // UserEnteredStandardDeviation below.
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

                    // The PDF bytes sit in the shared Reports row and are read whenever ReportData
                    // is loaded.
                    b.Property<byte[]>("GeneratedPdf");

                    b.Property<bool>("IncludeBlankSolution");

                    b.Property<double>("InitialWeight");

                    b.Property<string>("Label1Label");

                    // Stored as int here, unlike the required string columns of the same names on
                    // Recipe.
                    b.Property<int>("Label1Requirement");

                    b.Property<string>("Label2Label");

                    b.Property<int>("Label2Requirement");

                    b.Property<string>("Label3Label");

                    b.Property<int>("Label3Requirement");

                    // Label4 and Label5 are on ReportData, while Label1 to Label3 are on Report.
                    // Both sets are in one Reports row.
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

                    // The column Up adds, declared on ReportData. Its non-nullable bool type must
                    // stay in step with the AddColumn call.
                    b.Property<bool>("ThresholdCheck");

                    // Single string columns for threshold data, in contrast to the per-index
                    // numeric columns on Recipe.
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

                    // The key is Id, which maps to the ReportId column shared with Report.
                    b.HasKey("Id");

                    b.ToTable("Reports");
                });

            // Declares the one-to-one link that table splitting needs. Id is both key and foreign
            // key, and there is no back navigation. Deleting a Report cascades to its ReportData,
            // so the shared row is removed as a whole.
            modelBuilder.Entity("LS20.Models.Report.ReportData", b =>
                {
                    b.HasOne("LS20.Models.Report.Report", null)
                        .WithOne("ReportData")
                        .HasForeignKey("LS20.Models.Report.ReportData", "Id")
                        .OnDelete(DeleteBehavior.Cascade);
                });
#pragma warning restore 612, 618
        }
    }
}
