using Telerik.Reporting;

namespace LORLEDOR.LS20.Reports
{
    /// <summary>
    /// Run-to-Run Report displays report for Compared 2 injections' Sample analysis results <br/> 
    /// </summary>
    public partial class RunToRunReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Write-only: assigning this binds the report and its chart and both tables to the same
        /// sequence, so every part shows the same rows.
        /// </summary>
        public System.Collections.IEnumerable Data
        {
            set
            {
                this.DataSource = value;
                this.graph2.DataSource = value;
                this.table1.DataSource = value;
                this.table2.DataSource = value;
            }
        }
    }
}
