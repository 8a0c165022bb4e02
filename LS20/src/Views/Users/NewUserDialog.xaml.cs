using System.Windows;
using Telerik.Windows.Controls;

namespace LS20.Views.Users
{
    /// <summary>
    ///     Interaction logic for NewUserDialog.xaml
    /// </summary>
    public partial class NewUserDialog : RadWindow
    {
        /// <summary>
        /// Builds the name, user name, password and level controls from NewUserDialog.xaml.
        /// </summary>
        public NewUserDialog() => InitializeComponent();
    }
}
