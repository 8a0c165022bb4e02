using System.Windows;
using LS20.ViewModels.Settings;
using LS20Driver.Enums;

namespace LS20.Views.Settings.InstrumentSettings;

/// <summary>
/// Instrument communication settings: a serial port, or the demo instrument when AllowDemo is
/// set. OK and Cancel leave their answer in the view model's Results.
/// </summary>
public partial class SettingsWindow
{
    public SettingsWindow()
    {
        InitializeComponent();
        this.Loaded += (s, e) =>
        {
            this.DemoOption.IsEnabled = this.ViewModel.AllowDemo;
            this.SerialOption.IsChecked = this.ViewModel.ConnectionType == ConnectionTypes.Serial;
            this.DemoOption.IsChecked = this.ViewModel.ConnectionType == ConnectionTypes.Demo;
        };
    }

    private InstrumentCommunicationSettingsViewModel ViewModel => (InstrumentCommunicationSettingsViewModel)this.DataContext;

    private void Connection_OnChecked(object sender, RoutedEventArgs e)
    {
        this.ViewModel.ConnectionType = sender == this.DemoOption ? ConnectionTypes.Demo : ConnectionTypes.Serial;
    }

    private void Ok_OnClick(object sender, RoutedEventArgs e)
    {
        this.ViewModel.Results = MessageBoxResult.OK;
        this.Close();
    }

    private void Cancel_OnClick(object sender, RoutedEventArgs e)
    {
        this.ViewModel.Results = MessageBoxResult.Cancel;
        this.Close();
    }
}
