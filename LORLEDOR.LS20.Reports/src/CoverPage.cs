/*
 * Lays out the cover page of a sample report. It has a page header with logo and date, a detail
 * section of caption/value rows under dark title bars, an end-of-run footer with eight channel
 * label and value columns, and a sign-off footer. The ReportRows calls stack rows 0.2 in apart in
 * the order written, so moving a call moves its row on the page. The end-of-run footer and the
 * sign-off lines stay hidden while the ReportEndOfRunEnable and ShowSignOffLines parameters are
 * false, which is their default.
 */
namespace LORLEDOR.LS20.Reports
{
    using System.ComponentModel;
    using Telerik.Reporting;

    /// <summary>
    /// First page of a sample report: instrument and sample parameters, options, labels, alarms
    /// and acceptance criteria, and the end-of-run counts per channel.
    /// </summary>
    public class CoverPage : Report
    {
        /// <summary>
        /// Has no value when the header is built, so PageHeader gives it the expression = Now(); a
        /// value set afterwards replaces that.
        /// </summary>
        public TextBox ReportDateValue = new TextBox();
        public TextBox StandardLabel = new TextBox();
        public TextBox ParticleCounterValue = new TextBox();
        public TextBox SerialNumberValue = new TextBox();
        public TextBox ChannelSizesValue = new TextBox();
        public TextBox FlowRateValue = new TextBox();
        public TextBox ViewVolumeValue = new TextBox();
        public TextBox LastCalibratedValue = new TextBox();
        public TextBox SyringeValue = new TextBox();
        public TextBox UserNameValue = new TextBox();
        public TextBox SampleSizeValue = new TextBox();
        public TextBox SamplesValue = new TextBox();
        public TextBox RecipeNameValue = new TextBox();
        public TextBox TareValue = new TextBox();
        public TextBox DilutionFactorValue = new TextBox();
        public TextBox ContainerCountLabel = new TextBox();
        public TextBox ContainerCountValue = new TextBox();
        public TextBox ContainerSizeLabel = new TextBox();
        public TextBox ContainerSizeValue = new TextBox();
        public TextBox OptionsLabel = new TextBox();
        public TextBox DiscardFirstSampleLabel = new TextBox();
        public TextBox CompareRunToRunLabel = new TextBox();
        public TextBox ThresholdCheckLabel = new TextBox();
        /// <summary>
        /// The five label rows are placed with an empty caption, so their caption and their value
        /// both come from what is later set on these public boxes.
        /// </summary>
        public TextBox Label1Label = new TextBox();
        public TextBox Label1Value = new TextBox();
        public TextBox Label2Label = new TextBox();
        public TextBox Label2Value = new TextBox();
        public TextBox Label3Label = new TextBox();
        public TextBox Label3Value = new TextBox();
        public TextBox Label4Label = new TextBox();
        public TextBox Label4Value = new TextBox();
        public TextBox Label5Label = new TextBox();
        public TextBox Label5Value = new TextBox();
        public TextBox AlarmTitle = new TextBox();
        public TextBox NormalizedTextLabel = new TextBox();
        public TextBox NormalizedText = new TextBox();
        public TextBox ThresholdCheck = new TextBox();
        public TextBox AlarmsText = new TextBox();
        public TextBox AlarmStatusValue = new TextBox();
        public TextBox AcceptanceCriteria = new TextBox();
        public TextBox DateValue = new TextBox();
        /// <summary>
        /// Named and hidden in InitializeComponent; a channel column appears only if its label and
        /// value boxes are made visible later.
        /// </summary>
        public TextBox Ch1Label = new TextBox();
        public TextBox Ch2Label = new TextBox();
        public TextBox Ch3Label = new TextBox();
        public TextBox Ch4Label = new TextBox();
        public TextBox Ch5Label = new TextBox();
        public TextBox Ch6Label = new TextBox();
        public TextBox Ch7Label = new TextBox();
        public TextBox Ch8Label = new TextBox();
        public TextBox Ch1Value = new TextBox();
        public TextBox Ch2Value = new TextBox();
        public TextBox Ch3Value = new TextBox();
        public TextBox Ch4Value = new TextBox();
        public TextBox Ch5Value = new TextBox();
        public TextBox Ch6Value = new TextBox();
        public TextBox Ch7Value = new TextBox();
        public TextBox Ch8Value = new TextBox();
        /// <summary>
        /// SampleReportHeader gives it the standard logo; Demo replaces it.
        /// </summary>
        private readonly PictureBox pictureBox1 = new PictureBox();

        public CoverPage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Marks the report as made on the demo instrument: the logo becomes the demo box.
        /// </summary>
        public void Demo()
        {
            // Overwrites the logo that SampleReportHeader loaded; nothing in this class puts the
            // normal logo back.
            this.pictureBox1.Value = new ComponentResourceManager(typeof(CoverPage)).GetObject("DemoBox.Value");
        }

        /// <summary>
        /// Line calls without a value set the box's Value to an empty string, while Pair keeps the
        /// value box's own Value. The short Pair form derives the caption box name, for example
        /// SerialNumberValue becomes SerialNumberLabel. The channel loop must run before Columns,
        /// which reuses each box's Name and Value; eight boxes across 6.5 in give 0.8125 in per
        /// column.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)this).BeginInit();
            PageHeaderSection header = ReportRows.SampleReportHeader(this.pictureBox1, this.ReportDateValue);

            DetailSection detail = new DetailSection();
            new ReportRows(detail, "detailSection1")
                .Title("Instrument Parameters")
                .Pair("Particle Counter:", this.ParticleCounterValue, "ParticleCounterValue")
                .Pair("Serial Number:", this.SerialNumberValue, "SerialNumberValue")
                .Pair("Channel Sizes:", this.ChannelSizesValue, "ChannelSizesValue")
                .Pair("Flow Rate:", this.FlowRateValue, "FlowRateValue")
                .Pair("View Volume:", this.ViewVolumeValue, "ViewVolumeValue")
                .Pair("Last Calibrated:", this.LastCalibratedValue, "LastCalibratedValue")
                .Pair("Syringe:", this.SyringeValue, "SyringeValue")
                .Pair("Username:", this.UserNameValue, "UserNameValue")
                .Line(this.StandardLabel, "StandardLabel")
                .Title("Sample Parameters")
                .Pair("Sample Volume:", this.SampleSizeValue, "SampleSizeValue")
                .Pair("Samples:", this.SamplesValue, "SamplesValue")
                .Pair("Recipe Name:", this.RecipeNameValue, "RecipeNameValue")
                .Pair("Tare:", this.TareValue, "TareValue")
                .Pair("Dilution Factor:", this.DilutionFactorValue, "DilutionFactorValue")
                .Pair(this.ContainerCountLabel, "ContainerCountLabel", "Container Count:", this.ContainerCountValue, "ContainerCountValue")
                .Pair(this.ContainerSizeLabel, "ContainerSizeLabel", "Container Size:", this.ContainerSizeValue, "ContainerSizeValue")
                .Line(this.OptionsLabel, "OptionsLabel", "Options")
                .Line(this.DiscardFirstSampleLabel, "DiscardFirstSampleLabel", "Discard First Sample")
                .Line(this.CompareRunToRunLabel, "CompareRunToRunLabel", "Compare Run to Run")
                .Line(this.ThresholdCheckLabel, "ThresholdCheckLabel", "Threshold Check Every Sample")
                .Pair(this.Label1Label, "Label1Label", string.Empty, this.Label1Value, "Label1Value")
                .Pair(this.Label2Label, "Label2Label", string.Empty, this.Label2Value, "Label2Value")
                .Pair(this.Label3Label, "Label3Label", string.Empty, this.Label3Value, "Label3Value")
                .Pair(this.Label4Label, "Label4Label", string.Empty, this.Label4Value, "Label4Value")
                .Pair(this.Label5Label, "Label5Label", string.Empty, this.Label5Value, "Label5Value")
                .Line(this.AlarmTitle, "AlarmTitle", "Alarm and Test Results")
                .Line(this.NormalizedTextLabel, "NormalizedTextLabel", "Alarm and Threshold Options")
                .Line(this.NormalizedText, "NormalizedText")
                .Line(this.ThresholdCheck, "ThresholdCheck")
                .Line(this.AlarmsText, "AlarmsText")
                .Line(this.AcceptanceCriteria, "AcceptanceCriteria")
                .Line(this.AlarmStatusValue, "AlarmStatusValue");

            ReportFooterSection endOfRun = new ReportFooterSection();
            TextBox[] labels = { this.Ch1Label, this.Ch2Label, this.Ch3Label, this.Ch4Label, this.Ch5Label, this.Ch6Label, this.Ch7Label, this.Ch8Label };
            TextBox[] values = { this.Ch1Value, this.Ch2Value, this.Ch3Value, this.Ch4Value, this.Ch5Value, this.Ch6Value, this.Ch7Value, this.Ch8Value };
            for (int i = 0; i < 8; i++)
            {
                labels[i].Name = "Ch" + (i + 1) + "Label";
                labels[i].Visible = false;
                values[i].Name = "Ch" + (i + 1) + "Value";
                values[i].Visible = false;
            }

            new ReportRows(endOfRun, "reportFooterSection1")
                .Title("End of Run")
                .Pair("Date:", this.DateValue, "DateValue")
                .Columns(labels)
                .Columns(values);
            endOfRun.ConditionalFormatting.Add(ReportRows.HiddenWhenFalse("ReportEndOfRunEnable"));

            this.Items.AddRange(new ReportItemBase[] { header, detail, endOfRun, ReportRows.SignOffFooter() });
            this.Name = "CoverPage";
            this.ReportParameters.Add(new ReportParameter { Name = "ReportEndOfRunEnable", Type = ReportParameterType.Boolean, Value = false });
            this.ReportParameters.Add(new ReportParameter { Name = "ShowSignOffLines", Type = ReportParameterType.Boolean, Value = false });
            this.ReportParameters.Add(new ReportParameter { Name = "SoftwareVerValue" });
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(6.5D);
            ((ISupportInitialize)this).EndInit();
        }
    }
}
