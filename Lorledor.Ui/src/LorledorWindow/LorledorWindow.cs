using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using Telerik.Windows.Controls;
using UserControl = System.Windows.Controls.UserControl;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace Lorledor.Ui.LorledorWindow
{
    /// <summary>
    /// The application window: a header bar with an About button (Themes/Generic.xaml), a light or
    /// dark theme, and an overlay in which dialogs are shown over the content.
    /// </summary>
    public abstract class LorledorWindow : RadWindow
    {
        static LorledorWindow()
        {
            // Points the default style key at this type, so the template in Generic.xaml applies;
            // ThemeInfo says that template lives in this assembly.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LorledorWindow), new FrameworkPropertyMetadata(typeof(LorledorWindow)));
        }

        protected LorledorWindow()
        {
            this.Header = string.Empty;
        }

        public enum Theme
        {
            Light,
            Dark
        }

        public event RoutedEventHandler OnAboutClicked;

        protected abstract LorledorOverlay Overlay { get; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template may lack PART_About; OnAboutClicked then never fires.
            if (this.GetTemplateChild("PART_About") is System.Windows.Controls.Button about)
            {
                about.Click += (s, e) => this.OnAboutClicked?.Invoke(this, e);
            }
        }

        public void SetTheme(Theme theme)
        {
            this.Background = theme == Theme.Dark ? new SolidColorBrush(Color.FromRgb(0x2D, 0x2D, 0x30)) : Brushes.White;
            this.Foreground = theme == Theme.Dark ? Brushes.WhiteSmoke : Brushes.Black;
        }

        /// <summary>Shows the control over the content; an IClosable control hides it again when it closes.</summary>
        public void ShowOverlay(UserControl child, Action callback = null)
        {
            this.Overlay.ShowOverlay(child, callback);
            // Only an IClosable child hides the overlay from here.
            if (child is IClosable closable)
            {
                closable.OnClose += (s, e) => this.Overlay.HideOverlay();
            }
        }

        public Task<System.Windows.Forms.DialogResult> OpenConfirmationDialog(MessageBoxButtons buttons, MessageBoxIcon icon, string message)
        {
            var dialog = new Lorledor.Ui.ConfirmationDialog.ConfirmationDialog(buttons, icon) { MessageText = message };
            var answer = new TaskCompletionSource<System.Windows.Forms.DialogResult>();
            // TrySetResult, so a second OnClose keeps the first answer. This handler is added
            // before ShowOverlay adds the hide handler, so the task is completed before the
            // overlay hides.
            dialog.OnClose += (s, e) => answer.TrySetResult(dialog.Result);
            this.ShowOverlay(dialog);
            return answer.Task;
        }
    }
}
