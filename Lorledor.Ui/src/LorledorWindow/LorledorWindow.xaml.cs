/*
 * Shows one child control at a time in an overlay panel, running an optional callback once when
 * the overlay is hidden.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lorledor.Ui.LorledorWindow
{
    /// <summary>
    /// Interaction logic for LorledorOverlay.xaml
    /// </summary>
    public partial class LorledorOverlay : UserControl
    {
        private Action callbackOnHide;

        public LorledorOverlay()
        {
            InitializeComponent();
        }

        public void HideOverlay()
        {
            this.Overlay.Visibility = Visibility.Hidden;
            this.OverlayContent.Children.Clear();
            // Cleared before running, so the callback fires at most once and one that reopens the
            // overlay keeps its new callback.
            Action callback = this.callbackOnHide;
            this.callbackOnHide = null;
            if (callback == null)
                return;
            callback();
        }

        public void ShowOverlay(UserControl childControl, Action callback = null)
        {
            if (this.OverlayContent.Children.Count > 0)
                this.HideOverlay();
            this.OverlayContent.Children.Add((UIElement) childControl);
            this.Overlay.Visibility = Visibility.Visible;
            // Set after any hide above, which would otherwise consume the new callback.
            this.callbackOnHide = callback;
        }
    }
}
