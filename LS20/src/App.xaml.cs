/*
 * Keeps a single running instance by claiming a system-wide named mutex at startup; a second
 * launch shows a message and shuts down. The first instance binds Help on every window to open the
 * user guide PDF, then creates and shows the main window.
 */
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using LS20.ExtensionMethods;
using LS20.Views.MainWindow;

namespace LS20
{
    /// <summary>
    ///     Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        private const string systemUniqueAppGuid = "6a08f27b-bb81-4ad9-83f3-99654182e5a5";
        private MainWindow window;

        private static Mutex mutex { get; set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            var instanceAlreadyRunning = false;
            // The out value is true only when this call created the mutex, so false means another
            // process already owns it.
            mutex = new Mutex(true, systemUniqueAppGuid, out instanceAlreadyRunning);
            if (!instanceAlreadyRunning)
            {
                _ = MessageBox.Show("LS20 is already running", "Error",
                    MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK,
                    MessageBoxOptions.DefaultDesktopOnly);
                Shutdown();
            }
            else
            {
                // Registered on the Window class, so the Help command works in every window of the
                // application.
                CommandManager.RegisterClassCommandBinding
                (
                    typeof(Window),
                    new CommandBinding(ApplicationCommands.Help, (_, __) => Process.Start(new ProcessStartInfo("LS Cal Tool Software User Guide.pdf") { UseShellExecute = true }))
                );
                window = new MainWindow();
                window.ShowInTaskBar();
                base.OnStartup(e);
            }
        }
    }
}
