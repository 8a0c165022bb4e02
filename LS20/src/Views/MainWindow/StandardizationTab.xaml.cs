using System.Windows.Controls;

namespace LS20.Views.MainWindow;

/// <summary>
/// One page per standardization test, each bound to its test's view model (none until the
/// instrument is connected).
/// </summary>
public partial class StandardizationTab : UserControl
{
    public StandardizationTab()
    {
        InitializeComponent();
    }
}
