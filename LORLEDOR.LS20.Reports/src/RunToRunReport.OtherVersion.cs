/*
 * Configures a Telerik report that compares two runs, A and B, across eight channels, through
 * properties that callers set after construction. The constructor builds the layout. IsDemo swaps
 * the image in pictureBox1, and IsNormalized switches every per-run value and sum text box between
 * two-decimal and whole-number formats while hiding or showing the total rows. The string and bool
 * properties keep no state of their own and read and write named entries of ReportParameters, so
 * those parameters must exist on the report. The two flag setters use the report item fields
 * directly, so each item they touch must be non-null when the setter runs.
 */
namespace LORLEDOR.LS20.Reports
{
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;
    /// <summary>
    /// Summary description for RunToRunReport.
    /// </summary>
    public partial class RunToRunReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Field initializers such as isDemo = false run before this body, so both flags start
        /// false even though neither setter has run; the image and formats present after
        /// construction come from the layout setup, not from the setters.
        /// </summary>
        public RunToRunReport()
        {
            //
            // Required for telerik Reporting designer support
            //
            this.InitializeComponent();
        }

        /// <summary>
        /// Backing flag for IsDemo; only the setter writes it, and it is stored after the image
        /// swap.
        /// </summary>
        private bool isDemo = false;

        public bool IsDemo
        {
            get 
            { 
                return isDemo; 
            }
            // Each set reloads the picture even when the value is unchanged, so setting true twice
            // simply loads the demo image again.
            set 
            { 
                // The lookup uses the resource set of the CoverPage type, not this report, so both
                // keys used below must exist in CoverPage's resources; ResourceManager.GetObject
                // returns null for a name it cannot find, which would leave the picture box
                // without an image.
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LORLEDOR.LS20.Reports.CoverPage));
                if (value == true)
                {
                    // True shows the image stored under the DemoBox key in place of the regular
                    // one.
                    this.pictureBox1.Value = ((object)(resources.GetObject("DemoBox.Value")));
                }
                else
                {
                    // False loads the image under the picture box's own key, so switching between
                    // true and false swaps the image back and forth.
                    this.pictureBox1.Value = ((object)(resources.GetObject("pictureBox1.Value")));
                }

                // The flag is stored last, so if a resource lookup throws, the getter still
                // reports the previous mode.
                isDemo = value; 
            }
        }

        /// <summary>
        /// Whether the report is being generated from a Normalized Run
        /// </summary>
        private bool isNormalized = false;
        /// <summary>
        /// Setting this reformats all sixteen per-run value boxes and all sixteen sum boxes, and
        /// shows or hides both total labels with their sums; neither branch changes the format or
        /// visibility of the eight run B Avg boxes.
        /// </summary>
        public bool IsNormalized
        {
            get { return isNormalized; }
            set 
            {
                // The flag is stored before the layout changes, so a failure partway through the
                // assignments below would leave the getter reporting the new mode with only some
                // boxes updated.
                isNormalized = value;

                if (value == true)
                {
                    // N2 gives two decimal places with group separators; for example 1234.567
                    // renders as 1,234.57 under an en-US culture.
                    string fmt = "{0:N2}";
                    this.Channel1DataRunAValue.Format = fmt;
                    this.Channel2DataRunAValue.Format = fmt;
                    this.Channel3DataRunAValue.Format = fmt;
                    this.Channel4DataRunAValue.Format = fmt;
                    this.Channel5DataRunAValue.Format = fmt;
                    this.Channel6DataRunAValue.Format = fmt;
                    this.Channel7DataRunAValue.Format = fmt;
                    this.Channel8DataRunAValue.Format = fmt;
                    this.Channel1DataRunBValue.Format = fmt;
                    this.Channel2DataRunBValue.Format = fmt;
                    this.Channel3DataRunBValue.Format = fmt;
                    this.Channel4DataRunBValue.Format = fmt;
                    this.Channel5DataRunBValue.Format = fmt;
                    this.Channel6DataRunBValue.Format = fmt;
                    this.Channel7DataRunBValue.Format = fmt;
                    this.Channel8DataRunBValue.Format = fmt;

                    // The sum boxes receive the same format as the per-run values, even though the
                    // lines below hide them in this mode.
                    this.Channel1DataRunASumValue.Format = fmt;
                    this.Channel2DataRunASumValue.Format = fmt;
                    this.Channel3DataRunASumValue.Format = fmt;
                    this.Channel4DataRunASumValue.Format = fmt;
                    this.Channel5DataRunASumValue.Format = fmt;
                    this.Channel6DataRunASumValue.Format = fmt;
                    this.Channel7DataRunASumValue.Format = fmt;
                    this.Channel8DataRunASumValue.Format = fmt;
                    this.Channel1DataRunBSumValue.Format = fmt;
                    this.Channel2DataRunBSumValue.Format = fmt;
                    this.Channel3DataRunBSumValue.Format = fmt;
                    this.Channel4DataRunBSumValue.Format = fmt;
                    this.Channel5DataRunBSumValue.Format = fmt;
                    this.Channel6DataRunBSumValue.Format = fmt;
                    this.Channel7DataRunBSumValue.Format = fmt;
                    this.Channel8DataRunBSumValue.Format = fmt;

                    // The run A total label and its eight sum boxes are hidden together, so no
                    // partial total row appears while the data is normalized.
                    this.RunATotalLabel.Visible = false;
                    this.Channel1DataRunASumValue.Visible = false;
                    this.Channel2DataRunASumValue.Visible = false;
                    this.Channel3DataRunASumValue.Visible = false;
                    this.Channel4DataRunASumValue.Visible = false;
                    this.Channel5DataRunASumValue.Visible = false;
                    this.Channel6DataRunASumValue.Visible = false;
                    this.Channel7DataRunASumValue.Visible = false;
                    this.Channel8DataRunASumValue.Visible = false;

                    // The run B total row is hidden in the same way, keeping both runs' layouts
                    // aligned.
                    this.RunBTotalLabel.Visible = false;
                    this.Channel1DataRunBSumValue.Visible = false;
                    this.Channel2DataRunBSumValue.Visible = false;
                    this.Channel3DataRunBSumValue.Visible = false;
                    this.Channel4DataRunBSumValue.Visible = false;
                    this.Channel5DataRunBSumValue.Visible = false;
                    this.Channel6DataRunBSumValue.Visible = false;
                    this.Channel7DataRunBSumValue.Visible = false;
                    this.Channel8DataRunBSumValue.Visible = false;
                }
                else
                {
                    // N0 rounds to whole numbers with group separators; for example 1234.567
                    // renders as 1,235 under an en-US culture.
                    string fmt = "{0:N0}";
                    this.Channel1DataRunAValue.Format = fmt;
                    this.Channel2DataRunAValue.Format = fmt;
                    this.Channel3DataRunAValue.Format = fmt;
                    this.Channel4DataRunAValue.Format = fmt;
                    this.Channel5DataRunAValue.Format = fmt;
                    this.Channel6DataRunAValue.Format = fmt;
                    this.Channel7DataRunAValue.Format = fmt;
                    this.Channel8DataRunAValue.Format = fmt;
                    this.Channel1DataRunBValue.Format = fmt;
                    this.Channel2DataRunBValue.Format = fmt;
                    this.Channel3DataRunBValue.Format = fmt;
                    this.Channel4DataRunBValue.Format = fmt;
                    this.Channel5DataRunBValue.Format = fmt;
                    this.Channel6DataRunBValue.Format = fmt;
                    this.Channel7DataRunBValue.Format = fmt;
                    this.Channel8DataRunBValue.Format = fmt;

                    // Sums use the same whole-number format as the rows they total, so they are
                    // formatted like those rows.
                    this.Channel1DataRunASumValue.Format = fmt;
                    this.Channel2DataRunASumValue.Format = fmt;
                    this.Channel3DataRunASumValue.Format = fmt;
                    this.Channel4DataRunASumValue.Format = fmt;
                    this.Channel5DataRunASumValue.Format = fmt;
                    this.Channel6DataRunASumValue.Format = fmt;
                    this.Channel7DataRunASumValue.Format = fmt;
                    this.Channel8DataRunASumValue.Format = fmt;
                    this.Channel1DataRunBSumValue.Format = fmt;
                    this.Channel2DataRunBSumValue.Format = fmt;
                    this.Channel3DataRunBSumValue.Format = fmt;
                    this.Channel4DataRunBSumValue.Format = fmt;
                    this.Channel5DataRunBSumValue.Format = fmt;
                    this.Channel6DataRunBSumValue.Format = fmt;
                    this.Channel7DataRunBSumValue.Format = fmt;
                    this.Channel8DataRunBSumValue.Format = fmt;

                    // Every element hidden by the normalized branch is shown again here, so the
                    // two branches mirror each other and the setter can be toggled any number of
                    // times in either direction.
                    this.RunATotalLabel.Visible = true;
                    this.Channel1DataRunASumValue.Visible = true;
                    this.Channel2DataRunASumValue.Visible = true;
                    this.Channel3DataRunASumValue.Visible = true;
                    this.Channel4DataRunASumValue.Visible = true;
                    this.Channel5DataRunASumValue.Visible = true;
                    this.Channel6DataRunASumValue.Visible = true;
                    this.Channel7DataRunASumValue.Visible = true;
                    this.Channel8DataRunASumValue.Visible = true;

                    this.RunBTotalLabel.Visible = true;
                    this.Channel1DataRunBSumValue.Visible = true;
                    this.Channel2DataRunBSumValue.Visible = true;
                    this.Channel3DataRunBSumValue.Visible = true;
                    this.Channel4DataRunBSumValue.Visible = true;
                    this.Channel5DataRunBSumValue.Visible = true;
                    this.Channel6DataRunBSumValue.Visible = true;
                    this.Channel7DataRunBSumValue.Visible = true;
                    this.Channel8DataRunBSumValue.Visible = true;
                }
            }
        }

		/// <summary>
		/// Reads and writes the DataTableLabel report parameter; a null Value comes back as null
		/// and any other value as its ToString text, so a non-string value still reads as a string.
		/// </summary>
		public string DataTableLabel
		{
			get
			{
				// The null check comes before ToString, so an unset parameter yields null instead
				// of throwing.
				return ((this.ReportParameters["DataTableLabel"].Value == null) ? null : this.ReportParameters["DataTableLabel"].Value.ToString());
			}
			set
			{
				this.ReportParameters["DataTableLabel"].Value = value;
			}
		}
		/// <summary>
		/// Same pattern as DataTableLabel, applied to the GraphLabel parameter, with null passed
		/// through unchanged.
		/// </summary>
		public string GraphLabel
		{
			get
			{
				return ((this.ReportParameters["GraphLabel"].Value == null) ? null : this.ReportParameters["GraphLabel"].Value.ToString());
			}
			set
			{
				this.ReportParameters["GraphLabel"].Value = value;
			}
		}
		/// <summary>
		/// Same pattern again for the SampleVolumeLabel parameter; the setter stores the string as
		/// given, including null.
		/// </summary>
		public string SampleVolumeLabel
		{
			get
			{
				return ((this.ReportParameters["SampleVolumeLabel"].Value == null) ? null : this.ReportParameters["SampleVolumeLabel"].Value.ToString());
			}
			set
			{
				this.ReportParameters["SampleVolumeLabel"].Value = value;
			}
		}
		/// <summary>
		/// Backed by the ShowDataTable parameter; unlike the string properties, the getter unboxes
		/// Value with a direct cast.
		/// </summary>
		public bool ShowDataTable
		{
			get
			{
				// The cast requires Value to hold a bool: a null Value throws
				// NullReferenceException and any other type throws InvalidCastException.
				return ((bool)(this.ReportParameters["ShowDataTable"].Value));
			}
			set
			{
				this.ReportParameters["ShowDataTable"].Value = value;
			}
		}
		/// <summary>
		/// Backed by the ShowHistogram parameter, with the same requirement that Value holds a bool
		/// before the getter is read.
		/// </summary>
		public bool ShowHistogram
		{
			get
			{
				// The unboxing cast here fails on a null or non-bool Value, just as in
				// ShowDataTable.
				return ((bool)(this.ReportParameters["ShowHistogram"].Value));
			}
			set
			{
				this.ReportParameters["ShowHistogram"].Value = value;
			}
		}

        /// <summary>
        /// Report structure fields: the detail, header, group and footer sections plus the graph
        /// with its coordinate system, two axes and sixteen bar series.
        /// </summary>
        private Telerik.Reporting.DetailSection detailSection1;
        private Telerik.Reporting.ReportHeaderSection reportHeaderSection1;
        private Telerik.Reporting.Graph graph2;
        private Telerik.Reporting.CartesianCoordinateSystem cartesianCoordinateSystem2;
        private Telerik.Reporting.GraphAxis graphAxis3;
        private Telerik.Reporting.GraphAxis graphAxis4;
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
        /// Run A total label and its eight per-channel sum boxes in the group footer; IsNormalized
        /// sets their format and visibility together.
        /// </summary>
        private Telerik.Reporting.TextBox RunATotalLabel;
        private Telerik.Reporting.TextBox Channel7DataRunASumValue;
        private Telerik.Reporting.TextBox Channel6DataRunASumValue;
        private Telerik.Reporting.TextBox Channel5DataRunASumValue;
        private Telerik.Reporting.TextBox Channel4DataRunASumValue;
        private Telerik.Reporting.TextBox Channel3DataRunASumValue;
        private Telerik.Reporting.TextBox Channel2DataRunASumValue;
        private Telerik.Reporting.TextBox Channel1DataRunASumValue;
        private Telerik.Reporting.TextBox Channel8DataRunASumValue;
        private Telerik.Reporting.TextBox textBox44;
        private Telerik.Reporting.TextBox textBox43;
        private Telerik.Reporting.TextBox textBox42;
        private Telerik.Reporting.TextBox textBox41;
        private Telerik.Reporting.TextBox textBox40;
        private Telerik.Reporting.TextBox textBox39;
        private Telerik.Reporting.TextBox textBox38;
        private Telerik.Reporting.TextBox textBox37;
        private Telerik.Reporting.TextBox textBox35;
        /// <summary>
        /// Run B total label and its eight sum boxes, handled by IsNormalized exactly like the run
        /// A set.
        /// </summary>
        private Telerik.Reporting.TextBox RunBTotalLabel;
        private Telerik.Reporting.TextBox Channel7DataRunBSumValue;
        private Telerik.Reporting.TextBox Channel6DataRunBSumValue;
        private Telerik.Reporting.TextBox Channel5DataRunBSumValue;
        private Telerik.Reporting.TextBox Channel4DataRunBSumValue;
        private Telerik.Reporting.TextBox Channel3DataRunBSumValue;
        private Telerik.Reporting.TextBox Channel2DataRunBSumValue;
        private Telerik.Reporting.TextBox Channel1DataRunBSumValue;
        private Telerik.Reporting.TextBox Channel8DataRunBSumValue;
        private Telerik.Reporting.TextBox textBox53;
        /// <summary>
        /// Run B Avg boxes per channel; IsNormalized leaves their format and visibility as the
        /// layout sets them.
        /// </summary>
        private Telerik.Reporting.TextBox Channel7DataRunBAvgValue;
        private Telerik.Reporting.TextBox Channel6DataRunBAvgValue;
        private Telerik.Reporting.TextBox Channel5DataRunBAvgValue;
        private Telerik.Reporting.TextBox Channel4DataRunBAvgValue;
        private Telerik.Reporting.TextBox Channel3DataRunBAvgValue;
        private Telerik.Reporting.TextBox Channel2DataRunBAvgValue;
        private Telerik.Reporting.TextBox Channel1DataRunBAvgValue;
        private Telerik.Reporting.TextBox Channel8DataRunBAvgValue;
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
        /// These channel header labels are public so callers can set their text directly, while
        /// most other report items stay private.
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
        /// <summary>
        /// Table for run A; its eight value boxes are the ones IsNormalized switches between N2 and
        /// N0.
        /// </summary>
        private Telerik.Reporting.Table table1;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox Channel1DataRunAValue;
        private Telerik.Reporting.TextBox Channel2DataRunAValue;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.TextBox Channel3DataRunAValue;
        private Telerik.Reporting.TextBox Channel4DataRunAValue;
        private Telerik.Reporting.TextBox Channel5DataRunAValue;
        private Telerik.Reporting.TextBox Channel6DataRunAValue;
        private Telerik.Reporting.TextBox Channel7DataRunAValue;
        private Telerik.Reporting.TextBox Channel8DataRunAValue;
        /// <summary>
        /// Table for run B, whose eight value boxes get the same format as run A's on every
        /// IsNormalized change.
        /// </summary>
        private Telerik.Reporting.Table table2;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.TextBox Channel1DataRunBValue;
        private Telerik.Reporting.TextBox Channel2DataRunBValue;
        private Telerik.Reporting.TextBox Channel3DataRunBValue;
        private Telerik.Reporting.TextBox Channel4DataRunBValue;
        private Telerik.Reporting.TextBox Channel5DataRunBValue;
        private Telerik.Reporting.TextBox Channel6DataRunBValue;
        private Telerik.Reporting.TextBox Channel7DataRunBValue;
        private Telerik.Reporting.TextBox Channel8DataRunBValue;
        /// <summary>
        /// A second public set of channel header labels, open to callers in the same way as
        /// TableCh1Label through TableCh8Label.
        /// </summary>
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
        /// Public signature line labels, so callers can change the reviewed-by and date captions.
        /// </summary>
        public Telerik.Reporting.TextBox SigLine1ReviewedByLabel;
        public Telerik.Reporting.TextBox SigLine2ReviewedByLabel;
        public Telerik.Reporting.TextBox SigLine1DateLabel;
        public Telerik.Reporting.TextBox SigLine2DateLabel;
        private Telerik.Reporting.Shape shape1;
        private Telerik.Reporting.Shape shape2;
        private Telerik.Reporting.Shape shape3;
        private Telerik.Reporting.Shape shape4;
        /// <summary>
        /// The image that IsDemo replaces from the CoverPage resources each time it is set.
        /// </summary>
        private Telerik.Reporting.PictureBox pictureBox1;
        /// <summary>
        /// Public footer labels and values for software version, report date and page, settable by
        /// callers.
        /// </summary>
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
    }
}
