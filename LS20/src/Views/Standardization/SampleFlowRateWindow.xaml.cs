using System.Windows.Controls;

namespace LS20.Views.Standardization;

/// <summary>
/// The sample flow rate test: the user times the syringe fill and the flow rate is worked out
/// from it.
/// </summary>
public partial class SampleFlowRateWindow : UserControl
{
    public SampleFlowRateWindow()
    {
        InitializeComponent();
    }
}
