/*
 * Adds a non-null boolean KeepPreviousInputs column to the Recipes table, removes it again on
 * rollback, and records the full entity model as it stands once that column exists. Entity
 * Framework Core finds the class through its attributes. It calls Up when migrating forward past
 * this migration and Down when rolling back below it. BuildTargetModel describes six entity types
 * over five tables; Report and ReportData share the Reports table and are joined one-to-one by
 * their key. The Recipe mapping in that model already lists KeepPreviousInputs, so the model and
 * the schema left by Up agree.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore;
using LS20.Models.Database;

namespace LS20.Migrations
{
    /// <summary>
    /// Binds the migration to the LsDatabase context, so migration commands run against that
    /// context pick it up. The id in the next attribute fixes its place in the sequence, because
    /// migrations are applied in ascending id order.
    /// </summary>
    [DbContext(typeof(LsDatabase))]
    [Migration("20240329165018_RememberPrompts")]
    public class RememberPrompts : Migration
    {
        /// <summary>
        /// Runs when the database is migrated forward to or past this migration. It makes one
        /// schema change and leaves every other table as it was.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The false default is what lets a non-null column be added to a Recipes table that
            // already holds rows, because each existing recipe is filled with false. For example,
            // a table with three recipes ends with three rows reading KeepPreviousInputs = false,
            // and no row is left null.
            migrationBuilder.AddColumn<bool>(
                name: "KeepPreviousInputs",
                table: "Recipes",
                nullable: false,
                defaultValue: false);
        }

        /// <summary>
        /// Reverses Up when the database is rolled back below this migration. It must remove
        /// exactly what Up added, so that migrating forward again starts from the same schema.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards whatever values were stored in it. A recipe saved with
            // true, then rolled back and migrated forward again, reads false, because Up refills
            // the column from its default.
            migrationBuilder.DropColumn(
                name: "KeepPreviousInputs",
                table: "Recipes");
        }

        /// <summary>
        /// Describes the whole model as it is after Up has run, not only the table that changed.
        /// Entity Framework Core keeps this as the migration's target model, so every entity block
        /// here must match the mapped classes at this point in the sequence.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Tags the model with the framework version it was written against; this annotation
            // adds nothing to the schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            // Application settings are stored in the settings table as plain scalar columns.
            // Strings are nullable, while ints and bools are non-null.
            modelBuilder.Entity("LS20.Models.Database.AppSettings", b =>
                {
                    // ValueGeneratedOnAdd on an int key means the database assigns the id on
                    // insert. Code creating a row leaves the id at zero and reads the assigned
                    // value back after saving.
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

                    // The table name is lowercase, unlike the other four tables. Queries and later
                    // migrations must name it exactly as written here.
                    b.ToTable("settings");
                });

            // Message is stored as an int and Values as one string column. An entry holds the User
            // only as a string, with no foreign key to the Users table, so deleting a user leaves
            // their audit entries untouched.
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

                    // Username, FirstName and LastName are the only properties in this model with
                    // a length limit, at 25 characters each; every other string column is left
                    // unbounded.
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

            // Recipes carry eight numbered slots for particle enable flags, particle sizes, T
            // flags, and threshold minimum and maximum, with each slot in its own column. Adding a
            // ninth slot would need new columns and a new migration.
            modelBuilder.Entity("LS20.Models.Recipe.Recipe", b =>
                {
                    b.Property<int>("RecipeId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("Average");

                    // IsRequired makes BatchIdRequirement a non-null column. LotIdRequirement and
                    // UserInputRequirement are the only other required strings on Recipe, so a
                    // recipe saved with any of these three null is rejected by the database.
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

                    // This is the property that Up adds. Listing it here keeps the target model in
                    // step with the new column; leaving it out would make the model disagree with
                    // the schema.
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

                    // Particle sizes, thresholds, ratio limits, Tare and DilutionFactor are
                    // doubles, while Samples, Volume, StirrerSpeed and SetPointHeight are ints.
                    // Changing a type here without a matching column change leaves the model and
                    // the schema apart.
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

                    // RecipeId is the only key on Recipe, and no entity in this model has a
                    // foreign key to Recipes. Deleting a recipe therefore cascades to no other
                    // table.
                    b.HasKey("RecipeId");

                    b.ToTable("Recipes");
                });

            // Report holds the summary columns of a report. Its database-generated key also serves
            // as the key of ReportData, mapped below.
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

                    // Report and ReportData both map to Reports, so each row holds the columns of
                    // both entities and carries the ReportId only once.
                    b.ToTable("Reports");
                });

            // ReportData's Id has no ValueGeneratedOnAdd. It takes its value from the owning
            // Report's key through the relationship at the end of this method, and it is stored in
            // the same ReportId column.
            modelBuilder.Entity("LS20.Models.Report.ReportData", b =>
                {
                    // HasColumnName maps Id onto ReportId, so both entities read their key from
                    // one column of the shared table.
                    b.Property<int>("Id")
                        .HasColumnName("ReportId");

                    b.Property<bool>("AlarmInformation");

                    b.Property<string>("Alarms");

                    b.Property<string>("AuditTrails");

                    b.Property<bool>("Average");

                    // BatchIdRequirement, LotIdRequirement and UserInputRequirement are ints here
                    // but required strings on Recipe. The same names therefore hold different
                    // types in the two tables.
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
                    // UserEnteredStandardDeviation are nullable value types, so their columns
                    // accept null. Every other int, double, bool and DateTime on ReportData is
                    // non-null.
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

                    // GeneratedPdf is a byte array, so the PDF content is stored in the row
                    // itself, and a query that loads ReportData brings the whole array with it.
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

                    // ThresholdEnabled, ThresholdMax and ThresholdMin are each one string column
                    // here, whereas Recipes keeps eight numbered columns per kind.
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

                    // This is the same table as Report. With the key shared, saving a Report and
                    // its ReportData writes one row, and both entities must carry the same
                    // ReportId.
                    b.ToTable("Reports");
                });

            // This second block for the same entity adds only the relationship. Entity Framework
            // Core merges it with the property block above into one entity type.
            modelBuilder.Entity("LS20.Models.Report.ReportData", b =>
                {
                    // Each Report has one ReportData whose Id is both its key and its foreign key.
                    // Cascade means deleting a Report also deletes its ReportData, which in the
                    // shared table removes the whole row.
                    b.HasOne("LS20.Models.Report.Report")
                        .WithOne("ReportData")
                        .HasForeignKey("LS20.Models.Report.ReportData", "Id")
                        .OnDelete(DeleteBehavior.Cascade);
                });
        }
    }
}
