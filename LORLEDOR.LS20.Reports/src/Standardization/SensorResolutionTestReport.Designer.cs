using System.Drawing;
using System.Drawing.Printing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Drawing.Shapes;

namespace LORLEDOR.LS20.Reports.Standardization
{
    partial class SensorResolutionTestReport
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorResolutionTestReport));
            FormattingRule formattingRule1 = new FormattingRule();
            Group group1 = new Group();
            StyleRule styleRule1 = new StyleRule();
            this.groupFooterSection = new GroupFooterSection();
            this.textBox27 = new TextBox();
            this.textBox26 = new TextBox();
            this.textBox25 = new TextBox();
            this.textBox23 = new TextBox();
            this.textBox22 = new TextBox();
            this.textBox21 = new TextBox();
            this.textBox20 = new TextBox();
            this.textBox19 = new TextBox();
            this.textBox18 = new TextBox();
            this.textBox17 = new TextBox();
            this.textBox16 = new TextBox();
            this.textBox15 = new TextBox();
            this.textBox35 = new TextBox();
            this.textBox34 = new TextBox();
            this.textBox33 = new TextBox();
            this.textBox32 = new TextBox();
            this.groupHeaderSection = new GroupHeaderSection();
            this.SamplesTakenLabel = new TextBox();
            this.textBox14 = new TextBox();
            this.textBox13 = new TextBox();
            this.textBox12 = new TextBox();
            this.textBox10 = new TextBox();
            this.textBox9 = new TextBox();
            this.textBox8 = new TextBox();
            this.textBox7 = new TextBox();
            this.textBox6 = new TextBox();
            this.textBox5 = new TextBox();
            this.textBox4 = new TextBox();
            this.textBox3 = new TextBox();
            this.textBox2 = new TextBox();
            this.textBox28 = new TextBox();
            this.textBox29 = new TextBox();
            this.textBox30 = new TextBox();
            this.textBox31 = new TextBox();
            this.pageHeaderSection1 = new PageHeaderSection();
            this.SoftwareVerLabel = new TextBox();
            this.SoftwareVerValue = new TextBox();
            this.ReportDateLabel = new TextBox();
            this.ReportDateValue = new TextBox();
            this.ReportPageLabel = new TextBox();
            this.ReportPageValue = new TextBox();
            this.pictureBox1 = new PictureBox();
            this.ReportHeaderLabel = new TextBox();
            this.detail = new DetailSection();
            this.LowPercentValue = new TextBox();
            this.HighPercentValue = new TextBox();
            this.SampleCountValue = new TextBox();
            this.LowVoltageValue = new TextBox();
            this.LowSizeValue = new TextBox();
            this.CenterVoltageValue = new TextBox();
            this.CenterSizeValue = new TextBox();
            this.HighSizeValue = new TextBox();
            this.HighVoltageValue = new TextBox();
            this.P3Value = new TextBox();
            this.P2Value = new TextBox();
            this.P1Value = new TextBox();
            this.pageFooterSection1 = new PageFooterSection();
            this.SigLine1ReviewedByLabel = new TextBox();
            this.SigLine2ReviewedByLabel = new TextBox();
            this.SigLine1DateLabel = new TextBox();
            this.SigLine2DateLabel = new TextBox();
            this.shape1 = new Shape();
            this.shape2 = new Shape();
            this.shape3 = new Shape();
            this.shape4 = new Shape();
            this.UserNameValue = new TextBox();
            this.SampleParamaterTitle = new TextBox();
            this.SyringeLabel = new TextBox();
            this.SyringeValue = new TextBox();
            this.InstrumentInfoTitle = new TextBox();
            this.LastCalibratedLabel = new TextBox();
            this.FlowRateLabel = new TextBox();
            this.ViewVolumeLabel = new TextBox();
            this.ViewVolumeValue = new TextBox();
            this.LastCalibratedValue = new TextBox();
            this.FlowRateValue = new TextBox();
            this.SerialNumberValue = new TextBox();
            this.SerialNumberLabel = new TextBox();
            this.ParticleCounterValue = new TextBox();
            this.ParticleCounterLabel = new TextBox();
            this.ManufacturerLabel = new TextBox();
            this.ParticleSizeLabel = new TextBox();
            this.LotIdLabel = new TextBox();
            this.ExpirationDateLabel = new TextBox();
            this.StdDevLabel = new TextBox();
            this.UserNameLabel = new TextBox();
            this.ManufacturerValue = new TextBox();
            this.StdDevValue = new TextBox();
            this.ExpirationDateValue = new TextBox();
            this.LotIdValue = new TextBox();
            this.ParticleSizeValue = new TextBox();
            this.reportHeaderSection1 = new ReportHeaderSection();
            this.reportFooterSection1 = new ReportFooterSection();
            this.textBox1 = new TextBox();
            this.ConcentrationLimitsHeader = new TextBox();
            this.ConcentrationCriteriaValue = new TextBox();
            this.ParticleSizeHeader = new TextBox();
            this.ConcentrationResultsValue = new TextBox();
            this.ResolutionCriteriaValue = new TextBox();
            this.SensorResolutionValue = new TextBox();
            this.SensorResolutionTestResultValue = new TextBox();
            this.ConcentrationCountsValue = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // groupFooterSection
            // 
            this.groupFooterSection.Height = Unit.Inch(0.5480315685272217D);
            this.groupFooterSection.Items.AddRange(new ReportItemBase[] {
            this.textBox27,
            this.textBox26,
            this.textBox25,
            this.textBox23,
            this.textBox22,
            this.textBox21,
            this.textBox20,
            this.textBox19,
            this.textBox18,
            this.textBox17,
            this.textBox16,
            this.textBox15,
            this.textBox35,
            this.textBox34,
            this.textBox33,
            this.textBox32});
            this.groupFooterSection.Name = "groupFooterSection";
            this.groupFooterSection.Style.BorderStyle.Default = BorderType.Solid;
            // 
            // textBox27
            // 
            this.textBox27.Format = "{0:P2}";
            this.textBox27.Location = new PointU(Unit.Inch(0.40135785937309265D), Unit.Inch(7.968478894326836E-05D));
            this.textBox27.Name = "textBox27";
            this.textBox27.Size = new SizeU(Unit.Inch(0.7995191216468811D), Unit.Inch(0.3442688584327698D));
            this.textBox27.Style.Font.Size = Unit.Point(8D);
            this.textBox27.Style.TextAlign = HorizontalAlign.Center;
            this.textBox27.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox27.Value = "P1%";
            // 
            // textBox26
            // 
            this.textBox26.Format = "{0:P2}";
            this.textBox26.Location = new PointU(Unit.Inch(1.200955867767334D), Unit.Inch(7.968478894326836E-05D));
            this.textBox26.Name = "textBox26";
            this.textBox26.Size = new SizeU(Unit.Inch(0.7999605536460876D), Unit.Inch(0.3442688584327698D));
            this.textBox26.Style.Font.Size = Unit.Point(8D);
            this.textBox26.Style.TextAlign = HorizontalAlign.Center;
            this.textBox26.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox26.Value = "P2%";
            // 
            // textBox25
            // 
            this.textBox25.Location = new PointU(Unit.Inch(0.001357820350676775D), Unit.Inch(7.968478894326836E-05D));
            this.textBox25.Name = "textBox25";
            this.textBox25.Size = new SizeU(Unit.Inch(0.39992132782936096D), Unit.Inch(0.3442688584327698D));
            this.textBox25.Style.Font.Size = Unit.Point(8D);
            this.textBox25.Style.TextAlign = HorizontalAlign.Center;
            this.textBox25.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox25.Value = "#";
            // 
            // textBox23
            // 
            this.textBox23.Location = new PointU(Unit.Inch(2.001673936843872D), Unit.Inch(7.968478894326836E-05D));
            this.textBox23.Name = "textBox23";
            this.textBox23.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.3442688584327698D));
            this.textBox23.Style.BorderStyle.Left = BorderType.Solid;
            this.textBox23.Style.Font.Size = Unit.Point(8D);
            this.textBox23.Style.TextAlign = HorizontalAlign.Center;
            this.textBox23.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox23.Value = "Voltage(mV)";
            // 
            // textBox22
            // 
            this.textBox22.Format = "{0:N2}";
            this.textBox22.Location = new PointU(Unit.Inch(2.501753091812134D), Unit.Inch(7.968478894326836E-05D));
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.3442688584327698D));
            this.textBox22.Style.BorderStyle.Right = BorderType.Solid;
            this.textBox22.Style.Font.Size = Unit.Point(8D);
            this.textBox22.Style.TextAlign = HorizontalAlign.Center;
            this.textBox22.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox22.Value = "Size(µm)";
            // 
            // textBox21
            // 
            this.textBox21.Location = new PointU(Unit.Inch(3.0018320083618164D), Unit.Inch(7.968478894326836E-05D));
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.3442688584327698D));
            this.textBox21.Style.BorderStyle.Left = BorderType.Solid;
            this.textBox21.Style.Font.Size = Unit.Point(8D);
            this.textBox21.Style.TextAlign = HorizontalAlign.Center;
            this.textBox21.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox21.Value = "Voltage(mV)";
            // 
            // textBox20
            // 
            this.textBox20.Format = "{0:N2}";
            this.textBox20.Location = new PointU(Unit.Inch(3.5019116401672363D), Unit.Inch(7.968478894326836E-05D));
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.3442688584327698D));
            this.textBox20.Style.BorderStyle.Right = BorderType.Solid;
            this.textBox20.Style.Font.Size = Unit.Point(8D);
            this.textBox20.Style.TextAlign = HorizontalAlign.Center;
            this.textBox20.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox20.Value = "Size(µm)";
            // 
            // textBox19
            // 
            this.textBox19.Format = "{0:N2}";
            this.textBox19.Location = new PointU(Unit.Inch(4.50206995010376D), Unit.Inch(7.968478894326836E-05D));
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.3442688584327698D));
            this.textBox19.Style.BorderStyle.Right = BorderType.Solid;
            this.textBox19.Style.Font.Size = Unit.Point(8D);
            this.textBox19.Style.TextAlign = HorizontalAlign.Center;
            this.textBox19.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox19.Value = "Size(µm)";
            // 
            // textBox18
            // 
            this.textBox18.Location = new PointU(Unit.Inch(4.00199031829834D), Unit.Inch(7.968478894326836E-05D));
            this.textBox18.Name = "textBox18";
            this.textBox18.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.3442688584327698D));
            this.textBox18.Style.BorderStyle.Left = BorderType.Solid;
            this.textBox18.Style.Font.Size = Unit.Point(8D);
            this.textBox18.Style.TextAlign = HorizontalAlign.Center;
            this.textBox18.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox18.Value = "Voltage(mV)";
            // 
            // textBox17
            // 
            this.textBox17.Location = new PointU(Unit.Inch(6.002307415008545D), Unit.Inch(7.968478894326836E-05D));
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new SizeU(Unit.Inch(0.49809500575065613D), Unit.Inch(0.3442688584327698D));
            this.textBox17.Style.Font.Size = Unit.Point(8D);
            this.textBox17.Style.TextAlign = HorizontalAlign.Center;
            this.textBox17.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox17.Value = "P3";
            // 
            // textBox16
            // 
            this.textBox16.Location = new PointU(Unit.Inch(5.502227783203125D), Unit.Inch(7.968478894326836E-05D));
            this.textBox16.Name = "textBox16";
            this.textBox16.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.3442688584327698D));
            this.textBox16.Style.Font.Size = Unit.Point(8D);
            this.textBox16.Style.TextAlign = HorizontalAlign.Center;
            this.textBox16.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox16.Value = "P2";
            // 
            // textBox15
            // 
            this.textBox15.Location = new PointU(Unit.Inch(5.0021491050720215D), Unit.Inch(7.968478894326836E-05D));
            this.textBox15.Name = "textBox15";
            this.textBox15.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.3442688584327698D));
            this.textBox15.Style.Font.Size = Unit.Point(8D);
            this.textBox15.Style.TextAlign = HorizontalAlign.Center;
            this.textBox15.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox15.Value = "P1";
            // 
            // textBox35
            // 
            this.textBox35.Format = "{0:P2}";
            this.textBox35.Location = new PointU(Unit.Inch(2.000994920730591D), Unit.Inch(0.34799280762672424D));
            this.textBox35.Name = "textBox35";
            this.textBox35.Size = new SizeU(Unit.Inch(0.9994007349014282D), Unit.Inch(0.19999997317790985D));
            this.textBox35.Style.BorderStyle.Left = BorderType.Solid;
            this.textBox35.Style.BorderStyle.Right = BorderType.Solid;
            this.textBox35.Style.Font.Size = Unit.Point(8D);
            this.textBox35.Style.TextAlign = HorizontalAlign.Center;
            this.textBox35.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox35.Value = "168% of Target";
            // 
            // textBox34
            // 
            this.textBox34.Format = "{0:P2}";
            this.textBox34.Location = new PointU(Unit.Inch(3.000474214553833D), Unit.Inch(0.34799280762672424D));
            this.textBox34.Name = "textBox34";
            this.textBox34.Size = new SizeU(Unit.Inch(1.0000793933868408D), Unit.Inch(0.19999997317790985D));
            this.textBox34.Style.BorderStyle.Left = BorderType.Solid;
            this.textBox34.Style.BorderStyle.Right = BorderType.Solid;
            this.textBox34.Style.Font.Size = Unit.Point(8D);
            this.textBox34.Style.TextAlign = HorizontalAlign.Center;
            this.textBox34.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox34.Value = "Target";
            // 
            // textBox33
            // 
            this.textBox33.Format = "{0:P2}";
            this.textBox33.Location = new PointU(Unit.Inch(4.000632286071777D), Unit.Inch(0.34434932470321655D));
            this.textBox33.Name = "textBox33";
            this.textBox33.Size = new SizeU(Unit.Inch(1.0000791549682617D), Unit.Inch(0.19999997317790985D));
            this.textBox33.Style.BorderStyle.Left = BorderType.Solid;
            this.textBox33.Style.BorderStyle.Right = BorderType.Solid;
            this.textBox33.Style.Font.Size = Unit.Point(8D);
            this.textBox33.Style.TextAlign = HorizontalAlign.Center;
            this.textBox33.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox33.Value = "32% of Target";
            // 
            // textBox32
            // 
            this.textBox32.Format = "{0:P2}";
            this.textBox32.Location = new PointU(Unit.Inch(5.00147008895874D), Unit.Inch(0.34434932470321655D));
            this.textBox32.Name = "textBox32";
            this.textBox32.Size = new SizeU(Unit.Inch(1.4989327192306519D), Unit.Inch(0.19999997317790985D));
            this.textBox32.Style.Font.Size = Unit.Point(8D);
            this.textBox32.Style.TextAlign = HorizontalAlign.Center;
            this.textBox32.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox32.Value = "Raw Counts";
            // 
            // groupHeaderSection
            // 
            this.groupHeaderSection.Height = Unit.Inch(0.7314961552619934D);
            this.groupHeaderSection.Items.AddRange(new ReportItemBase[] {
            this.SamplesTakenLabel,
            this.textBox14,
            this.textBox13,
            this.textBox12,
            this.textBox10,
            this.textBox9,
            this.textBox8,
            this.textBox7,
            this.textBox6,
            this.textBox5,
            this.textBox4,
            this.textBox3,
            this.textBox2,
            this.textBox28,
            this.textBox29,
            this.textBox30,
            this.textBox31});
            this.groupHeaderSection.Name = "groupHeaderSection";
            this.groupHeaderSection.Style.BorderStyle.Default = BorderType.Solid;
            // 
            // SamplesTakenLabel
            // 
            this.SamplesTakenLabel.Location = new PointU(Unit.Inch(0D), Unit.Inch(7.883707439759746E-05D));
            this.SamplesTakenLabel.Name = "SamplesTakenLabel";
            this.SamplesTakenLabel.Size = new SizeU(Unit.Inch(6.4997239112854D), Unit.Inch(0.1961197406053543D));
            this.SamplesTakenLabel.Style.BackgroundColor = Color.FromArgb(64, 64, 64);
            this.SamplesTakenLabel.Style.Color = Color.White;
            this.SamplesTakenLabel.Style.Padding.Bottom = Unit.Point(2D);
            this.SamplesTakenLabel.Style.Padding.Top = Unit.Point(2D);
            this.SamplesTakenLabel.Style.TextAlign = HorizontalAlign.Center;
            this.SamplesTakenLabel.Style.VerticalAlign = VerticalAlign.Middle;
            this.SamplesTakenLabel.Value = "Samples Taken";
            // 
            // textBox14
            // 
            this.textBox14.Format = "{0:P2}";
            this.textBox14.Location = new PointU(Unit.Inch(0.3999999761581421D), Unit.Inch(0.40000003576278687D));
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new SizeU(Unit.Inch(0.8001980185508728D), Unit.Inch(0.331417977809906D));
            this.textBox14.Style.Font.Size = Unit.Point(8D);
            this.textBox14.Style.TextAlign = HorizontalAlign.Center;
            this.textBox14.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox14.Value = "P1%";
            // 
            // textBox13
            // 
            this.textBox13.Format = "{0:P2}";
            this.textBox13.Location = new PointU(Unit.Inch(1.2002768516540527D), Unit.Inch(0.39999961853027344D));
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new SizeU(Unit.Inch(0.7999605536460876D), Unit.Inch(0.331417977809906D));
            this.textBox13.Style.Font.Size = Unit.Point(8D);
            this.textBox13.Style.TextAlign = HorizontalAlign.Center;
            this.textBox13.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox13.Value = "P2%";
            // 
            // textBox12
            // 
            this.textBox12.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.40000003576278687D));
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new SizeU(Unit.Inch(0.39992132782936096D), Unit.Inch(0.331417977809906D));
            this.textBox12.Style.Font.Size = Unit.Point(8D);
            this.textBox12.Style.TextAlign = HorizontalAlign.Center;
            this.textBox12.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox12.Value = "#";
            // 
            // textBox10
            // 
            this.textBox10.Location = new PointU(Unit.Inch(2.0003161430358887D), Unit.Inch(0.39999961853027344D));
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.331417977809906D));
            this.textBox10.Style.BorderStyle.Left = BorderType.Solid;
            this.textBox10.Style.Font.Size = Unit.Point(8D);
            this.textBox10.Style.TextAlign = HorizontalAlign.Center;
            this.textBox10.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox10.Value = "Voltage(mV)";
            // 
            // textBox9
            // 
            this.textBox9.Format = "{0:N2}";
            this.textBox9.Location = new PointU(Unit.Inch(2.5003952980041504D), Unit.Inch(0.40000003576278687D));
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.331417977809906D));
            this.textBox9.Style.BorderStyle.Right = BorderType.Solid;
            this.textBox9.Style.Font.Size = Unit.Point(8D);
            this.textBox9.Style.TextAlign = HorizontalAlign.Center;
            this.textBox9.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox9.Value = "Size(µm)";
            // 
            // textBox8
            // 
            this.textBox8.Location = new PointU(Unit.Inch(3.000474214553833D), Unit.Inch(0.39999920129776D));
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.331417977809906D));
            this.textBox8.Style.BorderStyle.Left = BorderType.Solid;
            this.textBox8.Style.Font.Size = Unit.Point(8D);
            this.textBox8.Style.TextAlign = HorizontalAlign.Center;
            this.textBox8.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox8.Value = "Voltage(mV)";
            // 
            // textBox7
            // 
            this.textBox7.Format = "{0:N2}";
            this.textBox7.Location = new PointU(Unit.Inch(3.5005533695220947D), Unit.Inch(0.39999982714653015D));
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.331417977809906D));
            this.textBox7.Style.BorderStyle.Right = BorderType.Solid;
            this.textBox7.Style.Font.Size = Unit.Point(8D);
            this.textBox7.Style.TextAlign = HorizontalAlign.Center;
            this.textBox7.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox7.Value = "Size(µm)";
            // 
            // textBox6
            // 
            this.textBox6.Format = "{0:N2}";
            this.textBox6.Location = new PointU(Unit.Inch(4.500711917877197D), Unit.Inch(0.40000003576278687D));
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.331417977809906D));
            this.textBox6.Style.BorderStyle.Right = BorderType.Solid;
            this.textBox6.Style.Font.Size = Unit.Point(8D);
            this.textBox6.Style.TextAlign = HorizontalAlign.Center;
            this.textBox6.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox6.Value = "Size(µm)";
            // 
            // textBox5
            // 
            this.textBox5.Location = new PointU(Unit.Inch(4.0006327629089355D), Unit.Inch(0.39999982714653015D));
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.331417977809906D));
            this.textBox5.Style.BorderStyle.Left = BorderType.Solid;
            this.textBox5.Style.Font.Size = Unit.Point(8D);
            this.textBox5.Style.TextAlign = HorizontalAlign.Center;
            this.textBox5.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox5.Value = "Voltage(mV)";
            // 
            // textBox4
            // 
            this.textBox4.Location = new PointU(Unit.Inch(6.000949859619141D), Unit.Inch(0.39999982714653015D));
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new SizeU(Unit.Inch(0.4987740218639374D), Unit.Inch(0.331417977809906D));
            this.textBox4.Style.Font.Size = Unit.Point(8D);
            this.textBox4.Style.TextAlign = HorizontalAlign.Center;
            this.textBox4.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox4.Value = "P3";
            // 
            // textBox3
            // 
            this.textBox3.Location = new PointU(Unit.Inch(5.5008697509765625D), Unit.Inch(0.39999982714653015D));
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.331417977809906D));
            this.textBox3.Style.Font.Size = Unit.Point(8D);
            this.textBox3.Style.TextAlign = HorizontalAlign.Center;
            this.textBox3.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox3.Value = "P2";
            // 
            // textBox2
            // 
            this.textBox2.Location = new PointU(Unit.Inch(5.000791072845459D), Unit.Inch(0.39999982714653015D));
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.331417977809906D));
            this.textBox2.Style.Font.Size = Unit.Point(8D);
            this.textBox2.Style.TextAlign = HorizontalAlign.Center;
            this.textBox2.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox2.Value = "P1";
            // 
            // textBox28
            // 
            this.textBox28.Format = "{0:P2}";
            this.textBox28.Location = new PointU(Unit.Inch(2.000994920730591D), Unit.Inch(0.19992129504680634D));
            this.textBox28.Name = "textBox28";
            this.textBox28.Size = new SizeU(Unit.Inch(0.9994007349014282D), Unit.Inch(0.19999997317790985D));
            this.textBox28.Style.BorderStyle.Left = BorderType.Solid;
            this.textBox28.Style.BorderStyle.Right = BorderType.Solid;
            this.textBox28.Style.Font.Size = Unit.Point(8D);
            this.textBox28.Style.TextAlign = HorizontalAlign.Center;
            this.textBox28.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox28.Value = "168% of Target";
            // 
            // textBox29
            // 
            this.textBox29.Format = "{0:P2}";
            this.textBox29.Location = new PointU(Unit.Inch(3.000474214553833D), Unit.Inch(0.19992129504680634D));
            this.textBox29.Name = "textBox29";
            this.textBox29.Size = new SizeU(Unit.Inch(1.0000793933868408D), Unit.Inch(0.19999997317790985D));
            this.textBox29.Style.BorderStyle.Left = BorderType.Solid;
            this.textBox29.Style.BorderStyle.Right = BorderType.Solid;
            this.textBox29.Style.Font.Size = Unit.Point(8D);
            this.textBox29.Style.TextAlign = HorizontalAlign.Center;
            this.textBox29.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox29.Value = "Target";
            // 
            // textBox30
            // 
            this.textBox30.Format = "{0:P2}";
            this.textBox30.Location = new PointU(Unit.Inch(4.0006327629089355D), Unit.Inch(0.1962774097919464D));
            this.textBox30.Name = "textBox30";
            this.textBox30.Size = new SizeU(Unit.Inch(1.0000791549682617D), Unit.Inch(0.19999997317790985D));
            this.textBox30.Style.BorderStyle.Left = BorderType.Solid;
            this.textBox30.Style.BorderStyle.Right = BorderType.Solid;
            this.textBox30.Style.Font.Size = Unit.Point(8D);
            this.textBox30.Style.TextAlign = HorizontalAlign.Center;
            this.textBox30.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox30.Value = "32% of Target";
            // 
            // textBox31
            // 
            this.textBox31.Format = "{0:P2}";
            this.textBox31.Location = new PointU(Unit.Inch(5.00147008895874D), Unit.Inch(0.1962774097919464D));
            this.textBox31.Name = "textBox31";
            this.textBox31.Size = new SizeU(Unit.Inch(1.4982537031173706D), Unit.Inch(0.19999997317790985D));
            this.textBox31.Style.Font.Size = Unit.Point(8D);
            this.textBox31.Style.TextAlign = HorizontalAlign.Center;
            this.textBox31.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox31.Value = "Raw Counts";
            // 
            // pageHeaderSection1
            // 
            this.pageHeaderSection1.Height = Unit.Inch(0.9000000953674316D);
            this.pageHeaderSection1.Items.AddRange(new ReportItemBase[] {
            this.SoftwareVerLabel,
            this.SoftwareVerValue,
            this.ReportDateLabel,
            this.ReportDateValue,
            this.ReportPageLabel,
            this.ReportPageValue,
            this.pictureBox1,
            this.ReportHeaderLabel});
            this.pageHeaderSection1.Name = "pageHeaderSection1";
            // 
            // SoftwareVerLabel
            // 
            this.SoftwareVerLabel.Location = new PointU(Unit.Inch(4.099999904632568D), Unit.Inch(0.20011813938617706D));
            this.SoftwareVerLabel.Name = "SoftwareVerLabel";
            this.SoftwareVerLabel.Size = new SizeU(Unit.Inch(0.7471426129341125D), Unit.Inch(0.20000004768371582D));
            this.SoftwareVerLabel.Value = "Software:";
            // 
            // SoftwareVerValue
            // 
            this.SoftwareVerValue.Location = new PointU(Unit.Inch(4.847221851348877D), Unit.Inch(0.20011813938617706D));
            this.SoftwareVerValue.Name = "SoftwareVerValue";
            this.SoftwareVerValue.Size = new SizeU(Unit.Inch(1.622003197669983D), Unit.Inch(0.20000004768371582D));
            // 
            // ReportDateLabel
            // 
            this.ReportDateLabel.Location = new PointU(Unit.Inch(4.099999904632568D), Unit.Inch(3.933906555175781E-05D));
            this.ReportDateLabel.Name = "ReportDateLabel";
            this.ReportDateLabel.Size = new SizeU(Unit.Inch(0.7471426129341125D), Unit.Inch(0.20000004768371582D));
            this.ReportDateLabel.Value = "Date: ";
            // 
            // ReportDateValue
            // 
            this.ReportDateValue.Location = new PointU(Unit.Inch(4.847221851348877D), Unit.Inch(3.933906555175781E-05D));
            this.ReportDateValue.Name = "ReportDateValue";
            this.ReportDateValue.Size = new SizeU(Unit.Inch(1.622003197669983D), Unit.Inch(0.20000004768371582D));
            this.ReportDateValue.Value = "= Now()";
            // 
            // ReportPageLabel
            // 
            this.ReportPageLabel.Location = new PointU(Unit.Inch(4.099999904632568D), Unit.Inch(0.40019693970680237D));
            this.ReportPageLabel.Name = "ReportPageLabel";
            this.ReportPageLabel.Size = new SizeU(Unit.Inch(0.7471426129341125D), Unit.Inch(0.20000004768371582D));
            this.ReportPageLabel.Value = "Pages:";
            // 
            // ReportPageValue
            // 
            this.ReportPageValue.Location = new PointU(Unit.Inch(4.847221851348877D), Unit.Inch(0.40019693970680237D));
            this.ReportPageValue.Name = "ReportPageValue";
            this.ReportPageValue.Size = new SizeU(Unit.Inch(1.622003197669983D), Unit.Inch(0.20000004768371582D));
            this.ReportPageValue.Value = "=PageNumber + \' of \' + PageCount";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new PointU(Unit.Inch(3.941853719879873E-05D), Unit.Inch(0.00019693374633789062D));
            this.pictureBox1.MimeType = "image/png";
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new SizeU(Unit.Inch(3.1791272163391113D), Unit.Inch(0.6000000834465027D));
            this.pictureBox1.Value = resources.GetObject("pictureBox1.Value");
            // 
            // ReportHeaderLabel
            // 
            this.ReportHeaderLabel.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.6002756953239441D));
            this.ReportHeaderLabel.Name = "ReportHeaderLabel";
            this.ReportHeaderLabel.Size = new SizeU(Unit.Inch(6.4997239112854D), Unit.Inch(0.29968512058258057D));
            this.ReportHeaderLabel.Style.BackgroundColor = Color.FromArgb(64, 64, 64);
            this.ReportHeaderLabel.Style.BorderStyle.Default = BorderType.Solid;
            this.ReportHeaderLabel.Style.BorderWidth.Default = Unit.Point(1D);
            this.ReportHeaderLabel.Style.Color = Color.White;
            this.ReportHeaderLabel.Style.Padding.Bottom = Unit.Point(2D);
            this.ReportHeaderLabel.Style.Padding.Top = Unit.Point(2D);
            this.ReportHeaderLabel.Style.TextAlign = HorizontalAlign.Center;
            this.ReportHeaderLabel.Style.VerticalAlign = VerticalAlign.Middle;
            this.ReportHeaderLabel.Value = "Sensor Resolution Test Report";
            // 
            // detail
            // 
            formattingRule1.Filters.Add(new Filter("= RowNumber()%2", FilterOperator.Equal, "=1"));
            formattingRule1.Style.BackgroundColor = Color.FromArgb(240, 240, 240);
            this.detail.ConditionalFormatting.AddRange(new FormattingRule[] {
            formattingRule1});
            this.detail.Height = Unit.Inch(0.1999993920326233D);
            this.detail.Items.AddRange(new ReportItemBase[] {
            this.LowPercentValue,
            this.HighPercentValue,
            this.SampleCountValue,
            this.LowVoltageValue,
            this.LowSizeValue,
            this.CenterVoltageValue,
            this.CenterSizeValue,
            this.HighSizeValue,
            this.HighVoltageValue,
            this.P3Value,
            this.P2Value,
            this.P1Value});
            this.detail.Name = "detail";
            this.detail.Style.BorderStyle.Bottom = BorderType.None;
            this.detail.Style.BorderStyle.Default = BorderType.Solid;
            this.detail.Style.BorderStyle.Top = BorderType.None;
            // 
            // LowPercentValue
            // 
            this.LowPercentValue.Format = "{0:P2}";
            this.LowPercentValue.Location = new PointU(Unit.Inch(0.40000003576278687D), Unit.Inch(2.119276274470394E-07D));
            this.LowPercentValue.Name = "LowPercentValue";
            this.LowPercentValue.Size = new SizeU(Unit.Inch(0.800197958946228D), Unit.Inch(0.19999997317790985D));
            this.LowPercentValue.Style.Font.Size = Unit.Point(8D);
            this.LowPercentValue.Style.TextAlign = HorizontalAlign.Center;
            this.LowPercentValue.Style.VerticalAlign = VerticalAlign.Middle;
            this.LowPercentValue.Value = "= LowPercent";
            // 
            // HighPercentValue
            // 
            this.HighPercentValue.Format = "{0:P2}";
            this.HighPercentValue.Location = new PointU(Unit.Inch(1.2002768516540527D), Unit.Inch(-2.8808912588829116E-07D));
            this.HighPercentValue.Name = "HighPercentValue";
            this.HighPercentValue.Size = new SizeU(Unit.Inch(0.7999604344367981D), Unit.Inch(0.19999997317790985D));
            this.HighPercentValue.Style.Font.Size = Unit.Point(8D);
            this.HighPercentValue.Style.TextAlign = HorizontalAlign.Center;
            this.HighPercentValue.Style.VerticalAlign = VerticalAlign.Middle;
            this.HighPercentValue.Value = "= HighPercent";
            // 
            // SampleCountValue
            // 
            this.SampleCountValue.Location = new PointU(Unit.Inch(0D), Unit.Inch(2.119276274470394E-07D));
            this.SampleCountValue.Name = "SampleCountValue";
            this.SampleCountValue.Size = new SizeU(Unit.Inch(0.39992132782936096D), Unit.Inch(0.19999997317790985D));
            this.SampleCountValue.Style.Font.Size = Unit.Point(8D);
            this.SampleCountValue.Style.TextAlign = HorizontalAlign.Center;
            this.SampleCountValue.Style.VerticalAlign = VerticalAlign.Middle;
            this.SampleCountValue.Value = "= SampleNumber";
            // 
            // LowVoltageValue
            // 
            this.LowVoltageValue.Format = "{0:N0}";
            this.LowVoltageValue.Location = new PointU(Unit.Inch(2.0003161430358887D), Unit.Inch(-2.8808912588829116E-07D));
            this.LowVoltageValue.Name = "LowVoltageValue";
            this.LowVoltageValue.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.19999997317790985D));
            this.LowVoltageValue.Style.BorderStyle.Left = BorderType.Solid;
            this.LowVoltageValue.Style.Font.Size = Unit.Point(8D);
            this.LowVoltageValue.Style.TextAlign = HorizontalAlign.Center;
            this.LowVoltageValue.Style.VerticalAlign = VerticalAlign.Middle;
            this.LowVoltageValue.Value = "=LowVoltage";
            // 
            // LowSizeValue
            // 
            this.LowSizeValue.Format = "{0:N2}";
            this.LowSizeValue.Location = new PointU(Unit.Inch(2.5003952980041504D), Unit.Inch(2.119276274470394E-07D));
            this.LowSizeValue.Name = "LowSizeValue";
            this.LowSizeValue.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.19999997317790985D));
            this.LowSizeValue.Style.BorderStyle.Right = BorderType.Solid;
            this.LowSizeValue.Style.Font.Size = Unit.Point(8D);
            this.LowSizeValue.Style.TextAlign = HorizontalAlign.Center;
            this.LowSizeValue.Style.VerticalAlign = VerticalAlign.Middle;
            this.LowSizeValue.Value = "= LowSize";
            // 
            // CenterVoltageValue
            // 
            this.CenterVoltageValue.Format = "{0:N0}";
            this.CenterVoltageValue.Location = new PointU(Unit.Inch(3.000474214553833D), Unit.Inch(-5.46375929388887E-07D));
            this.CenterVoltageValue.Name = "CenterVoltageValue";
            this.CenterVoltageValue.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.19999997317790985D));
            this.CenterVoltageValue.Style.BorderStyle.Left = BorderType.Solid;
            this.CenterVoltageValue.Style.Font.Size = Unit.Point(8D);
            this.CenterVoltageValue.Style.TextAlign = HorizontalAlign.Center;
            this.CenterVoltageValue.Style.VerticalAlign = VerticalAlign.Middle;
            this.CenterVoltageValue.Value = "=CenterVoltage";
            // 
            // CenterSizeValue
            // 
            this.CenterSizeValue.Format = "{0:N2}";
            this.CenterSizeValue.Location = new PointU(Unit.Inch(3.5005533695220947D), Unit.Inch(-4.6359161842701724E-08D));
            this.CenterSizeValue.Name = "CenterSizeValue";
            this.CenterSizeValue.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.19999997317790985D));
            this.CenterSizeValue.Style.BorderStyle.Right = BorderType.Solid;
            this.CenterSizeValue.Style.Font.Size = Unit.Point(8D);
            this.CenterSizeValue.Style.TextAlign = HorizontalAlign.Center;
            this.CenterSizeValue.Style.VerticalAlign = VerticalAlign.Middle;
            this.CenterSizeValue.Value = "= CenterSize";
            // 
            // HighSizeValue
            // 
            this.HighSizeValue.Format = "{0:N2}";
            this.HighSizeValue.Location = new PointU(Unit.Inch(4.500711917877197D), Unit.Inch(3.178914482759865E-07D));
            this.HighSizeValue.Name = "HighSizeValue";
            this.HighSizeValue.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.19999997317790985D));
            this.HighSizeValue.Style.BorderStyle.Right = BorderType.Solid;
            this.HighSizeValue.Style.Font.Size = Unit.Point(8D);
            this.HighSizeValue.Style.TextAlign = HorizontalAlign.Center;
            this.HighSizeValue.Style.VerticalAlign = VerticalAlign.Middle;
            this.HighSizeValue.Value = "= HighSize";
            // 
            // HighVoltageValue
            // 
            this.HighVoltageValue.Format = "{0:N0}";
            this.HighVoltageValue.Location = new PointU(Unit.Inch(4.0006327629089355D), Unit.Inch(0D));
            this.HighVoltageValue.Name = "HighVoltageValue";
            this.HighVoltageValue.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.19999997317790985D));
            this.HighVoltageValue.Style.BorderStyle.Left = BorderType.Solid;
            this.HighVoltageValue.Style.Font.Size = Unit.Point(8D);
            this.HighVoltageValue.Style.TextAlign = HorizontalAlign.Center;
            this.HighVoltageValue.Style.VerticalAlign = VerticalAlign.Middle;
            this.HighVoltageValue.Value = "=HighVoltage";
            // 
            // P3Value
            // 
            this.P3Value.Format = "{0:N0}";
            this.P3Value.Location = new PointU(Unit.Inch(6.000949859619141D), Unit.Inch(0D));
            this.P3Value.Name = "P3Value";
            this.P3Value.Size = new SizeU(Unit.Inch(0.4990898072719574D), Unit.Inch(0.19999997317790985D));
            this.P3Value.Style.Font.Size = Unit.Point(8D);
            this.P3Value.Style.TextAlign = HorizontalAlign.Center;
            this.P3Value.Style.VerticalAlign = VerticalAlign.Middle;
            this.P3Value.Value = "= HighCounts";
            // 
            // P2Value
            // 
            this.P2Value.Format = "{0:N0}";
            this.P2Value.Location = new PointU(Unit.Inch(5.5008697509765625D), Unit.Inch(0D));
            this.P2Value.Name = "P2Value";
            this.P2Value.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.19999997317790985D));
            this.P2Value.Style.Font.Size = Unit.Point(8D);
            this.P2Value.Style.TextAlign = HorizontalAlign.Center;
            this.P2Value.Style.VerticalAlign = VerticalAlign.Middle;
            this.P2Value.Value = "=CenterCounts";
            // 
            // P1Value
            // 
            this.P1Value.Format = "{0:N0}";
            this.P1Value.Location = new PointU(Unit.Inch(5.000791072845459D), Unit.Inch(0D));
            this.P1Value.Name = "P1Value";
            this.P1Value.Size = new SizeU(Unit.Inch(0.5000002384185791D), Unit.Inch(0.19999997317790985D));
            this.P1Value.Style.Font.Size = Unit.Point(8D);
            this.P1Value.Style.TextAlign = HorizontalAlign.Center;
            this.P1Value.Style.VerticalAlign = VerticalAlign.Middle;
            this.P1Value.Value = "= LowCounts";
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Unit.Inch(0.49730172753334045D);
            this.pageFooterSection1.Items.AddRange(new ReportItemBase[] {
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
            this.SigLine1ReviewedByLabel.Location = new PointU(Unit.Inch(0.02083333395421505D), Unit.Inch(3.941853719879873E-05D));
            this.SigLine1ReviewedByLabel.Name = "SigLine1ReviewedByLabel";
            this.SigLine1ReviewedByLabel.Size = new SizeU(Unit.Inch(0.7791667580604553D), Unit.Inch(0.20000004768371582D));
            this.SigLine1ReviewedByLabel.Style.TextAlign = HorizontalAlign.Right;
            this.SigLine1ReviewedByLabel.Style.VerticalAlign = VerticalAlign.Middle;
            this.SigLine1ReviewedByLabel.Value = "Tester:";
            // 
            // SigLine2ReviewedByLabel
            // 
            this.SigLine2ReviewedByLabel.Location = new PointU(Unit.Inch(0.02083333395421505D), Unit.Inch(0.29730096459388733D));
            this.SigLine2ReviewedByLabel.Name = "SigLine2ReviewedByLabel";
            this.SigLine2ReviewedByLabel.Size = new SizeU(Unit.Inch(0.7791667580604553D), Unit.Inch(0.20000004768371582D));
            this.SigLine2ReviewedByLabel.Style.TextAlign = HorizontalAlign.Right;
            this.SigLine2ReviewedByLabel.Style.VerticalAlign = VerticalAlign.Middle;
            this.SigLine2ReviewedByLabel.Value = "Witness:";
            // 
            // SigLine1DateLabel
            // 
            this.SigLine1DateLabel.Location = new PointU(Unit.Inch(4.594102382659912D), Unit.Inch(3.941853719879873E-05D));
            this.SigLine1DateLabel.Name = "SigLine1DateLabel";
            this.SigLine1DateLabel.Size = new SizeU(Unit.Inch(0.515839159488678D), Unit.Inch(0.20000004768371582D));
            this.SigLine1DateLabel.Style.TextAlign = HorizontalAlign.Right;
            this.SigLine1DateLabel.Style.VerticalAlign = VerticalAlign.Middle;
            this.SigLine1DateLabel.Value = "Date:";
            // 
            // SigLine2DateLabel
            // 
            this.SigLine2DateLabel.Location = new PointU(Unit.Inch(4.594102382659912D), Unit.Inch(0.29730096459388733D));
            this.SigLine2DateLabel.Name = "SigLine2DateLabel";
            this.SigLine2DateLabel.Size = new SizeU(Unit.Inch(0.515839159488678D), Unit.Inch(0.20000004768371582D));
            this.SigLine2DateLabel.Style.TextAlign = HorizontalAlign.Right;
            this.SigLine2DateLabel.Style.VerticalAlign = VerticalAlign.Middle;
            this.SigLine2DateLabel.Value = "Date:";
            // 
            // shape1
            // 
            this.shape1.Location = new PointU(Unit.Inch(0.800078809261322D), Unit.Inch(0.14795684814453125D));
            this.shape1.Name = "shape1";
            this.shape1.ShapeType = new LineShape(LineDirection.EW);
            this.shape1.Size = new SizeU(Unit.Inch(3.7844502925872803D), Unit.Inch(0.0520833320915699D));
            // 
            // shape2
            // 
            this.shape2.Location = new PointU(Unit.Inch(0.800915539264679D), Unit.Inch(0.44521841406822205D));
            this.shape2.Name = "shape2";
            this.shape2.ShapeType = new LineShape(LineDirection.EW);
            this.shape2.Size = new SizeU(Unit.Inch(3.7844502925872803D), Unit.Inch(0.0520833320915699D));
            // 
            // shape3
            // 
            this.shape3.Location = new PointU(Unit.Inch(5.110020637512207D), Unit.Inch(0.14795684814453125D));
            this.shape3.Name = "shape3";
            this.shape3.ShapeType = new LineShape(LineDirection.EW);
            this.shape3.Size = new SizeU(Unit.Inch(1.3003463745117188D), Unit.Inch(0.0520833320915699D));
            // 
            // shape4
            // 
            this.shape4.Location = new PointU(Unit.Inch(5.110020637512207D), Unit.Inch(0.44521841406822205D));
            this.shape4.Name = "shape4";
            this.shape4.ShapeType = new LineShape(LineDirection.EW);
            this.shape4.Size = new SizeU(Unit.Inch(1.3003463745117188D), Unit.Inch(0.0520833320915699D));
            // 
            // UserNameValue
            // 
            this.UserNameValue.Location = new PointU(Unit.Inch(4.800118923187256D), Unit.Inch(0.19999991357326508D));
            this.UserNameValue.Name = "UserNameValue";
            this.UserNameValue.Size = new SizeU(Unit.Inch(1.699920892715454D), Unit.Inch(0.19999997317790985D));
            // 
            // SampleParamaterTitle
            // 
            this.SampleParamaterTitle.Location = new PointU(Unit.Inch(3.5000393390655518D), Unit.Inch(0D));
            this.SampleParamaterTitle.Name = "SampleParamaterTitle";
            this.SampleParamaterTitle.Size = new SizeU(Unit.Inch(2.9999606609344482D), Unit.Inch(0.1961197406053543D));
            this.SampleParamaterTitle.Style.BackgroundColor = Color.FromArgb(64, 64, 64);
            this.SampleParamaterTitle.Style.Color = Color.White;
            this.SampleParamaterTitle.Style.Padding.Bottom = Unit.Point(2D);
            this.SampleParamaterTitle.Style.Padding.Top = Unit.Point(2D);
            this.SampleParamaterTitle.Style.TextAlign = HorizontalAlign.Center;
            this.SampleParamaterTitle.Style.VerticalAlign = VerticalAlign.Middle;
            this.SampleParamaterTitle.Value = "Test Parameters";
            // 
            // SyringeLabel
            // 
            this.SyringeLabel.Location = new PointU(Unit.Inch(3.941853719879873E-05D), Unit.Inch(1.2000001668930054D));
            this.SyringeLabel.Name = "SyringeLabel";
            this.SyringeLabel.Size = new SizeU(Unit.Inch(1.100000023841858D), Unit.Inch(0.2000001221895218D));
            this.SyringeLabel.Value = "Syringe:";
            // 
            // SyringeValue
            // 
            this.SyringeValue.Location = new PointU(Unit.Inch(1.1000394821166992D), Unit.Inch(1.2000001668930054D));
            this.SyringeValue.Name = "SyringeValue";
            this.SyringeValue.Size = new SizeU(Unit.Inch(2.3999998569488525D), Unit.Inch(0.2000001221895218D));
            // 
            // InstrumentInfoTitle
            // 
            this.InstrumentInfoTitle.Location = new PointU(Unit.Inch(3.941853719879873E-05D), Unit.Inch(3.963046765420586E-05D));
            this.InstrumentInfoTitle.Name = "InstrumentInfoTitle";
            this.InstrumentInfoTitle.Size = new SizeU(Unit.Inch(3.4999210834503174D), Unit.Inch(0.1961197406053543D));
            this.InstrumentInfoTitle.Style.BackgroundColor = Color.FromArgb(64, 64, 64);
            this.InstrumentInfoTitle.Style.Color = Color.White;
            this.InstrumentInfoTitle.Style.Padding.Bottom = Unit.Point(2D);
            this.InstrumentInfoTitle.Style.Padding.Top = Unit.Point(2D);
            this.InstrumentInfoTitle.Style.TextAlign = HorizontalAlign.Center;
            this.InstrumentInfoTitle.Style.VerticalAlign = VerticalAlign.Middle;
            this.InstrumentInfoTitle.Value = "Instrument Parameters";
            // 
            // LastCalibratedLabel
            // 
            this.LastCalibratedLabel.Location = new PointU(Unit.Inch(3.941853719879873E-05D), Unit.Inch(0.9999997615814209D));
            this.LastCalibratedLabel.Name = "LastCalibratedLabel";
            this.LastCalibratedLabel.Size = new SizeU(Unit.Inch(1.100000023841858D), Unit.Inch(0.19999997317790985D));
            this.LastCalibratedLabel.Value = "Last Calibrated:";
            // 
            // FlowRateLabel
            // 
            this.FlowRateLabel.Location = new PointU(Unit.Inch(3.941853719879873E-05D), Unit.Inch(0.5999999642372131D));
            this.FlowRateLabel.Name = "FlowRateLabel";
            this.FlowRateLabel.Size = new SizeU(Unit.Inch(1.100000023841858D), Unit.Inch(0.2000001221895218D));
            this.FlowRateLabel.Value = "Flow Rate: ";
            // 
            // ViewVolumeLabel
            // 
            this.ViewVolumeLabel.Location = new PointU(Unit.Inch(3.941853719879873E-05D), Unit.Inch(0.8000000715255737D));
            this.ViewVolumeLabel.Name = "ViewVolumeLabel";
            this.ViewVolumeLabel.Size = new SizeU(Unit.Inch(1.100000023841858D), Unit.Inch(0.19999997317790985D));
            this.ViewVolumeLabel.Value = "View Volume:";
            // 
            // ViewVolumeValue
            // 
            this.ViewVolumeValue.Location = new PointU(Unit.Inch(1.1000394821166992D), Unit.Inch(0.8000000715255737D));
            this.ViewVolumeValue.Name = "ViewVolumeValue";
            this.ViewVolumeValue.Size = new SizeU(Unit.Inch(2.3999998569488525D), Unit.Inch(0.19999997317790985D));
            // 
            // LastCalibratedValue
            // 
            this.LastCalibratedValue.Location = new PointU(Unit.Inch(1.1000394821166992D), Unit.Inch(0.9999997615814209D));
            this.LastCalibratedValue.Name = "LastCalibratedValue";
            this.LastCalibratedValue.Size = new SizeU(Unit.Inch(2.3999998569488525D), Unit.Inch(0.19999997317790985D));
            // 
            // FlowRateValue
            // 
            this.FlowRateValue.Location = new PointU(Unit.Inch(1.1000394821166992D), Unit.Inch(0.5999999642372131D));
            this.FlowRateValue.Name = "FlowRateValue";
            this.FlowRateValue.Size = new SizeU(Unit.Inch(2.3999998569488525D), Unit.Inch(0.2000001221895218D));
            // 
            // SerialNumberValue
            // 
            this.SerialNumberValue.Location = new PointU(Unit.Inch(1.1000394821166992D), Unit.Inch(0.40000003576278687D));
            this.SerialNumberValue.Name = "SerialNumberValue";
            this.SerialNumberValue.Size = new SizeU(Unit.Inch(2.3999998569488525D), Unit.Inch(0.19999997317790985D));
            // 
            // SerialNumberLabel
            // 
            this.SerialNumberLabel.Location = new PointU(Unit.Inch(3.941853719879873E-05D), Unit.Inch(0.40000003576278687D));
            this.SerialNumberLabel.Name = "SerialNumberLabel";
            this.SerialNumberLabel.Size = new SizeU(Unit.Inch(1.100000023841858D), Unit.Inch(0.19999997317790985D));
            this.SerialNumberLabel.Value = "Serial Number:";
            // 
            // ParticleCounterValue
            // 
            this.ParticleCounterValue.Location = new PointU(Unit.Inch(1.1000394821166992D), Unit.Inch(0.19999991357326508D));
            this.ParticleCounterValue.Name = "ParticleCounterValue";
            this.ParticleCounterValue.Size = new SizeU(Unit.Inch(2.3999998569488525D), Unit.Inch(0.19999997317790985D));
            // 
            // ParticleCounterLabel
            // 
            this.ParticleCounterLabel.Location = new PointU(Unit.Inch(3.941853719879873E-05D), Unit.Inch(0.19999991357326508D));
            this.ParticleCounterLabel.Name = "ParticleCounterLabel";
            this.ParticleCounterLabel.Size = new SizeU(Unit.Inch(1.100000023841858D), Unit.Inch(0.19999997317790985D));
            this.ParticleCounterLabel.Value = "Particle Counter: ";
            // 
            // ManufacturerLabel
            // 
            this.ManufacturerLabel.Location = new PointU(Unit.Inch(3.5000393390655518D), Unit.Inch(0.40000003576278687D));
            this.ManufacturerLabel.Name = "ManufacturerLabel";
            this.ManufacturerLabel.Size = new SizeU(Unit.Inch(1.3000001907348633D), Unit.Inch(0.19999997317790985D));
            this.ManufacturerLabel.Value = "Manufacturer:";
            // 
            // ParticleSizeLabel
            // 
            this.ParticleSizeLabel.Location = new PointU(Unit.Inch(3.5000393390655518D), Unit.Inch(0.5999999642372131D));
            this.ParticleSizeLabel.Name = "ParticleSizeLabel";
            this.ParticleSizeLabel.Size = new SizeU(Unit.Inch(1.3000001907348633D), Unit.Inch(0.2000001221895218D));
            this.ParticleSizeLabel.Value = "Particle Size: ";
            // 
            // LotIdLabel
            // 
            this.LotIdLabel.Location = new PointU(Unit.Inch(3.5000393390655518D), Unit.Inch(0.9999997615814209D));
            this.LotIdLabel.Name = "LotIdLabel";
            this.LotIdLabel.Size = new SizeU(Unit.Inch(1.3000001907348633D), Unit.Inch(0.19999997317790985D));
            this.LotIdLabel.Value = "Lot ID:";
            // 
            // ExpirationDateLabel
            // 
            this.ExpirationDateLabel.Location = new PointU(Unit.Inch(3.5000393390655518D), Unit.Inch(1.2000001668930054D));
            this.ExpirationDateLabel.Name = "ExpirationDateLabel";
            this.ExpirationDateLabel.Size = new SizeU(Unit.Inch(1.3000001907348633D), Unit.Inch(0.2000001221895218D));
            this.ExpirationDateLabel.Value = "Expiration Date:";
            // 
            // StdDevLabel
            // 
            this.StdDevLabel.Location = new PointU(Unit.Inch(3.5000393390655518D), Unit.Inch(0.8000000715255737D));
            this.StdDevLabel.Name = "StdDevLabel";
            this.StdDevLabel.Size = new SizeU(Unit.Inch(1.3000001907348633D), Unit.Inch(0.19999997317790985D));
            this.StdDevLabel.Value = "Std Dev:";
            // 
            // UserNameLabel
            // 
            this.UserNameLabel.Location = new PointU(Unit.Inch(3.5000393390655518D), Unit.Inch(0.19999991357326508D));
            this.UserNameLabel.Name = "UserNameLabel";
            this.UserNameLabel.Size = new SizeU(Unit.Inch(1.3000001907348633D), Unit.Inch(0.19999997317790985D));
            this.UserNameLabel.Value = "Username: ";
            // 
            // ManufacturerValue
            // 
            this.ManufacturerValue.Location = new PointU(Unit.Inch(4.800118923187256D), Unit.Inch(0.4000788927078247D));
            this.ManufacturerValue.Name = "ManufacturerValue";
            this.ManufacturerValue.Size = new SizeU(Unit.Inch(1.699920892715454D), Unit.Inch(0.19999997317790985D));
            // 
            // StdDevValue
            // 
            this.StdDevValue.Location = new PointU(Unit.Inch(4.800039291381836D), Unit.Inch(0.8000000715255737D));
            this.StdDevValue.Name = "StdDevValue";
            this.StdDevValue.Size = new SizeU(Unit.Inch(1.699920892715454D), Unit.Inch(0.19999997317790985D));
            // 
            // ExpirationDateValue
            // 
            this.ExpirationDateValue.Location = new PointU(Unit.Inch(4.800039291381836D), Unit.Inch(1.2000001668930054D));
            this.ExpirationDateValue.Name = "ExpirationDateValue";
            this.ExpirationDateValue.Size = new SizeU(Unit.Inch(1.699920892715454D), Unit.Inch(0.19999997317790985D));
            // 
            // LotIdValue
            // 
            this.LotIdValue.Location = new PointU(Unit.Inch(4.800039291381836D), Unit.Inch(1D));
            this.LotIdValue.Name = "LotIdValue";
            this.LotIdValue.Size = new SizeU(Unit.Inch(1.699920892715454D), Unit.Inch(0.19999997317790985D));
            // 
            // ParticleSizeValue
            // 
            this.ParticleSizeValue.Location = new PointU(Unit.Inch(4.800039291381836D), Unit.Inch(0.600157618522644D));
            this.ParticleSizeValue.Name = "ParticleSizeValue";
            this.ParticleSizeValue.Size = new SizeU(Unit.Inch(1.699920892715454D), Unit.Inch(0.19984230399131775D));
            // 
            // reportHeaderSection1
            // 
            this.reportHeaderSection1.Height = Unit.Inch(1.4000002145767212D);
            this.reportHeaderSection1.Items.AddRange(new ReportItemBase[] {
            this.InstrumentInfoTitle,
            this.SampleParamaterTitle,
            this.SyringeLabel,
            this.SyringeValue,
            this.UserNameValue,
            this.LastCalibratedLabel,
            this.FlowRateLabel,
            this.ViewVolumeLabel,
            this.ViewVolumeValue,
            this.LastCalibratedValue,
            this.FlowRateValue,
            this.SerialNumberValue,
            this.SerialNumberLabel,
            this.ParticleCounterValue,
            this.ParticleCounterLabel,
            this.ManufacturerLabel,
            this.ParticleSizeLabel,
            this.LotIdLabel,
            this.ExpirationDateLabel,
            this.StdDevLabel,
            this.UserNameLabel,
            this.ManufacturerValue,
            this.StdDevValue,
            this.ExpirationDateValue,
            this.LotIdValue,
            this.ParticleSizeValue});
            this.reportHeaderSection1.Name = "reportHeaderSection1";
            this.reportHeaderSection1.Style.BorderStyle.Default = BorderType.Solid;
            // 
            // reportFooterSection1
            // 
            this.reportFooterSection1.Height = Unit.Inch(1.9965131282806396D);
            this.reportFooterSection1.Items.AddRange(new ReportItemBase[] {
            this.textBox1,
            this.ConcentrationLimitsHeader,
            this.ConcentrationCriteriaValue,
            this.ParticleSizeHeader,
            this.ConcentrationResultsValue,
            this.ResolutionCriteriaValue,
            this.SensorResolutionValue,
            this.SensorResolutionTestResultValue,
            this.ConcentrationCountsValue});
            this.reportFooterSection1.Name = "reportFooterSection1";
            this.reportFooterSection1.Style.BorderStyle.Default = BorderType.Solid;
            // 
            // textBox1
            // 
            this.textBox1.Location = new PointU(Unit.Inch(0D), Unit.Inch(3.941853719879873E-05D));
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new SizeU(Unit.Inch(6.4997239112854D), Unit.Inch(0.1961197406053543D));
            this.textBox1.Style.BackgroundColor = Color.FromArgb(64, 64, 64);
            this.textBox1.Style.Color = Color.White;
            this.textBox1.Style.Padding.Bottom = Unit.Point(2D);
            this.textBox1.Style.Padding.Top = Unit.Point(2D);
            this.textBox1.Style.TextAlign = HorizontalAlign.Center;
            this.textBox1.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox1.Value = "Test Results";
            // 
            // ConcentrationLimitsHeader
            // 
            this.ConcentrationLimitsHeader.Location = new PointU(Unit.Inch(0.020833227783441544D), Unit.Inch(0.1962382048368454D));
            this.ConcentrationLimitsHeader.Name = "ConcentrationLimitsHeader";
            this.ConcentrationLimitsHeader.Size = new SizeU(Unit.Inch(6.448392391204834D), Unit.Inch(0.20000004768371582D));
            this.ConcentrationLimitsHeader.Style.Font.Bold = true;
            this.ConcentrationLimitsHeader.Value = "Concentration Limits:";
            // 
            // ConcentrationCriteriaValue
            // 
            this.ConcentrationCriteriaValue.Location = new PointU(Unit.Inch(0.29999998211860657D), Unit.Inch(0.3963165283203125D));
            this.ConcentrationCriteriaValue.Name = "ConcentrationCriteriaValue";
            this.ConcentrationCriteriaValue.Size = new SizeU(Unit.Inch(6.169225692749023D), Unit.Inch(0.20000004768371582D));
            this.ConcentrationCriteriaValue.Value = "";
            // 
            // ParticleSizeHeader
            // 
            this.ParticleSizeHeader.Location = new PointU(Unit.Inch(0D), Unit.Inch(1.0963561534881592D));
            this.ParticleSizeHeader.Name = "ParticleSizeHeader";
            this.ParticleSizeHeader.Size = new SizeU(Unit.Inch(6.4692254066467285D), Unit.Inch(0.20000004768371582D));
            this.ParticleSizeHeader.Style.Font.Bold = true;
            this.ParticleSizeHeader.Value = "Sensor Resolution:";
            // 
            // ConcentrationResultsValue
            // 
            this.ConcentrationResultsValue.Location = new PointU(Unit.Inch(0.2999996542930603D), Unit.Inch(0.796356201171875D));
            this.ConcentrationResultsValue.Name = "ConcentrationResultsValue";
            this.ConcentrationResultsValue.Size = new SizeU(Unit.Inch(6.169225692749023D), Unit.Inch(0.20000004768371582D));
            this.ConcentrationResultsValue.Value = "";
            // 
            // ResolutionCriteriaValue
            // 
            this.ResolutionCriteriaValue.Location = new PointU(Unit.Inch(0.299999862909317D), Unit.Inch(1.296355962753296D));
            this.ResolutionCriteriaValue.Name = "ResolutionCriteriaValue";
            this.ResolutionCriteriaValue.Size = new SizeU(Unit.Inch(6.169225692749023D), Unit.Inch(0.20000004768371582D));
            this.ResolutionCriteriaValue.Value = "";
            // 
            // SensorResolutionValue
            // 
            this.SensorResolutionValue.Location = new PointU(Unit.Inch(0.299999862909317D), Unit.Inch(1.496434211730957D));
            this.SensorResolutionValue.Name = "SensorResolutionValue";
            this.SensorResolutionValue.Size = new SizeU(Unit.Inch(6.169225692749023D), Unit.Inch(0.20000004768371582D));
            this.SensorResolutionValue.Value = "";
            // 
            // SensorResolutionTestResultValue
            // 
            this.SensorResolutionTestResultValue.Location = new PointU(Unit.Inch(0.30000007152557373D), Unit.Inch(1.6965129375457764D));
            this.SensorResolutionTestResultValue.Name = "SensorResolutionTestResultValue";
            this.SensorResolutionTestResultValue.Size = new SizeU(Unit.Inch(6.169225692749023D), Unit.Inch(0.20000004768371582D));
            this.SensorResolutionTestResultValue.Value = "";
            // 
            // ConcentrationCountsValue
            // 
            this.ConcentrationCountsValue.Location = new PointU(Unit.Inch(0.30000007152557373D), Unit.Inch(0.5963952541351318D));
            this.ConcentrationCountsValue.Name = "ConcentrationCountsValue";
            this.ConcentrationCountsValue.Size = new SizeU(Unit.Inch(6.169225692749023D), Unit.Inch(0.19988220930099487D));
            this.ConcentrationCountsValue.Value = "";
            // 
            // SensorResolutionTestReport
            // 
            group1.GroupFooter = this.groupFooterSection;
            group1.GroupHeader = this.groupHeaderSection;
            group1.Name = "group";
            this.Groups.AddRange(new Group[] {
            group1});
            this.Items.AddRange(new ReportItemBase[] {
            this.groupHeaderSection,
            this.groupFooterSection,
            this.pageHeaderSection1,
            this.detail,
            this.pageFooterSection1,
            this.reportHeaderSection1,
            this.reportFooterSection1});
            this.Name = "SensorResolutionTestReport";
            this.PageSettings.Margins = new MarginsU(Unit.Inch(1D), Unit.Inch(1D), Unit.Inch(1D), Unit.Inch(1D));
            this.PageSettings.PaperKind = PaperKind.Letter;
            styleRule1.Selectors.AddRange(new ISelector[] {
            new TypeSelector(typeof(TextItemBase)),
            new TypeSelector(typeof(HtmlTextBox))});
            styleRule1.Style.Padding.Left = Unit.Point(2D);
            styleRule1.Style.Padding.Right = Unit.Point(2D);
            this.StyleSheet.AddRange(new StyleRule[] {
            styleRule1});
            this.Width = Unit.Inch(6.500402450561523D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        private PageHeaderSection pageHeaderSection1;
        private DetailSection detail;
        private PageFooterSection pageFooterSection1;
        public TextBox SoftwareVerLabel;
        public TextBox SoftwareVerValue;
        public TextBox ReportDateLabel;
        public TextBox ReportDateValue;
        public TextBox ReportPageLabel;
        private PictureBox pictureBox1;
        public TextBox SigLine1ReviewedByLabel;
        public TextBox SigLine2ReviewedByLabel;
        public TextBox SigLine1DateLabel;
        public TextBox SigLine2DateLabel;
        private Shape shape1;
        private Shape shape2;
        private Shape shape3;
        private Shape shape4;
        public TextBox ReportPageValue;
        private TextBox ReportHeaderLabel;
        private TextBox SampleParamaterTitle;
        public TextBox UserNameLabel;
        public TextBox UserNameValue;
        public TextBox ParticleCounterLabel;
        public TextBox ParticleCounterValue;
        public TextBox SerialNumberLabel;
        public TextBox SerialNumberValue;
        public TextBox FlowRateValue;
        public TextBox LastCalibratedValue;
        public TextBox ViewVolumeValue;
        public TextBox ViewVolumeLabel;
        public TextBox FlowRateLabel;
        public TextBox LastCalibratedLabel;
        private TextBox InstrumentInfoTitle;
        public TextBox SyringeValue;
        public TextBox SyringeLabel;
        public TextBox ManufacturerLabel;
        public TextBox ParticleSizeLabel;
        public TextBox LotIdLabel;
        public TextBox ExpirationDateLabel;
        public TextBox StdDevLabel;
        public TextBox ManufacturerValue;
        public TextBox ParticleSizeValue;
        public TextBox StdDevValue;
        public TextBox LotIdValue;
        public TextBox ExpirationDateValue;
        private ReportHeaderSection reportHeaderSection1;
        private TextBox SamplesTakenLabel;
        private GroupHeaderSection groupHeaderSection;
        private GroupFooterSection groupFooterSection;
        private ReportFooterSection reportFooterSection1;
        private TextBox textBox1;
        public TextBox ConcentrationLimitsHeader;
        public TextBox ConcentrationCriteriaValue;
        public TextBox ParticleSizeHeader;
        public TextBox ConcentrationResultsValue;
        public TextBox ResolutionCriteriaValue;
        public TextBox SensorResolutionValue;
        public TextBox SensorResolutionTestResultValue;
        public TextBox LowPercentValue;
        public TextBox HighPercentValue;
        public TextBox SampleCountValue;
        public TextBox LowVoltageValue;
        public TextBox LowSizeValue;
        public TextBox CenterVoltageValue;
        public TextBox CenterSizeValue;
        public TextBox HighSizeValue;
        public TextBox HighVoltageValue;
        public TextBox P3Value;
        public TextBox P2Value;
        public TextBox P1Value;
        public TextBox textBox14;
        public TextBox textBox13;
        public TextBox textBox12;
        public TextBox textBox10;
        public TextBox textBox9;
        public TextBox textBox8;
        public TextBox textBox7;
        public TextBox textBox6;
        public TextBox textBox5;
        public TextBox textBox4;
        public TextBox textBox3;
        public TextBox textBox2;
        public TextBox textBox27;
        public TextBox textBox26;
        public TextBox textBox25;
        public TextBox textBox23;
        public TextBox textBox22;
        public TextBox textBox21;
        public TextBox textBox20;
        public TextBox textBox19;
        public TextBox textBox18;
        public TextBox textBox17;
        public TextBox textBox16;
        public TextBox textBox15;
        public TextBox textBox35;
        public TextBox textBox34;
        public TextBox textBox33;
        public TextBox textBox32;
        public TextBox textBox28;
        public TextBox textBox29;
        public TextBox textBox30;
        public TextBox textBox31;
        public TextBox ConcentrationCountsValue;
    }
}
