using System.Windows.Controls;

namespace LS20.Views.MainWindow;

/// <summary>
/// The audit trail: its entries, a manual entry and the audit trail report.
/// </summary>
public partial class AuditTrailTab : UserControl
{
    public AuditTrailTab()
    {
        InitializeComponent();
    }
}
