/*
 * Defines a Telerik report whose sections, layout, data bindings and styles are built by the
 * designer's InitializeComponent.
 */
using Telerik.Reporting;
using Telerik.Reporting.Drawing;


namespace LORLEDOR.LS20.Reports.Standardization
{
    public partial class SensorResolutionTestReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// InitializeComponent must run here so the public text boxes exist before callers fill in
        /// their values.
        /// </summary>
        public SensorResolutionTestReport()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }
    }
}
