/*
 * Defines a Telerik report that compares two runs, A and B, across eight channels. It shows a
 * graph of bar series and tables of per-channel values, averages and sums, with page header and
 * footer items for signature lines, software version, date and page. Most properties here read and
 * write the report's named parameters, so a caller sets labels and show flags on an instance.
 * IsDemo and IsNormalized instead change controls directly: one swaps the footer picture, the
 * other switches number formats and hides the totals.
 */
namespace LORLEDOR.LS20.Reports
{
    public partial class RunToRunReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Sections, graph axes and tables of the layout; the code here only reads or writes a few
        /// of these fields.
        /// </summary>
        private Telerik.Reporting.DetailSection detailSection1;
        private Telerik.Reporting.ReportHeaderSection reportHeaderSection1;
        private Telerik.Reporting.CartesianCoordinateSystem cartesianCoordinateSystem2;
        private Telerik.Reporting.GraphAxis graphAxis3;
        private Telerik.Reporting.GraphAxis graphAxis4;
        /// <summary>
        /// Sixteen bar series, barSeries17 through barSeries32, belonging to the graph; nothing in
        /// this part of the class touches them.
        /// </summary>
        private Telerik.Reporting.BarSeries barSeries17;
        private Telerik.Reporting.BarSeries barSeries18;
        private Telerik.Reporting.BarSeries barSeries19;
        private Telerik.Reporting.BarSeries barSeries20;
        private Telerik.Reporting.BarSeries barSeries21;
        private Telerik.Reporting.BarSeries barSeries22;
        private Telerik.Reporting.BarSeries barSeries23;
        private Telerik.Reporting.BarSeries barSeries24;
        private Telerik.Reporting.BarSeries barSeries25;
        private Telerik.Reporting.BarSeries barSeries26;
        private Telerik.Reporting.BarSeries barSeries27;
        private Telerik.Reporting.BarSeries barSeries28;
        private Telerik.Reporting.BarSeries barSeries29;
        private Telerik.Reporting.BarSeries barSeries30;
        private Telerik.Reporting.BarSeries barSeries31;
        private Telerik.Reporting.BarSeries barSeries32;
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        private Telerik.Reporting.GroupFooterSection groupFooterSection;
        /// <summary>
        /// RunATotalLabel and RunBTotalLabel are the row captions for the sums; IsNormalized hides
        /// and shows them together with the sum boxes.
        /// </summary>
        private Telerik.Reporting.TextBox RunATotalLabel;
        private Telerik.Reporting.TextBox textBox44;
        private Telerik.Reporting.TextBox RunBTotalLabel;
        private Telerik.Reporting.TextBox textBox53;
        private Telerik.Reporting.TextBox textBox79;
        private Telerik.Reporting.TextBox textBox77;
        private Telerik.Reporting.TextBox textBox78;
        private Telerik.Reporting.TextBox textBox73;
        private Telerik.Reporting.TextBox textBox69;
        private Telerik.Reporting.TextBox textBox65;
        private Telerik.Reporting.TextBox textBox75;
        private Telerik.Reporting.TextBox textBox71;
        private Telerik.Reporting.TextBox textBox67;
        /// <summary>
        /// Two public sets of eight channel header boxes, TableCh1Label..TableCh8Label and
        /// TableCh01Label..TableCh08Label, so outside code can set column captions directly.
        /// </summary>
        public Telerik.Reporting.TextBox TableCh8Label;
        public Telerik.Reporting.TextBox TableCh7Label;
        public Telerik.Reporting.TextBox TableCh6Label;
        public Telerik.Reporting.TextBox TableCh5Label;
        public Telerik.Reporting.TextBox TableCh4Label;
        public Telerik.Reporting.TextBox TableCh3Label;
        public Telerik.Reporting.TextBox TableCh2Label;
        public Telerik.Reporting.TextBox TableCh1Label;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.TextBox textBox76;
        private Telerik.Reporting.TextBox textBox74;
        private Telerik.Reporting.TextBox textBox72;
        private Telerik.Reporting.TextBox textBox70;
        private Telerik.Reporting.TextBox textBox68;
        private Telerik.Reporting.TextBox textBox66;
        private Telerik.Reporting.TextBox textBox64;
        private Telerik.Reporting.TextBox textBox36;
        private Telerik.Reporting.TextBox textBox63;
        private Telerik.Reporting.GroupHeaderSection groupHeaderSection;
        private Telerik.Reporting.Table table1;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.Table table2;
        private Telerik.Reporting.TextBox textBox6;
        public Telerik.Reporting.TextBox TableCh01Label;
        public Telerik.Reporting.TextBox TableCh02Label;
        public Telerik.Reporting.TextBox TableCh03Label;
        public Telerik.Reporting.TextBox TableCh04Label;
        public Telerik.Reporting.TextBox TableCh05Label;
        public Telerik.Reporting.TextBox TableCh06Label;
        public Telerik.Reporting.TextBox TableCh07Label;
        public Telerik.Reporting.TextBox TableCh08Label;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.TextBox textBox21;
        private Telerik.Reporting.TextBox textBox25;
        private Telerik.Reporting.TextBox textBox29;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        /// <summary>
        /// Public signature-line and footer boxes that callers can fill in before the report is
        /// rendered.
        /// </summary>
        public Telerik.Reporting.TextBox SigLine1ReviewedByLabel;
        public Telerik.Reporting.TextBox SigLine2ReviewedByLabel;
        public Telerik.Reporting.TextBox SigLine1DateLabel;
        public Telerik.Reporting.TextBox SigLine2DateLabel;
        private Telerik.Reporting.Shape shape1;
        private Telerik.Reporting.Shape shape2;
        private Telerik.Reporting.Shape shape3;
        private Telerik.Reporting.Shape shape4;
        private Telerik.Reporting.PictureBox pictureBox1;
        public Telerik.Reporting.TextBox SoftwareVerLabel;
        public Telerik.Reporting.TextBox SoftwareVerValue;
        public Telerik.Reporting.TextBox ReportDateLabel;
        public Telerik.Reporting.TextBox ReportDateValue;
        public Telerik.Reporting.TextBox ReportPageLabel;
        public Telerik.Reporting.TextBox ReportPageValue;
        private Telerik.Reporting.TextBox AlarmTitle;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox textBox31;
        private Telerik.Reporting.TextBox textBox10;
        private Telerik.Reporting.ObjectDataSource Demo;
        /// <summary>
        /// Public so callers can reach the graph object itself.
        /// </summary>
        public Telerik.Reporting.Graph Graph;
        /// <summary>
        /// Per-channel value cells for run A and then run B; IsNormalized rewrites the Format of
        /// all sixteen.
        /// </summary>
        public Telerik.Reporting.TextBox Channel1DataRunAValue;
        public Telerik.Reporting.TextBox Channel2DataRunAValue;
        public Telerik.Reporting.TextBox Channel3DataRunAValue;
        public Telerik.Reporting.TextBox Channel4DataRunAValue;
        public Telerik.Reporting.TextBox Channel5DataRunAValue;
        public Telerik.Reporting.TextBox Channel6DataRunAValue;
        public Telerik.Reporting.TextBox Channel7DataRunAValue;
        public Telerik.Reporting.TextBox Channel8DataRunAValue;
        public Telerik.Reporting.TextBox Channel1DataRunBValue;
        public Telerik.Reporting.TextBox Channel2DataRunBValue;
        public Telerik.Reporting.TextBox Channel3DataRunBValue;
        public Telerik.Reporting.TextBox Channel4DataRunBValue;
        public Telerik.Reporting.TextBox Channel5DataRunBValue;
        public Telerik.Reporting.TextBox Channel6DataRunBValue;
        public Telerik.Reporting.TextBox Channel7DataRunBValue;
        public Telerik.Reporting.TextBox Channel8DataRunBValue;
        /// <summary>
        /// The average boxes are never touched by IsNormalized, so their format and visibility stay
        /// the same in both modes.
        /// </summary>
        public Telerik.Reporting.TextBox Channel1AAverage;
        public Telerik.Reporting.TextBox Channel2AAverage;
        public Telerik.Reporting.TextBox Channel3AAverage;
        public Telerik.Reporting.TextBox Channel4AAverage;
        public Telerik.Reporting.TextBox Channel5AAverage;
        public Telerik.Reporting.TextBox Channel6AAverage;
        public Telerik.Reporting.TextBox Channel7AAverage;
        public Telerik.Reporting.TextBox Channel8AAverage;
        /// <summary>
        /// Per-channel sum boxes for run A, then run B below; IsNormalized sets their format and
        /// hides them when true.
        /// </summary>
        public Telerik.Reporting.TextBox Channel6ASum;
        public Telerik.Reporting.TextBox Channel5ASum;
        public Telerik.Reporting.TextBox Channel4ASum;
        public Telerik.Reporting.TextBox Channel3ASum;
        public Telerik.Reporting.TextBox Channel2ASum;
        public Telerik.Reporting.TextBox Channel1ASum;
        public Telerik.Reporting.TextBox Channel8ASum;
        public Telerik.Reporting.TextBox Channel1BAverage;
        public Telerik.Reporting.TextBox Channel2BAverage;
        public Telerik.Reporting.TextBox Channel3BAverage;
        public Telerik.Reporting.TextBox Channel4BAverage;
        public Telerik.Reporting.TextBox Channel5BAverage;
        public Telerik.Reporting.TextBox Channel6BAverage;
        public Telerik.Reporting.TextBox Channel7BAverage;
        public Telerik.Reporting.TextBox Channel8BAverage;
        public Telerik.Reporting.TextBox Channel1BSum;
        public Telerik.Reporting.TextBox Channel2BSum;
        public Telerik.Reporting.TextBox Channel3BSum;
        public Telerik.Reporting.TextBox Channel4BSum;
        public Telerik.Reporting.TextBox Channel5BSum;
        public Telerik.Reporting.TextBox Channel6BSum;
        public Telerik.Reporting.TextBox Channel7BSum;
        public Telerik.Reporting.TextBox Channel8BSum;
        public Telerik.Reporting.TextBox Channel7ASum;

        public RunToRunReport()
        {
            // IsDemo and IsNormalized write to pictureBox1 and the channel text boxes, so they
            // only work once those fields hold controls.
            this.InitializeComponent();
        }

        public string DataTableLabel
        {
            get 
            { 
                // The null-conditional call returns null when the parameter has no value; any
                // other stored object comes back as its ToString text.
                return this.ReportParameters["DataTableLabel"].Value?.ToString(); 
            }
            set 
            { 
                // The value is stored as given, null included, and no check is made on it.
                this.ReportParameters["DataTableLabel"].Value = value; 
            }
        }

        /// <summary>
        /// Same pattern as DataTableLabel, backed by the "GraphLabel" parameter.
        /// </summary>
        public string GraphLabel
        {
            get 
            { 
                return this.ReportParameters["GraphLabel"].Value?.ToString(); 
            }
            set 
            {
                this.ReportParameters["GraphLabel"].Value = value;
            }
        }

        /// <summary>
        /// Starts false; the picture is only changed when the setter runs, so reading false does
        /// not show which image is currently set.
        /// </summary>
        private bool isDemo;
        public bool IsDemo
        {
            get {
                return this.isDemo;
            }
            set {
                // Reads the embedded resources tied to the type given here; both images are
                // fetched by resource key from that set.
                System.ComponentModel.ComponentResourceManager resources =
                    new System.ComponentModel.ComponentResourceManager(typeof(CoverPage));

                // True selects the "DemoBox.Value" image, false the "pictureBox1.Value" image, so
                // setting false puts the normal picture back.
                if (value)
                    this.pictureBox1.Value = resources.GetObject("DemoBox.Value");
                else                    
                    this.pictureBox1.Value = resources.GetObject("pictureBox1.Value");

                // Stored after the picture is assigned, so if the resource lookup throws, isDemo
                // keeps its previous value.
                this.isDemo = value;
            }
        }

        private bool isNormalized;
        public bool IsNormalized
        {
            get {
                return this.isNormalized; 
            }
            set {
                // The flag is saved first, then the controls are updated; setting the same value
                // twice just reapplies the same format and visibility.
                this.isNormalized = value;
                // Normalized values get two decimals, raw values none: with en-US culture,
                // 1234.567 shows as "1,234.57" when true and "1,235" when false.
                string numberFormat = value ? "{0:N2}" : "{0:N0}";

                // One format string goes to all 32 value and sum boxes, so runs A and B always
                // show the same precision.
                Channel1DataRunAValue.Format = numberFormat;
                Channel2DataRunAValue.Format = numberFormat;
                Channel3DataRunAValue.Format = numberFormat;
                Channel4DataRunAValue.Format = numberFormat;
                Channel5DataRunAValue.Format = numberFormat;
                Channel6DataRunAValue.Format = numberFormat;
                Channel7DataRunAValue.Format = numberFormat;
                Channel8DataRunAValue.Format = numberFormat;

                Channel1DataRunBValue.Format = numberFormat;
                Channel2DataRunBValue.Format = numberFormat;
                Channel3DataRunBValue.Format = numberFormat;
                Channel4DataRunBValue.Format = numberFormat;
                Channel5DataRunBValue.Format = numberFormat;
                Channel6DataRunBValue.Format = numberFormat;
                Channel7DataRunBValue.Format = numberFormat;
                Channel8DataRunBValue.Format = numberFormat;

                Channel1ASum.Format = numberFormat;
                Channel2ASum.Format = numberFormat;
                Channel3ASum.Format = numberFormat;
                Channel4ASum.Format = numberFormat;
                Channel5ASum.Format = numberFormat;
                Channel6ASum.Format = numberFormat;
                Channel7ASum.Format = numberFormat;
                Channel8ASum.Format = numberFormat;

                Channel1BSum.Format = numberFormat;
                Channel2BSum.Format = numberFormat;
                Channel3BSum.Format = numberFormat;
                Channel4BSum.Format = numberFormat;
                Channel5BSum.Format = numberFormat;
                Channel6BSum.Format = numberFormat;
                Channel7BSum.Format = numberFormat;
                Channel8BSum.Format = numberFormat;

                // With normalized data the per-run totals are hidden: true sets Visible false on
                // both total labels and all sixteen sum boxes, false shows them again.
                RunATotalLabel.Visible = !value;
                Channel1ASum.Visible = !value;
                Channel2ASum.Visible = !value;
                Channel3ASum.Visible = !value;
                Channel4ASum.Visible = !value;
                Channel5ASum.Visible = !value;
                Channel6ASum.Visible = !value;
                Channel7ASum.Visible = !value;
                Channel8ASum.Visible = !value;
                RunBTotalLabel.Visible = !value;
                Channel1BSum.Visible = !value;
                Channel2BSum.Visible = !value;
                Channel3BSum.Visible = !value;
                Channel4BSum.Visible = !value;
                Channel5BSum.Visible = !value;
                Channel6BSum.Visible = !value;
                Channel7BSum.Visible = !value;
                Channel8BSum.Visible = !value;
            }
        }

        /// <summary>
        /// Same pattern as DataTableLabel, backed by the "SampleVolumeLabel" parameter.
        /// </summary>
        public string SampleVolumeLabel
        {
            get 
            { 
                return this.ReportParameters["SampleVolumeLabel"].Value?.ToString(); 
            }
            set 
            { 
                this.ReportParameters["SampleVolumeLabel"].Value = value; 
            }
        }

        public bool ShowDataTable 
        {
            get 
            { 
                // The parameter must hold a boolean; if its value is null, unboxing to bool throws
                // a NullReferenceException.
                return (bool)this.ReportParameters["ShowDataTable"].Value; 
            }
            set 
            {
                // The bool is boxed into the parameter, so the getter's cast succeeds after any
                // set.
                this.ReportParameters["ShowDataTable"].Value = value;   
            }
        }

        public bool ShowHistogram
        {
            get 
            { 
                // Same cast rule as ShowDataTable: an unset parameter makes this getter throw
                // instead of returning false.
                return (bool)this.ReportParameters["ShowHistogram"].Value; 
            }
            set 
            {
                this.ReportParameters["ShowHistogram"].Value = value;
            }
        }
    }
}
