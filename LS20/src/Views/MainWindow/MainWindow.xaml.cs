/*
 * The main application window builds its view model at construction, and on load it maximizes on
 * narrow primary screens, initializes the view model and sets it as the DataContext. That
 * DataContext change triggers login and, when login returns true, loading. Closing is cancelled
 * while the view model reports it cannot close.
 */
using LS20.ViewModels;
using Lorledor.Ui.LorledorWindow;
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Threading.Tasks;
using Lorledor.Ui.Misc;
using Application = System.Windows.Application;
using Screen = System.Windows.Forms.Screen;

namespace LS20.Views.MainWindow
{
    /// <summary>
    /// <see cref="LorledorWindow"/> representing the application
    /// </summary>
    public partial class MainWindow
    {
        public MainWindowViewModel MainWindowViewModel { get; set; }

        /// <inheritdoc />
        protected override LorledorOverlay Overlay => OverlayCtrl;

        /// <inheritdoc />
        public MainWindow()
        {
            InitializeComponent();
            // The view model receives this window and exists before Loaded fires, so Init and the
            // close check can use it.
            MainWindowViewModel = new MainWindowViewModel(this);
            this.Loaded += MainWindowOnLoaded;
            this.DataContextChanged += OnDataContextChanged;
        }

        private void MainWindow_OnOnAboutClicked(object sender, RoutedEventArgs e)
        {
            new AboutWindow().ShowDialogWithParent(this);
        }

        private void MainWindow_OnPreviewClosed(object sender, WindowPreviewClosedEventArgs e)
        {
            if (!MainWindowViewModel.CanCloseMainWindow)
            {
                e.Cancel = true;
            }
        }

        private void MainWindowOnLoaded(object sender, RoutedEventArgs e)
        {

            // A primary screen 1366 pixels wide or narrower, such as 1366x768, starts maximized;
            // wider screens keep the XAML placement.
            if (Screen.PrimaryScreen.Bounds.Width <= 1366)
            {
               
                WindowStartupLocation = WindowStartupLocation.Manual;
                WindowState = WindowState.Maximized;

            }

            
            MainWindowViewModel.Init();
            // Assigning the initialized view model here raises DataContextChanged when it differs
            // from the previous value, which starts the login.
            DataContext = MainWindowViewModel;
        }

        private async void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            await Task.Run(() =>
            {
                // Invoke marshals back from the pool thread, so Login and Load run on the UI
                // thread, and Load runs only when Login returns true.
                Dispatcher?.Invoke(() =>
                {
                    if (MainWindowViewModel?.Login() == true)
                    {
                        MainWindowViewModel.Load();
                    }
                });
            });
        }
    }
}
