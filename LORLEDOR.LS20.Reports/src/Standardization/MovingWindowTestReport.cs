/*
 * Lays out a fixed Telerik report for the moving window test in four sections: a page header, a
 * report header with test and instrument parameters and the sample column labels, a detail section
 * that repeats once per bound record, and a footer of result lines. Values in the detail cells
 * come from "=Field" expressions resolved against each record. The public text boxes only get
 * placed here, and calling code fills them. The label and value column lists run in the same
 * order, so a new column has to go into both at the same position.
 */
namespace LORLEDOR.LS20.Reports.Standardization
{
    using System.ComponentModel;
    using Telerik.Reporting;

    /// <summary>
    /// Report for the moving window test: test and instrument parameters, one row per sample
    /// record, and the concentration and particle-size results.
    /// </summary>
    public class MovingWindowTestReport : Report
    {
        /// <summary>
        /// Field initializers run before the constructor body, so each box already exists when
        /// InitializeComponent places it.
        /// </summary>
        public TextBox ReportDateValue = new TextBox();
        public TextBox SoftwareVerValue = new TextBox();
        public TextBox ManufacturerValue = new TextBox();
        public TextBox ParticleSizeValue = new TextBox();
        public TextBox StdDevValue = new TextBox();
        public TextBox LotIdValue = new TextBox();
        public TextBox ExpirationDateValue = new TextBox();
        public TextBox UserNameValue = new TextBox();
        public TextBox ParticleCounterValue = new TextBox();
        public TextBox SerialNumberValue = new TextBox();
        public TextBox FlowRateValue = new TextBox();
        public TextBox ViewVolumeValue = new TextBox();
        public TextBox SyringeValue = new TextBox();
        public TextBox LastCalibratedValue = new TextBox();
        public TextBox ConcentrationCriteriaValue = new TextBox();
        public TextBox ConcentrationCountsValue = new TextBox();
        public TextBox ConcentrationResultsValue = new TextBox();
        public TextBox ParticleSizeHeader = new TextBox();
        public TextBox ParticleSizeResultValue = new TextBox();
        public TextBox ParticleVoltageResultValue = new TextBox();
        public TextBox PartSizeErrorResultValue = new TextBox();
        public TextBox ParticleTestResultValue = new TextBox();

        public MovingWindowTestReport()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// BeginInit and EndInit bracket the whole build. Format "{0:P2}" multiplies by 100, so
        /// 0.1234 prints as about 12.34 %, and "{0:N2}" rounds 12.3456 to 12.35.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)this).BeginInit();
            PageHeaderSection header = ReportRows.PageHeader("Moving Window Test", this.SoftwareVerValue, this.ReportDateValue);
            ReportHeaderSection parameters = new ReportHeaderSection();
            new ReportRows(parameters, "reportHeaderSection1")
                .Title("Test Parameters")
                .Pair("Manufacturer:", this.ManufacturerValue, "ManufacturerValue")
                .Pair("Particle Size:", this.ParticleSizeValue, "ParticleSizeValue")
                .Pair("Standard Deviation:", this.StdDevValue, "StdDevValue")
                .Pair("Lot ID:", this.LotIdValue, "LotIdValue")
                .Pair("Expiration Date:", this.ExpirationDateValue, "ExpirationDateValue")
                .Pair("Username:", this.UserNameValue, "UserNameValue")
                .InstrumentParameters(this.ParticleCounterValue, this.SerialNumberValue, this.FlowRateValue, this.ViewVolumeValue, this.SyringeValue, this.LastCalibratedValue)
                .Title("Sample Records")
                .Columns(
                    new TextBox { Name = "SampleNumberLabel", Value = "Sample" },
                    new TextBox { Name = "LowBucketPercentLabel", Value = "P1%" },
                    new TextBox { Name = "HighBucketPercentLabel", Value = "P2%" },
                    new TextBox { Name = "PercentErrorLabel", Value = "Diff %" },
                    new TextBox { Name = "LowVoltageLabel", Value = "64% mV" },
                    new TextBox { Name = "LowSizeLabel", Value = "64% μm" },
                    new TextBox { Name = "CenterVoltageLabel", Value = "Target mV" },
                    new TextBox { Name = "CenterSizeLabel", Value = "Target μm" },
                    new TextBox { Name = "HighVoltageLabel", Value = "144% mV" },
                    new TextBox { Name = "HighSizeLabel", Value = "144% μm" },
                    new TextBox { Name = "LowCountsLabel", Value = "Raw P1" },
                    new TextBox { Name = "CenterCountsLabel", Value = "Raw P2" },
                    new TextBox { Name = "HighCountsLabel", Value = "Raw P3" });

            DetailSection records = new DetailSection();
            new ReportRows(records, "detailSection1")
                .Columns(
                    new TextBox { Name = "SampleNumberValue", Value = "=SampleNumber" },
                    new TextBox { Name = "LowBucketPercentValue", Value = "=LowBucketPercent", Format = "{0:P2}" },
                    new TextBox { Name = "HighBucketPercentValue", Value = "=HighBucketPercent", Format = "{0:P2}" },
                    new TextBox { Name = "PercentErrorValue", Value = "=PercentError", Format = "{0:P2}" },
                    new TextBox { Name = "LowVoltageValue", Value = "=LowVoltage" },
                    new TextBox { Name = "LowSizeValue", Value = "=LowSize", Format = "{0:N2}" },
                    new TextBox { Name = "CenterVoltageValue", Value = "=CenterVoltage" },
                    new TextBox { Name = "CenterSizeValue", Value = "=CenterSize", Format = "{0:N2}" },
                    new TextBox { Name = "HighVoltageValue", Value = "=HighVoltage" },
                    new TextBox { Name = "HighSizeValue", Value = "=HighSize", Format = "{0:N2}" },
                    new TextBox { Name = "LowCountsValue", Value = "=LowCounts" },
                    new TextBox { Name = "CenterCountsValue", Value = "=CenterCounts" },
                    new TextBox { Name = "HighCountsValue", Value = "=HighCounts" });

            ReportFooterSection results = new ReportFooterSection();
            new ReportRows(results, "reportFooterSection1")
                .Title("Test Results")
                .Line(this.ConcentrationCriteriaValue, "ConcentrationCriteriaValue")
                .Line(this.ConcentrationCountsValue, "ConcentrationCountsValue")
                .Line(this.ConcentrationResultsValue, "ConcentrationResultsValue")
                .Line(this.ParticleSizeHeader, "ParticleSizeHeader", "Particle Size")
                .Line(this.ParticleSizeResultValue, "ParticleSizeResultValue")
                .Line(this.ParticleVoltageResultValue, "ParticleVoltageResultValue")
                .Line(this.PartSizeErrorResultValue, "PartSizeErrorResultValue")
                .Line(this.ParticleTestResultValue, "ParticleTestResultValue");

            this.Items.AddRange(new ReportItemBase[] { header, parameters, records, results });
            this.Name = "MovingWindowTestReport";
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(6.5D);
            ((ISupportInitialize)this).EndInit();
        }
    }
}
