/*
 * Wraps one connected instrument driver for data binding: each stored value raises
 * PropertyChanged, and commands and async methods pass operations to the driver while tracking
 * device status and platform state. Instances come only from Connect, which parses a connection
 * string, reads the device's settings in Init, and returns null on failure. A recipe must be
 * loaded with LoadRecipe before sampling. StartSampling writes that recipe to the instrument and
 * starts a run on the current LsSampleRunViewModel, and RunComplete then either finishes or, for
 * compared runs, sets up and starts a second run. Platform heights are kept in view units and
 * multiplied by platformHeightMultiplier for the driver.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using LS20.ViewModels.Recipes;
using LS20.ViewModels.Sample;
using LS20.Views.MainWindow;
using LS20Driver;
using LS20Driver.Concretes;
using LS20Driver.Enums;
using Lorledor.Ui;

namespace LS20.ViewModels
{
    /// <summary>
    /// Disposing this object disposes the driver it holds; its events are raised with this object
    /// as sender.
    /// </summary>
    public class Ls20ViewModel : IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// States shown to the view; methods below set Busy, Sampling, Flushing and Idle around
        /// driver calls, and each change raises DeviceStatusChanged.
        /// </summary>
        public enum DeviceStatusView
        {
            Idle,
            Sampling,
            Flushing,
            Error,
            Busy,
        }

        /// <summary>
        /// Argument of ChangePlatformHeightCommand: the four step values move relative to the
        /// driver's height by BigStep or SmallStep, while Home and SetPoint move to absolute view
        /// heights.
        /// </summary>
        public enum PlatformHeight
        {
            BigStepUp,
            BigStepDown,
            LittleStepUp,
            LittleStepDown,
            Home,
            SetPoint,
        }

        /// <summary>
        /// Steps are in driver units, not view units; with the multiplier of 300 a big step of 1000
        /// becomes about 3.3 view units after conversion.
        /// </summary>
        private const int BigStep = 1000;
        private const int SmallStep = 500;
        /// <summary>
        /// Driver units per view unit. The constructor computes it once from MaxPlatformHeight
        /// (30000 / 100 = 300), so view heights span 0 to 100; being readonly, it does not follow
        /// later changes to MaxPlatformHeight.
        /// </summary>
        private readonly int platformHeightMultiplier;

        private DeviceStatusView deviceStatus;
        private RecipeViewModel recipe;
        private double[] calibrationSizes;
        private int[] calibrationVoltages;
        private int currentHeight;
        private string dataFile;
        private string firmwareVersion;
        private double flowRate;
        private string flowUnit;
        private bool isPlatformStationary;
        private DateTime? lastCalibratedDate;
        private LsSampleRunViewModel lsSampleRunViewModel;
        private int maxPlatformHeight;
        private int maxStirSpeed;
        private int minPlatformHeight;
        private int minStirSpeed;
        private string modelName;
        private string recipeName;
        private string serialNumber;
        private int setPointHeight;
        private int stirSpeed;
        private int syringeSize;
        private double[] userDefinedChannelSizes;
        private int[] userDefinedVoltages;
        private double viewVolume;
        private ILs20Driver ls20Driver;

        /// <summary>
        /// MaxPlatformHeight is set before the multiplier is derived from it; with the order
        /// swapped the multiplier would be 0 and every height conversion would divide by zero.
        /// </summary>
        private Ls20ViewModel()
        {
            DeviceStatus = DeviceStatusView.Idle;
            MaxPlatformHeight = 30000;
            platformHeightMultiplier = MaxPlatformHeight / 100;
            IsPlatformStationary = true;
            StirSpeed = 0;
        }

        public double[] CalibrationSizes
        {
            get => calibrationSizes;
            set
            {
                // Equals on arrays compares references, so assigning a new array with the same
                // contents still raises the change, while editing the stored array in place raises
                // nothing.
                if (Equals(calibrationSizes, value)) return;

                calibrationSizes = value;
                OnPropertyChanged(nameof(CalibrationSizes));

            }
        }

        public int[] CalibrationVoltages
        {
            get => calibrationVoltages;
            private set
            {
                if (Equals(calibrationVoltages, value)) return;

                calibrationVoltages = value;
                OnPropertyChanged(nameof(CalibrationVoltages));
            }
        }

        /// <summary>
        /// Each read builds a new command whose can-execute check reads IsPlatformStationary; the
        /// IsPlatformStationary setter raises this property's change so bindings fetch a command
        /// with current state.
        /// </summary>
        public RelayCommand<PlatformHeight> ChangePlatformHeightCommand => new RelayCommand<PlatformHeight>(ChangePlatformHeight, x => IsPlatformStationary);

        /// <summary>
        /// Flags in channel order 1 to 8 from the loaded recipe, in a new array on every read; with
        /// no recipe loaded the read throws NullReferenceException.
        /// </summary>
        public bool[] ChannelsEnabled => new[]
        {
            recipe.ParticleEnabled1,
            recipe.ParticleEnabled2,
            recipe.ParticleEnabled3,
            recipe.ParticleEnabled4,
            recipe.ParticleEnabled5,
            recipe.ParticleEnabled6,
            recipe.ParticleEnabled7,
            recipe.ParticleEnabled8
        };

        public string ConnectionString => Ls20Driver.ConnectionString;

        public int CurrentHeight
        {
            get => currentHeight;
            set
            {
                if (currentHeight == value) return;

                currentHeight = value;
                OnPropertyChanged(nameof(CurrentHeight));
            }
        }

        public string DataFile
        {
            get => dataFile;
            internal set
            {
                // The comparison ignores case, so a value that differs only in letter case is
                // neither stored nor announced.
                if (string.Equals(dataFile, value, StringComparison.OrdinalIgnoreCase)) return;

                dataFile = value;
                OnPropertyChanged(nameof(DataFile));
            }
        }

        public bool DemoMode => Ls20Driver.Mode == DriverMode.Demo;

        public DeviceStatusView DeviceStatus
        {
            get => deviceStatus;
            set
            {
                if (deviceStatus != value)
                {
                    deviceStatus = value;
                    OnPropertyChanged(nameof(DeviceStatus));
                    // Raised after PropertyChanged and only on a real change; the argument is
                    // always true.
                    DeviceStatusChanged?.Invoke(this, true);
                }
            }
        }

        public string FirmwareVersion
        {
            get => firmwareVersion;
            set
            {
                if (string.Equals(firmwareVersion, value, StringComparison.OrdinalIgnoreCase)) return;

                firmwareVersion = value;
                OnPropertyChanged(nameof(FirmwareVersion));
            }
        }

        public double FlowRate
        {
            get => flowRate;
            internal set
            {
                // Exact floating-point comparison; any difference, however small, counts as a
                // change.
                if (flowRate == value) return;

                flowRate = value;
                OnPropertyChanged(nameof(FlowRate));
            }
        }

        public string FlowUnit
        {
            get => flowUnit;
            private set
            {
                if (string.Equals(flowUnit, value, StringComparison.OrdinalIgnoreCase)) return;

                flowUnit = value;
                OnPropertyChanged(nameof(FlowUnit));
            }
        }

        /// <summary>
        /// True when the model name contains "60" anywhere; reading it while ModelName is still
        /// null throws. The ModelName setter raises this property's change.
        /// </summary>
        public bool IsLs60 => ModelName.Contains("60");

        public bool IsPlatformStationary
        {
            get => isPlatformStationary;
            set
            {
                if (isPlatformStationary == value) return;

                isPlatformStationary = value;
                // The two commands are announced as changed so bound controls take new instances
                // whose can-execute reflects the new flag.
                OnPropertyChanged(nameof(ChangePlatformHeightCommand));
                OnPropertyChanged(nameof(SaveSetPointHeightCommand));
                OnPropertyChanged(nameof(IsPlatformStationary));
            }
        }

        public DateTime? LastCalibratedDate
        {
            get => lastCalibratedDate;
            private set
            {
                // Nullable.Equals treats two nulls as equal and compares the dates otherwise.
                if (Nullable.Equals(lastCalibratedDate, value)) return;

                lastCalibratedDate = value;
                OnPropertyChanged(nameof(LastCalibratedDate));
            }
        }

        public LsSampleRunViewModel LsSampleRunViewModel
        {
            get => lsSampleRunViewModel;
            set
            {
                if (Equals(lsSampleRunViewModel, value)) return;

                lsSampleRunViewModel = value;
                OnPropertyChanged(nameof(LsSampleRunViewModel));
            }
        }

        public int MaxPlatformHeight
        {
            get => maxPlatformHeight;
            set
            {
                if (maxPlatformHeight == value) return;

                maxPlatformHeight = value;
                OnPropertyChanged(nameof(MaxPlatformHeight));
            }
        }

        public int MaxStirSpeed
        {
            get => maxStirSpeed;
            set
            {
                if (maxStirSpeed == value) return;

                maxStirSpeed = value;
                OnPropertyChanged(nameof(MaxStirSpeed));
            }
        }

        public int MinPlatformHeight
        {
            get => minPlatformHeight;
            set
            {
                if (minPlatformHeight == value) return;

                minPlatformHeight = value;
                OnPropertyChanged(nameof(MinPlatformHeight));
            }
        }

        public int MinStirSpeed
        {
            get => minStirSpeed;
            set
            {
                if (minStirSpeed == value) return;

                minStirSpeed = value;
                OnPropertyChanged(nameof(MinStirSpeed));
            }
        }

        public string ModelName
        {
            get => modelName;
            internal set
            {
                if (string.Equals(modelName, value, StringComparison.OrdinalIgnoreCase)) return;

                modelName = value;
                OnPropertyChanged(nameof(IsLs60));
                OnPropertyChanged(nameof(ModelName));
            }
        }

        public string RecipeName
        {
            get => recipeName;
            set
            {
                if (string.Equals(recipeName, value, StringComparison.OrdinalIgnoreCase)) return;

                recipeName = value;
                OnPropertyChanged(nameof(RecipeName));
            }
        }

        public RelayCommand SaveSetPointHeightCommand => new RelayCommand(SaveSetPointHeight, () => IsPlatformStationary);

        public string SerialNumber
        {
            get => serialNumber;
            internal set
            {
                if (string.Equals(serialNumber, value, StringComparison.OrdinalIgnoreCase)) return;

                serialNumber = value;
                OnPropertyChanged(nameof(SerialNumber));
            }
        }

        public int SetPointHeight
        {
            get => setPointHeight;
            private set
            {
                if (setPointHeight == value) return;

                setPointHeight = value;
                OnPropertyChanged(nameof(SetPointHeight));
            }
        }

        public int StirSpeed
        {
            get => stirSpeed;
            set
            {
                if (stirSpeed == value) return;

                stirSpeed = value;
                OnPropertyChanged(nameof(StirSpeed));
            }
        }

        public int SyringeSize
        {
            get => syringeSize;
            private set
            {
                if (syringeSize == value) return;

                syringeSize = value;
                OnPropertyChanged(nameof(SyringeSize));
            }
        }

        public double[] UserDefinedChannelSizes
        {
            get => userDefinedChannelSizes;
            private set
            {
                if (Equals(userDefinedChannelSizes, value)) return;

                userDefinedChannelSizes = value;
                // UserSelectedChannelSizes is derived from these sizes, so its change is raised
                // too.
                OnPropertyChanged(nameof(UserSelectedChannelSizes));
                OnPropertyChanged(nameof(UserDefinedChannelSizes));
            }
        }

        /// <summary>
        /// Recomputed on each read from the recipe flags and the current sizes; see
        /// GetSelectedChannels.
        /// </summary>
        public double[] UserSelectedChannelSizes => GetSelectedChannels();

        public int[] UserDefinedVoltages
        {
            get => userDefinedVoltages;
            private set
            {
                if (Equals(userDefinedVoltages, value)) return;

                userDefinedVoltages = value;
                OnPropertyChanged(nameof(UserDefinedVoltages));
            }
        }

        public double ViewVolume
        {
            get => viewVolume;
            internal set
            {
                if (viewVolume == value) return;

                viewVolume = value;
                OnPropertyChanged(nameof(ViewVolume));
            }
        }

        /// <summary>
        /// Set only by Init; its setter also announces ConnectionString and DemoMode, which read
        /// through it.
        /// </summary>
        private ILs20Driver Ls20Driver
        {
            get => ls20Driver;
            set
            {
                if (Equals(ls20Driver, value)) return;

                ls20Driver = value;
                OnPropertyChanged(nameof(ConnectionString));
                OnPropertyChanged(nameof(DemoMode));
                OnPropertyChanged(nameof(Ls20Driver));
            }
        }

        /// <summary>
        /// Raised by the DeviceStatus setter; the argument is always true.
        /// </summary>
        public event EventHandler<bool> DeviceStatusChanged;

        /// <summary>
        /// The argument reports the outcome: false when StartSampling could not start a run,
        /// otherwise the value RunComplete received.
        /// </summary>
        public event EventHandler<bool> SampleCompleted;

        /// <summary>
        /// Re-raised from the driver's own event with this view model as sender; see
        /// DriverOnSensorDisconnected.
        /// </summary>
        public event EventHandler<bool> SensorDisconnected;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns null both when the string yields no driver and when Init or SetDeviceStatus
        /// throws; in the second case the exception is swallowed and the driver disposed, so the
        /// caller sees only the null.
        /// </summary>
        public static async Task<Ls20ViewModel> Connect(string connectionString)
        {
            var driver = LsModbusFactory.ParseConnectionString(connectionString);
            if (driver != null)
            {
                try
                {
                    var viewModel = new Ls20ViewModel();
                    await viewModel.Init(driver);
                    viewModel.Ls20Driver.SetDeviceStatus();
                    return viewModel;
                }
                catch
                {
                    driver.Dispose();
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Passes the call straight to the driver; DeviceStatus is left as it is, unlike
        /// StopSampling, which also stops the stirrer and homes the platform.
        /// </summary>
        public Task<bool> CancelSampling() => Ls20Driver.CancelSampling();

        public void Dispose()
        {
            // The driver handed over by Connect belongs to this object, so disposing the view
            // model disposes the driver.
            Ls20Driver?.Dispose();
        }

        public async Task Flush()
        {
            // Status is set to Flushing but not reset here; it stays until another method changes
            // it.
            DeviceStatus = DeviceStatusView.Flushing;
            await Ls20Driver.Flush();
        }

        public async Task<int> GetSyringeSize()
        {
            SyringeSize = await Ls20Driver.GetSyringeSize();
            return SyringeSize;
        }

        /// <summary>
        /// Only the demo driver has a TestId; with any other driver the call does nothing.
        /// </summary>
        public void InitDemoMode(int i = 0)
        {
            if (Ls20Driver is Ls20DemoDriver demo)
            {
                demo.TestId = i;
            }
        }

        /// <summary>
        /// The old recipe's handler is removed first so edits to it no longer rebuild the run. A
        /// null newRecipe is stored and then throws NullReferenceException at the subscription.
        /// </summary>
        public void LoadRecipe(RecipeViewModel newRecipe)
        {
            if (recipe != null)
            {
                recipe.RecipeUpdated -= RecipeUpdated;
            }

            recipe = newRecipe;
            recipe.RecipeUpdated += RecipeUpdated;
            // Rebuilds the run so it uses the new recipe's enabled channels.
            ResetSampleRun();
        }

        public async Task<bool> LoadSyringe()
        {
            await Ls20Driver.LoadSyringe();
            // Fixed 10-second wait after the command; the result is true whenever the driver call
            // does not throw.
            await Task.Delay(10000);
            return true;
        }

        /// <summary>
        /// Sets Sampling for the duration of the driver call and Idle afterwards; if the driver
        /// throws, the status stays Sampling.
        /// </summary>
        public async Task<double[][]> NewSampleRun(int samples, int sampleVolume, int prime = 0, SubSampleCompleteEventHandler subSampleComplete = null, FullSampleCompleteEventHandler fullSampleComplete = null)
        {
            DeviceStatus = DeviceStatusView.Sampling;
            var results = await Ls20Driver.NewSampleRun(samples, sampleVolume, prime, subSampleComplete, fullSampleComplete);
            DeviceStatus = DeviceStatusView.Idle;
            return results;
        }

        /// <summary>
        /// Detaches RunComplete from the replaced run so its completion no longer triggers
        /// follow-up steps; the new run takes the current user sizes, enabled flags and recipe.
        /// </summary>
        public void ResetSampleRun()
        {
            if (LsSampleRunViewModel != null)
            {
                LsSampleRunViewModel.SampleCompleted -= RunComplete;
            }

            LsSampleRunViewModel = new LsSampleRunViewModel(UserDefinedChannelSizes, ChannelsEnabled, recipe);
            LsSampleRunViewModel.SampleCompleted += RunComplete;
        }

        /// <summary>
        /// For models other than LS60, reads the calibration voltages and applies them as user
        /// voltages, which also refreshes the user sizes; an LS60 returns true without contacting
        /// the driver. The demo driver is first reset to test 0.
        /// </summary>
        public async Task<bool> ResetToCalVoltages()
        {
            if (!IsLs60)
            {
                if (Ls20Driver is Ls20DemoDriver demo)
                {
                    demo.TestId = 0;
                }

                var cal = await Ls20Driver.GetCalibrationVoltage();
                return await SetUserVoltages(cal);
            }

            return true;
        }

        /// <summary>
        /// newHeight is in view units. The wait is estimated at 100 ms per view unit of travel: a
        /// driver height of 15000 is 15000 / 300 = 50 view units, so moving to 20 waits 30 × 100 =
        /// 3000 ms. A refused move throws instead of returning false.
        /// </summary>
        public async Task<bool> SetPlatformHeight(int newHeight)
        {
            IsPlatformStationary = false;
            // Computed before the move starts, from the height the driver holds now.
            var delay = Math.Abs((Ls20Driver.PlatformHeight / platformHeightMultiplier) - newHeight) * 100;

            try
            {
                if (!await Ls20Driver.SetPlatformHeight(newHeight * platformHeightMultiplier).ConfigureAwait(true))
                {
                    throw new Exception("Unable to change height.");
                }
            }
            catch
            {
                // A refused move leaves the platform still, so its commands stay enabled; the
                // failure still reaches the caller.
                IsPlatformStationary = true;
                throw;
            }

            // Waits out the estimated travel; CurrentHeight and the stationary flag change only
            // afterwards, so the commands stay disabled while the platform moves.
            await Task.Delay(delay);
            CurrentHeight = newHeight;
            IsPlatformStationary = true;
            return true;
        }

        public async Task<bool> SetTare(double tare)
        {
            return await Ls20Driver.WriteTare(tare);
        }

        /// <summary>
        /// The driver returns the channel sizes that match the voltages; both arrays are stored,
        /// which also refreshes UserSelectedChannelSizes.
        /// </summary>
        public async Task<bool> SetUserVoltages(int[] currentVoltages)
        {
            var nonZeroSizes = await Ls20Driver.SetUserDefinedVoltage(currentVoltages);
            UserDefinedVoltages = currentVoltages;
            UserDefinedChannelSizes = nonZeroSizes;
            return true;
        }

        public Task<bool> StartDevice()
        {
            return Ls20Driver.StartDevice();
        }

        /// <summary>
        /// async void, so a caller can neither await it nor catch its exceptions. Busy covers the
        /// recipe upload, and a failed upload returns the status to Idle. On success the run starts
        /// as "Run A", the name RunComplete checks, and completion is reported later through
        /// RunComplete rather than here.
        /// </summary>
        public async void StartSampling(double containerSize)
        {
            DeviceStatus = DeviceStatusView.Busy;
            // LoadRecipeToInstrument ends with ResetSampleRun, so the run started below is the one
            // built with the uploaded sizes.
            var loaded = await LoadRecipeToInstrument();
            if (loaded)
            {
                DeviceStatus = DeviceStatusView.Sampling;
                LsSampleRunViewModel.StartRun("Run A", containerSize, true);
                // ConfigureAwait(false) lets the rest continue off the UI thread, so the lines
                // below may raise property changes from a thread-pool thread.
                var response = await StartSample().ConfigureAwait(false);
                // A null result is treated as a failed start: the run is cancelled, the status
                // returns to Idle and SampleCompleted reports false.
                if (response == null)
                {
                    //It failed start not completed.

                    LsSampleRunViewModel.CancelSample();

                    DeviceStatus = DeviceStatusView.Idle;
                    SampleCompleted?.Invoke(this, false);
                }
            }
            else
            {
                DeviceStatus = DeviceStatusView.Idle;
            }
        }

        /// <summary>
        /// speed is a percentage of the stirrer's range: with MinStirSpeed 200 and MaxStirSpeed
        /// 1200, 50 sends 200 + 50 × 0.01 × 1000 = 700. StirSpeed keeps the percentage, not the
        /// value sent.
        /// </summary>
        public async Task<bool> Stir(int speed)
        {
            await Ls20Driver.SetStirSpeed(AdjustStirSpeed(speed)).ConfigureAwait(false);
            StirSpeed = speed;
            return true;
        }

        /// <summary>
        /// Cancels, then stops the stirrer and homes the platform in that order, showing Busy until
        /// all three finish.
        /// </summary>
        public async Task<bool> StopSampling()
        {
            await Ls20Driver.CancelSampling();
            DeviceStatus = DeviceStatusView.Busy;
            await Stir(0);
            await SetPlatformHeight(0);
            DeviceStatus = DeviceStatusView.Idle;
            return true;
        }

        public async Task<bool> UnloadSyringe()
        {
            await Ls20Driver.UnloadSyringe();
            return true;
        }

        /// <summary>
        /// Edits a copy of the current array, then sends it to the driver; the new array raises
        /// its change, and arrays shared with the old one, such as CalibrationSizes, stay as they are.
        /// </summary>
        public Task<bool> UpdateUserChannel(int index, double newSize, double d = 0)
        {
            var sizes = UserDefinedChannelSizes.ToArray();
            sizes[index] = newSize;
            // With d above zero, the neighbouring channels are set to newSize × (1 − d) and
            // newSize × (1 + d), rounded to two places; newSize 10 and d 0.1 give 9 and 11. index
            // must then lie between 1 and the last index minus 1.
            if (d > 0)
            {
                sizes[index - 1] = Math.Round(newSize - (newSize * d), 2);
                sizes[index + 1] = Math.Round(newSize + (newSize * d), 2);
            }

            return SetUserSizes(sizes);
        }

        /// <summary>
        /// The driver returns the whole calibration array after the write, and that array replaces
        /// the stored one.
        /// </summary>
        public async Task<int[]> WriteCalibrationChannelVoltage(int index, int newVoltage)
        {
            CalibrationVoltages = await Ls20Driver.WriteCalibrationChannelVoltage(index, newVoltage);
            return CalibrationVoltages;
        }

        public async Task<bool> WriteSyringeSize(int syringeSize)
        {
            // The size must lie between 0 and 65535 to pass through the ushort cast unchanged.
            // SyringeSize is not updated here; GetSyringeSize reads it back.
            await Ls20Driver.WriteSyringeSize((ushort)syringeSize);
            return true;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private int AdjustStirSpeed(int speed)
        {
            var range = MaxStirSpeed - MinStirSpeed;
            // Convert.ToInt16 rounds to the nearest integer, with halves going to even, and throws
            // OverflowException above 32767.
            speed = Convert.ToInt16(MinStirSpeed + (speed * 0.01 * range));
            return speed;
        }

        /// <summary>
        /// async void command handler, so exceptions from SetPlatformHeight do not return to the
        /// command. Values outside the enum return before the stationary flag is cleared.
        /// </summary>
        private async void ChangePlatformHeight(PlatformHeight step)
        {
            int? change = null;
            int? set = null;

            switch (step)
            {
                case PlatformHeight.BigStepUp:
                    change = BigStep;
                    break;
                case PlatformHeight.BigStepDown:
                    change = -BigStep;
                    break;
                case PlatformHeight.LittleStepUp:
                    change = SmallStep;
                    break;
                case PlatformHeight.LittleStepDown:
                    change = -SmallStep;
                    break;
                case PlatformHeight.Home:
                    set = 0;
                    break;
                case PlatformHeight.SetPoint:
                    set = SetPointHeight;
                    break;
                default:
                    return;
            }
            IsPlatformStationary = false;

            if (change != null)
            {
                // A step is applied relative to the height reported by the driver, not to
                // CurrentHeight, in driver units; the sum is converted to view units.
                var current = await Ls20Driver.GetPlatformHeight().ConfigureAwait(true);
                // Integer division truncates: a driver height of 15000 plus 1000 gives 16000 / 300
                // = 53, which SetPlatformHeight sends as 15900, so a step can land short of its
                // nominal size.
                set = (change + current) / platformHeightMultiplier;
            }

            await SetPlatformHeight(set.Value).ConfigureAwait(true);
        }
        private void DriverOnSensorDisconnected(object sender, bool b)
        {
            SensorDisconnected?.Invoke(this, b);
        }

        /// <summary>
        /// Order matters: ModelName must be read before IsLs60 is tested, and the user sizes must
        /// be set before an LS60 reuses them. Most awaits use ConfigureAwait(false), so later
        /// property changes can be raised off the UI thread.
        /// </summary>
        private async Task Init(ILs20Driver driver)
        {
            Ls20Driver = driver;
            var platformHeight = await driver.GetPlatformHeight().ConfigureAwait(false);
            CurrentHeight = platformHeight / platformHeightMultiplier;
            var model = await driver.GetModelName().ConfigureAwait(false);
            ModelName = model;
            var sizes = await driver.GetUserDefinedSizes().ConfigureAwait(false);
            UserDefinedChannelSizes = sizes;

            if (IsLs60)
            {
                // An LS60 reads no separate calibration sizes; the user sizes array is reused by
                // reference.
                CalibrationSizes = UserDefinedChannelSizes;
            }
            else
            {
                CalibrationSizes = await driver.GetCalibrationChannelSizes().ConfigureAwait(false);
            }

            CalibrationVoltages = await driver.GetCalibrationVoltage().ConfigureAwait(false);
            UserDefinedVoltages = await driver.GetUserDefinedVoltage().ConfigureAwait(false);
            ViewVolume = await driver.GetViewVolume();
            FirmwareVersion = await driver.GetFirmwareVersion();
            FlowRate = await driver.GetFlowRate().ConfigureAwait(false);
            FlowUnit = await driver.GetFlowUnit().ConfigureAwait(false);
            LastCalibratedDate = await driver.GetLastCalibratedDate().ConfigureAwait(false);

            // A stored date more than 20 years before now is taken as never calibrated and shown
            // as null; a null date fails the comparison and stays null.
            if (LastCalibratedDate < DateTime.Now.AddYears(-20))
            {
                LastCalibratedDate = null;
            }

            SerialNumber = await driver.GetSerialNumber().ConfigureAwait(false);
            SyringeSize = await driver.GetSyringeSize().ConfigureAwait(false);
            // Subscribed last, so disconnection events reach the view only once setup has
            // succeeded.
            driver.SensorDisconnected += DriverOnSensorDisconnected;
        }

        /// <summary>
        /// noError carries failure forward so that later steps are skipped. Tare comes first. For
        /// models other than LS60, the recipe's eight sizes follow when channel 1 has a size above
        /// 0, and the calibration voltages otherwise. Stirrer and platform come last unless the
        /// recipe ignores platform height.
        /// </summary>
        private async Task<bool> LoadRecipeToInstrument()
        {
            var noError = await Ls20Driver.WriteTare(recipe.Tare);

            if (!IsLs60)
            {
                if (recipe.ParticleSize1 > 0 && noError)
                {
                    double[] sizeOfChannel = {
                                                 recipe.ParticleSize1, recipe.ParticleSize2, recipe.ParticleSize3, recipe.ParticleSize4, recipe.ParticleSize5, recipe.ParticleSize6,
                                                 recipe.ParticleSize7, recipe.ParticleSize8
                                             };
                    noError = await SetUserSizes(sizeOfChannel);
                }
                else if (noError)
                {
                    noError = await ResetToCalVoltages();
                }
            }

            if (!recipe.IgnorePlatformHeight && noError)
            {
                // The stirrer is set before the platform moves; a refused move throws from
                // SetPlatformHeight and ends this method with that exception.
                if (await Stir(recipe.StirrerSpeed) && await SetPlatformHeight(recipe.SetPointHeight))
                {
                }
                else
                {
                    noError = false;
                }
            }

            // Runs whether or not the steps succeeded, so the new run reflects the sizes now on
            // the instrument.
            ResetSampleRun();
            return noError;
        }

        private void RecipeUpdated(object sender, bool b)
        {
            ResetSampleRun();
        }

        /// <summary>
        /// async void handler for the run's SampleCompleted. Stirrer speed and height are captured
        /// first, so Run B can repeat Run A's settings after the platform has been homed.
        /// </summary>
        private async void RunComplete(object sender, bool b)
        {
            var lastStirring = StirSpeed;
            var lastPlatform = CurrentHeight;

            // Without comparison, the view is told first; only then does the stirrer stop and the
            // platform home.
            if (!recipe.CompareRuns)
            {
                DeviceStatus = DeviceStatusView.Idle;
                SampleCompleted?.Invoke(this, b);
                await Stir(0);
                await SetPlatformHeight(0);
            }
            else
            {
                if (LsSampleRunViewModel.RunName == "Run A")
                {
                    await Stir(0);
                    // Homing and the dialog proceed together; Run B starts only after both have
                    // finished.
                    await Task.WhenAll(
                        SetPlatformHeight(0),
                        ConfirmationDialog.Show("Run Complete", "Run A Complete.  \nPlease change the sample and click ok to start Run B", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information));

                    // Run B starts on the same run view model with container size 0 and false;
                    // stirrer and height are restored before sampling begins.
                    LsSampleRunViewModel.StartRun("Run B", 0, false);
                    await Stir(lastStirring);
                    await SetPlatformHeight(lastPlatform);
                    await StartSample();
                }
                else
                {
                    // Second run done: the same finishing steps as without comparison.
                    DeviceStatus = DeviceStatusView.Idle;
                    SampleCompleted?.Invoke(this, b);
                    await Stir(0);
                    await SetPlatformHeight(0);
                }
            }
        }

        /// <summary>
        /// async void command handler; the saved value is the target that PlatformHeight.SetPoint
        /// moves to.
        /// </summary>
        private async void SaveSetPointHeight()
        {
            // Stores the height reported by the driver in view units, as SetPlatformHeight takes it.
            var currentSetPoint = await Ls20Driver.GetPlatformHeight().ConfigureAwait(true);
            SetPointHeight = currentSetPoint / platformHeightMultiplier;
        }

        /// <summary>
        /// The driver returns the voltages for the requested sizes; the caller's array itself
        /// becomes UserDefinedChannelSizes.
        /// </summary>
        private async Task<bool> SetUserSizes(double[] sizes)
        {
            UserDefinedVoltages = await Ls20Driver.SetUserDefinedSizes(sizes);
            UserDefinedChannelSizes = sizes;
            return true;
        }

        /// <summary>
        /// Sizes of the enabled channels in channel order, skipping disabled ones; with only
        /// channels 1 and 3 enabled, the result holds indexes 0 and 2. Needs a loaded recipe and a
        /// size at each enabled channel's index.
        /// </summary>
        private double[] GetSelectedChannels()
        {
            var sizes = new List<double>();
            if (recipe.ParticleEnabled1)
            {
                sizes.Add(UserDefinedChannelSizes[0]);
            }

            if (recipe.ParticleEnabled2)
            {
                sizes.Add(UserDefinedChannelSizes[1]);
            }

            if (recipe.ParticleEnabled3)
            {
                sizes.Add(UserDefinedChannelSizes[2]);
            }

            if (recipe.ParticleEnabled4)
            {
                sizes.Add(UserDefinedChannelSizes[3]);
            }

            if (recipe.ParticleEnabled5)
            {
                sizes.Add(UserDefinedChannelSizes[4]);
            }

            if (recipe.ParticleEnabled6)
            {
                sizes.Add(UserDefinedChannelSizes[5]);
            }

            if (recipe.ParticleEnabled7)
            {
                sizes.Add(UserDefinedChannelSizes[6]);
            }

            if (recipe.ParticleEnabled8)
            {
                sizes.Add(UserDefinedChannelSizes[7]);
            }

            return sizes.ToArray();
        }

        private Task<double[][]> StartSample()
        {
            // The handlers belong to the LsSampleRunViewModel current at call time. Any
            // ResetSampleRun must happen before this call, or results go to the replaced run.
            // The driver calls them on the thread pool; the run fills bound collections, so they
            // run on the UI thread.
            var run = LsSampleRunViewModel;
            var dispatcher = System.Windows.Application.Current.Dispatcher;
            // Dispatcher.Invoke is synchronous, so the driver's thread waits until each handler
            // has finished on the UI thread.
            return Ls20Driver.NewSampleRun(recipe.Samples, recipe.Volume, recipe.Prime,
                (s, e) => dispatcher.Invoke(() => run.ProcessNewSubSample(s, e)),
                (s, e) => dispatcher.Invoke(() => run.ProcessNewFullSample(s, e)));
        }
    }
}
