/*
 * Builds a Telerik report for a Letter-size sample flow rate test sheet with 1-inch margins. The
 * page header holds a logo, a title bar, a software line, the current date and "page of count".
 * The detail has three bordered panels: instrument parameters, test parameters, and test results.
 * The footer holds "Tester" and "Witness" signature and date lines. The class computes nothing:
 * the calling code must set the public value boxes after construction and before rendering.
 */
using System.ComponentModel;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace LORLEDOR.LS20.Reports.Standardization
{
    /// <summary>
    /// Report for the sample flow rate test.
    /// </summary>
    public class FlowRateTestReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// All report items are created in InitializeComponent, so every field is null until the
        /// constructor has run.
        /// </summary>
        public FlowRateTestReport()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LORLEDOR.LS20.Reports.Standardization.FlowRateTestReport));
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
            this.FillTimeLabel = new Telerik.Reporting.TextBox();
            this.FlowRateCalc = new Telerik.Reporting.TextBox();
            this.SyringeSizeLabel = new Telerik.Reporting.TextBox();
            this.CalculatedFlowRateLabel = new Telerik.Reporting.TextBox();
            this.FillTimeValue = new Telerik.Reporting.TextBox();
            this.SyringeSizeValue = new Telerik.Reporting.TextBox();
            this.CalculatedFlowRateValue = new Telerik.Reporting.TextBox();
            this.textBox2 = new Telerik.Reporting.TextBox();
            this.TargetFlowRateLabel = new Telerik.Reporting.TextBox();
            this.UpperLimitLabel = new Telerik.Reporting.TextBox();
            this.LowerLimitLabel = new Telerik.Reporting.TextBox();
            this.TargetFlowRateValue = new Telerik.Reporting.TextBox();
            this.UpperLimitValue = new Telerik.Reporting.TextBox();
            this.LowerLimitValue = new Telerik.Reporting.TextBox();
            this.ResultLabel = new Telerik.Reporting.TextBox();
            this.ResultValue = new Telerik.Reporting.TextBox();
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
            this.pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.90000009536743164D);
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
            this.SoftwareVerLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.0999999046325684D), Telerik.Reporting.Drawing.Unit.Inch(0.20011813938617706D));
            this.SoftwareVerLabel.Name = "SoftwareVerLabel";
            this.SoftwareVerLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.74714261293411255D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.SoftwareVerLabel.Value = "Software:";
            // 
            // SoftwareVerValue
            // 
            this.SoftwareVerValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.8472218513488770D), Telerik.Reporting.Drawing.Unit.Inch(0.20011813938617706D));
            this.SoftwareVerValue.Name = "SoftwareVerValue";
            this.SoftwareVerValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6220031976699830D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            // 
            // ReportDateLabel
            // 
            this.ReportDateLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.0999999046325684D), Telerik.Reporting.Drawing.Unit.Inch(3.9339065551757812E-05D));
            this.ReportDateLabel.Name = "ReportDateLabel";
            this.ReportDateLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.74714261293411255D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.ReportDateLabel.Value = "Date: ";
            // 
            // ReportDateValue
            // 
            this.ReportDateValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.8472218513488770D), Telerik.Reporting.Drawing.Unit.Inch(3.9339065551757812E-05D));
            this.ReportDateValue.Name = "ReportDateValue";
            this.ReportDateValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6220031976699830D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.ReportDateValue.Value = "= Now()";
            // 
            // ReportPageLabel
            // 
            this.ReportPageLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.0999999046325684D), Telerik.Reporting.Drawing.Unit.Inch(0.40019693970680237D));
            this.ReportPageLabel.Name = "ReportPageLabel";
            this.ReportPageLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.74714261293411255D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.ReportPageLabel.Value = "Pages:";
            // 
            // ReportPageValue
            // 
            this.ReportPageValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.8472218513488770D), Telerik.Reporting.Drawing.Unit.Inch(0.40019693970680237D));
            this.ReportPageValue.Name = "ReportPageValue";
            this.ReportPageValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6220031976699830D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.ReportPageValue.Value = "=PageNumber + \' of \' + PageCount";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.9418537198798731E-05D), Telerik.Reporting.Drawing.Unit.Inch(0.00019693374633789062D));
            this.pictureBox1.MimeType = "image/png";
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.1791272163391113D), Telerik.Reporting.Drawing.Unit.Inch(0.60000008344650269D));
            this.pictureBox1.Value = ((object)(resources.GetObject("pictureBox1.Value")));
            // 
            // textBox3
            // 
            this.textBox3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.60027569532394409D));
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.4997239112854004D), Telerik.Reporting.Drawing.Unit.Inch(0.29968512058258057D));
            this.textBox3.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.textBox3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox3.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(3D);
            this.textBox3.Style.Color = System.Drawing.Color.White;
            this.textBox3.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.textBox3.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.textBox3.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox3.Value = "Sample Flow Rate Test Report";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Inch(4.1999998092651367D);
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
            this.panel2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.9954786300659180D), Telerik.Reporting.Drawing.Unit.Inch(1.437609076499939D));
            this.panel2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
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
            this.SampleParamaterTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.9546802043914795D), Telerik.Reporting.Drawing.Unit.Inch(0.19611974060535431D));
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
            this.UserNameLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.21674577891826630D));
            this.UserNameLabel.Name = "UserNameLabel";
            this.UserNameLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1999604701995850D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.UserNameLabel.Value = "Username: ";
            // 
            // UserNameValue
            // 
            this.UserNameValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.2000392675399780D), Telerik.Reporting.Drawing.Unit.Inch(0.21674577891826630D));
            this.UserNameValue.Name = "UserNameValue";
            this.UserNameValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.7746056318283081D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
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
            this.panel1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.5041668415069580D), Telerik.Reporting.Drawing.Unit.Inch(1.4170618057250977D));
            this.panel1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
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
            this.ParticleCounterValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.1041272878646850D), Telerik.Reporting.Drawing.Unit.Inch(0.21670638024806976D));
            this.ParticleCounterValue.Name = "ParticleCounterValue";
            this.ParticleCounterValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.3610720634460450D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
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
            this.SerialNumberValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.1041272878646850D), Telerik.Reporting.Drawing.Unit.Inch(0.41678503155708313D));
            this.SerialNumberValue.Name = "SerialNumberValue";
            this.SerialNumberValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.3610720634460450D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            // 
            // FlowRateValue
            // 
            this.FlowRateValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.1041272878646850D), Telerik.Reporting.Drawing.Unit.Inch(0.61682480573654175D));
            this.FlowRateValue.Name = "FlowRateValue";
            this.FlowRateValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.3610332012176514D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            // 
            // LastCalibratedValue
            // 
            this.LastCalibratedValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.1041272878646850D), Telerik.Reporting.Drawing.Unit.Inch(1.0169825553894043D));
            this.LastCalibratedValue.Name = "LastCalibratedValue";
            this.LastCalibratedValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.3610332012176514D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            // 
            // ViewVolumeValue
            // 
            this.ViewVolumeValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.1041272878646850D), Telerik.Reporting.Drawing.Unit.Inch(0.8169035911560059D));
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
            this.FlowRateLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(-1.4901161193847656E-08D), Telerik.Reporting.Drawing.Unit.Inch(0.61682480573654175D));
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
            this.InstrumentInfoTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.4627172946929932D), Telerik.Reporting.Drawing.Unit.Inch(0.19611974060535431D));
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
            this.SyringeValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.1041272878646850D), Telerik.Reporting.Drawing.Unit.Inch(1.2170616388320923D));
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
            this.FillTimeLabel,
            this.FlowRateCalc,
            this.SyringeSizeLabel,
            this.CalculatedFlowRateLabel,
            this.FillTimeValue,
            this.SyringeSizeValue,
            this.CalculatedFlowRateValue,
            this.textBox2,
            this.TargetFlowRateLabel,
            this.UpperLimitLabel,
            this.LowerLimitLabel,
            this.TargetFlowRateValue,
            this.UpperLimitValue,
            this.LowerLimitValue,
            this.ResultLabel,
            this.ResultValue});
            this.panel3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.9418537198798731E-05D), Telerik.Reporting.Drawing.Unit.Inch(1.4582349061965942D));
            this.panel3.Name = "panel3";
            this.panel3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.4999213218688965D), Telerik.Reporting.Drawing.Unit.Inch(2.6417648792266846D));
            this.panel3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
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
            this.textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.4788513183593750D), Telerik.Reporting.Drawing.Unit.Inch(0.19611974060535431D));
            this.textBox1.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.textBox1.Style.Color = System.Drawing.Color.White;
            this.textBox1.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.textBox1.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.textBox1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox1.Value = "Test Results";
            // 
            // FillTimeLabel
            // 
            this.FillTimeLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.15833353996276855D), Telerik.Reporting.Drawing.Unit.Inch(0.50853061676025391D));
            this.FillTimeLabel.Name = "FillTimeLabel";
            this.FillTimeLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.5D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.FillTimeLabel.Value = "Fill Time:";
            // 
            // FlowRateCalc
            // 
            this.FlowRateCalc.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.15833346545696259D), Telerik.Reporting.Drawing.Unit.Inch(0.30845165252685547D));
            this.FlowRateCalc.Name = "FlowRateCalc";
            this.FlowRateCalc.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.8583335876464844D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.FlowRateCalc.Value = "Flow Rate Calculation is (60 * Syringe Size) / Fill Time.";
            // 
            // SyringeSizeLabel
            // 
            this.SyringeSizeLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.15833346545696259D), Telerik.Reporting.Drawing.Unit.Inch(0.70860958099365234D));
            this.SyringeSizeLabel.Name = "SyringeSizeLabel";
            this.SyringeSizeLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.5D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.SyringeSizeLabel.Value = "Syringe Size:";
            // 
            // CalculatedFlowRateLabel
            // 
            this.CalculatedFlowRateLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.15833353996276855D), Telerik.Reporting.Drawing.Unit.Inch(0.9086885452270508D));
            this.CalculatedFlowRateLabel.Name = "CalculatedFlowRateLabel";
            this.CalculatedFlowRateLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4999998807907104D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.CalculatedFlowRateLabel.Value = "Calculated Flow Rate:";
            // 
            // FillTimeValue
            // 
            this.FillTimeValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.6584123373031616D), Telerik.Reporting.Drawing.Unit.Inch(0.50853061676025391D));
            this.FillTimeValue.Name = "FillTimeValue";
            this.FillTimeValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4924398660659790D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.FillTimeValue.Value = "";
            // 
            // SyringeSizeValue
            // 
            this.SyringeSizeValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.6584123373031616D), Telerik.Reporting.Drawing.Unit.Inch(0.7086095809936523D));
            this.SyringeSizeValue.Name = "SyringeSizeValue";
            this.SyringeSizeValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4924398660659790D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.SyringeSizeValue.Value = "";
            // 
            // CalculatedFlowRateValue
            // 
            this.CalculatedFlowRateValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.6584123373031616D), Telerik.Reporting.Drawing.Unit.Inch(0.9086885452270508D));
            this.CalculatedFlowRateValue.Name = "CalculatedFlowRateValue";
            this.CalculatedFlowRateValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4924397468566895D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.CalculatedFlowRateValue.Value = "";
            // 
            // textBox2
            // 
            this.textBox2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.15833324193954468D), Telerik.Reporting.Drawing.Unit.Inch(1.3084517717361450D));
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.8583335876464844D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.textBox2.Value = "Criteria is Target Flow Rate +/- 5%";
            // 
            // TargetFlowRateLabel
            // 
            this.TargetFlowRateLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.15833346545696259D), Telerik.Reporting.Drawing.Unit.Inch(1.5084518194198608D));
            this.TargetFlowRateLabel.Name = "TargetFlowRateLabel";
            this.TargetFlowRateLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.5D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.TargetFlowRateLabel.Value = "Target Flow Rate:";
            // 
            // UpperLimitLabel
            // 
            this.UpperLimitLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.15833346545696259D), Telerik.Reporting.Drawing.Unit.Inch(1.7085313796997070D));
            this.UpperLimitLabel.Name = "UpperLimitLabel";
            this.UpperLimitLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.5D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.UpperLimitLabel.Value = "Upper Limit:";
            // 
            // LowerLimitLabel
            // 
            this.LowerLimitLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.15833346545696259D), Telerik.Reporting.Drawing.Unit.Inch(1.9086097478866577D));
            this.LowerLimitLabel.Name = "LowerLimitLabel";
            this.LowerLimitLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4999998807907104D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.LowerLimitLabel.Value = "Lower Limit:";
            // 
            // TargetFlowRateValue
            // 
            this.TargetFlowRateValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.6584120988845825D), Telerik.Reporting.Drawing.Unit.Inch(1.5084518194198608D));
            this.TargetFlowRateValue.Name = "TargetFlowRateValue";
            this.TargetFlowRateValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4924398660659790D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.TargetFlowRateValue.Value = "";
            // 
            // UpperLimitValue
            // 
            this.UpperLimitValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.6584120988845825D), Telerik.Reporting.Drawing.Unit.Inch(1.7085313796997070D));
            this.UpperLimitValue.Name = "UpperLimitValue";
            this.UpperLimitValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4924398660659790D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.UpperLimitValue.Value = "";
            // 
            // LowerLimitValue
            // 
            this.LowerLimitValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.6584120988845825D), Telerik.Reporting.Drawing.Unit.Inch(1.9086097478866577D));
            this.LowerLimitValue.Name = "LowerLimitValue";
            this.LowerLimitValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4924397468566895D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.LowerLimitValue.Value = "";
            // 
            // ResultLabel
            // 
            this.ResultLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.15833346545696259D), Telerik.Reporting.Drawing.Unit.Inch(2.3417651653289795D));
            this.ResultLabel.Name = "ResultLabel";
            this.ResultLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7207939028739929D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.ResultLabel.Value = "Result:";
            // 
            // ResultValue
            // 
            this.ResultValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.8792063593864441D), Telerik.Reporting.Drawing.Unit.Inch(2.3417651653289795D));
            this.ResultValue.Name = "ResultValue";
            this.ResultValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4924397468566895D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.ResultValue.Value = "";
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
            this.SigLine1ReviewedByLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.020833333954215050D), Telerik.Reporting.Drawing.Unit.Inch(3.9418537198798731E-05D));
            this.SigLine1ReviewedByLabel.Name = "SigLine1ReviewedByLabel";
            this.SigLine1ReviewedByLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7791667580604553D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.SigLine1ReviewedByLabel.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.SigLine1ReviewedByLabel.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.SigLine1ReviewedByLabel.Value = "Tester:";
            // 
            // SigLine2ReviewedByLabel
            // 
            this.SigLine2ReviewedByLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.020833333954215050D), Telerik.Reporting.Drawing.Unit.Inch(0.29730096459388733D));
            this.SigLine2ReviewedByLabel.Name = "SigLine2ReviewedByLabel";
            this.SigLine2ReviewedByLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7791667580604553D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.SigLine2ReviewedByLabel.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.SigLine2ReviewedByLabel.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.SigLine2ReviewedByLabel.Value = "Witness:";
            // 
            // SigLine1DateLabel
            // 
            this.SigLine1DateLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.5941023826599121D), Telerik.Reporting.Drawing.Unit.Inch(3.9418537198798731E-05D));
            this.SigLine1DateLabel.Name = "SigLine1DateLabel";
            this.SigLine1DateLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.51583915948867798D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.SigLine1DateLabel.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.SigLine1DateLabel.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.SigLine1DateLabel.Value = "Date:";
            // 
            // SigLine2DateLabel
            // 
            this.SigLine2DateLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.5941023826599121D), Telerik.Reporting.Drawing.Unit.Inch(0.29730096459388733D));
            this.SigLine2DateLabel.Name = "SigLine2DateLabel";
            this.SigLine2DateLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.51583915948867798D), Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D));
            this.SigLine2DateLabel.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.SigLine2DateLabel.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.SigLine2DateLabel.Value = "Date:";
            // 
            // shape1
            // 
            this.shape1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.80007880926132202D), Telerik.Reporting.Drawing.Unit.Inch(0.14795684814453125D));
            this.shape1.Name = "shape1";
            this.shape1.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.7844502925872803D), Telerik.Reporting.Drawing.Unit.Inch(0.0520833320915699D));
            // 
            // shape2
            // 
            this.shape2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.80091553926467896D), Telerik.Reporting.Drawing.Unit.Inch(0.44521841406822205D));
            this.shape2.Name = "shape2";
            this.shape2.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.7844502925872803D), Telerik.Reporting.Drawing.Unit.Inch(0.0520833320915699D));
            // 
            // shape3
            // 
            this.shape3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.1100206375122070D), Telerik.Reporting.Drawing.Unit.Inch(0.14795684814453125D));
            this.shape3.Name = "shape3";
            this.shape3.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3003463745117188D), Telerik.Reporting.Drawing.Unit.Inch(0.0520833320915699D));
            // 
            // shape4
            // 
            this.shape4.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.1100206375122070D), Telerik.Reporting.Drawing.Unit.Inch(0.44521841406822205D));
            this.shape4.Name = "shape4";
            this.shape4.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3003463745117188D), Telerik.Reporting.Drawing.Unit.Inch(0.0520833320915699D));
            // 
            // FlowRateTestReport
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.pageHeaderSection1,
            this.detail,
            this.pageFooterSection1});
            this.Name = "FlowRateTestReport";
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
        #endregion

        /// <summary>
        /// The sections are added to the report's Items in the order header, detail, footer.
        /// </summary>
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        /// <summary>
        /// Labels and values are public so callers can write each Value directly, including
        /// replacing a label caption.
        /// </summary>
        public Telerik.Reporting.TextBox SoftwareVerLabel;
        public Telerik.Reporting.TextBox SoftwareVerValue;
        public Telerik.Reporting.TextBox ReportDateLabel;
        /// <summary>
        /// Its Value holds the expression "= Now()", evaluated when the report renders, so
        /// assigning a string to it replaces the live date.
        /// </summary>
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
        public Telerik.Reporting.TextBox SigLine1ReviewedByLabel;
        public Telerik.Reporting.TextBox SigLine2ReviewedByLabel;
        public Telerik.Reporting.TextBox SigLine1DateLabel;
        public Telerik.Reporting.TextBox SigLine2DateLabel;
        private Telerik.Reporting.Shape shape1;
        private Telerik.Reporting.Shape shape2;
        private Telerik.Reporting.Shape shape3;
        private Telerik.Reporting.Shape shape4;
        /// <summary>
        /// Holds the expression "=PageNumber + ' of ' + PageCount", so for page two of three it
        /// prints "2 of 3".
        /// </summary>
        public Telerik.Reporting.TextBox ReportPageValue;
        private Telerik.Reporting.Panel panel3;
        private Telerik.Reporting.TextBox textBox1;
        public Telerik.Reporting.TextBox FillTimeLabel;
        /// <summary>
        /// Only prints the formula text; for syringe size 1 and fill time 30 it reads as (60 * 1) /
        /// 30 = 2, but the caller computes that value.
        /// </summary>
        public Telerik.Reporting.TextBox FlowRateCalc;
        public Telerik.Reporting.TextBox SyringeSizeLabel;
        public Telerik.Reporting.TextBox CalculatedFlowRateLabel;
        public Telerik.Reporting.TextBox FillTimeValue;
        public Telerik.Reporting.TextBox SyringeSizeValue;
        public Telerik.Reporting.TextBox CalculatedFlowRateValue;
        /// <summary>
        /// Prints the fixed "+/- 5%" criteria text; for a target of 2 the limits would read 2.1 and
        /// 1.9, which the caller must supply.
        /// </summary>
        public Telerik.Reporting.TextBox textBox2;
        public Telerik.Reporting.TextBox TargetFlowRateLabel;
        public Telerik.Reporting.TextBox UpperLimitLabel;
        public Telerik.Reporting.TextBox LowerLimitLabel;
        public Telerik.Reporting.TextBox TargetFlowRateValue;
        public Telerik.Reporting.TextBox UpperLimitValue;
        public Telerik.Reporting.TextBox LowerLimitValue;
        public Telerik.Reporting.TextBox ResultLabel;
        /// <summary>
        /// Starts as an empty string like the other result values, so a result the caller does not
        /// set prints blank.
        /// </summary>
        public Telerik.Reporting.TextBox ResultValue;
        private Telerik.Reporting.TextBox textBox3;
    }
}
