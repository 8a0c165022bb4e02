using System.Windows;
using Telerik.Windows.Controls;

namespace Lorledor.Ui.Misc
{
    public static class RadWindowExt
    {
        /// <summary>Shows the dialog modally, owned by and centred on the parent window.</summary>
        public static void ShowDialogWithParent(this RadWindow dialog, Window parent)
        {
            dialog.Owner = parent;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.ShowDialog();
        }
    }
}
