using System.Windows;
using Telerik.Windows.Controls;

namespace LS20.Views.Users
{
    /// <summary>
    ///     Interaction logic for EditUserDialog.xaml
    /// </summary>
    public partial class EditUserDialog : RadWindow
    {
        /// <summary>
        /// Builds the name boxes and level combo declared in EditUserDialog.xaml.
        /// </summary>
        public EditUserDialog() => InitializeComponent();
    }
}
