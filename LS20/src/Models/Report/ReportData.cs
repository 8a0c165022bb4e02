using System;

namespace LS20.Models.Report
{
    /// <summary>
    /// The data of a report, in the same Reports row as its Report (table splitting). JSON texts
    /// hold the arrays and records; ReportViewModel reads and writes them.
    /// </summary>
    public class ReportData
    {
        /// <summary>
        /// Key shared with its Report. With table splitting, both types map to one Reports row, so
        /// this Id is also that row's key.
        /// </summary>
        public int Id { get; set; }

        public bool AlarmInformation { get; set; }

        /// <summary>
        /// JSON text, not a collection. ReportViewModel writes and parses it, so its shape is set
        /// there, not by the database. The same goes for the other text fields that hold records.
        /// </summary>
        public string Alarms { get; set; }

        public string AuditTrails { get; set; }

        public bool Average { get; set; }

        public double CalculatedFlowRate { get; set; }

        public double CalculatedVolume { get; set; }

        public double Ch1BlankCounts { get; set; }

        public double Ch1Counts { get; set; }

        public double Ch1RawCounts { get; set; }

        public double Ch2BlankCounts { get; set; }

        public double Ch2RawCounts { get; set; }

        public string ChannelEnabled { get; set; }

        public string ChannelSizes { get; set; }

        public bool CompareRuns { get; set; }

        public double ConcentrationCounts { get; set; }

        public int ConcentrationTest { get; set; }

        public int ConcentrationTestResult { get; set; }

        public double ConcentrationTestThresholdHigh { get; set; }

        public double ConcentrationTestThresholdLow { get; set; }

        /// <summary>
        /// Nullable, like ContainerSize. The prompt shows these inputs only when the recipe's
        /// RequestContainerVolume is set.
        /// </summary>
        public int? ContainerCount { get; set; }

        public double? ContainerSize { get; set; }

        public string CumulativeData { get; set; }

        public string DataMessage { get; set; }

        public bool DemoMode { get; set; }

        public string DifferentialData { get; set; }

        public double DilutionFactor { get; set; }

        public bool DiscardFirstSample { get; set; }

        public int Dividend { get; set; }

        public int Divisor { get; set; }

        public bool EndOfRunData { get; set; }

        public double ExpectedParticleSizeError { get; set; }

        public int ExpectedVoltage { get; set; }

        public double ExpectedVolume { get; set; }

        public double FinalWeight { get; set; }

        public double FlowRate { get; set; }

        public string FlowUnit { get; set; }

        public string FullChannelSizes { get; set; }

        public byte[] GeneratedPdf { get; set; }

        public bool IncludeBlankSolution { get; set; }

        public double InitialWeight { get; set; }

        public string Label1Label { get; set; }

        /// <summary>
        /// Stored as an int. StartSamplePrompt reads the recipe's requirement as
        /// RequirementOptions, where only NotAvailable hides the label. Label2 to Label5 work the
        /// same way.
        /// </summary>
        public int Label1Requirement { get; set; }

        public string Label2Label { get; set; }

        public int Label2Requirement { get; set; }

        public string Label3Label { get; set; }

        public int Label3Requirement { get; set; }

        public string Label4 { get; set; }

        public string Label4Label { get; set; }

        public int Label4Requirement { get; set; }

        public string Label5 { get; set; }

        public string Label5Label { get; set; }

        public int Label5Requirement { get; set; }

        public DateTime? LastCalibrated { get; set; }

        public double LowerLimit { get; set; }

        public string MovingRecords { get; set; }

        public int MovingWindowResult { get; set; }

        public bool Normalized { get; set; }

        public double ObservedParticleSizeError { get; set; }

        public double ObservedSize { get; set; }

        public int ObservedVoltage { get; set; }

        public string ParticleCounter { get; set; }

        public double ParticleRatioHighLimit { get; set; }

        public double ParticleRatioLowLimit { get; set; }

        public double RatioCounts { get; set; }

        public bool RatioEnabled { get; set; }

        public double RatioMax { get; set; }

        public double RatioMin { get; set; }

        public int RatioTestResult { get; set; }

        public bool ReportCumulativeHistogramEnable { get; set; }

        public bool ReportCumulativeSampleDataTable { get; set; }

        public bool ReportDifferentialHistogramEnable { get; set; }

        public bool ReportDifferentialSampleDataTable { get; set; }

        public bool ReportModelEnable { get; set; }

        public bool RequestContainerVolume { get; set; }

        public double ResolutionCriteria { get; set; }

        public string ResolutionRecords { get; set; }

        public string RunData { get; set; }

        public int SampleVolume { get; set; }

        public int Samples { get; set; }

        public double SensorResolution { get; set; }

        public int SensorResolutionTestResults { get; set; }

        public string SerialNumber { get; set; }

        public bool SignOffLines { get; set; }

        public double SpecificGravity { get; set; }

        public string Standard { get; set; }

        public int Syringe { get; set; }

        public double Tare { get; set; }

        public double TargetParticleSize { get; set; }

        public int TestResult { get; set; }

        public bool ThresholdCheck { get; set; }

        /// <summary>
        /// Text rather than bool or double, unlike ThresholdCheck and ThresholdTest, so
        /// ReportViewModel can keep more than one value here as JSON.
        /// </summary>
        public string ThresholdEnabled { get; set; }

        public string ThresholdMax { get; set; }

        public string ThresholdMin { get; set; }

        public bool ThresholdTest { get; set; }

        public double UpperLimits { get; set; }

        public DateTime? UserEnteredExpiration { get; set; }

        public string UserEnteredLot { get; set; }

        public string UserEnteredManufacturer { get; set; }

        public double? UserEnteredStandardDeviation { get; set; }

        public string UserEnteredStdUnits { get; set; }

        public double UserSuppliedFillTime { get; set; }

        public double ViewVolume { get; set; }

        public double VolumeMax { get; set; }

        public double VolumeMin { get; set; }
    }
}
