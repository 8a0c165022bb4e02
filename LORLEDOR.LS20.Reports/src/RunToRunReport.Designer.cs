namespace LORLEDOR.LS20.Reports
{
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;

    public partial class RunToRunReport
    {
        #region Designer generated code

        /// <summary>
        /// Creates every item, then lays them out in Parts 1 to 4; Part4 ends with EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            this.detailSection1 = new Telerik.Reporting.DetailSection();
            this.reportHeaderSection1 = new Telerik.Reporting.ReportHeaderSection();
            this.cartesianCoordinateSystem2 = new Telerik.Reporting.CartesianCoordinateSystem();
            this.graphAxis3 = new Telerik.Reporting.GraphAxis();
            this.graphAxis4 = new Telerik.Reporting.GraphAxis();
            this.barSeries17 = new Telerik.Reporting.BarSeries();
            this.barSeries18 = new Telerik.Reporting.BarSeries();
            this.barSeries19 = new Telerik.Reporting.BarSeries();
            this.barSeries20 = new Telerik.Reporting.BarSeries();
            this.barSeries21 = new Telerik.Reporting.BarSeries();
            this.barSeries22 = new Telerik.Reporting.BarSeries();
            this.barSeries23 = new Telerik.Reporting.BarSeries();
            this.barSeries24 = new Telerik.Reporting.BarSeries();
            this.barSeries25 = new Telerik.Reporting.BarSeries();
            this.barSeries26 = new Telerik.Reporting.BarSeries();
            this.barSeries27 = new Telerik.Reporting.BarSeries();
            this.barSeries28 = new Telerik.Reporting.BarSeries();
            this.barSeries29 = new Telerik.Reporting.BarSeries();
            this.barSeries30 = new Telerik.Reporting.BarSeries();
            this.barSeries31 = new Telerik.Reporting.BarSeries();
            this.barSeries32 = new Telerik.Reporting.BarSeries();
            this.pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            this.groupFooterSection = new Telerik.Reporting.GroupFooterSection();
            this.RunATotalLabel = new Telerik.Reporting.TextBox();
            this.textBox44 = new Telerik.Reporting.TextBox();
            this.RunBTotalLabel = new Telerik.Reporting.TextBox();
            this.textBox53 = new Telerik.Reporting.TextBox();
            this.textBox79 = new Telerik.Reporting.TextBox();
            this.textBox77 = new Telerik.Reporting.TextBox();
            this.textBox78 = new Telerik.Reporting.TextBox();
            this.textBox73 = new Telerik.Reporting.TextBox();
            this.textBox69 = new Telerik.Reporting.TextBox();
            this.textBox65 = new Telerik.Reporting.TextBox();
            this.textBox75 = new Telerik.Reporting.TextBox();
            this.textBox71 = new Telerik.Reporting.TextBox();
            this.textBox67 = new Telerik.Reporting.TextBox();
            this.TableCh8Label = new Telerik.Reporting.TextBox();
            this.TableCh7Label = new Telerik.Reporting.TextBox();
            this.TableCh6Label = new Telerik.Reporting.TextBox();
            this.TableCh5Label = new Telerik.Reporting.TextBox();
            this.TableCh4Label = new Telerik.Reporting.TextBox();
            this.TableCh3Label = new Telerik.Reporting.TextBox();
            this.TableCh2Label = new Telerik.Reporting.TextBox();
            this.TableCh1Label = new Telerik.Reporting.TextBox();
            this.textBox14 = new Telerik.Reporting.TextBox();
            this.textBox76 = new Telerik.Reporting.TextBox();
            this.textBox74 = new Telerik.Reporting.TextBox();
            this.textBox72 = new Telerik.Reporting.TextBox();
            this.textBox70 = new Telerik.Reporting.TextBox();
            this.textBox68 = new Telerik.Reporting.TextBox();
            this.textBox66 = new Telerik.Reporting.TextBox();
            this.textBox64 = new Telerik.Reporting.TextBox();
            this.textBox36 = new Telerik.Reporting.TextBox();
            this.textBox63 = new Telerik.Reporting.TextBox();
            this.groupHeaderSection = new Telerik.Reporting.GroupHeaderSection();
            this.table1 = new Telerik.Reporting.Table();
            this.textBox3 = new Telerik.Reporting.TextBox();
            this.textBox1 = new Telerik.Reporting.TextBox();
            this.table2 = new Telerik.Reporting.Table();
            this.textBox6 = new Telerik.Reporting.TextBox();
            this.TableCh01Label = new Telerik.Reporting.TextBox();
            this.TableCh02Label = new Telerik.Reporting.TextBox();
            this.TableCh03Label = new Telerik.Reporting.TextBox();
            this.TableCh04Label = new Telerik.Reporting.TextBox();
            this.TableCh05Label = new Telerik.Reporting.TextBox();
            this.TableCh06Label = new Telerik.Reporting.TextBox();
            this.TableCh07Label = new Telerik.Reporting.TextBox();
            this.TableCh08Label = new Telerik.Reporting.TextBox();
            this.textBox8 = new Telerik.Reporting.TextBox();
            this.textBox21 = new Telerik.Reporting.TextBox();
            this.textBox25 = new Telerik.Reporting.TextBox();
            this.textBox29 = new Telerik.Reporting.TextBox();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.SigLine1ReviewedByLabel = new Telerik.Reporting.TextBox();
            this.SigLine2ReviewedByLabel = new Telerik.Reporting.TextBox();
            this.SigLine1DateLabel = new Telerik.Reporting.TextBox();
            this.SigLine2DateLabel = new Telerik.Reporting.TextBox();
            this.shape1 = new Telerik.Reporting.Shape();
            this.shape2 = new Telerik.Reporting.Shape();
            this.shape3 = new Telerik.Reporting.Shape();
            this.shape4 = new Telerik.Reporting.Shape();
            this.pictureBox1 = new Telerik.Reporting.PictureBox();
            this.SoftwareVerLabel = new Telerik.Reporting.TextBox();
            this.SoftwareVerValue = new Telerik.Reporting.TextBox();
            this.ReportDateLabel = new Telerik.Reporting.TextBox();
            this.ReportDateValue = new Telerik.Reporting.TextBox();
            this.ReportPageLabel = new Telerik.Reporting.TextBox();
            this.ReportPageValue = new Telerik.Reporting.TextBox();
            this.AlarmTitle = new Telerik.Reporting.TextBox();
            this.textBox2 = new Telerik.Reporting.TextBox();
            this.textBox31 = new Telerik.Reporting.TextBox();
            this.textBox10 = new Telerik.Reporting.TextBox();
            this.Demo = new Telerik.Reporting.ObjectDataSource();
            this.Graph = new Telerik.Reporting.Graph();
            this.Channel1DataRunAValue = new Telerik.Reporting.TextBox();
            this.Channel2DataRunAValue = new Telerik.Reporting.TextBox();
            this.Channel3DataRunAValue = new Telerik.Reporting.TextBox();
            this.Channel4DataRunAValue = new Telerik.Reporting.TextBox();
            this.Channel5DataRunAValue = new Telerik.Reporting.TextBox();
            this.Channel6DataRunAValue = new Telerik.Reporting.TextBox();
            this.Channel7DataRunAValue = new Telerik.Reporting.TextBox();
            this.Channel8DataRunAValue = new Telerik.Reporting.TextBox();
            this.Channel1DataRunBValue = new Telerik.Reporting.TextBox();
            this.Channel2DataRunBValue = new Telerik.Reporting.TextBox();
            this.Channel3DataRunBValue = new Telerik.Reporting.TextBox();
            this.Channel4DataRunBValue = new Telerik.Reporting.TextBox();
            this.Channel5DataRunBValue = new Telerik.Reporting.TextBox();
            this.Channel6DataRunBValue = new Telerik.Reporting.TextBox();
            this.Channel7DataRunBValue = new Telerik.Reporting.TextBox();
            this.Channel8DataRunBValue = new Telerik.Reporting.TextBox();
            this.Channel1AAverage = new Telerik.Reporting.TextBox();
            this.Channel2AAverage = new Telerik.Reporting.TextBox();
            this.Channel3AAverage = new Telerik.Reporting.TextBox();
            this.Channel4AAverage = new Telerik.Reporting.TextBox();
            this.Channel5AAverage = new Telerik.Reporting.TextBox();
            this.Channel6AAverage = new Telerik.Reporting.TextBox();
            this.Channel7AAverage = new Telerik.Reporting.TextBox();
            this.Channel8AAverage = new Telerik.Reporting.TextBox();
            this.Channel6ASum = new Telerik.Reporting.TextBox();
            this.Channel5ASum = new Telerik.Reporting.TextBox();
            this.Channel4ASum = new Telerik.Reporting.TextBox();
            this.Channel3ASum = new Telerik.Reporting.TextBox();
            this.Channel2ASum = new Telerik.Reporting.TextBox();
            this.Channel1ASum = new Telerik.Reporting.TextBox();
            this.Channel8ASum = new Telerik.Reporting.TextBox();
            this.Channel1BAverage = new Telerik.Reporting.TextBox();
            this.Channel2BAverage = new Telerik.Reporting.TextBox();
            this.Channel3BAverage = new Telerik.Reporting.TextBox();
            this.Channel4BAverage = new Telerik.Reporting.TextBox();
            this.Channel5BAverage = new Telerik.Reporting.TextBox();
            this.Channel6BAverage = new Telerik.Reporting.TextBox();
            this.Channel7BAverage = new Telerik.Reporting.TextBox();
            this.Channel8BAverage = new Telerik.Reporting.TextBox();
            this.Channel1BSum = new Telerik.Reporting.TextBox();
            this.Channel2BSum = new Telerik.Reporting.TextBox();
            this.Channel3BSum = new Telerik.Reporting.TextBox();
            this.Channel4BSum = new Telerik.Reporting.TextBox();
            this.Channel5BSum = new Telerik.Reporting.TextBox();
            this.Channel6BSum = new Telerik.Reporting.TextBox();
            this.Channel7BSum = new Telerik.Reporting.TextBox();
            this.Channel8BSum = new Telerik.Reporting.TextBox();
            this.Channel7ASum = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.InitializeComponentPart1();
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }

        /// <summary>
        /// Page header (logo, software version, title) and the report header with the histogram.
        /// </summary>
        private void InitializeComponentPart1()
        {
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.MimeType = "image/png";
            this.pictureBox1.Size = new SizeU(Unit.Inch(1.5D), Unit.Inch(0.6D));
            this.pictureBox1.Value = new System.ComponentModel.ComponentResourceManager(typeof(CoverPage)).GetObject("pictureBox1.Value");
            this.SoftwareVerLabel.Location = new PointU(Unit.Inch(1.6D), Unit.Inch(0D));
            this.SoftwareVerLabel.Name = "SoftwareVerLabel";
            this.SoftwareVerLabel.Size = new SizeU(Unit.Inch(0.8D), Unit.Inch(0.2D));
            this.SoftwareVerLabel.Value = "Software:";
            this.SoftwareVerValue.Location = new PointU(Unit.Inch(2.4D), Unit.Inch(0D));
            this.textBox2.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.65D));
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new SizeU(Unit.Inch(6.5D), Unit.Inch(0.25D));
            this.textBox2.Style.BackgroundColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.textBox2.Style.Color = System.Drawing.Color.White;
            this.textBox2.Value = "Run to Run Report";
            this.pageHeaderSection1.Height = Unit.Inch(0.9D);
            this.pageHeaderSection1.Name = "pageHeaderSection1";
            this.pageHeaderSection1.Items.AddRange(new ReportItemBase[] {
            this.pictureBox1, this.SoftwareVerLabel, this.SoftwareVerValue, this.ReportDateLabel, this.ReportDateValue,
            this.ReportPageLabel, this.ReportPageValue, this.textBox2});
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new SizeU(Unit.Inch(6.5D), Unit.Inch(0.25D));
            this.textBox10.Value = "= Parameters.GraphLabel.Value";
            this.AlarmTitle.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.25D));
            this.AlarmTitle.Name = "AlarmTitle";
            this.AlarmTitle.Size = new SizeU(Unit.Inch(6.5D), Unit.Inch(0.2D));
            this.AlarmTitle.Value = "= Parameters.SampleVolumeLabel.Value";
            this.Graph.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.5D));
            this.Graph.Name = "Graph";
            this.Graph.Size = new SizeU(Unit.Inch(6.5D), Unit.Inch(3D));
            this.reportHeaderSection1.Height = Unit.Inch(3.6D);
            this.reportHeaderSection1.Name = "reportHeaderSection1";
            this.reportHeaderSection1.Items.AddRange(new ReportItemBase[] { this.textBox10, this.AlarmTitle, this.Graph });
            FormattingRule hideHistogram = new FormattingRule();
            hideHistogram.Filters.Add(new Filter("= Parameters.ShowHistogram.Value", FilterOperator.Equal, "= False"));
            hideHistogram.Style.Visible = false;
            this.reportHeaderSection1.ConditionalFormatting.Add(hideHistogram);
        }

        /// <summary>
        /// The histogram: one category group per channel, with a Run A and a Run B bar in each.
        /// </summary>
        private void InitializeComponentPart2()
        {
            this.graphAxis3.Name = "graphAxis3";
            this.graphAxis4.Name = "graphAxis4";
            this.cartesianCoordinateSystem2.Name = "cartesianCoordinateSystem2";
            this.cartesianCoordinateSystem2.XAxis = this.graphAxis3;
            this.cartesianCoordinateSystem2.YAxis = this.graphAxis4;
            this.Graph.CoordinateSystems.Add(this.cartesianCoordinateSystem2);
            BarSeries[] bars = {
            this.barSeries17, this.barSeries18, this.barSeries19, this.barSeries20, this.barSeries21, this.barSeries22, this.barSeries23, this.barSeries24,
            this.barSeries25, this.barSeries26, this.barSeries27, this.barSeries28, this.barSeries29, this.barSeries30, this.barSeries31, this.barSeries32};
            for (int ch = 1; ch <= 8; ch++)
            {
                GraphGroup channel = new GraphGroup { Name = "channel" + ch };
                this.Graph.CategoryGroups.Add(channel);
                for (int run = 0; run < 2; run++)
                {
                    BarSeries bar = bars[(run * 8) + ch - 1];
                    bar.Name = "barSeries" + (17 + (run * 8) + ch - 1);
                    bar.CategoryGroup = channel;
                    bar.CoordinateSystem = this.cartesianCoordinateSystem2;
                    bar.Y = "= Channel" + ch + "DataRun" + (run == 0 ? "A" : "B");
                    this.Graph.Series.Add(bar);
                }
            }

            this.Demo.Name = "Demo";
            this.Demo.DataSource = typeof(RunToRunSampleBar);
        }

        /// <summary>
        /// The Run A and Run B data tables, their rows, totals and averages.
        /// </summary>
        private void InitializeComponentPart3()
        {
            TextBox[] tableALabels = { this.TableCh1Label, this.TableCh2Label, this.TableCh3Label, this.TableCh4Label, this.TableCh5Label, this.TableCh6Label, this.TableCh7Label, this.TableCh8Label };
            TextBox[] tableBLabels = { this.TableCh01Label, this.TableCh02Label, this.TableCh03Label, this.TableCh04Label, this.TableCh05Label, this.TableCh06Label, this.TableCh07Label, this.TableCh08Label };
            TextBox[] tableACells = { this.textBox36, this.textBox64, this.textBox66, this.textBox68, this.textBox70, this.textBox72, this.textBox74, this.textBox76 };
            TextBox[] tableBCells = { this.textBox71, this.textBox75, this.textBox65, this.textBox69, this.textBox73, this.textBox78, this.textBox77, this.textBox79 };
            TextBox[] runAValues = { this.Channel1DataRunAValue, this.Channel2DataRunAValue, this.Channel3DataRunAValue, this.Channel4DataRunAValue, this.Channel5DataRunAValue, this.Channel6DataRunAValue, this.Channel7DataRunAValue, this.Channel8DataRunAValue };
            TextBox[] runBValues = { this.Channel1DataRunBValue, this.Channel2DataRunBValue, this.Channel3DataRunBValue, this.Channel4DataRunBValue, this.Channel5DataRunBValue, this.Channel6DataRunBValue, this.Channel7DataRunBValue, this.Channel8DataRunBValue };
            TextBox[] runASums = { this.Channel1ASum, this.Channel2ASum, this.Channel3ASum, this.Channel4ASum, this.Channel5ASum, this.Channel6ASum, this.Channel7ASum, this.Channel8ASum };
            TextBox[] runBSums = { this.Channel1BSum, this.Channel2BSum, this.Channel3BSum, this.Channel4BSum, this.Channel5BSum, this.Channel6BSum, this.Channel7BSum, this.Channel8BSum };
            TextBox[] runAAverages = { this.Channel1AAverage, this.Channel2AAverage, this.Channel3AAverage, this.Channel4AAverage, this.Channel5AAverage, this.Channel6AAverage, this.Channel7AAverage, this.Channel8AAverage };
            TextBox[] runBAverages = { this.Channel1BAverage, this.Channel2BAverage, this.Channel3BAverage, this.Channel4BAverage, this.Channel5BAverage, this.Channel6BAverage, this.Channel7BAverage, this.Channel8BAverage };
            this.textBox31.Name = "textBox31";
            this.textBox31.Size = new SizeU(Unit.Inch(6.5D), Unit.Inch(0.25D));
            this.textBox31.Value = "= Parameters.DataTableLabel.Value";
            this.textBox3.Name = "textBox3";
            this.textBox3.Value = "Run A";
            this.textBox6.Name = "textBox6";
            this.textBox6.Value = "Timestamp";
            this.textBox8.Name = "textBox8";
            this.textBox8.Value = "Run B";
            this.textBox1.Name = "textBox1";
            this.textBox21.Name = "textBox21";
            this.textBox25.Name = "textBox25";
            this.textBox29.Name = "textBox29";
            this.table1.Name = "table1";
            this.table1.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.3D));
            this.table1.Items.AddRange(new ReportItemBase[] { this.textBox3, this.textBox14, this.textBox63, this.textBox1 });
            this.table2.Name = "table2";
            this.table2.Location = new PointU(Unit.Inch(0D), Unit.Inch(1.3D));
            this.table2.Items.AddRange(new ReportItemBase[] { this.textBox8, this.textBox6, this.textBox67, this.textBox21, this.textBox25, this.textBox29 });
            for (int i = 0; i < 8; i++)
            {
                string channel = "Channel" + (i + 1);
                tableBLabels[i].Name = "TableCh0" + (i + 1) + "Label";
                tableBLabels[i].Value = "= Parameters.CH" + (i + 1) + "Label.Value";
                this.table1.Items.AddRange(new ReportItemBase[] { tableALabels[i], tableACells[i] });
                this.table2.Items.AddRange(new ReportItemBase[] { tableBLabels[i], tableBCells[i] });
                runAValues[i].Name = channel + "DataRunAValue";
                runAValues[i].Value = "=" + channel + "DataRunA";
                runBValues[i].Name = channel + "DataRunBValue";
                runBValues[i].Value = "=" + channel + "DataRunB";
                runASums[i].Name = channel + "ASum";
                runASums[i].Value = "= Sum(" + channel + "DataRunA)";
                runBSums[i].Name = channel + "BSum";
                runBSums[i].Value = "= Sum(" + channel + "DataRunB)";
                runAAverages[i].Name = channel + "AAverage";
                runAAverages[i].Format = "{0:N2}";
                runAAverages[i].Value = "= Avg(" + channel + "DataRunA)";
                runBAverages[i].Name = channel + "BAverage";
                runBAverages[i].Format = "{0:N2}";
                runBAverages[i].Value = "= Avg(" + channel + "DataRunB)";
            }

            this.groupHeaderSection.Height = Unit.Inch(0.3D);
            this.groupHeaderSection.Name = "groupHeaderSection";
            this.groupHeaderSection.Items.AddRange(new ReportItemBase[] { this.textBox31, this.table1, this.table2 });
            FormattingRule hideTable = new FormattingRule();
            hideTable.Filters.Add(new Filter("= Parameters.ShowDataTable.Value", FilterOperator.Equal, "= False"));
            hideTable.Style.Visible = false;
            this.groupHeaderSection.ConditionalFormatting.Add(hideTable);
            this.detailSection1.Height = Unit.Inch(0.24D);
            this.detailSection1.Name = "detailSection1";
            this.detailSection1.Items.AddRange(runAValues);
            this.detailSection1.Items.AddRange(runBValues);
            this.RunATotalLabel.Name = "RunATotalLabel";
            this.RunATotalLabel.Value = "Run A Total";
            this.textBox44.Name = "textBox44";
            this.textBox44.Value = "Run A Average";
            this.RunBTotalLabel.Name = "RunBTotalLabel";
            this.RunBTotalLabel.Value = "Run B Total";
            this.textBox53.Name = "textBox53";
            this.textBox53.Value = "Run B Average";
            this.groupFooterSection.Height = Unit.Inch(1D);
            this.groupFooterSection.Name = "groupFooterSection";
            this.groupFooterSection.Items.Add(this.RunATotalLabel);
            this.groupFooterSection.Items.AddRange(runASums);
            this.groupFooterSection.Items.Add(this.textBox44);
            this.groupFooterSection.Items.AddRange(runAAverages);
            this.groupFooterSection.Items.Add(this.RunBTotalLabel);
            this.groupFooterSection.Items.AddRange(runBSums);
            this.groupFooterSection.Items.Add(this.textBox53);
            this.groupFooterSection.Items.AddRange(runBAverages);
        }

        #endregion
    }
}
