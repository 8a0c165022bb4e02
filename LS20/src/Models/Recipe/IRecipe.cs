/*
 * Declares every setting a recipe exposes, each as a read-write property with no behavior of its
 * own, so implementations decide storage and validation. The members form groups: run flags, five
 * labels that each pair a text with a RequirementOptions value, eight numbered particle sizes with
 * eight numbered enable flags, eight T flags, eight minimum and maximum thresholds, a ratio range,
 * and report switches. The numbered members are separate properties rather than arrays, so code
 * handling them must name each one.
 */
namespace LS20.Models.Recipe
{
    using LS20.Enums;

    public interface IRecipe
    {
        bool Average { get; set; }

        bool CompareRuns { get; set; }

        bool Cumulative { get; set; }

        double DilutionFactor { get; set; }

        bool DiscardFirstSample { get; set; }

        bool DisplayTwoHistograms { get; set; }

        /// <summary>
        /// Dividend and Divisor are separate integers, and nothing here rules out a zero Divisor,
        /// so any code that divides by it must check first.
        /// </summary>
        int Dividend { get; set; }

        int Divisor { get; set; }

        bool IgnoreParticleSizes { get; set; }

        bool IgnorePlatformHeight { get; set; }

        bool KeepPreviousInputs { get; set; }

        /// <summary>
        /// Each of the five labels is split into a text property and a requirement property, so the
        /// two halves must be set together to stay consistent.
        /// </summary>
        string Label1Label { get; set; }

        RequirementOptions Label1Requirement { get; set; }

        string Label2Label { get; set; }

        RequirementOptions Label2Requirement { get; set; }

        string Label3Label { get; set; }

        RequirementOptions Label3Requirement { get; set; }

        string Label4Label { get; set; }

        RequirementOptions Label4Requirement { get; set; }

        string Label5Label { get; set; }

        RequirementOptions Label5Requirement { get; set; }

        bool Normalized { get; set; }

        /// <summary>
        /// The eight sizes are doubles numbered 1 to 8, and nothing in the interface ties a size to
        /// the enable flag with the same number.
        /// </summary>
        double ParticleSize1 { get; set; }

        double ParticleSize2 { get; set; }

        double ParticleSize3 { get; set; }

        double ParticleSize4 { get; set; }

        double ParticleSize5 { get; set; }

        double ParticleSize6 { get; set; }

        double ParticleSize7 { get; set; }

        double ParticleSize8 { get; set; }

        bool ParticleEnabled1 { get; set; }

        bool ParticleEnabled2 { get; set; }

        bool ParticleEnabled3 { get; set; }

        bool ParticleEnabled4 { get; set; }

        bool ParticleEnabled5 { get; set; }

        bool ParticleEnabled6 { get; set; }

        bool ParticleEnabled7 { get; set; }

        bool ParticleEnabled8 { get; set; }

        int Prime { get; set; }

        bool RatioEnabled { get; set; }

        /// <summary>
        /// The interface does not require RatioMin to stay at or below RatioMax, so anything
        /// relying on that order must enforce it.
        /// </summary>
        double RatioMax { get; set; }

        double RatioMin { get; set; }

        bool ReportAlarmEnable { get; set; }

        bool ReportEndOfRunEnable { get; set; }

        bool ReportHistogramDiffEnable { get; set; }

        bool ReportHistogramEnable { get; set; }

        bool ReportModelEnable { get; set; }

        bool ReportPrintSettings { get; set; }

        bool ReportRunToRunDataTable { get; set; }

        bool ReportSampleDataTable { get; set; }

        bool ReportSampleDataTableDiff { get; set; }

        bool ReportSampleEnable { get; set; }

        bool ReportSerialNumber { get; set; }

        bool ReportSignOffLines { get; set; }

        bool RequestContainerVolume { get; set; }

        int Samples { get; set; }

        int SetPointHeight { get; set; }

        string Standard { get; set; }

        int StirrerSpeed { get; set; }

        bool T1Enabled { get; set; }

        bool T2Enabled { get; set; }

        bool T3Enabled { get; set; }

        bool T4Enabled { get; set; }

        bool T5Enabled { get; set; }

        bool T6Enabled { get; set; }

        bool T7Enabled { get; set; }

        bool T8Enabled { get; set; }

        double Tare { get; set; }

        bool ThresholdCheckEverySample { get; set; }

        /// <summary>
        /// The maximum and minimum thresholds are set independently, so no member here keeps each
        /// minimum at or below the maximum with the same number.
        /// </summary>
        double ThresholdMax1 { get; set; }

        double ThresholdMax2 { get; set; }

        double ThresholdMax3 { get; set; }

        double ThresholdMax4 { get; set; }

        double ThresholdMax5 { get; set; }

        double ThresholdMax6 { get; set; }

        double ThresholdMax7 { get; set; }

        double ThresholdMax8 { get; set; }

        double ThresholdMin1 { get; set; }

        double ThresholdMin2 { get; set; }

        double ThresholdMin3 { get; set; }

        double ThresholdMin4 { get; set; }

        double ThresholdMin5 { get; set; }

        double ThresholdMin6 { get; set; }

        double ThresholdMin7 { get; set; }

        double ThresholdMin8 { get; set; }

        /// <summary>
        /// Volume is an int, unlike Tare and DilutionFactor, so it cannot hold a fractional value.
        /// </summary>
        int Volume { get; set; }
    }
}
