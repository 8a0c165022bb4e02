using System.Windows;
using System.Windows.Media.Animation;

namespace LS20.Views.MainWindow;

/// <summary>
///     Interaction logic for LoginWindow.xaml
/// </summary>
public partial class LoginWindow
{
    #region  Constructor

    /// <summary>
    /// Only loads the XAML, which holds the user name and password boxes.
    /// </summary>
    public LoginWindow()
    {
        InitializeComponent();
    }

    #endregion
}
