/*
 * Main-window view model that opens the database, builds the child view models, runs login,
 * connects to the instrument through Ls20ViewModel and drives sampling, flushing, recipe
 * selection, reports and audit entries. The required order is Init (database, child view models,
 * current recipe), then Login, then Load, which records the user in the audit trail and connects
 * the driver. ToggleButtonOnStatusChange is the shared point where connection status, the
 * open-dialog flag, the instrument's device status and the current recipe's error flags become the
 * CanToggleStartSample, CanToggleFlush and CanCloseMainWindow flags. It is called from several
 * setters and from instrument events. Command properties build a new RelayCommand on each read, so
 * raising PropertyChanged for a command name makes bindings fetch a command whose CanExecute
 * reflects the current state.
 */
using System.Diagnostics.CodeAnalysis;

namespace LS20.ViewModels
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using System.Reflection;
  using System.Runtime.CompilerServices;
  using System.Threading.Tasks;
  using System.Windows;
  using System.Windows.Input;
  using System.Windows.Threading;

  using Enums;

  using ExtensionMethods;

  using global::LS20.Views.MainWindow;
  using global::LS20.Views.Settings.InstrumentSettings;

  using Lorledor.Ui;

  using Models.AuditTrail;
  using Models.Database;
  using Models.Recipe;
  using Models.Users;

  using NLog;

  using Settings;

  using Telerik.Windows.Controls;

  using Views;
  using Views.SamplePage;
  using Views.Settings;
  using Views.Users;

  using AuditTrail;
  using Recipes;
  using Reports;
  using Standardization;
  using Users;

  public class MainWindowViewModel : INotifyPropertyChanged
  {
    [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This is to allow for DynamicResource binding on the Combobox.")]
    public const string SystemLocale = "System";

    /// <summary>
    /// Written to only by the dispatcher exception handler, for errors other than a closed port or
    /// a timeout.
    /// </summary>
    public readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// The window passed to the constructor; Login and ViewNewReport switch its tabs,
    /// ToggleSampling shows the start prompt on it, and Close closes it.
    /// </summary>
    private readonly MainWindow mainWindow;

    /// <summary>
    /// Holds the syringe settings control once that dialog has been opened, so logout can close it.
    /// </summary>
    private RadWindow cancelSamplingDialog;

    private ConnectionStatus connectionStatus;

    /// <summary>
    /// Written only through SetCurrentRecipe, which keeps a RecipeUpdated handler attached to
    /// whichever recipe is current.
    /// </summary>
    private RecipeViewModel currentRecipe;

    /// <summary>
    /// Opened in Init; every later database read and save goes through this instance.
    /// </summary>
    private LsDatabase database;

    private bool isDialogOpen;

    private AppSettingsViewModel appSettingsViewModel;

    private AuditTrailViewModel auditTrailViewModel;

    private bool canToggleFlush;

    private bool canToggleStartSample;

    private bool canCloseMainWindow = true;

    /// <summary>
    /// Mirrors Ls20?.DeviceStatus and is null while no instrument is connected.
    /// </summary>
    private Ls20ViewModel.DeviceStatusView? deviceStatus;

    private Ls20ViewModel ls20;

    private MovingWindowTestViewModel movingWindowTestViewModel;

    private string particleChannelWarningMessage;

    private ParticleCountingAccuracyViewModel particleCountingAccuracyViewModel;

    private RecipesViewModel recipesViewModel;

    private ReportsViewModel reportsViewModel;

    private SampleFlowRateViewModel sampleFlowRateViewModel;

    private SampleVolumeAccuracyViewModel sampleVolumeAccuracyViewModel;

    private SensorResolutionViewModel sensorResolutionViewModel;

    private bool sampling;

    private int selectedTabIndex;

    private UsersViewModel usersViewModel;

    /// <summary>
    /// Only stores the window; Init must run before the other members, because most of them use the
    /// database or the child view models it creates.
    /// </summary>
    public MainWindowViewModel(MainWindow mainWindow)
    {
      this.mainWindow = mainWindow;
    }

    /// <summary>
    /// Raised by StartSampling with the current recipe, after the audit entry and before the
    /// instrument is told to start.
    /// </summary>
    public event EventHandler<IRecipe> SampleStarted;

    public event PropertyChangedEventHandler PropertyChanged;

    public AppSettingsViewModel AppSettingsViewModel
    {
      get => appSettingsViewModel;

      set
      {
        if (Equals(appSettingsViewModel, value))
        {
          return;
        }

        appSettingsViewModel = value;
        OnPropertyChanged(nameof(AppSettingsViewModel));
      }
    }

    /// <summary>
    /// Also raises change for the password and syringe commands, because those commands pass this
    /// audit trail view model into their dialogs.
    /// </summary>
    public AuditTrailViewModel AuditTrailViewModel
    {
      get => auditTrailViewModel;

      set
      {
        if (Equals(auditTrailViewModel, value))
        {
          return;
        }

        auditTrailViewModel = value;
        OnPropertyChanged(nameof(ChangePasswordCommand));
        OnPropertyChanged(nameof(SyringeSettingsCommand));
        OnPropertyChanged(nameof(AuditTrailViewModel));
      }
    }

    /// <summary>
    /// True only when the instrument is connected and idle, no sample run is in progress and no
    /// dialog is open. Every setter feeding it raises change for it and for SyringeSettingsCommand.
    /// </summary>
    public bool CanChangeSyringe =>
      ConnectionStatus == ConnectionStatus.Connected && !Sampling && !IsDialogOpen
      && DeviceStatus == Ls20ViewModel.DeviceStatusView.Idle;

    public bool CanChangeInstrument => !Sampling;

    /// <summary>
    /// Normally computed by ToggleButtonOnStatusChange: it is false while the device is sampling,
    /// flushing or busy.
    /// </summary>
    public bool CanCloseMainWindow
    {
      get => canCloseMainWindow;

      set
      {
        if (canCloseMainWindow == value)
        {
          return;
        }

        canCloseMainWindow = value;
        OnPropertyChanged(nameof(CloseCommand));
        OnPropertyChanged(nameof(CanCloseMainWindow));
      }
    }

    public bool CanToggleFlush
    {
      get => canToggleFlush;

      set
      {
        if (canToggleFlush == value)
        {
          return;
        }

        canToggleFlush = value;
        OnPropertyChanged(nameof(FlushCommand));
        OnPropertyChanged(nameof(CanToggleFlush));
      }
    }

    public bool CanToggleStartSample
    {
      get => canToggleStartSample;

      set
      {
        if (canToggleStartSample == value)
        {
          return;
        }

        canToggleStartSample = value;
        OnPropertyChanged(nameof(StartSamplingCommand));
        OnPropertyChanged(nameof(CanToggleStartSample));
      }
    }

    /// <summary>
    /// Has no CanExecute, so the binding always leaves it enabled.
    /// </summary>
    public ICommand ChangePasswordCommand => new RelayCommand(() => { ChangePasswordDialog(); });

    /// <summary>
    /// Uses the current recipe's channel labels; only when there is no recipe, or its labels are
    /// null, does it read the labels of the connected instrument's sample run.
    /// </summary>
    public double[] ChannelSizes => CurrentRecipe?.ChannelLabels ?? Ls20.LsSampleRunViewModel.ChannelLabels;

    public ICommand CloseCommand => new RelayCommand(Close, () => CanCloseMainWindow);

    /// <summary>
    /// The field is assigned before ToggleButtonOnStatusChange runs, because that method reads
    /// ConnectionStatus to decide whether any button is enabled.
    /// </summary>
    public ConnectionStatus ConnectionStatus
    {
      get => connectionStatus;
      set
      {
        if (connectionStatus != value)
        {
          connectionStatus = value;
          OnPropertyChanged(nameof(CanChangeSyringe));
          OnPropertyChanged(nameof(SyringeSettingsCommand));
          OnPropertyChanged(nameof(ConnectionStatus));

          ToggleButtonOnStatusChange(this, true);
        }
      }
    }

    /// <summary>
    /// SetCurrentRecipe may keep a different recipe than the value passed, such as the list's
    /// selected item when the value is null, so the getter can differ from what was assigned.
    /// </summary>
    public RecipeViewModel CurrentRecipe
    {
      get => currentRecipe;

      set
      {
        if (Equals(currentRecipe, value))
        {
          return;
        }

        SetCurrentRecipe(value);
        OnPropertyChanged(nameof(ChannelSizes));
        OnPropertyChanged(nameof(CurrentRecipe));
      }
    }

    /// <summary>
    /// Also raises change for ExecuteMechanicalSettingsCommand, whose CanExecute requires Idle.
    /// </summary>
    public Ls20ViewModel.DeviceStatusView? DeviceStatus
    {
      get => deviceStatus;

      set
      {
        if (deviceStatus == value)
        {
          return;
        }

        deviceStatus = value;
        OnPropertyChanged(nameof(CanChangeSyringe));
        OnPropertyChanged(nameof(SyringeSettingsCommand));
        OnPropertyChanged(nameof(ExecuteMechanicalSettingsCommand));
        OnPropertyChanged(nameof(DeviceStatus));
      }
    }

    public ICommand ExecuteMechanicalSettingsCommand => new RelayCommand(
      ExecuteSettings,
      () => DeviceStatus == Ls20ViewModel.DeviceStatusView.Idle);

    /// <summary>
    /// One command both starts and stops a flush; Flush chooses the direction.
    /// </summary>
    public ICommand FlushCommand => new RelayCommand(
      async () => { await Flush(); },
      () => CanToggleFlush);

    /// <summary>
    /// Disabled while Sampling is true.
    /// </summary>
    public ICommand InstrumentSettingsCommand => new RelayCommand(ChangeInstrumentSettingsDialog, () => CanChangeInstrument);

    /// <summary>
    /// While true, ToggleButtonOnStatusChange disables start and flush; the instrument settings
    /// window clears it when it closes.
    /// </summary>
    public bool IsDialogOpen
    {
      get => isDialogOpen;

      set
      {
        if (isDialogOpen == value)
        {
          return;
        }

        isDialogOpen = value;
        OnPropertyChanged(nameof(CanChangeSyringe));
        OnPropertyChanged(nameof(SyringeSettingsCommand));
        OnPropertyChanged(nameof(IsDialogOpen));

        ToggleButtonOnStatusChange(this, true);
      }
    }

    /// <summary>
    /// UsersViewModel then raises UserLoggedOut, which runs UsersViewModelOnUserLoggedOut and shows
    /// the login again.
    /// </summary>
    public ICommand Logout => new RelayCommand(() => { UsersViewModel.Logout(true); });

    /// <summary>
    /// Set to null when the connection is lost and while instrument settings are changed;
    /// ChannelSizes and the syringe command depend on it.
    /// </summary>
    public Ls20ViewModel Ls20
    {
      get => ls20;

      set
      {
        if (Equals(ls20, value))
        {
          return;
        }

        ls20 = value;
        OnPropertyChanged(nameof(ChannelSizes));
        OnPropertyChanged(nameof(SyringeSettingsCommand));
        OnPropertyChanged(nameof(Ls20));
      }
    }

    public MovingWindowTestViewModel MovingWindowTestViewModel
    {
      get => movingWindowTestViewModel;

      set
      {
        if (Equals(movingWindowTestViewModel, value))
        {
          return;
        }

        movingWindowTestViewModel = value;
        OnPropertyChanged(nameof(MovingWindowTestViewModel));
      }
    }

    /// <summary>
    /// Compared ordinally, so a change in letter case alone still raises PropertyChanged.
    /// </summary>
    public string ParticleChannelWarningMessage
    {
      get => particleChannelWarningMessage;

      set
      {
        if (string.Equals(particleChannelWarningMessage, value, StringComparison.Ordinal))
        {
          return;
        }

        particleChannelWarningMessage = value;
        OnPropertyChanged(nameof(ParticleChannelWarningMessage));
      }
    }

    public ParticleCountingAccuracyViewModel ParticleCountingAccuracyViewModel
    {
      get => particleCountingAccuracyViewModel;

      set
      {
        if (Equals(particleCountingAccuracyViewModel, value))
        {
          return;
        }

        particleCountingAccuracyViewModel = value;
        OnPropertyChanged(nameof(ParticleCountingAccuracyViewModel));
      }
    }

    public RecipesViewModel RecipesViewModel
    {
      get => recipesViewModel;

      set
      {
        if (Equals(recipesViewModel, value))
        {
          return;
        }

        recipesViewModel = value;
        OnPropertyChanged(nameof(RecipesViewModel));
      }
    }

    public ReportsViewModel ReportsViewModel
    {
      get => reportsViewModel;
      set
      {
        if (Equals(reportsViewModel, value))
        {
          return;
        }

        reportsViewModel = value;
        OnPropertyChanged(nameof(ReportsViewModel));
      }
    }

    public SampleFlowRateViewModel SampleFlowRateViewModel
    {
      get => sampleFlowRateViewModel;
      set
      {
        if (Equals(sampleFlowRateViewModel, value))
        {
          return;
        }

        sampleFlowRateViewModel = value;
        OnPropertyChanged(nameof(SampleFlowRateViewModel));
      }
    }

    public SampleVolumeAccuracyViewModel SampleVolumeAccuracyViewModel
    {
      get => sampleVolumeAccuracyViewModel;
      set
      {
        if (Equals(sampleVolumeAccuracyViewModel, value))
        {
          return;
        }

        sampleVolumeAccuracyViewModel = value;
        OnPropertyChanged(nameof(SampleVolumeAccuracyViewModel));
      }
    }

    public SensorResolutionViewModel SensorResolutionViewModel
    {
      get => sensorResolutionViewModel;

      set
      {
        if (Equals(sensorResolutionViewModel, value))
        {
          return;
        }

        sensorResolutionViewModel = value;
        OnPropertyChanged(nameof(SensorResolutionViewModel));
      }
    }

    /// <summary>
    /// Set true when a run or flush starts; set false on completion, on cancel, on a cancelled
    /// start prompt and when a flush is stopped. It gates both the syringe and instrument settings
    /// commands.
    /// </summary>
    public bool Sampling
    {
      get => sampling;

      set
      {
        if (sampling == value)
        {
          return;
        }

        sampling = value;
        OnPropertyChanged(nameof(CanChangeSyringe));
        OnPropertyChanged(nameof(SyringeSettingsCommand));
        OnPropertyChanged(nameof(CanChangeInstrument));
        OnPropertyChanged(nameof(InstrumentSettingsCommand));
        OnPropertyChanged(nameof(Sampling));
      }
    }

    public int SelectedTabIndex
    {
      get => selectedTabIndex;
      set
      {
        if (selectedTabIndex == value)
        {
          return;
        }

        selectedTabIndex = value;
        OnPropertyChanged(nameof(SelectedTabIndex));
      }
    }

    /// <summary>
    /// One command both starts and cancels a run; ToggleSampling chooses by device status.
    /// </summary>
    public ICommand StartSamplingCommand => new RelayCommand(
      async () => { await ToggleSampling(); },
      () => CanToggleStartSample);

    public ICommand SyringeSettingsCommand => new RelayCommand(ChangeSyringeSettingsDialog, () => CanChangeSyringe);

    public UsersViewModel UsersViewModel
    {
      get => usersViewModel;

      set
      {
        if (Equals(usersViewModel, value))
        {
          return;
        }

        usersViewModel = value;
        OnPropertyChanged(nameof(ChangePasswordCommand));
        OnPropertyChanged(nameof(Logout));
        OnPropertyChanged(nameof(SyringeSettingsCommand));
        OnPropertyChanged(nameof(UsersViewModel));
      }
    }

    public string Version => Assembly.GetExecutingAssembly()
      .GetName()
      .Version.ToString(3);

    /// <summary>
    /// After the report and the audit entry with the test's own log type and objects, the user is
    /// asked whether to open the report. InitStandardization then replaces all five test view
    /// models so the next test starts from new instances.
    /// </summary>
    public async Task GenerateTestReport(IStandardizationTest standardizationTest)
    {
      ReportViewModel reportViewModel = new ReportViewModel(database, Ls20, UsersViewModel, standardizationTest, this);
      ReportsViewModel.CreateReport(reportViewModel);
      AuditTrailViewModel.StoreEntry(standardizationTest.LogType, standardizationTest.LogObjects);
      await ViewNewReport(Application.Current.TryFindResource("StandardTestCompleteMessage") as string);
      InitStandardization();
    }

    /// <summary>
    /// Handed to AuditTrailViewModel in Init as its report callback. It reuses the standard-test
    /// completion message and always returns true.
    /// </summary>
    public async Task<bool> GenerateAuditTrailReport()
    {
      ReportViewModel reportViewModel = new ReportViewModel(database, Ls20, UsersViewModel, this);
      ReportsViewModel.CreateReport(reportViewModel);

      await ViewNewReport(Application.Current.TryFindResource("StandardTestCompleteMessage") as string);
      return true;
    }

    /// <summary>
    /// Order matters: the audit trail is built before users because UsersViewModel takes it, and
    /// recipes are built before CurrentRecipe is set because SetCurrentRecipe uses
    /// RecipesViewModel.
    /// </summary>
    public void Init()
    {
      database = LsDatabase.Open(false);
      // If the first open returns null, the user may choose to create a new database with the
      // second open; declining, or a second null, closes the window.
      if (database == null)
      {
        if (MessageBox.Show(
            "Error Opening Database. Would you like to create a new database?",
            "Error",
            MessageBoxButton.YesNo) == MessageBoxResult.Yes)
        {
          database = LsDatabase.Open(true);
          if (database == null)
          {
            Close();
          }
        }
        else
        {
          Close();
        }
      }

      AppSettingsViewModel = new AppSettingsViewModel(database, mainWindow);
      AuditTrailViewModel = new AuditTrailViewModel(database, GenerateAuditTrailReport);
      UsersViewModel = new UsersViewModel(database, AuditTrailViewModel);

      UsersViewModel.UserLoggedOut += UsersViewModelOnUserLoggedOut;

      ReportsViewModel = new ReportsViewModel(database, this);
      RecipesViewModel = new RecipesViewModel(database);

      // Restores the recipe whose name was saved last time. If that name is not found it takes the
      // first item, so at least one recipe must exist.
      CurrentRecipe =
        RecipesViewModel.Items.FirstOrDefault(x => x.DisplayName == database.AppSettings.LoadedRecipe)
        ?? RecipesViewModel.Items.First();
      RecipesViewModel.RecipeDeletedEvent += UpdateCurrentRecipe;

      // Routes every unhandled UI-thread exception to CurrentOnDispatcherUnhandledException for
      // the rest of the session.
      Application.Current.DispatcherUnhandledException += CurrentOnDispatcherUnhandledException;
    }

    /// <summary>
    /// Does nothing without a connected instrument; it runs after each successful connect and after
    /// each test report.
    /// </summary>
    public void InitStandardization()
    {
      if (Ls20 != null)
      {
        MovingWindowTestViewModel = new MovingWindowTestViewModel(this, true);
        ParticleCountingAccuracyViewModel = new ParticleCountingAccuracyViewModel(this);
        SampleFlowRateViewModel = new SampleFlowRateViewModel(this);
        SampleVolumeAccuracyViewModel = new SampleVolumeAccuracyViewModel(this);
        SensorResolutionViewModel = new SensorResolutionViewModel(this, true);
      }
    }

    /// <summary>
    /// Reads CurrentUser, so it must follow a successful Login.
    /// </summary>
    public Task<bool> Load()
    {
      AuditTrailViewModel.UserName = UsersViewModel.CurrentUser.Username;
      return LoadDriver();
    }

    /// <summary>
    /// Resets the main, settings and sample navigation to their first pages and hides the main tabs
    /// while the login runs. A failed login closes the window and returns false.
    /// </summary>
    public bool Login()
    {
      mainWindow.MainTabControl.SelectedIndex = 0;
      mainWindow.SettingsTab.NavView.SelectedIndex = 0;
      mainWindow.SampleTab.NavView.SelectedIndex = 0;

      mainWindow.MainTabControl.Visibility = Visibility.Hidden;
      if (!UsersViewModel.Login())
      {
        Close();
        return false;
      }

      mainWindow.ParentOfType<Window>()
        ?.Activate();

      mainWindow.MainTabControl.Visibility = Visibility.Visible;
      return true;
    }

    public enum Dialogs
    {
      Settings,

      InstrumentSettings,

      StandardMovingWindow,

      StandardPartCountAcc,

      StandardSampleFlowRate,

      StandardSampleVolume,

      StandardSensorResolution,

      StartSamplePrompt,

      AboutBox,

      ChangePasswordDialog
    }

    private void Close()
    {
      mainWindow?.Close();
    }

    /// <summary>
    /// A "The port is closed." message or a TimeoutException counts as lost instrument contact: the
    /// instrument is dropped and the status becomes Error. Any other exception also sets Error,
    /// then shows a generic message and logs the message and stack trace after the dialog is
    /// awaited.
    /// </summary>
    private async void CurrentOnDispatcherUnhandledException(
      object sender,
      DispatcherUnhandledExceptionEventArgs e)
    {
      if (e.Exception.Message == "The port is closed." || e.Exception is TimeoutException)
      {
        // Handled must be set before the first await: this async void handler returns to the
        // dispatcher at that await, and a later assignment would come too late to stop the
        // exception.
        e.Handled = true;
        Ls20 = null;
        ConnectionStatus = ConnectionStatus.Error;
        await ConfirmationDialog.Show(
          Application.Current.TryFindResource("InstrumentErrorHeader") as string,
          Application.Current.TryFindResource("InstrumentConnectionErrorMessage") as string,
          global::System.Windows.Forms.MessageBoxButtons.OK,
          global::System.Windows.Forms.MessageBoxIcon.Error);
      }
      else
      {
        e.Handled = true;
        ConnectionStatus = ConnectionStatus.Error;
        await ConfirmationDialog.Show(
          Application.Current.TryFindResource("UnhandledApplicationErrorHeader") as string,
          Application.Current.TryFindResource("UnhandledApplicationErrorMessage") as string,
          global::System.Windows.Forms.MessageBoxButtons.OK,
          global::System.Windows.Forms.MessageBoxIcon.Error);
        Logger.Log(LogLevel.Error, e.Exception.Message + "\n" + e.Exception.StackTrace);
      }
    }

    /// <summary>
    /// Connects with the stored connection string. On failure it shows an error, sets Error, clears
    /// the driver particle sizes in the recipes and returns false.
    /// </summary>
    private async Task<bool> LoadDriver()
    {
      Ls20 = await Ls20ViewModel.Connect(database.AppSettings.ConnectionString);
      if (Ls20 == null)
      {
        await ConfirmationDialog.Show(
          Application.Current.TryFindResource("InstrumentErrorHeader") as string,
          Application.Current.TryFindResource("InstrumentConnectionErrorMessage") as string,
          global::System.Windows.Forms.MessageBoxButtons.OK,
          global::System.Windows.Forms.MessageBoxIcon.Error);
        ConnectionStatus = ConnectionStatus.Error;
        RecipesViewModel.SetDriverParticleSizesInRecipe(null);
        return false;
      }

      // Stir speed limits come from the stored settings and are applied before the recipe is
      // loaded into the instrument.
      Ls20.MaxStirSpeed = database.AppSettings.StirSpeedUpperLimit;
      Ls20.MinStirSpeed = database.AppSettings.StirSpeedLowerLimit;

      RecipesViewModel.SetDriverParticleSizesInRecipe(Ls20);
      Ls20.LoadRecipe(CurrentRecipe);

      // DeviceStatusChanged feeds ToggleButtonOnStatusChange directly, so every device state
      // change recomputes the button flags.
      Ls20.SampleCompleted += Ls20OnSampleCompleted;
      Ls20.DeviceStatusChanged += ToggleButtonOnStatusChange;
      Ls20.SensorDisconnected += Ls20OnSensorDisconnected;
      CanToggleStartSample = true;
      CanToggleFlush = true;
      // Setting Connected triggers ToggleButtonOnStatusChange, which can override the two flags
      // just set, for example when the recipe has errors.
      ConnectionStatus = ConnectionStatus.Connected;

      InitStandardization();

      return true;
    }

    /// <summary>
    /// Only when the flag is true is a report made: the device is held Busy while the report and
    /// audit entry are created and the user is asked about viewing it. In both cases the device
    /// ends Idle.
    /// </summary>
    private async void Ls20OnSampleCompleted(object sender, bool b)
    {
      if (b)
      {
        Sampling = false;
        Ls20.DeviceStatus = Ls20ViewModel.DeviceStatusView.Busy;
        ReportViewModel reportViewModel = new ReportViewModel(database, Ls20, UsersViewModel, currentRecipe, this);
        ReportsViewModel.CreateReport(reportViewModel);
        AuditTrailViewModel.StoreEntry(UsersViewModel.CurrentUser.Username, AuditTrailMessage.SampleFinished);
        if (Application.Current.Dispatcher != null)
        {
          // Invoke returns the Task from ViewNewReport, so the await waits for the user's answer
          // before the status goes back to Idle.
          await Application.Current.Dispatcher.Invoke(
            () => ViewNewReport(Application.Current.TryFindResource("SamplingCompleteMessage") as string));
        }
      }

      Ls20.DeviceStatus = Ls20ViewModel.DeviceStatusView.Idle;
    }

    /// <summary>
    /// Unlike the exception handler, this keeps the Ls20 instance and only shows the error and sets
    /// Error.
    /// </summary>
    private async void Ls20OnSensorDisconnected(object sender, bool b)
    {
      await ConfirmationDialog.Show(
        Application.Current.TryFindResource("InstrumentErrorHeader") as string,
        Application.Current.TryFindResource("InstrumentConnectionErrorMessage") as string,
        global::System.Windows.Forms.MessageBoxButtons.OK,
        global::System.Windows.Forms.MessageBoxIcon.Error);
      ConnectionStatus = ConnectionStatus.Error;
    }

    /// <summary>
    /// Edits to the current recipe can change the error flags that ToggleButtonOnStatusChange
    /// checks.
    /// </summary>
    private void RecipeUpdated(object sender, bool e)
    {
      ToggleButtonOnStatusChange(this, true);
    }

    /// <summary>
    /// The handler is removed from the old recipe first, so re-selecting never attaches it twice. A
    /// different non-null value is adopted and selected in the list; otherwise the list's selected
    /// item is used. A null value with nothing selected keeps the old recipe.
    /// </summary>
    private void SetCurrentRecipe(RecipeViewModel value)
    {
      if (currentRecipe != null)
      {
        currentRecipe.RecipeUpdated -= RecipeUpdated;
      }

      if (!ReferenceEquals(currentRecipe, value) && value != null)
      {
        currentRecipe = value;
        RecipesViewModel.SelectedItem = value;
      }
      else if (RecipesViewModel.SelectedItem != null)
      {
        currentRecipe = RecipesViewModel.SelectedItem;
      }

      // The chosen recipe is loaded into the instrument if one is connected, and its name is saved
      // to the database.
      if (currentRecipe != null)
      {
        currentRecipe.RecipeUpdated += RecipeUpdated;
        Ls20?.LoadRecipe(currentRecipe);
        // The next start loads the recipe of this name again.
        database.AppSettings.LoadedRecipe = currentRecipe.DisplayName;
        database.SaveChanges();
      }

      // The per-run labels and container count and size are cleared on every selection, so the
      // start prompt and StartSampling begin with no values.
      CurrentRecipe.Label1 = null;
      CurrentRecipe.Label2 = null;
      CurrentRecipe.Label3 = null;
      CurrentRecipe.Label4 = null;
      CurrentRecipe.Label5 = null;
      currentRecipe.ContainerCount = default(int?);
      currentRecipe.ContainerSize = default(double?);
      ToggleButtonOnStatusChange(this, true);
    }

    /// <summary>
    /// Reacts only when the deleted recipe is the current one, moving to whatever the list now has
    /// selected.
    /// </summary>
    private void UpdateCurrentRecipe(object sender, RecipeViewModel deletedRecipe)
    {
      if (ReferenceEquals(currentRecipe, deletedRecipe))
      {
        CurrentRecipe = RecipesViewModel.SelectedItem;
      }
    }

    /// <summary>
    /// Runs on logout: unsaved edits to the selected recipe are reverted, dialogs owned by the main
    /// window and the syringe dialog are closed, and the sample run is reset before the login is
    /// shown again.
    /// </summary>
    private void UsersViewModelOnUserLoggedOut(object sender, UserViewModel userViewModel)
    {
      if (RecipesViewModel.SelectedItem != null && RecipesViewModel.SelectedItem.UnsavedChanges)
      {
        RecipesViewModel.SelectedItem.RevertCommand.Execute(null);
      }

      if (Application.Current.MainWindow != null)
      {
        foreach (Window i in Application.Current.MainWindow.OwnedWindows)
        {
          i.Close();
        }
      }

      cancelSamplingDialog?.Close();
      Ls20?.ResetSampleRun();

      Login();
    }

    private void ChangePasswordDialog()
    {
      ChangePasswordViewModel vm = new ChangePasswordViewModel(
        AuditTrailViewModel,
        UsersViewModel.CurrentUser,
        ChangePasswordViewModel.PasswordChangeReason.UserChanged,
        UsersViewModel.PasswordLength,
        UsersViewModel.ComplexityRequired,
        null);
      ChangePasswordDialog cpd = new ChangePasswordDialog { DataContext = vm };
      cpd.ShowDialogWithMainWindow(true);
    }

    /// <summary>
    /// Does nothing unless connected. The control is kept in cancelSamplingDialog so logout can
    /// close it.
    /// </summary>
    private void ChangeSyringeSettingsDialog()
    {
      if (ConnectionStatus == ConnectionStatus.Connected)
      {
        SyringeSettingsViewModel vm = new SyringeSettingsViewModel(
          Ls20,
          UsersViewModel.CurrentUser,
          AuditTrailViewModel);
        SyringeSettingsControl settings = new SyringeSettingsControl { DataContext = vm };
        cancelSamplingDialog = settings;
        settings.ShowDialogWithMainWindow(true);
      }
    }

    /// <summary>
    /// Holding Ctrl when the command runs allows driver download in the settings window. The
    /// current instrument is disposed before the window opens.
    /// </summary>
    private async void ChangeInstrumentSettingsDialog()
    {
      bool allowDownloadDriver = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;

      ConnectionStatus = ConnectionStatus.Connecting;
      Ls20?.Dispose();
      Ls20 = null;

      InstrumentCommunicationSettingsViewModel vm = new InstrumentCommunicationSettingsViewModel(
        database.AppSettings.ConnectionString,
        allowDownloadDriver);
      SettingsWindow instrumentSettings = new SettingsWindow { DataContext = vm };

      instrumentSettings.Closed += (sender, args) => { IsDialogOpen = false; };

      instrumentSettings.ShowDialogWithMainWindow(true);

      // The new connection string is saved only on OK; LoadDriver then reconnects with whatever
      // string is stored, so a cancel reconnects with the old one.
      if (vm != null && vm.Results == MessageBoxResult.OK)
      {
        database.AppSettings.ConnectionString = vm.GetConnectionString();
        database.SaveChanges();
      }

      await LoadDriver();
    }

    /// <summary>
    /// Acts by device status: while Sampling it asks before cancelling; while Idle it starts a run,
    /// going through the prompt when the recipe requires one. Any other status does nothing.
    /// </summary>
    private async Task ToggleSampling()
    {
      if (Ls20.DeviceStatus == Ls20ViewModel.DeviceStatusView.Sampling)
      {
        if (await mainWindow.OpenConfirmationDialog(
            global::System.Windows.Forms.MessageBoxButtons.YesNo,
            global::System.Windows.Forms.MessageBoxIcon.Question,
            "Are you sure you want to cancel the current sample run?") == global::System.Windows.Forms.DialogResult.Yes)
        {
          // The device is marked Busy and Sampling cleared before the audit entry and the stop
          // request, so the buttons lock while the stop is in progress.
          Ls20.DeviceStatus = Ls20ViewModel.DeviceStatusView.Busy;
          Sampling = false;
          AuditTrailViewModel.StoreEntry(AuditTrailMessage.SampleCanceled);
          await Ls20.StopSampling();
        }
      }
      else if (Ls20.DeviceStatus == Ls20ViewModel.DeviceStatusView.Idle)
      {
        // Set before the prompt opens so the settings commands stay disabled during it; a
        // cancelled prompt sets it back to false.
        Sampling = true;

        if (!CurrentRecipe.RequiresPrompt)
        {
          StartSampling();
        }
        else
        {
          StartSamplePrompt dialog = new StartSamplePrompt(CurrentRecipe);
          dialog.OnClose += (sender, args) =>
          {
            if (dialog.Result == MessageBoxResult.OK)
            {
              CurrentRecipe.Label1 = dialog.Label1.Text;
              CurrentRecipe.Label2 = dialog.Label2.Text;
              CurrentRecipe.Label3 = dialog.Label3.Text;
              CurrentRecipe.Label4 = dialog.Label4.Text;
              CurrentRecipe.Label5 = dialog.Label5.Text;
              CurrentRecipe.ContainerCount = (int?)dialog.ContainerCount.Value;
              currentRecipe.ContainerSize = dialog.ContainerSize.Value;
              StartSampling();
            }
            else
            {
              Sampling = false;
            }
          };
          mainWindow.ShowOverlay(dialog);
        }
      }
    }

    /// <summary>
    /// The container size is 0 when none was given. For example, a recipe without a prompt has
    /// ContainerSize cleared to null by SetCurrentRecipe, so GetValueOrDefault passes 0.
    /// </summary>
    private void StartSampling()
    {
      AuditTrailViewModel.StoreEntry(
        UsersViewModel.CurrentUser.Username,
        AuditTrailMessage.SampleStarted,
        CurrentRecipe.DisplayName);
      SampleStarted?.Invoke(this, CurrentRecipe);
      Ls20.StartSampling(currentRecipe.ContainerSize.GetValueOrDefault());
    }

    /// <summary>
    /// CanToggleStartSample gives the direction. When the device is idle it is true, so a press
    /// starts a flush; while flushing, ToggleButtonOnStatusChange sets it false, so the next press
    /// stops.
    /// </summary>
    private async Task Flush()
    {
      if (CanToggleStartSample)
      {
        Sampling = true;
        await Ls20.Flush();
      }
      else
      {
        Sampling = false;
        await Ls20.StopSampling();
      }
    }

    /// <summary>
    /// Reads the instrument's current stir speed and platform height and sends both back to the
    /// device, holding it Busy until both calls finish.
    /// </summary>
    private async void ExecuteSettings()
    {
      Ls20.DeviceStatus = Ls20ViewModel.DeviceStatusView.Busy;
      int stirSpeed = Ls20.StirSpeed;
      int platformHeight = Ls20.CurrentHeight;
      await Ls20.Stir(stirSpeed)
        .ConfigureAwait(false);
      await Ls20.SetPlatformHeight(platformHeight);
      Ls20.DeviceStatus = Ls20ViewModel.DeviceStatusView.Idle;
    }

    /// <summary>
    /// Yes opens the first main tab and the second sample navigation page.
    /// </summary>
    private async Task ViewNewReport(string message)
    {
      if (await mainWindow.OpenConfirmationDialog(
          global::System.Windows.Forms.MessageBoxButtons.YesNo,
          global::System.Windows.Forms.MessageBoxIcon.Question,
          message) == global::System.Windows.Forms.DialogResult.Yes)
      {
        mainWindow.MainTabControl.SelectedIndex = 0;
        mainWindow.SampleTab.NavView.SelectedIndex = 1;
      }
    }

    /// <summary>
    /// Its signature matches DeviceStatusChanged so it can be subscribed directly. Checks run in
    /// priority order: not connected, then dialog open, then device status, then recipe errors.
    /// Auto logout is unpaused first and paused again only for Sampling or Flushing. With no
    /// instrument while Connected, only DeviceStatus changes.
    /// </summary>
    private void ToggleButtonOnStatusChange(object sender, bool b)
    {
      UsersViewModel.PauseAutoLogout(false);
      DeviceStatus = Ls20?.DeviceStatus;

      // A disconnected instrument blocks start and flush but still lets the window close.
      if (ConnectionStatus != ConnectionStatus.Connected)
      {
        CanToggleStartSample = false;
        CanToggleFlush = false;
        CanCloseMainWindow = true;
        return;
      }

      if (IsDialogOpen)
      {
        CanToggleStartSample = false;
        CanToggleFlush = false;
        CanCloseMainWindow = true;
        return;
      }

      if (Ls20 != null)
      {
        switch (Ls20.DeviceStatus)
        {
          // While sampling, the start command stays enabled so it can cancel the run, and flushing
          // and closing are blocked.
          case Ls20ViewModel.DeviceStatusView.Sampling:
            UsersViewModel.PauseAutoLogout(true);
            CanToggleFlush = false;
            CanToggleStartSample = true;
            CanCloseMainWindow = false;
            break;
          // While flushing, only the flush command stays enabled, so it can stop the flush.
          case Ls20ViewModel.DeviceStatusView.Flushing:
            UsersViewModel.PauseAutoLogout(true);
            CanToggleFlush = true;
            CanToggleStartSample = false;
            CanCloseMainWindow = false;
            break;
          case Ls20ViewModel.DeviceStatusView.Idle:
            CanToggleStartSample = true;
            CanToggleFlush = true;
            CanCloseMainWindow = true;
            break;
          case Ls20ViewModel.DeviceStatusView.Busy:
            CanToggleStartSample = false;
            CanToggleFlush = false;
            CanCloseMainWindow = false;
            break;
        }

        // Any recipe error disables start and flush whatever the device status, including while
        // sampling or flushing.
        if (CurrentRecipe.ParticleSizeError || CurrentRecipe.ChannelsError || CurrentRecipe.RatioError
            || currentRecipe.LabelError)
        {
          CanToggleStartSample = false;
          CanToggleFlush = false;
        }
      }
    }

    /// <summary>
    /// CallerMemberName fills the name when none is given; the callers in this class pass explicit
    /// names, often for other properties.
    /// </summary>
    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
