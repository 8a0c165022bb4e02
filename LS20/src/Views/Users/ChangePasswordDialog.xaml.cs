using System.Windows;
using Telerik.Windows.Controls;

namespace LS20.Views.Users
{
    /// <summary>
    ///     Interaction logic for ChangePasswordDialog.xaml
    /// </summary>
    public partial class ChangePasswordDialog : RadWindow
    {
        /// <summary>
        /// Builds the three password boxes declared in ChangePasswordDialog.xaml.
        /// </summary>
        public ChangePasswordDialog() => InitializeComponent();
    }
}
