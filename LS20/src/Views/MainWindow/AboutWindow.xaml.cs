using System.Reflection;

namespace LS20.Views.MainWindow;

/// <summary>
/// Shows the program's name and version.
/// </summary>
public partial class AboutWindow
{
    public AboutWindow()
    {
        InitializeComponent();
        this.VersionText.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version?.ToString(3);
    }
}
