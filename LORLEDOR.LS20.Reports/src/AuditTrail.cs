/*
 * Lays out a page header driven by parameters, one column-heading row, then one Time/User/Message
 * row per data item.
 */
namespace LORLEDOR.LS20.Reports
{
    using System.ComponentModel;
    using Telerik.Reporting;

    /// <summary>
    /// The audit trail report: one row per entry (time, user, message).
    /// </summary>
    public class AuditTrail : Report
    {
        public AuditTrail()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)this).BeginInit();
            PageHeaderSection header = ReportRows.PageHeader("= Parameters.AuditTrailHeader.Value", new TextBox { Value = "= Parameters.SoftwareVerValue.Value" }, new TextBox { Value = "= Parameters.DateValue.Value" });
            GroupHeaderSection columns = new GroupHeaderSection();
            new ReportRows(columns, "groupHeaderSection")
                .Columns(new TextBox { Name = "TimestampLabel", Value = "Time" }, new TextBox { Name = "UserLabel", Value = "User" }, new TextBox { Name = "MessageLabel", Value = "Message" });
            DetailSection detail = new DetailSection();
            new ReportRows(detail, "detailSection1")
                .Columns(new TextBox { Name = "TimestampValue", Value = "=Timestamp" }, new TextBox { Name = "UserValue", Value = "=User" }, new TextBox { Name = "MessageValue", Value = "=Message" });
            this.Groups.Add(new Group { Name = "group", GroupHeader = columns });
            this.Items.AddRange(new ReportItemBase[] { header, columns, detail });
            this.Name = "AuditTrail";
            this.ReportParameters.Add(new ReportParameter { Name = "SoftwareVerValue" });
            this.ReportParameters.Add(new ReportParameter { Name = "DateValue" });
            this.ReportParameters.Add(new ReportParameter { Name = "AuditTrailHeader" });
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(6.5D);
            ((ISupportInitialize)this).EndInit();
        }
    }
}
