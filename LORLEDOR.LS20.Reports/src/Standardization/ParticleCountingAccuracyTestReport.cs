/*
 * Lays out the particle counting accuracy test report as a page header plus one detail section.
 * That section holds the parameters, a three-column table of blank and sample counts per ml for
 * two channels, and the concentration and ratio result lines. The public text boxes are placed
 * here for calling code to fill. Boxes handed to Pair or Line get their names through the name
 * argument. The count boxes go through Columns, which takes no name, so they are named directly
 * before being placed.
 */
namespace LORLEDOR.LS20.Reports.Standardization
{
    using System.ComponentModel;
    using Telerik.Reporting;

    /// <summary>
    /// Report for the particle counting accuracy test: test and instrument parameters, the blank
    /// and sample counts, and the concentration and ratio results.
    /// </summary>
    public class ParticleCountingAccuracyTestReport : Report
    {
        /// <summary>
        /// Created at field initialization so that they exist before InitializeComponent passes
        /// them into rows.
        /// </summary>
        public TextBox ReportDateValue = new TextBox();
        public TextBox SoftwareVerValue = new TextBox();
        public TextBox ManufacturerValue = new TextBox();
        public TextBox ParticleSizeValue = new TextBox();
        public TextBox LotIdValue = new TextBox();
        public TextBox ExpirationDateValue = new TextBox();
        public TextBox UserNameValue = new TextBox();
        public TextBox ParticleCounterValue = new TextBox();
        public TextBox SerialNumberValue = new TextBox();
        public TextBox FlowRateValue = new TextBox();
        public TextBox ViewVolumeValue = new TextBox();
        public TextBox SyringeValue = new TextBox();
        public TextBox LastCalibratedValue = new TextBox();
        /// <summary>
        /// This header's text is fixed in InitializeComponent. The "Sample Solution" header in the
        /// same column is built there and is not a field.
        /// </summary>
        public TextBox BlankSolutionHeader = new TextBox();
        public TextBox Ch1BlankSolutionCounts = new TextBox();
        public TextBox Ch2BlankSolutionCounts = new TextBox();
        public TextBox Ch1SampleSolutionCounts = new TextBox();
        public TextBox Ch2SampleSolutionCounts = new TextBox();
        public TextBox ConcentrationCriteriaValue = new TextBox();
        public TextBox ConcentrationTestCounts = new TextBox();
        public TextBox ConcentrationResultsValue = new TextBox();
        public TextBox RatioCriteriaLimitsValue = new TextBox();
        public TextBox RatioCountsValue = new TextBox();
        public TextBox RatioTestResultsValue = new TextBox();

        public ParticleCountingAccuracyTestReport()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The three Columns calls make the header row, the blank row and the sample row. Each
        /// row's cells line up with the "Counts per ml", "Channel 1" and "Channel 2" labels in the
        /// same order.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)this).BeginInit();
            PageHeaderSection header = ReportRows.PageHeader("Particle Counting Accuracy Test", this.SoftwareVerValue, this.ReportDateValue);
            this.BlankSolutionHeader.Name = "BlankSolutionHeader";
            this.BlankSolutionHeader.Value = "Blank Solution";
            this.Ch1BlankSolutionCounts.Name = "Ch1BlankSolutionCounts";
            this.Ch2BlankSolutionCounts.Name = "Ch2BlankSolutionCounts";
            this.Ch1SampleSolutionCounts.Name = "Ch1SampleSolutionCounts";
            this.Ch2SampleSolutionCounts.Name = "Ch2SampleSolutionCounts";
            DetailSection detail = new DetailSection();
            new ReportRows(detail, "detailSection1")
                .Title("Test Parameters")
                .Pair("Manufacturer:", this.ManufacturerValue, "ManufacturerValue")
                .Pair("Particle Size:", this.ParticleSizeValue, "ParticleSizeValue")
                .Pair("Lot ID:", this.LotIdValue, "LotIdValue")
                .Pair("Expiration Date:", this.ExpirationDateValue, "ExpirationDateValue")
                .Pair("Username:", this.UserNameValue, "UserNameValue")
                .InstrumentParameters(this.ParticleCounterValue, this.SerialNumberValue, this.FlowRateValue, this.ViewVolumeValue, this.SyringeValue, this.LastCalibratedValue)
                .Title("Test Results")
                .Columns(new TextBox { Name = "CountsLabel", Value = "Counts per ml" }, new TextBox { Name = "Ch1Label", Value = "Channel 1" }, new TextBox { Name = "Ch2Label", Value = "Channel 2" })
                .Columns(this.BlankSolutionHeader, this.Ch1BlankSolutionCounts, this.Ch2BlankSolutionCounts)
                .Columns(new TextBox { Name = "SampleSolutionHeader", Value = "Sample Solution" }, this.Ch1SampleSolutionCounts, this.Ch2SampleSolutionCounts)
                .Line(this.ConcentrationCriteriaValue, "ConcentrationCriteriaValue")
                .Line(this.ConcentrationTestCounts, "ConcentrationTestCounts")
                .Line(this.ConcentrationResultsValue, "ConcentrationResultsValue")
                .Line(this.RatioCriteriaLimitsValue, "RatioCriteriaLimitsValue")
                .Line(this.RatioCountsValue, "RatioCountsValue")
                .Line(this.RatioTestResultsValue, "RatioTestResultsValue");
            this.Items.AddRange(new ReportItemBase[] { header, detail });
            this.Name = "ParticleCountingAccuracyTestReport";
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(6.5D);
            ((ISupportInitialize)this).EndInit();
        }
    }
}
