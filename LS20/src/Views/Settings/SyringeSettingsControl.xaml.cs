namespace LS20.Views.Settings;

/// <summary>
/// Syringe size, load and unload.
/// </summary>
public partial class SyringeSettingsControl
{
    public SyringeSettingsControl()
    {
        InitializeComponent();
    }
}
