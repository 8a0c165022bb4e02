using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LS20.ViewModels;

namespace LS20.Views.SamplePage.CurrentInstrument;

/// <summary>
/// Interaction logic for CurrentInstrumentPanel.xaml
/// </summary>
public partial class CurrentInstrumentPanel : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CurrentInstrumentPanel"/> class.
    /// </summary>
    public CurrentInstrumentPanel()
    {
        InitializeComponent();
        // The handler receives the new view model each time the DataContext is replaced, including
        // when it becomes null.
        DataContextChanged += new DependencyPropertyChangedEventHandler(OnDataContextChanged);
    }

    /// <summary>
    /// Both command parameters default to Dialogs.Settings, so reading one that was never set
    /// yields Settings rather than an unset value.
    /// </summary>
    public static readonly DependencyProperty OpenInstrumentSettingsCommandParameterProperty =
        DependencyProperty.Register(
            nameof(OpenInstrumentSettingsCommandParameter),
            typeof(MainWindowViewModel.Dialogs),
            typeof(CurrentInstrumentPanel),
            new PropertyMetadata(MainWindowViewModel.Dialogs.Settings));

    /// <summary>
    /// Gets or sets the command to open the instrument settings. This is a dependency property.
    /// </summary>
    public ICommand OpenInstrumentSettingsCommand
    {
        get
        {
            // Returns null until a command is bound, because the registered default is
            // default(ICommand); check for null before calling Execute.
            return (ICommand)GetValue(OpenInstrumentSettingsCommandProperty);
        }

        set
        {
            // XAML bindings call SetValue directly and skip this setter, so no extra logic belongs
            // in it.
            SetValue(OpenInstrumentSettingsCommandProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the instrument settings command parameter. This is the parameter for the <see cref="OpenInstrumentSettingsCommandProperty"/> dependency property.
    /// </summary>
    public MainWindowViewModel.Dialogs OpenInstrumentSettingsCommandParameter
    {
        get
        {
            // The unboxing cast holds because the property is registered as Dialogs, and SetValue
            // rejects values of any other type.
            return (MainWindowViewModel.Dialogs)GetValue(OpenInstrumentSettingsCommandParameterProperty);
        }

        set
        {
            SetValue(OpenInstrumentSettingsCommandParameterProperty, value);
        }
    }

    /// <summary>
    /// This field is declared after the wrapper that reads it. That is fine because the wrappers
    /// only read it on instances, after static initialization is complete.
    /// </summary>
    public static readonly DependencyProperty OpenInstrumentSettingsCommandProperty =
        DependencyProperty.Register(
            nameof(OpenInstrumentSettingsCommand),
            typeof(ICommand),
            typeof(CurrentInstrumentPanel),
            new PropertyMetadata(default(ICommand)));

    /// <summary>
    /// Defaults to Dialogs.Settings, the same as the instrument parameter, so assign it explicitly
    /// to target another dialog.
    /// </summary>
    public static readonly DependencyProperty OpenSyringeSettingsCommandParameterProperty =
        DependencyProperty.Register(
            nameof(OpenSyringeSettingsCommandParameter),
            typeof(MainWindowViewModel.Dialogs),
            typeof(CurrentInstrumentPanel),
            new PropertyMetadata(MainWindowViewModel.Dialogs.Settings));

    /// <summary>
    /// Gets or sets the command to open the syringe settings. This is a dependency property.
    /// </summary>
    public ICommand OpenSyringeSettingsCommand
    {
        get
        {
            return (ICommand)GetValue(OpenSyringeSettingsCommandProperty);
        }

        set
        {
            SetValue(OpenSyringeSettingsCommandProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the syringe settings command parameter. This is the parameter for the <see cref="OpenSyringeSettingsCommandProperty"/> dependency property.
    /// </summary>
    public MainWindowViewModel.Dialogs OpenSyringeSettingsCommandParameter
    {
        get
        {
            return (MainWindowViewModel.Dialogs)GetValue(OpenSyringeSettingsCommandParameterProperty);
        }

        set
        {
            SetValue(OpenSyringeSettingsCommandParameterProperty, value);
        }
    }

    public static readonly DependencyProperty OpenSyringeSettingsCommandProperty =
        DependencyProperty.Register(
            nameof(OpenSyringeSettingsCommand),
            typeof(ICommand),
            typeof(CurrentInstrumentPanel),
            new PropertyMetadata(default(ICommand)));

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        var newViewModel = dependencyPropertyChangedEventArgs.NewValue;
    }
}
