/*
 * Adds a large set of columns to the Reports table when the migration is applied, and drops the
 * same columns when it is reverted. Entity Framework Core runs Up to move the database forward to
 * this migration and Down to move it back. The two methods list identical column names in
 * identical order, so they stay symmetric. BuildTargetModel does not touch the database. It builds
 * the full entity model as it stands once Up has run, and the framework exposes that as this
 * migration's target model. Up and Down only ever name the table "Reports", so the other four
 * mapped tables keep their schema here.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using LS20.Models.Database;

namespace LS20.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to LsDatabase, so only that context's migrator
    /// picks it up. The Migration attribute's ID is the key written to the migrations history table
    /// once Up succeeds, and the framework sorts migrations by that ID to decide the order in which
    /// they run. If the ID is renamed after the migration has been applied, the migration looks
    /// unapplied and would be run a second time against a table that already has these columns.
    /// </summary>
    [DbContext(typeof(LsDatabase))]
    [Migration("20230809182806_ReportRework")]
    public class ReportRework : Migration
    {
        /// <summary>
        /// Every call in Up adds one column to "Reports". No call renames, alters, moves or fills a
        /// column from existing data. Columns added with nullable: true come back as NULL on rows
        /// that existed before, because no default is given. Columns added with nullable: false
        /// carry a defaultValue, so the database can fill existing rows and the ALTER does not fail
        /// on a table that already has data. The calls run in the order listed.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // String columns in this group are added without a length and as nullable. A report
            // row saved before this migration therefore reads back with AlarmStatus, Approved,
            // Author, Batch, Lot, RecipeName and SerialNumber all null. Any code that formats
            // these values has to handle null as well as empty text.
            migrationBuilder.AddColumn<string>(
                name: "AlarmStatus",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "Approved",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "Author",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "Batch",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "Lot",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "RecipeName",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "SerialNumber",
                table: "Reports",
                nullable: true);

            // Non-nullable bool columns are given defaultValue false, so every row that already
            // exists gets false. For example, a report saved before the migration reports
            // AlarmInformation = false. Code reading that row cannot tell it apart from a report
            // that really stored false.
            migrationBuilder.AddColumn<bool>(
                name: "AlarmInformation",
                table: "Reports",
                nullable: false,
                defaultValue: false);

            // Alarms and AuditTrails are plain nullable strings with no length limit in this
            // migration. The migration never reads or writes their content, so whatever format the
            // application stores in them is not checked at the database level.
            migrationBuilder.AddColumn<string>(
                name: "Alarms",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "AuditTrails",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "Average",
                table: "Reports",
                nullable: false,
                defaultValue: false);

            // Non-nullable int columns default to 0 for existing rows. BatchIdRequirement is an
            // int here, while the Recipe entity in BuildTargetModel maps a property of the same
            // name as a required string. A value copied from a recipe into a report therefore
            // needs a conversion outside this migration.
            migrationBuilder.AddColumn<int>(
                name: "BatchIdRequirement",
                table: "Reports",
                nullable: false,
                defaultValue: 0);

            // Non-nullable double columns default to 0.0 for existing rows. An older report
            // therefore reads CalculatedFlowRate = 0.0 and CalculatedVolume = 0.0, not null, and
            // no real measured value is restored by the migration.
            migrationBuilder.AddColumn<double>(
                name: "CalculatedFlowRate",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "CalculatedVolume",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            // The channel count columns are doubles with default 0.0. Only channel 1 has a plain
            // Counts column (Ch1Counts). Channel 2 gets only BlankCounts and RawCounts, matching
            // the Report properties in BuildTargetModel.
            migrationBuilder.AddColumn<double>(
                name: "Ch1BlankCounts",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "Ch1Counts",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "Ch1RawCounts",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "Ch2BlankCounts",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "Ch2RawCounts",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            // ChannelSizes is stored as one nullable string rather than as a set of numeric
            // columns. The Recipe entity, by contrast, keeps eight separate double columns named
            // ParticleSize1 to ParticleSize8.
            migrationBuilder.AddColumn<string>(
                name: "ChannelSizes",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "CompareRuns",
                table: "Reports",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<double>(
                name: "ConcentrationCounts",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            // ConcentrationTest and ConcentrationTestResult are ints defaulting to 0, so every
            // pre-existing report ends up with both set to 0. The meaning of that value is not
            // defined by this migration.
            migrationBuilder.AddColumn<int>(
                name: "ConcentrationTest",
                table: "Reports",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "ConcentrationTestResult",
                table: "Reports",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<double>(
                name: "ConcentrationTestThresholdHigh",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "ConcentrationTestThresholdLow",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            // ContainerCount is one of the few value-type columns added as nullable, with no
            // defaultValue. Existing rows get NULL rather than 0, which matches the int? property
            // in BuildTargetModel. Making it non-nullable later would need a default or a data
            // update first.
            migrationBuilder.AddColumn<int>(
                name: "ContainerCount",
                table: "Reports",
                nullable: true);

            // ContainerSize is a nullable double with no default, matching double? in the target
            // model. Old rows read back null, unlike most double columns here, which read 0.0.
            migrationBuilder.AddColumn<double>(
                name: "ContainerSize",
                table: "Reports",
                nullable: true);

            // CumulativeData and DifferentialData are nullable strings like RunData and the record
            // columns further down. Their contents are opaque to the database, so size limits and
            // format are left to the writing code.
            migrationBuilder.AddColumn<string>(
                name: "CumulativeData",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "DataMessage",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "DemoMode",
                table: "Reports",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<string>(
                name: "DifferentialData",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<double>(
                name: "DilutionFactor",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<bool>(
                name: "DiscardFirstSample",
                table: "Reports",
                nullable: false,
                defaultValue: false);

            // Dividend and Divisor are both non-nullable ints defaulting to 0. A report saved
            // before this migration therefore reads Dividend = 0 and Divisor = 0. Code that
            // combines the two has to expect that pair on older rows.
            migrationBuilder.AddColumn<int>(
                name: "Dividend",
                table: "Reports",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "Divisor",
                table: "Reports",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<bool>(
                name: "EndOfRunData",
                table: "Reports",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<double>(
                name: "ExpectedParticleSizeError",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            // ExpectedVoltage, like ObservedVoltage further down, is an int. The size and volume
            // values beside it are doubles.
            migrationBuilder.AddColumn<int>(
                name: "ExpectedVoltage",
                table: "Reports",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<double>(
                name: "ExpectedVolume",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "FinalWeight",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "FlowRate",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<string>(
                name: "FlowUnit",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "IncludeBlankSolution",
                table: "Reports",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<double>(
                name: "InitialWeight",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            // LastCalibrated is a nullable DateTime with no default, so existing reports carry
            // NULL. That matches DateTime? in the target model. In contrast, GeneratedOn on the
            // same entity is a non-nullable DateTime.
            migrationBuilder.AddColumn<DateTime>(
                name: "LastCalibrated",
                table: "Reports",
                nullable: true);

            // LotIdRequirement mirrors BatchIdRequirement. It is an int with default 0 on Reports,
            // while Recipes maps a required string of the same name.
            migrationBuilder.AddColumn<int>(
                name: "LotIdRequirement",
                table: "Reports",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<double>(
                name: "LowerLimit",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<int>(
                name: "MovingWindowResult",
                table: "Reports",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<bool>(
                name: "Normalized",
                table: "Reports",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<double>(
                name: "ObservedParticleSizeError",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "ObservedSize",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<int>(
                name: "ObservedVoltage",
                table: "Reports",
                nullable: false,
                defaultValue: 0);

            // ParticleCounter is a nullable string with no length limit, so its old rows read
            // null.
            migrationBuilder.AddColumn<string>(
                name: "ParticleCounter",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<double>(
                name: "ParticleRatioHighLimit",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "ParticleRatioLowLimit",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "RatioCounts",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            // RatioEnabled, RatioMax and RatioMin share names and types with the Recipe entity
            // (bool, double, double). Values can move between a recipe and a report without
            // conversion. Existing reports get false, 0.0 and 0.0.
            migrationBuilder.AddColumn<bool>(
                name: "RatioEnabled",
                table: "Reports",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<double>(
                name: "RatioMax",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "RatioMin",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<int>(
                name: "RatioTestResult",
                table: "Reports",
                nullable: false,
                defaultValue: 0);

            // MovingRecords is listed out of alphabetical order, after RatioTestResult. Down drops
            // it at the same place. Each AddColumn is independent, so this position only changes
            // when its ALTER statement runs, not the resulting schema.
            migrationBuilder.AddColumn<string>(
                name: "MovingRecords",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ResolutionRecords",
                table: "Reports",
                nullable: true);

            // These bool switches default to false, so every report saved before the migration has
            // all of ReportCumulativeHistogramEnable, ReportCumulativeSampleDataTable,
            // ReportDifferentialHistogramEnable, ReportDifferentialSampleDataTable and
            // ReportModelEnable off.
            migrationBuilder.AddColumn<bool>(
                name: "ReportCumulativeHistogramEnable",
                table: "Reports",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "ReportCumulativeSampleDataTable",
                table: "Reports",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "ReportDifferentialHistogramEnable",
                table: "Reports",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "ReportDifferentialSampleDataTable",
                table: "Reports",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "ReportModelEnable",
                table: "Reports",
                nullable: false,
                defaultValue: false);

            // ReportType is a non-nullable int defaulting to 0. Every existing report is assigned
            // the same ReportType value, whatever kind of report it was.
            migrationBuilder.AddColumn<int>(
                name: "ReportType",
                table: "Reports",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<bool>(
                name: "RequestContainerVolume",
                table: "Reports",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<double>(
                name: "ResolutionCriteria",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<string>(
                name: "RunData",
                table: "Reports",
                nullable: true);

            // SampleVolume and Samples are ints with default 0. Syringe is also an int, so an
            // older row reads zero for all three.
            migrationBuilder.AddColumn<int>(
                name: "SampleVolume",
                table: "Reports",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "Samples",
                table: "Reports",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<double>(
                name: "SensorResolution",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            // SensorResolutionTestResults is an int, plural in name but a single value per row. It
            // defaults to 0 like the other result columns (TestResult, RatioTestResult,
            // MovingWindowResult).
            migrationBuilder.AddColumn<int>(
                name: "SensorResolutionTestResults",
                table: "Reports",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<bool>(
                name: "SignOffLines",
                table: "Reports",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<double>(
                name: "SpecificGravity",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            // Standard is a nullable string on Reports. The Recipe entity also maps Standard as a
            // string with no IsRequired, so both allow null.
            migrationBuilder.AddColumn<string>(
                name: "Standard",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "Syringe",
                table: "Reports",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<double>(
                name: "Tare",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "TargetParticleSize",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<int>(
                name: "TestResult",
                table: "Reports",
                nullable: false,
                defaultValue: 0);

            // ThresholdEnabled, ThresholdMax and ThresholdMin are each one nullable string per
            // report. Recipe instead maps T1Enabled to T8Enabled as bools and ThresholdMax1 to 8
            // and ThresholdMin1 to 8 as doubles. Moving threshold settings from a recipe into a
            // report needs a conversion that this migration does not perform.
            migrationBuilder.AddColumn<string>(
                name: "ThresholdEnabled",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ThresholdMax",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ThresholdMin",
                table: "Reports",
                nullable: true);

            // ThresholdTest is a bool, unlike the three string threshold columns above it, and
            // defaults to false for existing rows.
            migrationBuilder.AddColumn<bool>(
                name: "ThresholdTest",
                table: "Reports",
                nullable: false,
                defaultValue: false);

            // UpperLimits is a single double despite its plural name, paired with LowerLimit
            // above. Both default to 0.0.
            migrationBuilder.AddColumn<double>(
                name: "UpperLimits",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            // The UserEntered columns are all nullable, including the DateTime and the double. A
            // report created before this migration has no user-entered expiration, lot,
            // manufacturer, standard deviation or units.
            migrationBuilder.AddColumn<DateTime>(
                name: "UserEnteredExpiration",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "UserEnteredLot",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "UserEnteredManufacturer",
                table: "Reports",
                nullable: true);

            // UserEnteredStandardDeviation is a nullable double with no default. This is the only
            // double among the user-entered values, and it maps to double? in the target model.
            migrationBuilder.AddColumn<double>(
                name: "UserEnteredStandardDeviation",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "UserEnteredStdUnits",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "UserEntry",
                table: "Reports",
                nullable: true);

            // UserInputRequirement is an int defaulting to 0 on Reports, while Recipe maps it as a
            // required string. This is the same split as BatchIdRequirement and LotIdRequirement.
            migrationBuilder.AddColumn<int>(
                name: "UserInputRequirement",
                table: "Reports",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<double>(
                name: "UserSuppliedFillTime",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            // Version is a nullable string. Existing rows read null because no default is set.
            migrationBuilder.AddColumn<string>(
                name: "Version",
                table: "Reports",
                nullable: true);

            migrationBuilder.AddColumn<double>(
                name: "ViewVolume",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "VolumeMax",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);

            // VolumeMin is the last column Up adds. Together with VolumeMax it defaults to 0.0, so
            // an old row reads a zero range.
            migrationBuilder.AddColumn<double>(
                name: "VolumeMin",
                table: "Reports",
                nullable: false,
                defaultValue: 0.0);
        }

        /// <summary>
        /// Down reverses Up by dropping each added column from "Reports". Dropping a column deletes
        /// its data for every row, so rolling back and then reapplying leaves every added column at
        /// its null or default value, not at what was stored. Columns Up never added (ReportId,
        /// GeneratedOn, GeneratedPdf, Name) are not dropped.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drops run in the same order Up added the columns, not in reverse. No column depends
            // on another, so the order does not change the outcome.
            migrationBuilder.DropColumn(
                name: "AlarmStatus",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "Approved",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "Author",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "Batch",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "Lot",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "RecipeName",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "SerialNumber",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "AlarmInformation",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "Alarms",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "AuditTrails",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "Average",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "BatchIdRequirement",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "CalculatedFlowRate",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "CalculatedVolume",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "Ch1BlankCounts",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "Ch1Counts",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "Ch1RawCounts",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "Ch2BlankCounts",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "Ch2RawCounts",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ChannelSizes",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "CompareRuns",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ConcentrationCounts",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ConcentrationTest",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ConcentrationTestResult",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ConcentrationTestThresholdHigh",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ConcentrationTestThresholdLow",
                table: "Reports");

            // ContainerCount and ContainerSize are dropped like every other column. Down needs no
            // special handling for the nullable ones.
            migrationBuilder.DropColumn(
                name: "ContainerCount",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ContainerSize",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "CumulativeData",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "DataMessage",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "DemoMode",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "DifferentialData",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "DilutionFactor",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "DiscardFirstSample",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "Dividend",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "Divisor",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "EndOfRunData",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ExpectedParticleSizeError",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ExpectedVoltage",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ExpectedVolume",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "FinalWeight",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "FlowRate",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "FlowUnit",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "IncludeBlankSolution",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "InitialWeight",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "LastCalibrated",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "LotIdRequirement",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "LowerLimit",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "MovingWindowResult",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "Normalized",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ObservedParticleSizeError",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ObservedSize",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ObservedVoltage",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ParticleCounter",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ParticleRatioHighLimit",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ParticleRatioLowLimit",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "RatioCounts",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "RatioEnabled",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "RatioMax",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "RatioMin",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "RatioTestResult",
                table: "Reports");

            // MovingRecords is dropped at the same out-of-order position where Up added it.
            migrationBuilder.DropColumn(
                name: "MovingRecords",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ResolutionRecords",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ReportCumulativeHistogramEnable",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ReportCumulativeSampleDataTable",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ReportDifferentialHistogramEnable",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ReportDifferentialSampleDataTable",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ReportModelEnable",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ReportType",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "RequestContainerVolume",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ResolutionCriteria",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "RunData",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "SampleVolume",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "Samples",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "SensorResolution",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "SensorResolutionTestResults",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "SignOffLines",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "SpecificGravity",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "Standard",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "Syringe",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "Tare",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "TargetParticleSize",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "TestResult",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ThresholdEnabled",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ThresholdMax",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ThresholdMin",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ThresholdTest",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "UpperLimits",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "UserEnteredExpiration",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "UserEnteredLot",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "UserEnteredManufacturer",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "UserEnteredStandardDeviation",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "UserEnteredStdUnits",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "UserEntry",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "UserInputRequirement",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "UserSuppliedFillTime",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "Version",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "ViewVolume",
                table: "Reports");

            migrationBuilder.DropColumn(
                name: "VolumeMax",
                table: "Reports");

            // After this drop, Reports holds only the columns it had before Up ran.
            migrationBuilder.DropColumn(
                name: "VolumeMin",
                table: "Reports");
        }

        /// <summary>
        /// BuildTargetModel describes every entity mapped by LsDatabase as it stands after this
        /// migration, not only the Reports changes. Entity and property names are plain strings, so
        /// renaming a model class does not change this snapshot. The Report properties listed here
        /// must match the columns Up adds for the target model to agree with the database.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // ProductVersion records the Entity Framework Core build that produced this model. It
            // is metadata only and adds no column or table.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            // AppSettings maps to the lower-case table "settings", set by ToTable below. Its key
            // is AppSettingsId.
            modelBuilder.Entity("LS20.Models.Database.AppSettings", b =>
                {
                    // ValueGeneratedOnAdd makes the database supply the key on insert, so new
                    // entities are saved with the default int value and read back the generated
                    // id.
                    b.Property<int>("AppSettingsId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("AllowUsersToEnterAuditTrailLogs");

                    // ConnectionString, LoadedRecipe, RecipeDirectory and ReportDirectory are
                    // unbounded nullable strings. None has IsRequired or HasMaxLength.
                    b.Property<string>("ConnectionString");

                    b.Property<string>("LoadedRecipe");

                    b.Property<int>("LockoutDuration");

                    b.Property<int>("LogOutTime");

                    b.Property<int>("MaxFailedLoginAttempts");

                    b.Property<int>("MaxPasswordAge");

                    b.Property<int>("MinPasswordLength");

                    b.Property<string>("RecipeDirectory");

                    b.Property<string>("ReportDirectory");

                    // StirSpeedLowerLimit and StirSpeedUpperLimit are plain ints. Nothing in the
                    // mapping enforces that lower is below upper.
                    b.Property<int>("StirSpeedLowerLimit");

                    b.Property<int>("StirSpeedUpperLimit");

                    b.Property<int>("Theme");

                    b.Property<bool>("UsersEnabled");

                    b.HasKey("AppSettingsId");

                    b.ToTable("settings");
                });

            // AuditTrailEntry maps to "AuditTrail". Message is stored as an int, and Values and
            // User are nullable strings.
            modelBuilder.Entity("LS20.Models.Database.AuditTrailEntry", b =>
                {
                    b.Property<int>("AuditTrailEntryId")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Message");

                    // Timestamp is a non-nullable DateTime, so every audit row must carry one.
                    b.Property<DateTime>("Timestamp");

                    b.Property<string>("User");

                    b.Property<string>("Values");

                    b.HasKey("AuditTrailEntryId");

                    b.ToTable("AuditTrail");
                });

            // User maps to "Users" with a generated UserId key. Lockout state is kept in
            // AccountLocked, ConsecutiveFailedLogins and UserUnlockTime.
            modelBuilder.Entity("LS20.Models.Database.User", b =>
                {
                    b.Property<int>("UserId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("AccountLocked");

                    b.Property<bool>("BuiltInUser");

                    b.Property<int>("ConsecutiveFailedLogins");

                    // FirstName, LastName and Username are capped at 25 characters by
                    // HasMaxLength. Longer values are rejected or truncated by the database, not
                    // here.
                    b.Property<string>("FirstName")
                        .HasMaxLength(25);

                    b.Property<DateTime>("LastLogin");

                    b.Property<string>("LastName")
                        .HasMaxLength(25);

                    // Password has no length limit and no IsRequired, so it may be null.
                    b.Property<string>("Password");

                    // LastLogin, PasswordDate and UserUnlockTime are non-nullable DateTimes. A
                    // user row always holds a value for each, even when no login or lockout has
                    // happened.
                    b.Property<DateTime>("PasswordDate");

                    b.Property<int>("UserLevel");

                    b.Property<DateTime>("UserUnlockTime");

                    b.Property<string>("Username")
                        .HasMaxLength(25);

                    b.HasKey("UserId");

                    b.ToTable("Users");
                });

            // Recipe maps to "Recipes". This migration does not alter that table; its mapping
            // appears here because the target model covers every entity.
            modelBuilder.Entity("LS20.Models.Recipe.Recipe", b =>
                {
                    b.Property<int>("RecipeId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("Average");

                    // BatchIdRequirement, LotIdRequirement and UserInputRequirement are required
                    // strings on Recipe, so the column is NOT NULL. The same names are ints on
                    // Report.
                    b.Property<string>("BatchIdRequirement")
                        .IsRequired();

                    b.Property<bool>("CompareRuns");

                    // Cumulative and DisplayTwoHistograms are single bools on Recipe. Report
                    // instead has separate cumulative and differential switches and data columns.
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

                    // ParticleSize1 to ParticleSize8 are eight fixed double columns. Adding a
                    // ninth size needs a schema change, unlike the single ChannelSizes string on
                    // Report.
                    b.Property<double>("ParticleSize1");

                    b.Property<double>("ParticleSize2");

                    b.Property<double>("ParticleSize3");

                    b.Property<double>("ParticleSize4");

                    b.Property<double>("ParticleSize5");

                    b.Property<double>("ParticleSize6");

                    b.Property<double>("ParticleSize7");

                    b.Property<double>("ParticleSize8");

                    // Prime, SetPointHeight, StirrerSpeed and Volume are ints on Recipe. Volume
                    // here is an int, while Report's volume values are doubles.
                    b.Property<int>("Prime");

                    b.Property<bool>("RatioEnabled");

                    b.Property<double>("RatioMax");

                    b.Property<double>("RatioMin");

                    // The Report* flags on Recipe are separate bools. Only ReportModelEnable and
                    // RequestContainerVolume have a column of the same name and type on Report.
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

                    // T1Enabled to T8Enabled line up by number with ThresholdMax1 to 8 and
                    // ThresholdMin1 to 8 below.
                    b.Property<bool>("T1Enabled");

                    b.Property<bool>("T2Enabled");

                    b.Property<bool>("T3Enabled");

                    b.Property<bool>("T4Enabled");

                    b.Property<bool>("T5Enabled");

                    b.Property<bool>("T6Enabled");

                    b.Property<bool>("T7Enabled");

                    b.Property<bool>("T8Enabled");

                    b.Property<double>("Tare");

                    // ThresholdCheckEverySample has no counterpart on Report.
                    b.Property<bool>("ThresholdCheckEverySample");

                    // ThresholdMax1 to ThresholdMax8 are doubles, one per numbered channel.
                    b.Property<double>("ThresholdMax1");

                    b.Property<double>("ThresholdMax2");

                    b.Property<double>("ThresholdMax3");

                    b.Property<double>("ThresholdMax4");

                    b.Property<double>("ThresholdMax5");

                    b.Property<double>("ThresholdMax6");

                    b.Property<double>("ThresholdMax7");

                    b.Property<double>("ThresholdMax8");

                    // ThresholdMin1 to ThresholdMin8 follow the same numbering as the max values.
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

                    // Volume closes the Recipe properties before its key and table mapping.
                    b.Property<int>("Volume");

                    b.HasKey("RecipeId");

                    b.ToTable("Recipes");
                });

            // Report maps to "Reports", the table Up and Down change. Nullable columns from Up
            // appear as string, int?, double? or DateTime? properties, and non-nullable ones as
            // bool, int, double or DateTime.
            modelBuilder.Entity("LS20.Models.Report.Report", b =>
                {
                    // ReportId is the generated key and is not touched by Up or Down.
                    b.Property<int>("ReportId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("AlarmInformation");

                    b.Property<string>("AlarmStatus");

                    b.Property<string>("Alarms");

                    b.Property<string>("Approved");

                    b.Property<string>("AuditTrails");

                    b.Property<string>("Author");

                    b.Property<bool>("Average");

                    b.Property<string>("Batch");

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

                    // ContainerCount as int? and ContainerSize as double? match the nullable: true
                    // used for them in Up.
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

                    // GeneratedOn and GeneratedPdf are not added or dropped by this migration, so
                    // the table must already have them. GeneratedPdf maps a byte array to a binary
                    // column.
                    b.Property<DateTime>("GeneratedOn");

                    b.Property<byte[]>("GeneratedPdf");

                    b.Property<bool>("IncludeBlankSolution");

                    b.Property<double>("InitialWeight");

                    // LastCalibrated as DateTime? matches its nullable column.
                    // UserEnteredExpiration below is DateTime? for the same reason.
                    b.Property<DateTime?>("LastCalibrated");

                    b.Property<string>("Lot");

                    b.Property<int>("LotIdRequirement");

                    b.Property<double>("LowerLimit");

                    b.Property<string>("MovingRecords");

                    b.Property<int>("MovingWindowResult");

                    // Name is another column Up and Down leave alone.
                    b.Property<string>("Name");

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

                    b.Property<string>("RecipeName");

                    b.Property<string>("ResolutionRecords");

                    b.Property<bool>("ReportCumulativeHistogramEnable");

                    b.Property<bool>("ReportCumulativeSampleDataTable");

                    b.Property<bool>("ReportDifferentialHistogramEnable");

                    b.Property<bool>("ReportDifferentialSampleDataTable");

                    b.Property<bool>("ReportModelEnable");

                    b.Property<int>("ReportType");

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

                    b.Property<string>("ThresholdEnabled");

                    b.Property<string>("ThresholdMax");

                    b.Property<string>("ThresholdMin");

                    b.Property<bool>("ThresholdTest");

                    b.Property<double>("UpperLimits");

                    b.Property<DateTime?>("UserEnteredExpiration");

                    b.Property<string>("UserEnteredLot");

                    b.Property<string>("UserEnteredManufacturer");

                    // UserEnteredStandardDeviation as double? matches its nullable column in Up.
                    b.Property<double?>("UserEnteredStandardDeviation");

                    b.Property<string>("UserEnteredStdUnits");

                    b.Property<string>("UserEntry");

                    b.Property<int>("UserInputRequirement");

                    b.Property<double>("UserSuppliedFillTime");

                    b.Property<string>("Version");

                    b.Property<double>("ViewVolume");

                    b.Property<double>("VolumeMax");

                    b.Property<double>("VolumeMin");

                    // ReportId stays the only key. No indexes or foreign keys are declared for the
                    // new columns, so reports are not linked to Recipes or Users at the database
                    // level.
                    b.HasKey("ReportId");

                    // The table name here must match the "Reports" used in every AddColumn and
                    // DropColumn call. Changing one without the others would leave the model and
                    // schema out of step.
                    b.ToTable("Reports");
                });
#pragma warning restore 612, 618
        }
    }
}
