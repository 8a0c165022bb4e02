using System.Windows;
using System.Windows.Controls;
using LS20.ExtensionMethods;
using LS20.ViewModels.Users;

namespace LS20.Views.MainWindow;

/// <summary>
/// Settings pages: users, instrument and application. The user dialogs that UsersViewModel
/// makes are shown here.
/// </summary>
public partial class SettingsTab : UserControl
{
    public SettingsTab()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Null until DataContext is a MainWindowViewModel. The handlers then do nothing rather than
    /// throw.
    /// </summary>
    private UsersViewModel Users => (this.DataContext as ViewModels.MainWindowViewModel)?.UsersViewModel;

    private UserViewModel SelectedUser => this.UsersGrid.SelectedItem as UserViewModel;

    private void AddUser_OnClick(object sender, RoutedEventArgs e)
    {
        this.Users?.AddNewUser().ShowDialogWithMainWindow(true);
    }

    private void EditUser_OnClick(object sender, RoutedEventArgs e)
    {
        // Edit and password change need a selected grid row; with none, the click is ignored.
        if (this.SelectedUser != null)
        {
            this.Users?.EditUser(this.SelectedUser).ShowDialogWithMainWindow(true);
        }
    }

    private void ChangeUserPassword_OnClick(object sender, RoutedEventArgs e)
    {
        if (this.SelectedUser != null)
        {
            this.Users?.ChangePassword(this.SelectedUser, ChangePasswordViewModel.PasswordChangeReason.AdminChanged).ShowDialogWithMainWindow(true);
        }
    }
}
