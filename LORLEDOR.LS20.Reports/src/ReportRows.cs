namespace LORLEDOR.LS20.Reports
{
    using System.Drawing;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;

    /// <summary>
    /// Lays out the text boxes of a section as rows of 0.2 in from the top: title bars, single
    /// boxes across the page and caption/value pairs. Each call adds one row.
    /// </summary>
    internal sealed class ReportRows
    {
        private const double RowHeight = 0.2D, PageWidth = 6.5D, CaptionWidth = 2D;

        private readonly SectionBase section;
        private double top;

        internal ReportRows(SectionBase section, string name)
        {
            this.section = section;
            this.section.Name = name;
        }

        /// <summary>The standard page header: software version, date (now, unless given), and a title bar.</summary>
        internal static PageHeaderSection PageHeader(string title, TextBox softwareVerValue, TextBox reportDateValue)
        {
            PageHeaderSection header = new PageHeaderSection();
            if (string.IsNullOrEmpty(reportDateValue.Value))
            {
                reportDateValue.Value = "= Now()";
            }

            new ReportRows(header, "pageHeaderSection1")
                .Pair(new TextBox(), "SoftwareVerLabel", "Software:", softwareVerValue, "SoftwareVerValue")
                .Pair(new TextBox(), "ReportDateLabel", "Date: ", reportDateValue, "ReportDateValue")
                .Title(title);
            return header;
        }

        /// <summary>
        /// The page header of the sample reports: the version from the SoftwareVerValue parameter,
        /// and the logo from CoverPage's resources.
        /// </summary>
        internal static PageHeaderSection SampleReportHeader(PictureBox logo, TextBox reportDateValue)
        {
            logo.Name = "pictureBox1";
            logo.MimeType = "image/png";
            logo.Value = new System.ComponentModel.ComponentResourceManager(typeof(CoverPage)).GetObject("pictureBox1.Value");
            PageHeaderSection header = PageHeader("Sample Report", new TextBox { Value = "= Parameters.SoftwareVerValue.Value" }, reportDateValue);
            header.Items.Add(logo);
            return header;
        }

        /// <summary>A footer of two sign-off lines, shown when ShowSignOffLines is true.</summary>
        internal static PageFooterSection SignOffFooter()
        {
            PageFooterSection footer = new PageFooterSection();
            new ReportRows(footer, "pageFooterSection1")
                .Line(new TextBox(), "SigLine1ReviewedByLabel", "Reviewed by: ____________________________   Date: ____________")
                .Line(new TextBox(), "SigLine2ReviewedByLabel", "Reviewed by: ____________________________   Date: ____________");
            footer.ConditionalFormatting.Add(HiddenWhenFalse("ShowSignOffLines"));
            return footer;
        }

        /// <summary>A rule that hides its item while the Boolean report parameter is false.</summary>
        internal static FormattingRule HiddenWhenFalse(string parameter)
        {
            FormattingRule rule = new FormattingRule();
            rule.Filters.Add(new Filter("= Parameters." + parameter + ".Value", FilterOperator.Equal, "= False"));
            rule.Style.Visible = false;
            return rule;
        }

        internal ReportRows Title(string text)
        {
            TextBox title = this.Place(new TextBox(), "Title" + this.section.Items.Count, text, 0D, PageWidth);
            title.Style.BackgroundColor = Color.FromArgb(64, 64, 64);
            title.Style.Color = Color.White;
            title.Style.TextAlign = HorizontalAlign.Center;
            return this.Next();
        }

        internal ReportRows Line(TextBox box, string name, string value = "")
        {
            this.Place(box, name, value, 0D, PageWidth);
            return this.Next();
        }

        /// <summary>An item across the page, such as a table, one row high to begin with.</summary>
        internal ReportRows Line(ReportItemBase item, string name)
        {
            item.Name = name;
            item.Location = new PointU(Unit.Inch(0D), Unit.Inch(this.top));
            item.Size = new SizeU(Unit.Inch(PageWidth), Unit.Inch(RowHeight));
            this.section.Items.Add(item);
            return this.Next();
        }

        internal ReportRows Pair(string caption, TextBox value, string valueName)
        {
            return this.Pair(new TextBox(), valueName.Replace("Value", "Label"), caption, value, valueName);
        }

        internal ReportRows Pair(TextBox label, string labelName, string caption, TextBox value, string valueName)
        {
            this.Place(label, labelName, caption, 0D, CaptionWidth);
            this.Place(value, valueName, value.Value, CaptionWidth, PageWidth - CaptionWidth);
            return this.Next();
        }

        /// <summary>The instrument parameters of the standardization reports, under their title.</summary>
        internal ReportRows InstrumentParameters(TextBox particleCounter, TextBox serialNumber, TextBox flowRate, TextBox viewVolume, TextBox syringe, TextBox lastCalibrated)
        {
            return this.Title("Instrument Parameters")
                .Pair("Particle Counter:", particleCounter, "ParticleCounterValue")
                .Pair("Serial Number:", serialNumber, "SerialNumberValue")
                .Pair("Flow Rate:", flowRate, "FlowRateValue")
                .Pair("View Volume:", viewVolume, "ViewVolumeValue")
                .Pair("Syringe:", syringe, "SyringeValue")
                .Pair("Last Calibrated:", lastCalibrated, "LastCalibratedValue");
        }

        /// <summary>Boxes side by side across the page, as the columns of a table row.</summary>
        internal ReportRows Columns(params TextBox[] boxes)
        {
            double width = PageWidth / boxes.Length;
            for (int i = 0; i < boxes.Length; i++)
            {
                this.Place(boxes[i], boxes[i].Name, boxes[i].Value, i * width, width);
            }

            return this.Next();
        }

        private TextBox Place(TextBox box, string name, string value, double left, double width)
        {
            box.Name = name;
            box.Value = value ?? string.Empty;
            box.Location = new PointU(Unit.Inch(left), Unit.Inch(this.top));
            box.Size = new SizeU(Unit.Inch(width), Unit.Inch(RowHeight));
            this.section.Items.Add(box);
            return box;
        }

        private ReportRows Next()
        {
            this.top += RowHeight;
            this.section.Height = Unit.Inch(this.top);
            return this;
        }
    }
}
