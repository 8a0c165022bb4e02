/*
 * Shows Telerik RadWindow dialogs owned by and centred on a WPF Window, either modal or modeless.
 * Each overload resolves its parent to a Window and funnels into the Window overload.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace LS20.ExtensionMethods
{
    public static class TelerikRadWindowExt
    {
        public static void ShowDialogWithMainWindow(this RadWindow dialog, bool model = true)
        {
            dialog.ShowDialogWithParent(Application.Current.MainWindow, model);
        }

        public static void ShowDialogWithParent(this RadWindow dialog, RadWindow parent, bool model)
        {
            // Uses the Window that encloses the parent as the owner.
            dialog.ShowDialogWithParent(parent.ParentOfType<Window>(), model);
        }

        public static void ShowDialogWithParent(this RadWindow dialog, UserControl parent, bool model)
        {
            dialog.ShowDialogWithParent(parent.ParentOfType<Window>(), model);
        }

        public static void ShowDialogWithParent(this RadWindow dialog, Window parent, bool model)
        {
            dialog.Owner = parent;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // The model flag picks the blocking ShowDialog or the returning Show.
            if (model)
                dialog.ShowDialog();
            else
                dialog.Show();
        }

        public static void ShowInTaskBar(this RadWindow radWindow)
        {
            // Shows first, then sets taskbar visibility, the header-derived title and the icon on
            // the enclosing Window; an icon that is not an Image leaves the window icon null.
            radWindow.Show();
            Window window = radWindow.ParentOfType<Window>();
            window.ShowInTaskbar = true;
            window.Title = radWindow.Header.ToString();
            window.Icon = (radWindow.Icon as Image)?.Source;
        }
    }
}
