/*
 * Lays out page info, run A/B table cells, footer sign-off lines hidden while ShowSignOffLines is
 * False (its default), and report parameters.
 */
namespace LORLEDOR.LS20.Reports
{
    public partial class RunToRunReport : Telerik.Reporting.Report
    {
        #region Designer generated code

        /// <summary>
        /// Ends with EndInit, so any layout change must come before that call.
        /// </summary>
        private void InitializeComponentPart4()
        {
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.SoftwareVerValue.Name = "SoftwareVerValue";
            this.SoftwareVerValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.622D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.SoftwareVerValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.SoftwareVerValue.Value = "= Parameters.SoftwareVerValue.Value";
            this.ReportDateLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.104D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.ReportDateLabel.Name = "ReportDateLabel";
            this.ReportDateLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.747D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.ReportDateLabel.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.ReportDateLabel.Value = "Date: ";
            this.ReportDateValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.851D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.ReportDateValue.Name = "ReportDateValue";
            this.ReportDateValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.622D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.ReportDateValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.ReportDateValue.Value = "= Now()";
            this.ReportPageLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.104D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.ReportPageLabel.Name = "ReportPageLabel";
            this.ReportPageLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.747D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.ReportPageLabel.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.ReportPageLabel.Value = "Pages:";
            this.ReportPageValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.851D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.ReportPageValue.Name = "ReportPageValue";
            this.ReportPageValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.622D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.ReportPageValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.ReportPageValue.Value = "=PageNumber + \' of \' + PageCount";
            this.textBox79.Name = "textBox79";
            this.textBox79.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.65D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox79.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox79.StyleName = "";
            this.textBox79.Value = "=Channel8DataRunB";
            this.textBox77.Name = "textBox77";
            this.textBox77.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.65D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox77.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox77.StyleName = "";
            this.textBox77.Value = "=Channel7DataRunB";
            this.textBox78.Name = "textBox78";
            this.textBox78.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.65D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox78.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox78.StyleName = "";
            this.textBox78.Value = "=Channel6DataRunB";
            this.textBox73.Name = "textBox73";
            this.textBox73.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.65D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox73.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox73.StyleName = "";
            this.textBox73.Value = "=Channel5DataRunB";
            this.textBox69.Name = "textBox69";
            this.textBox69.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.55D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox69.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox69.StyleName = "";
            this.textBox69.Value = "=Channel4DataRunB";
            this.textBox65.Name = "textBox65";
            this.textBox65.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.55D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox65.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox65.StyleName = "";
            this.textBox65.Value = "=Channel3DataRunB";
            this.textBox75.Name = "textBox75";
            this.textBox75.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.55D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox75.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox75.Value = "=Channel2DataRunB";
            this.textBox71.Name = "textBox71";
            this.textBox71.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.55D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox71.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox71.Value = "=Channel1DataRunB";
            this.textBox67.Name = "textBox67";
            this.textBox67.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.51D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox67.Value = "=RunBTimestamp";
            this.TableCh8Label.Name = "TableCh8Label";
            this.TableCh8Label.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.65D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            this.TableCh8Label.StyleName = "";
            this.TableCh8Label.Value = "";
            this.TableCh7Label.Name = "TableCh7Label";
            this.TableCh7Label.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.65D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            this.TableCh7Label.StyleName = "";
            this.TableCh7Label.Value = "";
            this.TableCh6Label.Name = "TableCh6Label";
            this.TableCh6Label.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.65D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            this.TableCh6Label.StyleName = "";
            this.TableCh6Label.Value = "";
            this.TableCh5Label.Name = "TableCh5Label";
            this.TableCh5Label.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.65D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            this.TableCh5Label.StyleName = "";
            this.TableCh5Label.Value = "";
            this.TableCh4Label.Name = "TableCh4Label";
            this.TableCh4Label.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.55D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            this.TableCh4Label.StyleName = "";
            this.TableCh4Label.Value = "";
            this.TableCh3Label.Name = "TableCh3Label";
            this.TableCh3Label.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.55D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            this.TableCh3Label.Value = "";
            this.TableCh2Label.Name = "TableCh2Label";
            this.TableCh2Label.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.55D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            this.TableCh2Label.Value = "";
            this.TableCh1Label.Name = "TableCh1Label";
            this.TableCh1Label.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.55D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            this.TableCh1Label.Value = "";
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.514D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            this.textBox14.StyleName = "";
            this.textBox14.Value = "Timestamp";
            this.textBox76.Name = "textBox76";
            this.textBox76.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.65D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox76.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox76.StyleName = "";
            this.textBox76.Value = "=Channel8DataRunA";
            this.textBox74.Name = "textBox74";
            this.textBox74.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.65D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox74.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox74.StyleName = "";
            this.textBox74.Value = "=Channel7DataRunA";
            this.textBox72.Name = "textBox72";
            this.textBox72.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.65D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox72.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox72.StyleName = "";
            this.textBox72.Value = "=Channel6DataRunA";
            this.textBox70.Name = "textBox70";
            this.textBox70.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.65D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox70.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox70.StyleName = "";
            this.textBox70.Value = "=Channel5DataRunA";
            this.textBox68.Name = "textBox68";
            this.textBox68.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.55D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox68.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox68.StyleName = "";
            this.textBox68.Value = "=Channel4DataRunA";
            this.textBox66.Name = "textBox66";
            this.textBox66.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.55D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox66.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox66.Value = "=Channel3DataRunA";
            this.textBox64.Name = "textBox64";
            this.textBox64.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.55D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox64.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox64.Value = "=Channel2DataRunA";
            this.textBox36.Name = "textBox36";
            this.textBox36.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.55D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox36.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox36.Value = "=Channel1DataRunA";
            this.textBox63.Name = "textBox63";
            this.textBox63.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.514D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox63.StyleName = "";
            this.textBox63.Value = "=RunATimestamp";
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.628D);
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
            Telerik.Reporting.Drawing.FormattingRule formattingRule1 = new Telerik.Reporting.Drawing.FormattingRule();
            formattingRule1.Filters.Add(new Telerik.Reporting.Filter("= Parameters.ShowSignOffLines.Value", Telerik.Reporting.FilterOperator.Equal, "= False"));
            formattingRule1.Style.Visible = false;
            this.SigLine1ReviewedByLabel.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule1});
            this.SigLine1ReviewedByLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.18D));
            this.SigLine1ReviewedByLabel.Name = "SigLine1ReviewedByLabel";
            this.SigLine1ReviewedByLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.058D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.SigLine1ReviewedByLabel.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.SigLine1ReviewedByLabel.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.SigLine1ReviewedByLabel.Value = "Reviewed by:";
            Telerik.Reporting.Drawing.FormattingRule formattingRule2 = new Telerik.Reporting.Drawing.FormattingRule();
            formattingRule2.Filters.Add(new Telerik.Reporting.Filter("= Parameters.ShowSignOffLines.Value", Telerik.Reporting.FilterOperator.Equal, "= False"));
            formattingRule2.Style.Visible = false;
            this.SigLine2ReviewedByLabel.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule2});
            this.SigLine2ReviewedByLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.428D));
            this.SigLine2ReviewedByLabel.Name = "SigLine2ReviewedByLabel";
            this.SigLine2ReviewedByLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.058D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.SigLine2ReviewedByLabel.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.SigLine2ReviewedByLabel.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.SigLine2ReviewedByLabel.Value = "Reviewed by:";
            Telerik.Reporting.Drawing.FormattingRule formattingRule3 = new Telerik.Reporting.Drawing.FormattingRule();
            formattingRule3.Filters.Add(new Telerik.Reporting.Filter("= Parameters.ShowSignOffLines.Value", Telerik.Reporting.FilterOperator.Equal, "= False"));
            formattingRule3.Style.Visible = false;
            this.SigLine1DateLabel.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule3});
            this.SigLine1DateLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.573D), Telerik.Reporting.Drawing.Unit.Inch(0.18D));
            this.SigLine1DateLabel.Name = "SigLine1DateLabel";
            this.SigLine1DateLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.516D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.SigLine1DateLabel.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.SigLine1DateLabel.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.SigLine1DateLabel.Value = "Date:";
            Telerik.Reporting.Drawing.FormattingRule formattingRule4 = new Telerik.Reporting.Drawing.FormattingRule();
            formattingRule4.Filters.Add(new Telerik.Reporting.Filter("= Parameters.ShowSignOffLines.Value", Telerik.Reporting.FilterOperator.Equal, "= False"));
            formattingRule4.Style.Visible = false;
            this.SigLine2DateLabel.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule4});
            this.SigLine2DateLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.573D), Telerik.Reporting.Drawing.Unit.Inch(0.428D));
            this.SigLine2DateLabel.Name = "SigLine2DateLabel";
            this.SigLine2DateLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.516D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.SigLine2DateLabel.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.SigLine2DateLabel.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.SigLine2DateLabel.Value = "Date:";
            Telerik.Reporting.Drawing.FormattingRule formattingRule5 = new Telerik.Reporting.Drawing.FormattingRule();
            formattingRule5.Filters.Add(new Telerik.Reporting.Filter("= Parameters.ShowSignOffLines.Value", Telerik.Reporting.FilterOperator.Equal, "= False"));
            formattingRule5.Style.Visible = false;
            this.shape1.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule5});
            this.shape1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.065D), Telerik.Reporting.Drawing.Unit.Inch(0.278D));
            this.shape1.Name = "shape1";
            this.shape1.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.499D), Telerik.Reporting.Drawing.Unit.Inch(0.052D));
            Telerik.Reporting.Drawing.FormattingRule formattingRule6 = new Telerik.Reporting.Drawing.FormattingRule();
            formattingRule6.Filters.Add(new Telerik.Reporting.Filter("= Parameters.ShowSignOffLines.Value", Telerik.Reporting.FilterOperator.Equal, "= False"));
            formattingRule6.Style.Visible = false;
            this.shape2.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule6});
            this.shape2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.066D), Telerik.Reporting.Drawing.Unit.Inch(0.576D));
            this.shape2.Name = "shape2";
            this.shape2.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.499D), Telerik.Reporting.Drawing.Unit.Inch(0.052D));
            Telerik.Reporting.Drawing.FormattingRule formattingRule7 = new Telerik.Reporting.Drawing.FormattingRule();
            formattingRule7.Filters.Add(new Telerik.Reporting.Filter("= Parameters.ShowSignOffLines.Value", Telerik.Reporting.FilterOperator.Equal, "= False"));
            formattingRule7.Style.Visible = false;
            this.shape3.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule7});
            this.shape3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.089D), Telerik.Reporting.Drawing.Unit.Inch(0.278D));
            this.shape3.Name = "shape3";
            this.shape3.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3D), Telerik.Reporting.Drawing.Unit.Inch(0.052D));
            Telerik.Reporting.Drawing.FormattingRule formattingRule8 = new Telerik.Reporting.Drawing.FormattingRule();
            formattingRule8.Filters.Add(new Telerik.Reporting.Filter("= Parameters.ShowSignOffLines.Value", Telerik.Reporting.FilterOperator.Equal, "= False"));
            formattingRule8.Style.Visible = false;
            this.shape4.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule8});
            this.shape4.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.089D), Telerik.Reporting.Drawing.Unit.Inch(0.576D));
            this.shape4.Name = "shape4";
            this.shape4.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3D), Telerik.Reporting.Drawing.Unit.Inch(0.052D));
            this.DataSource = this.Demo;
            Telerik.Reporting.Group group1 = new Telerik.Reporting.Group();
            group1.GroupFooter = this.groupFooterSection;
            group1.GroupHeader = this.groupHeaderSection;
            group1.Name = "group";
            this.Groups.AddRange(new Telerik.Reporting.Group[] {
            group1});
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.groupHeaderSection,
            this.groupFooterSection,
            this.detailSection1,
            this.pageHeaderSection1,
            this.reportHeaderSection1,
            this.pageFooterSection1});
            this.Name = "RunToRunReport";
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Inch(1D), Telerik.Reporting.Drawing.Unit.Inch(1D), Telerik.Reporting.Drawing.Unit.Inch(1D), Telerik.Reporting.Drawing.Unit.Inch(1D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            Telerik.Reporting.ReportParameter reportParameter1 = new Telerik.Reporting.ReportParameter();
            reportParameter1.Mergeable = false;
            reportParameter1.Name = "CH1Label";
            reportParameter1.Value = "1.0";
            Telerik.Reporting.ReportParameter reportParameter2 = new Telerik.Reporting.ReportParameter();
            reportParameter2.Mergeable = false;
            reportParameter2.Name = "CH2Label";
            reportParameter2.Value = "2.0";
            Telerik.Reporting.ReportParameter reportParameter3 = new Telerik.Reporting.ReportParameter();
            reportParameter3.Mergeable = false;
            reportParameter3.Name = "CH3Label";
            reportParameter3.Value = "5.0";
            Telerik.Reporting.ReportParameter reportParameter4 = new Telerik.Reporting.ReportParameter();
            reportParameter4.Mergeable = false;
            reportParameter4.Name = "CH4Label";
            reportParameter4.Value = "7.0";
            Telerik.Reporting.ReportParameter reportParameter5 = new Telerik.Reporting.ReportParameter();
            reportParameter5.Mergeable = false;
            reportParameter5.Name = "CH5Label";
            reportParameter5.Value = "10.0";
            Telerik.Reporting.ReportParameter reportParameter6 = new Telerik.Reporting.ReportParameter();
            reportParameter6.Mergeable = false;
            reportParameter6.Name = "CH6Label";
            reportParameter6.Value = "15.0";
            Telerik.Reporting.ReportParameter reportParameter7 = new Telerik.Reporting.ReportParameter();
            reportParameter7.Mergeable = false;
            reportParameter7.Name = "CH7Label";
            reportParameter7.Value = "25.0";
            Telerik.Reporting.ReportParameter reportParameter8 = new Telerik.Reporting.ReportParameter();
            reportParameter8.Mergeable = false;
            reportParameter8.Name = "CH8Label";
            reportParameter8.Value = "50.0";
            Telerik.Reporting.ReportParameter reportParameter9 = new Telerik.Reporting.ReportParameter();
            reportParameter9.AllowNull = true;
            reportParameter9.Name = "DataTableLabel";
            reportParameter9.Value = "Hello";
            Telerik.Reporting.ReportParameter reportParameter10 = new Telerik.Reporting.ReportParameter();
            reportParameter10.AllowNull = true;
            reportParameter10.Name = "GraphLabel";
            reportParameter10.Value = "Hello";
            Telerik.Reporting.ReportParameter reportParameter11 = new Telerik.Reporting.ReportParameter();
            reportParameter11.Name = "ShowHistogram";
            reportParameter11.Value = "= True";
            Telerik.Reporting.ReportParameter reportParameter12 = new Telerik.Reporting.ReportParameter();
            reportParameter12.Name = "ShowDataTable";
            reportParameter12.Value = "= True";
            Telerik.Reporting.ReportParameter reportParameter13 = new Telerik.Reporting.ReportParameter();
            reportParameter13.Name = "ShowSignOffLines";
            reportParameter13.Type = Telerik.Reporting.ReportParameterType.Boolean;
            reportParameter13.Value = "= False";
            Telerik.Reporting.ReportParameter reportParameter14 = new Telerik.Reporting.ReportParameter();
            reportParameter14.Name = "SampleVolumeLabel";
            reportParameter14.Value = "Normilied info";
            Telerik.Reporting.ReportParameter reportParameter15 = new Telerik.Reporting.ReportParameter();
            reportParameter15.Name = "SoftwareVerValue";
            Telerik.Reporting.ReportParameter reportParameter16 = new Telerik.Reporting.ReportParameter();
            reportParameter16.Name = "Channel1Visible";
            reportParameter16.Type = Telerik.Reporting.ReportParameterType.Boolean;
            reportParameter16.Value = false;
            Telerik.Reporting.ReportParameter reportParameter17 = new Telerik.Reporting.ReportParameter();
            reportParameter17.Name = "Channel2Visible";
            reportParameter17.Type = Telerik.Reporting.ReportParameterType.Boolean;
            reportParameter17.Value = "";
            Telerik.Reporting.ReportParameter reportParameter18 = new Telerik.Reporting.ReportParameter();
            reportParameter18.Name = "Channel3Visible";
            reportParameter18.Type = Telerik.Reporting.ReportParameterType.Boolean;
            reportParameter18.Value = "";
            Telerik.Reporting.ReportParameter reportParameter19 = new Telerik.Reporting.ReportParameter();
            reportParameter19.Name = "Channel4Visible";
            reportParameter19.Type = Telerik.Reporting.ReportParameterType.Boolean;
            reportParameter19.Value = "";
            Telerik.Reporting.ReportParameter reportParameter20 = new Telerik.Reporting.ReportParameter();
            reportParameter20.Name = "Channel5Visible";
            reportParameter20.Type = Telerik.Reporting.ReportParameterType.Boolean;
            reportParameter20.Value = "";
            Telerik.Reporting.ReportParameter reportParameter21 = new Telerik.Reporting.ReportParameter();
            reportParameter21.Name = "Channel6Visible";
            reportParameter21.Type = Telerik.Reporting.ReportParameterType.Boolean;
            reportParameter21.Value = "";
            Telerik.Reporting.ReportParameter reportParameter22 = new Telerik.Reporting.ReportParameter();
            reportParameter22.Name = "Channel7Visible";
            reportParameter22.Type = Telerik.Reporting.ReportParameterType.Boolean;
            reportParameter22.Value = "";
            Telerik.Reporting.ReportParameter reportParameter23 = new Telerik.Reporting.ReportParameter();
            reportParameter23.Name = "Channel8Visible";
            reportParameter23.Type = Telerik.Reporting.ReportParameterType.Boolean;
            reportParameter23.Value = "";
            this.ReportParameters.Add(reportParameter1);
            this.ReportParameters.Add(reportParameter2);
            this.ReportParameters.Add(reportParameter3);
            this.ReportParameters.Add(reportParameter4);
            this.ReportParameters.Add(reportParameter5);
            this.ReportParameters.Add(reportParameter6);
            this.ReportParameters.Add(reportParameter7);
            this.ReportParameters.Add(reportParameter8);
            this.ReportParameters.Add(reportParameter9);
            this.ReportParameters.Add(reportParameter10);
            this.ReportParameters.Add(reportParameter11);
            this.ReportParameters.Add(reportParameter12);
            this.ReportParameters.Add(reportParameter13);
            this.ReportParameters.Add(reportParameter14);
            this.ReportParameters.Add(reportParameter15);
            this.ReportParameters.Add(reportParameter16);
            this.ReportParameters.Add(reportParameter17);
            this.ReportParameters.Add(reportParameter18);
            this.ReportParameters.Add(reportParameter19);
            this.ReportParameters.Add(reportParameter20);
            this.ReportParameters.Add(reportParameter21);
            this.ReportParameters.Add(reportParameter22);
            this.ReportParameters.Add(reportParameter23);
            this.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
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
    }
}
