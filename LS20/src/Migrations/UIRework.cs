/*
 * Adds a nullable ThemeColor text column with a database default to the settings table, drops it
 * again on rollback, and records the full entity model after the change. Entity Framework Core
 * orders this migration by the id in its Migration attribute. It applies Up after every migration
 * with a lower id, including the one that gave Recipes its KeepPreviousInputs column. The model
 * built in BuildTargetModel lists ThemeColor on AppSettings. It also keeps Report and ReportData
 * split over the Reports table, joined one-to-one through ReportId.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore;
using LS20.Models.Database;

namespace LS20.Migrations
{
    /// <summary>
    /// Ties the migration to the LsDatabase context. The Migration id that follows sets its
    /// position, and a database is only brought to this state after all migrations with lower ids
    /// have run.
    /// </summary>
    [DbContext(typeof(LsDatabase))]
    [Migration("20240403185927_UIRework")]
    public class UIRework : Migration
    {
        /// <summary>
        /// Runs when migrating forward to or past this migration. Its only change is to the
        /// settings table.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // With nullable true and a default of "Light", rows already in settings when the
            // column is added get "Light" rather than null. The model below configures no default
            // for ThemeColor, so rows saved later through the context store whatever the property
            // holds, including null.
            migrationBuilder.AddColumn<string>(
                name: "ThemeColor",
                table: "settings",
                nullable: true,
                defaultValue: "Light");
        }

        /// <summary>
        /// Undoes Up on rollback. It must drop exactly the column Up created, so that moving
        /// forward again reproduces the same schema.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping ThemeColor loses any stored theme choice. For example, a row holding "Dark"
            // before rollback reads "Light" after migrating forward again, because Up refills
            // existing rows from the default.
            migrationBuilder.DropColumn(
                name: "ThemeColor",
                table: "settings");
        }

        /// <summary>
        /// Records the complete model after Up, not just the settings change. Entity Framework Core
        /// keeps it as this migration's target model, so each block must match the mapped classes
        /// at this point in the sequence.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // This annotation tags the model with the framework version it was written against; it
            // creates no column or table.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            // AppSettings stays in the lowercase settings table with a database-generated int key.
            // Its strings are nullable, and its ints and bools are non-null.
            modelBuilder.Entity("LS20.Models.Database.AppSettings", b =>
                {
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

                    // ThemeColor is a plain nullable string property that matches the column Up
                    // adds. Because no HasDefaultValue is configured, the model does not know
                    // about the "Light" database default.
                    b.Property<string>("ThemeColor");

                    b.Property<bool>("UsersEnabled");

                    b.HasKey("AppSettingsId");

                    b.ToTable("settings");
                });

            // Audit entries store Message as an int, Values as one string and User as a string.
            // They have no foreign key to Users, so deleting a user leaves its entries in place.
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

                    // FirstName, LastName and Username carry the only length limits in this model,
                    // 25 characters each; Password and all other strings are unbounded.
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

            // The Recipe mapping is carried over unchanged and still includes the
            // KeepPreviousInputs column that an earlier migration added.
            modelBuilder.Entity("LS20.Models.Recipe.Recipe", b =>
                {
                    b.Property<int>("RecipeId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("Average");

                    // BatchIdRequirement, LotIdRequirement and UserInputRequirement are the three
                    // required strings on Recipe. A recipe saved with any of them null is rejected
                    // by the database.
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

                    // This column must stay listed here; dropping it from the target model would
                    // make the model disagree with the table, which still holds the column.
                    b.Property<bool>("KeepPreviousInputs");

                    b.Property<string>("LotIdRequirement")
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

                    // Eight numbered slots repeat for particle flags, particle sizes, T flags and
                    // threshold limits, one column per slot. A ninth slot needs new columns and a
                    // new migration.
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

            // Report's database-generated ReportId is the shared key for both entities that live
            // in the Reports table.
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

                    b.Property<int>("ReportType");

                    b.Property<string>("UserEntry");

                    b.Property<string>("Version");

                    b.HasKey("ReportId");

                    b.ToTable("Reports");
                });

            // ReportData's Id is not database-generated. It receives the owning Report's key
            // through the one-to-one relationship mapped at the end of this method.
            modelBuilder.Entity("LS20.Models.Report.ReportData", b =>
                {
                    // Mapping Id onto the ReportId column lets Report and ReportData use a single
                    // key column in the shared table.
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

                    // ContainerCount, ContainerSize, LastCalibrated, UserEnteredExpiration and
                    // UserEnteredStandardDeviation are the only nullable value types on
                    // ReportData. Every other numeric, bool and DateTime column rejects null.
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

                    // The PDF bytes live inside the Reports row, so loading a ReportData entity
                    // also loads the whole array.
                    b.Property<byte[]>("GeneratedPdf");

                    b.Property<bool>("IncludeBlankSolution");

                    b.Property<double>("InitialWeight");

                    b.Property<DateTime?>("LastCalibrated");

                    b.Property<int>("LotIdRequirement");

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

                    // Sharing Reports with Report means one row per report. Saving both entities
                    // writes that row, and both must agree on the ReportId.
                    b.ToTable("Reports");
                });

            // This block only adds the relationship to the ReportData entity configured above;
            // both blocks together describe one entity type.
            modelBuilder.Entity("LS20.Models.Report.ReportData", b =>
                {
                    // ReportData.Id is both the primary key and the foreign key to Report. Cascade
                    // means deleting a Report also deletes its ReportData, which in the shared
                    // table removes the single row they occupy.
                    b.HasOne("LS20.Models.Report.Report")
                        .WithOne("ReportData")
                        .HasForeignKey("LS20.Models.Report.ReportData", "Id")
                        .OnDelete(DeleteBehavior.Cascade);
                });
        }
    }
}
