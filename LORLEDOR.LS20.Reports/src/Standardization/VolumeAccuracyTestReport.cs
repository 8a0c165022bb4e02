/*
 * Lays out a fixed, Letter-size Telerik report in three parts. A page header holds a logo, the
 * current date, a page count, the software version and a title banner. A detail area holds three
 * bordered panels for instrument parameters, test parameters and test results, and a footer holds
 * tester and witness signature lines. Result boxes start empty, so their text must be set on the
 * instance before rendering.
 */
namespace LORLEDOR.LS20.Reports.Standardization
{
    /// <summary>
    /// Report layout for the sample volume accuracy test results.
    /// </summary>
    public class VolumeAccuracyTestReport : Telerik.Reporting.Report
    {
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        /// <summary>
        /// Label and value boxes are public so their Value can be set from outside; items that are
        /// only drawn stay private.
        /// </summary>
        public Telerik.Reporting.TextBox SoftwareVerLabel;
        public Telerik.Reporting.TextBox SoftwareVerValue;
        public Telerik.Reporting.TextBox ReportDateLabel;
        public Telerik.Reporting.TextBox ReportDateValue;
        public Telerik.Reporting.TextBox ReportPageLabel;
        private Telerik.Reporting.PictureBox pictureBox1;
        private Telerik.Reporting.Panel panel2;
        private Telerik.Reporting.TextBox SampleParamaterTitle;
        public Telerik.Reporting.TextBox UserNameLabel;
        public Telerik.Reporting.TextBox UserNameValue;
        private Telerik.Reporting.Panel panel1;
        public Telerik.Reporting.TextBox ParticleCounterLabel;
        public Telerik.Reporting.TextBox ParticleCounterValue;
        public Telerik.Reporting.TextBox SerialNumberLabel;
        public Telerik.Reporting.TextBox SerialNumberValue;
        public Telerik.Reporting.TextBox FlowRateValue;
        public Telerik.Reporting.TextBox LastCalibratedValue;
        public Telerik.Reporting.TextBox ViewVolumeValue;
        public Telerik.Reporting.TextBox ViewVolumeLabel;
        public Telerik.Reporting.TextBox FlowRateLabel;
        public Telerik.Reporting.TextBox LastCalibratedLabel;
        private Telerik.Reporting.TextBox InstrumentInfoTitle;
        public Telerik.Reporting.TextBox SyringeValue;
        public Telerik.Reporting.TextBox SyringeLabel;
        /// <summary>
        /// These sit in the page footer, so the signature lines repeat on every page.
        /// </summary>
        public Telerik.Reporting.TextBox SigLine1ReviewedByLabel;
        public Telerik.Reporting.TextBox SigLine2ReviewedByLabel;
        public Telerik.Reporting.TextBox SigLine1DateLabel;
        public Telerik.Reporting.TextBox SigLine2DateLabel;
        private Telerik.Reporting.Shape shape1;
        private Telerik.Reporting.Shape shape2;
        private Telerik.Reporting.Shape shape3;
        private Telerik.Reporting.Shape shape4;
        public Telerik.Reporting.TextBox ReportPageValue;
        private Telerik.Reporting.Panel panel3;
        private Telerik.Reporting.TextBox textBox1;
        /// <summary>
        /// Result row sits at 2.74 in inside panel3, whose height is 2.94 in, so it fills the last
        /// 0.2 in row.
        /// </summary>
        public Telerik.Reporting.TextBox ResultLabel;
        public Telerik.Reporting.TextBox ResultValue;
        private Telerik.Reporting.TextBox textBox3;
        public Telerik.Reporting.TextBox InitialWeightValue;
        public Telerik.Reporting.TextBox FinalWeightValue;
        public Telerik.Reporting.TextBox SpecificGravityValue;
        /// <summary>
        /// Result rows step 0.2 in apart, except for a 0.4 in gap between tare (0.84) and formula
        /// (1.24).
        /// </summary>
        public Telerik.Reporting.TextBox CalculatedSampleVolumeValue;
        public Telerik.Reporting.TextBox ExpectedVolumeValue;
        public Telerik.Reporting.TextBox MinVolumeValue;
        public Telerik.Reporting.TextBox MaxVolumeValue;
        public Telerik.Reporting.TextBox PassCriteriaLabel;
        public Telerik.Reporting.TextBox TareValue;
        public Telerik.Reporting.TextBox SampleVolumeFormula;

        /// <summary>
        /// Every field stays null until InitializeComponent assigns it, so the layout must be built
        /// before any box is used.
        /// </summary>
        public VolumeAccuracyTestReport()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// All items are created first, then configured between BeginInit and EndInit. Locations
        /// are relative to the parent section or panel, so moving a panel moves its children.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VolumeAccuracyTestReport));
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            this.SoftwareVerLabel = new Telerik.Reporting.TextBox();
            this.SoftwareVerValue = new Telerik.Reporting.TextBox();
            this.ReportDateLabel = new Telerik.Reporting.TextBox();
            this.ReportDateValue = new Telerik.Reporting.TextBox();
            this.ReportPageLabel = new Telerik.Reporting.TextBox();
            this.ReportPageValue = new Telerik.Reporting.TextBox();
            this.pictureBox1 = new Telerik.Reporting.PictureBox();
            this.textBox3 = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.panel2 = new Telerik.Reporting.Panel();
            this.SampleParamaterTitle = new Telerik.Reporting.TextBox();
            this.UserNameLabel = new Telerik.Reporting.TextBox();
            this.UserNameValue = new Telerik.Reporting.TextBox();
            this.panel1 = new Telerik.Reporting.Panel();
            this.ParticleCounterLabel = new Telerik.Reporting.TextBox();
            this.ParticleCounterValue = new Telerik.Reporting.TextBox();
            this.SerialNumberLabel = new Telerik.Reporting.TextBox();
            this.SerialNumberValue = new Telerik.Reporting.TextBox();
            this.FlowRateValue = new Telerik.Reporting.TextBox();
            this.LastCalibratedValue = new Telerik.Reporting.TextBox();
            this.ViewVolumeValue = new Telerik.Reporting.TextBox();
            this.ViewVolumeLabel = new Telerik.Reporting.TextBox();
            this.FlowRateLabel = new Telerik.Reporting.TextBox();
            this.LastCalibratedLabel = new Telerik.Reporting.TextBox();
            this.InstrumentInfoTitle = new Telerik.Reporting.TextBox();
            this.SyringeValue = new Telerik.Reporting.TextBox();
            this.SyringeLabel = new Telerik.Reporting.TextBox();
            this.panel3 = new Telerik.Reporting.Panel();
            this.textBox1 = new Telerik.Reporting.TextBox();
            this.ResultLabel = new Telerik.Reporting.TextBox();
            this.ResultValue = new Telerik.Reporting.TextBox();
            this.InitialWeightValue = new Telerik.Reporting.TextBox();
            this.FinalWeightValue = new Telerik.Reporting.TextBox();
            this.SpecificGravityValue = new Telerik.Reporting.TextBox();
            this.CalculatedSampleVolumeValue = new Telerik.Reporting.TextBox();
            this.ExpectedVolumeValue = new Telerik.Reporting.TextBox();
            this.MinVolumeValue = new Telerik.Reporting.TextBox();
            this.MaxVolumeValue = new Telerik.Reporting.TextBox();
            this.PassCriteriaLabel = new Telerik.Reporting.TextBox();
            this.TareValue = new Telerik.Reporting.TextBox();
            this.SampleVolumeFormula = new Telerik.Reporting.TextBox();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.SigLine1ReviewedByLabel = new Telerik.Reporting.TextBox();
            this.SigLine2ReviewedByLabel = new Telerik.Reporting.TextBox();
            this.SigLine1DateLabel = new Telerik.Reporting.TextBox();
            this.SigLine2DateLabel = new Telerik.Reporting.TextBox();
            this.shape1 = new Telerik.Reporting.Shape();
            this.shape2 = new Telerik.Reporting.Shape();
            this.shape3 = new Telerik.Reporting.Shape();
            this.shape4 = new Telerik.Reporting.Shape();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // pageHeaderSection1
            // 
            this.pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.9000000953674316D);
            this.pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.SoftwareVerLabel,
            this.SoftwareVerValue,
            this.ReportDateLabel,
            this.ReportDateValue,
            this.ReportPageLabel,
            this.ReportPageValue,
            this.pictureBox1,
            this.textBox3});
            this.pageHeaderSection1.Name = "pageHeaderSection1";
            // 
            // SoftwareVerLabel
            // 
            this.SoftwareVerLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.099999904632568D), Telerik.Reporting.Drawing.Unit.Inch(0.20011813938617706D));
            this.SoftwareVerLabel.Name = "SoftwareVerLabel";
            this.SoftwareVerLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7471426129341125D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.SoftwareVerLabel.Value = "Software:";
            // 
            // SoftwareVerValue
            // 
            this.SoftwareVerValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.847221851348877D), Telerik.Reporting.Drawing.Unit.Inch(0.20011813938617706D));
            this.SoftwareVerValue.Name = "SoftwareVerValue";
            this.SoftwareVerValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.622003197669983D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            // 
            // ReportDateLabel
            // 
            this.ReportDateLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.099999904632568D), Telerik.Reporting.Drawing.Unit.Inch(3.933906555175781E-05D));
            this.ReportDateLabel.Name = "ReportDateLabel";
            this.ReportDateLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7471426129341125D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.ReportDateLabel.Value = "Date: ";
            // 
            // ReportDateValue
            // 
            this.ReportDateValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.847221851348877D), Telerik.Reporting.Drawing.Unit.Inch(3.933906555175781E-05D));
            this.ReportDateValue.Name = "ReportDateValue";
            this.ReportDateValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.622003197669983D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.ReportDateValue.Value = "= Now()";
            // 
            // ReportPageLabel
            // 
            this.ReportPageLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.099999904632568D), Telerik.Reporting.Drawing.Unit.Inch(0.40019693970680237D));
            this.ReportPageLabel.Name = "ReportPageLabel";
            this.ReportPageLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7471426129341125D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.ReportPageLabel.Value = "Pages:";
            // 
            // ReportPageValue
            // 
            this.ReportPageValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.847221851348877D), Telerik.Reporting.Drawing.Unit.Inch(0.40019693970680237D));
            this.ReportPageValue.Name = "ReportPageValue";
            this.ReportPageValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.622003197669983D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.ReportPageValue.Value = "=PageNumber + \' of \' + PageCount";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05D), Telerik.Reporting.Drawing.Unit.Inch(0.00019693374633789062D));
            this.pictureBox1.MimeType = "image/png";
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.1791272163391113D), Telerik.Reporting.Drawing.Unit.Inch(0.6000000834465027D));
            this.pictureBox1.Value = resources.GetObject("pictureBox1.Value");
            // 
            // textBox3
            // 
            this.textBox3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.6002756953239441D));
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.4997239112854D), Telerik.Reporting.Drawing.Unit.Inch(0.29968512058258057D));
            this.textBox3.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.textBox3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox3.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(3D);
            this.textBox3.Style.Color = System.Drawing.Color.White;
            this.textBox3.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.textBox3.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.textBox3.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox3.Value = "Sample Volume Accuracy Test Report";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Inch(4.400000095367432D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.panel2,
            this.panel1,
            this.panel3});
            this.detail.Name = "detail";
            // 
            // panel2
            // 
            this.panel2.CanShrink = true;
            this.panel2.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.SampleParamaterTitle,
            this.UserNameLabel,
            this.UserNameValue});
            this.panel2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.5042457580566406D), Telerik.Reporting.Drawing.Unit.Inch(0.020547151565551758D));
            this.panel2.Name = "panel2";
            this.panel2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.995478630065918D), Telerik.Reporting.Drawing.Unit.Inch(1.437609076499939D));
            this.panel2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.panel2.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(3D);
            this.panel2.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.panel2.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.panel2.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.panel2.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Inch(0D);
            // 
            // SampleParamaterTitle
            // 
            this.SampleParamaterTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.0205078125D));
            this.SampleParamaterTitle.Name = "SampleParamaterTitle";
            this.SampleParamaterTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.9546802043914795D), Telerik.Reporting.Drawing.Unit.Inch(0.1961197406053543D));
            this.SampleParamaterTitle.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.SampleParamaterTitle.Style.Color = System.Drawing.Color.White;
            this.SampleParamaterTitle.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.SampleParamaterTitle.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.SampleParamaterTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.SampleParamaterTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.SampleParamaterTitle.Value = "Test Parameters";
            // 
            // UserNameLabel
            // 
            this.UserNameLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.2167457789182663D));
            this.UserNameLabel.Name = "UserNameLabel";
            this.UserNameLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.199960470199585D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.UserNameLabel.Value = "Username: ";
            // 
            // UserNameValue
            // 
            this.UserNameValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.200039267539978D), Telerik.Reporting.Drawing.Unit.Inch(0.2167457789182663D));
            this.UserNameValue.Name = "UserNameValue";
            this.UserNameValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.774605631828308D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            // 
            // panel1
            // 
            this.panel1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.ParticleCounterLabel,
            this.ParticleCounterValue,
            this.SerialNumberLabel,
            this.SerialNumberValue,
            this.FlowRateValue,
            this.LastCalibratedValue,
            this.ViewVolumeValue,
            this.ViewVolumeLabel,
            this.FlowRateLabel,
            this.LastCalibratedLabel,
            this.InstrumentInfoTitle,
            this.SyringeValue,
            this.SyringeLabel});
            this.panel1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.020586490631103516D));
            this.panel1.Name = "panel1";
            this.panel1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.504166841506958D), Telerik.Reporting.Drawing.Unit.Inch(1.4170618057250977D));
            this.panel1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.panel1.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(3D);
            this.panel1.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.panel1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.panel1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.panel1.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Inch(0D);
            // 
            // ParticleCounterLabel
            // 
            this.ParticleCounterLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.21670638024806976D));
            this.ParticleCounterLabel.Name = "ParticleCounterLabel";
            this.ParticleCounterLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1040483713150024D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.ParticleCounterLabel.Value = "Particle Counter: ";
            // 
            // ParticleCounterValue
            // 
            this.ParticleCounterValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.104127287864685D), Telerik.Reporting.Drawing.Unit.Inch(0.21670638024806976D));
            this.ParticleCounterValue.Name = "ParticleCounterValue";
            this.ParticleCounterValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.361072063446045D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            // 
            // SerialNumberLabel
            // 
            this.SerialNumberLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.41678503155708313D));
            this.SerialNumberLabel.Name = "SerialNumberLabel";
            this.SerialNumberLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0964884757995605D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.SerialNumberLabel.Value = "Serial Number:";
            // 
            // SerialNumberValue
            // 
            this.SerialNumberValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.104127287864685D), Telerik.Reporting.Drawing.Unit.Inch(0.41678503155708313D));
            this.SerialNumberValue.Name = "SerialNumberValue";
            this.SerialNumberValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.361072063446045D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            // 
            // FlowRateValue
            // 
            this.FlowRateValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.104127287864685D), Telerik.Reporting.Drawing.Unit.Inch(0.6168248057365417D));
            this.FlowRateValue.Name = "FlowRateValue";
            this.FlowRateValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.3610332012176514D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            // 
            // LastCalibratedValue
            // 
            this.LastCalibratedValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.104127287864685D), Telerik.Reporting.Drawing.Unit.Inch(1.0169825553894043D));
            this.LastCalibratedValue.Name = "LastCalibratedValue";
            this.LastCalibratedValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.3610332012176514D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            // 
            // ViewVolumeValue
            // 
            this.ViewVolumeValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.104127287864685D), Telerik.Reporting.Drawing.Unit.Inch(0.8169035911560059D));
            this.ViewVolumeValue.Name = "ViewVolumeValue";
            this.ViewVolumeValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.3610332012176514D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            // 
            // ViewVolumeLabel
            // 
            this.ViewVolumeLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(-1.4901161193847656E-08D), Telerik.Reporting.Drawing.Unit.Inch(0.8169035911560059D));
            this.ViewVolumeLabel.Name = "ViewVolumeLabel";
            this.ViewVolumeLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0964884757995605D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.ViewVolumeLabel.Value = "View Volume:";
            // 
            // FlowRateLabel
            // 
            this.FlowRateLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(-1.4901161193847656E-08D), Telerik.Reporting.Drawing.Unit.Inch(0.6168248057365417D));
            this.FlowRateLabel.Name = "FlowRateLabel";
            this.FlowRateLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0964884757995605D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.FlowRateLabel.Value = "Flow Rate: ";
            // 
            // LastCalibratedLabel
            // 
            this.LastCalibratedLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(-1.4901161193847656E-08D), Telerik.Reporting.Drawing.Unit.Inch(1.0169825553894043D));
            this.LastCalibratedLabel.Name = "LastCalibratedLabel";
            this.LastCalibratedLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0964884757995605D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.LastCalibratedLabel.Value = "Last Calibrated:";
            // 
            // InstrumentInfoTitle
            // 
            this.InstrumentInfoTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.020468473434448242D));
            this.InstrumentInfoTitle.Name = "InstrumentInfoTitle";
            this.InstrumentInfoTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.462717294692993D), Telerik.Reporting.Drawing.Unit.Inch(0.1961197406053543D));
            this.InstrumentInfoTitle.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.InstrumentInfoTitle.Style.Color = System.Drawing.Color.White;
            this.InstrumentInfoTitle.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.InstrumentInfoTitle.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.InstrumentInfoTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.InstrumentInfoTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.InstrumentInfoTitle.Value = "Instrument Parameters";
            // 
            // SyringeValue
            // 
            this.SyringeValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.104127287864685D), Telerik.Reporting.Drawing.Unit.Inch(1.2170616388320923D));
            this.SyringeValue.Name = "SyringeValue";
            this.SyringeValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.3611109256744385D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            // 
            // SyringeLabel
            // 
            this.SyringeLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(1.2170616388320923D));
            this.SyringeLabel.Name = "SyringeLabel";
            this.SyringeLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0964884757995605D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.SyringeLabel.Value = "Syringe:";
            // 
            // panel3
            // 
            this.panel3.CanShrink = true;
            this.panel3.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox1,
            this.ResultLabel,
            this.ResultValue,
            this.InitialWeightValue,
            this.FinalWeightValue,
            this.SpecificGravityValue,
            this.CalculatedSampleVolumeValue,
            this.ExpectedVolumeValue,
            this.MinVolumeValue,
            this.MaxVolumeValue,
            this.PassCriteriaLabel,
            this.TareValue,
            this.SampleVolumeFormula});
            this.panel3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05D), Telerik.Reporting.Drawing.Unit.Inch(1.4582349061965942D));
            this.panel3.Name = "panel3";
            this.panel3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.4999213218688965D), Telerik.Reporting.Drawing.Unit.Inch(2.941765546798706D));
            this.panel3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.panel3.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(3D);
            this.panel3.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.panel3.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.panel3.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.panel3.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Inch(0D);
            // 
            // textBox1
            // 
            this.textBox1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.0205078125D));
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.478851318359375D), Telerik.Reporting.Drawing.Unit.Inch(0.1961197406053543D));
            this.textBox1.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.textBox1.Style.Color = System.Drawing.Color.White;
            this.textBox1.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.textBox1.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.textBox1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox1.Value = "Test Results";
            // 
            // ResultLabel
            // 
            this.ResultLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.08416906744241714D), Telerik.Reporting.Drawing.Unit.Inch(2.7418441772460938D));
            this.ResultLabel.Name = "ResultLabel";
            this.ResultLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7207939028739929D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.ResultLabel.Value = "Result:";
            // 
            // ResultValue
            // 
            this.ResultValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.8050419688224792D), Telerik.Reporting.Drawing.Unit.Inch(2.7418441772460938D));
            this.ResultValue.Name = "ResultValue";
            this.ResultValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4924397468566895D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.ResultValue.Value = "";
            // 
            // InitialWeightValue
            // 
            this.InitialWeightValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.07912731170654297D), Telerik.Reporting.Drawing.Unit.Inch(0.24176502227783203D));
            this.InitialWeightValue.Name = "InitialWeightValue";
            this.InitialWeightValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.3835504055023193D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.InitialWeightValue.Value = "";
            // 
            // FinalWeightValue
            // 
            this.FinalWeightValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.07912731170654297D), Telerik.Reporting.Drawing.Unit.Inch(0.44184398651123047D));
            this.FinalWeightValue.Name = "FinalWeightValue";
            this.FinalWeightValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.3835504055023193D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.FinalWeightValue.Value = "";
            // 
            // SpecificGravityValue
            // 
            this.SpecificGravityValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.07912731170654297D), Telerik.Reporting.Drawing.Unit.Inch(0.6419229507446289D));
            this.SpecificGravityValue.Name = "SpecificGravityValue";
            this.SpecificGravityValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.3835504055023193D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.SpecificGravityValue.Value = "";
            // 
            // CalculatedSampleVolumeValue
            // 
            this.CalculatedSampleVolumeValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.08164819329977036D), Telerik.Reporting.Drawing.Unit.Inch(1.4417651891708374D));
            this.CalculatedSampleVolumeValue.Name = "CalculatedSampleVolumeValue";
            this.CalculatedSampleVolumeValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.3835504055023193D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.CalculatedSampleVolumeValue.Value = "";
            // 
            // ExpectedVolumeValue
            // 
            this.ExpectedVolumeValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.08164787292480469D), Telerik.Reporting.Drawing.Unit.Inch(1.741765022277832D));
            this.ExpectedVolumeValue.Name = "ExpectedVolumeValue";
            this.ExpectedVolumeValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.3835504055023193D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.ExpectedVolumeValue.Value = "";
            // 
            // MinVolumeValue
            // 
            this.MinVolumeValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.08164787292480469D), Telerik.Reporting.Drawing.Unit.Inch(1.9418439865112305D));
            this.MinVolumeValue.Name = "MinVolumeValue";
            this.MinVolumeValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.3835504055023193D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.MinVolumeValue.Value = "";
            // 
            // MaxVolumeValue
            // 
            this.MaxVolumeValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.08164787292480469D), Telerik.Reporting.Drawing.Unit.Inch(2.141922950744629D));
            this.MaxVolumeValue.Name = "MaxVolumeValue";
            this.MaxVolumeValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.3835504055023193D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.MaxVolumeValue.Value = "";
            // 
            // PassCriteriaLabel
            // 
            this.PassCriteriaLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.08416906744241714D), Telerik.Reporting.Drawing.Unit.Inch(2.5417652130126953D));
            this.PassCriteriaLabel.Name = "PassCriteriaLabel";
            this.PassCriteriaLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.3835504055023193D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.PassCriteriaLabel.Value = "";
            // 
            // TareValue
            // 
            this.TareValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.07912731170654297D), Telerik.Reporting.Drawing.Unit.Inch(0.8420019149780273D));
            this.TareValue.Name = "TareValue";
            this.TareValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.3835504055023193D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.TareValue.Value = "";
            // 
            // SampleVolumeFormula
            // 
            this.SampleVolumeFormula.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.09974399954080582D), Telerik.Reporting.Drawing.Unit.Inch(1.241686224937439D));
            this.SampleVolumeFormula.Name = "SampleVolumeFormula";
            this.SampleVolumeFormula.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.3835504055023193D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.SampleVolumeFormula.Value = "";
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.49730172753334045D);
            this.pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.SigLine1ReviewedByLabel,
            this.SigLine2ReviewedByLabel,
            this.SigLine1DateLabel,
            this.SigLine2DateLabel,
            this.shape1,
            this.shape2,
            this.shape3,
            this.shape4});
            this.pageFooterSection1.Name = "pageFooterSection1";
            // 
            // SigLine1ReviewedByLabel
            // 
            this.SigLine1ReviewedByLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.02083333395421505D), Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05D));
            this.SigLine1ReviewedByLabel.Name = "SigLine1ReviewedByLabel";
            this.SigLine1ReviewedByLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7791667580604553D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.SigLine1ReviewedByLabel.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.SigLine1ReviewedByLabel.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.SigLine1ReviewedByLabel.Value = "Tester:";
            // 
            // SigLine2ReviewedByLabel
            // 
            this.SigLine2ReviewedByLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.02083333395421505D), Telerik.Reporting.Drawing.Unit.Inch(0.29730096459388733D));
            this.SigLine2ReviewedByLabel.Name = "SigLine2ReviewedByLabel";
            this.SigLine2ReviewedByLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7791667580604553D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.SigLine2ReviewedByLabel.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.SigLine2ReviewedByLabel.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.SigLine2ReviewedByLabel.Value = "Witness:";
            // 
            // SigLine1DateLabel
            // 
            this.SigLine1DateLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.594102382659912D), Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05D));
            this.SigLine1DateLabel.Name = "SigLine1DateLabel";
            this.SigLine1DateLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.515839159488678D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.SigLine1DateLabel.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.SigLine1DateLabel.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.SigLine1DateLabel.Value = "Date:";
            // 
            // SigLine2DateLabel
            // 
            this.SigLine2DateLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.594102382659912D), Telerik.Reporting.Drawing.Unit.Inch(0.29730096459388733D));
            this.SigLine2DateLabel.Name = "SigLine2DateLabel";
            this.SigLine2DateLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.515839159488678D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.SigLine2DateLabel.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.SigLine2DateLabel.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.SigLine2DateLabel.Value = "Date:";
            // 
            // shape1
            // 
            this.shape1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.800078809261322D), Telerik.Reporting.Drawing.Unit.Inch(0.14795684814453125D));
            this.shape1.Name = "shape1";
            this.shape1.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.7844502925872803D), Telerik.Reporting.Drawing.Unit.Inch(0.0520833320915699D));
            // 
            // shape2
            // 
            this.shape2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.800915539264679D), Telerik.Reporting.Drawing.Unit.Inch(0.44521841406822205D));
            this.shape2.Name = "shape2";
            this.shape2.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.7844502925872803D), Telerik.Reporting.Drawing.Unit.Inch(0.0520833320915699D));
            // 
            // shape3
            // 
            this.shape3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.110020637512207D), Telerik.Reporting.Drawing.Unit.Inch(0.14795684814453125D));
            this.shape3.Name = "shape3";
            this.shape3.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3003463745117188D), Telerik.Reporting.Drawing.Unit.Inch(0.0520833320915699D));
            // 
            // shape4
            // 
            this.shape4.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.110020637512207D), Telerik.Reporting.Drawing.Unit.Inch(0.44521841406822205D));
            this.shape4.Name = "shape4";
            this.shape4.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3003463745117188D), Telerik.Reporting.Drawing.Unit.Inch(0.0520833320915699D));
            // 
            // VolumeAccuracyTestReport
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.pageHeaderSection1,
            this.detail,
            this.pageFooterSection1});
            this.Name = "VolumeAccuracyTestReport";
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Inch(1D), Telerik.Reporting.Drawing.Unit.Inch(1D), Telerik.Reporting.Drawing.Unit.Inch(1D), Telerik.Reporting.Drawing.Unit.Inch(1D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(6.5D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
