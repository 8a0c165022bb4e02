using System.Windows.Controls;

namespace LS20.Views.MainWindow;

/// <summary>
/// The sample tab: page 0 runs samples, page 1 lists the reports, page 2 edits the recipes.
/// </summary>
public partial class SampleTab : UserControl
{
    public SampleTab()
    {
        InitializeComponent();
    }
}
