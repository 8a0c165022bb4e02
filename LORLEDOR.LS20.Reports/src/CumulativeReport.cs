/*
 * Builds a sample report whose report header holds a bar chart of each channel's average. Its
 * footer holds a table of timestamps and eight channel values per row, then per-channel sums and
 * averages. One Data assignment feeds the report, the chart and the table. The label and Show
 * properties read or write report parameters, while IsDemo and IsNormalized change items directly.
 * The histogram and table hide when ShowHistogram or ShowDataTable is false; sign-off lines show
 * only when ShowSignOffLines is true.
 */
namespace LORLEDOR.LS20.Reports
{
    using System.Collections;
    using System.ComponentModel;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;

    /// <summary>
    /// Cumulative or differential sample report: a histogram of the channel averages and a table
    /// of the sample lines (ReportSampleLine) with their totals and averages.
    /// </summary>
    public class CumulativeReport : Report
    {
        public TextBox ReportDateValue = new TextBox();
        public Graph Graph = new Graph();
        private readonly Table table1 = new Table();
        private readonly PictureBox pictureBox1 = new PictureBox();
        /// <summary>
        /// Filled in InitializeComponent and kept as fields so IsNormalized can reformat them
        /// later.
        /// </summary>
        private readonly TextBox[] channelValues = new TextBox[8];
        private readonly TextBox[] channelSums = new TextBox[8];
        private readonly TextBox totalLabel = new TextBox();
        private bool isDemo;
        private bool isNormalized;

        public CumulativeReport()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Write-only. The report, the chart and the table are given the same rows.
        /// </summary>
        public IEnumerable Data
        {
            set
            {
                this.DataSource = value;
                this.Graph.DataSource = value;
                this.table1.DataSource = value;
            }
        }

        public string DataTableLabel
        {
            // Returns null while the parameter has no value; the parameter is declared with
            // AllowNull.
            get => this.ReportParameters["DataTableLabel"].Value?.ToString();
            set => this.ReportParameters["DataTableLabel"].Value = value;
        }

        public string GraphLabel
        {
            get => this.ReportParameters["GraphLabel"].Value?.ToString();
            set => this.ReportParameters["GraphLabel"].Value = value;
        }

        public string SampleVolumeLabel
        {
            get => this.ReportParameters["SampleVolumeLabel"].Value?.ToString();
            set => this.ReportParameters["SampleVolumeLabel"].Value = value;
        }

        public bool ShowDataTable
        {
            // Unboxes the parameter's object Value, which starts as true.
            get => (bool)this.ReportParameters["ShowDataTable"].Value;
            set => this.ReportParameters["ShowDataTable"].Value = value;
        }

        public bool ShowHistogram
        {
            get => (bool)this.ReportParameters["ShowHistogram"].Value;
            set => this.ReportParameters["ShowHistogram"].Value = value;
        }

        /// <summary>
        /// The logo comes from CoverPage's resources; the demo box replaces it in demo mode.
        /// </summary>
        public bool IsDemo
        {
            get => this.isDemo;
            set
            {
                // Setting false loads the same pictureBox1.Value resource that SampleReportHeader
                // uses, so the normal logo comes back.
                this.pictureBox1.Value = new ComponentResourceManager(typeof(CoverPage)).GetObject(value ? "DemoBox.Value" : "pictureBox1.Value");
                this.isDemo = value;
            }
        }

        /// <summary>
        /// Normalized values keep two decimals and hide the totals; raw counts are whole numbers.
        /// </summary>
        public bool IsNormalized
        {
            get => this.isNormalized;
            set
            {
                this.isNormalized = value;
                // For example, 1234.56 shows as 1,234.56 when normalized and as 1,235 for raw
                // counts, with separators set by the culture. The averages keep N2 either way.
                string numberFormat = value ? "{0:N2}" : "{0:N0}";
                for (int i = 0; i < 8; i++)
                {
                    this.channelValues[i].Format = numberFormat;
                    this.channelSums[i].Format = numberFormat;
                    this.channelSums[i].Visible = !value;
                }

                this.totalLabel.Visible = !value;
            }
        }

        /// <summary>
        /// The loop must create channelValues and channelSums before Columns and AddRange use them,
        /// because Columns places each box under its own Name and Value. Each channel gets its own
        /// category group with an Avg(ChannelNData) bar. The table cells start as N0, which matches
        /// IsNormalized being false. Line places the table one row high at the current top.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)this).BeginInit();
            PageHeaderSection header = ReportRows.SampleReportHeader(this.pictureBox1, this.ReportDateValue);

            this.Graph.Name = "Graph";
            this.Graph.Size = new SizeU(Unit.Inch(6.5D), Unit.Inch(3D));
            TextBox[] labels = new TextBox[8];
            TextBox[] averages = new TextBox[8];
            for (int i = 0; i < 8; i++)
            {
                string channel = "Channel" + (i + 1) + "Data";
                GraphGroup group = new GraphGroup { Name = "channel" + (i + 1) };
                this.Graph.CategoryGroups.Add(group);
                this.Graph.Series.Add(new BarSeries { Name = "barSeries" + (i + 1), CategoryGroup = group, Y = "= Avg(" + channel + ")" });
                labels[i] = new TextBox { Name = "TableCh" + (i + 1) + "Label", Value = "= Parameters.CH" + (i + 1) + "Label.Value" };
                this.channelValues[i] = new TextBox { Name = channel + "Value", Value = "=" + channel, Format = "{0:N0}" };
                this.channelSums[i] = new TextBox { Name = "Channel" + (i + 1) + "Sum", Value = "= Sum(" + channel + ")", Format = "{0:N0}" };
                averages[i] = new TextBox { Name = "Channel" + (i + 1) + "Average", Value = "= Avg(" + channel + ")", Format = "{0:N2}" };
            }

            ReportHeaderSection histogram = new ReportHeaderSection();
            new ReportRows(histogram, "reportHeaderSection1")
                .Line(new TextBox(), "GraphLabel", "= Parameters.GraphLabel.Value")
                .Line(new TextBox(), "SampleVolumeLabel", "= Parameters.SampleVolumeLabel.Value");
            histogram.Items.Add(this.Graph);
            histogram.ConditionalFormatting.Add(ReportRows.HiddenWhenFalse("ShowHistogram"));

            ReportFooterSection dataTable = new ReportFooterSection();
            new ReportRows(dataTable, "reportFooterSection1")
                .Line(new TextBox(), "DataTableLabel", "= Parameters.DataTableLabel.Value")
                .Columns(labels)
                .Line(this.table1, "table1")
                .Line(this.totalLabel, "TotalLabel", "Total")
                .Columns(this.channelSums)
                .Line(new TextBox(), "AverageLabel", "Average")
                .Columns(averages);
            this.table1.Items.Add(new TextBox { Name = "TimestampValue", Value = "=Timestamp" });
            this.table1.Items.AddRange(this.channelValues);
            dataTable.ConditionalFormatting.Add(ReportRows.HiddenWhenFalse("ShowDataTable"));

            this.Items.AddRange(new ReportItemBase[] { header, histogram, dataTable, ReportRows.SignOffFooter() });
            this.Name = "CumulativeReport";
            for (int i = 1; i <= 8; i++)
            {
                this.ReportParameters.Add(new ReportParameter { Name = "CH" + i + "Label", Mergeable = false });
                this.ReportParameters.Add(new ReportParameter { Name = "Channel" + i + "Visible", Type = ReportParameterType.Boolean, Value = true });
            }

            this.ReportParameters.Add(new ReportParameter { Name = "DataTableLabel", AllowNull = true });
            this.ReportParameters.Add(new ReportParameter { Name = "GraphLabel", AllowNull = true });
            this.ReportParameters.Add(new ReportParameter { Name = "SampleVolumeLabel", AllowNull = true });
            this.ReportParameters.Add(new ReportParameter { Name = "ShowHistogram", Type = ReportParameterType.Boolean, Value = true });
            this.ReportParameters.Add(new ReportParameter { Name = "ShowDataTable", Type = ReportParameterType.Boolean, Value = true });
            this.ReportParameters.Add(new ReportParameter { Name = "ShowSignOffLines", Type = ReportParameterType.Boolean, Value = false });
            this.ReportParameters.Add(new ReportParameter { Name = "SoftwareVerValue" });
            this.Width = Unit.Inch(6.5D);
            ((ISupportInitialize)this).EndInit();
        }
    }
}
