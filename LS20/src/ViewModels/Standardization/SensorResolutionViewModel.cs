/*
 * Runs a sensor resolution standardization: the user enters a sphere lot, manufacturer, target
 * size and size spread, and StartScanning drives the instrument through repeated sample windows.
 * After Init and a first SetVoltages tune the target channel, each window becomes a record. The
 * first record gates the run on concentration. UpdateVoltages then re-aims the two neighbouring
 * channel thresholds until their count ratios to the centre sit within a tolerance that tightens
 * once. When no further change is needed, CalculateSensorResolution compares the channel spacing
 * with the spheres' spread, and index, range, changeNeeded, WindowSampleSize and CurrentVoltages
 * carry state between these steps.
 */
using LS20.Enums;
using LS20.ExtensionMethods;
using LS20.Models.AuditTrail;
using LS20.Views.Standardization;
using Lorledor.Ui;
using PropertyChanged;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace LS20.ViewModels.Standardization
{
    public class SensorResolutionViewModel : StandardizationTest
    {
        /// <summary>
        /// Target ratio of high-neighbour counts to centre counts; UpdateVoltages interpolates the
        /// channel at index + 1 toward it and checks it within plus or minus range.
        /// </summary>
        private readonly double highTarget = 0.32;
        /// <summary>
        /// Target ratio of low-neighbour counts to centre counts, used the same way for the channel
        /// at index - 1.
        /// </summary>
        private readonly double lowTarget = 1.68;
        /// <summary>
        /// Set by UpdateVoltages when a neighbour ratio is out of tolerance or the tolerance has
        /// just been tightened, and read by CloseEnough to end the sampling loop.
        /// </summary>
        private bool changeNeeded;
        /// <summary>
        /// Target channel chosen from the entered size; the test reads channels index - 1 and index
        /// + 1, which is why UpdateErrorText rejects the first and last channel.
        /// </summary>
        private int index;
        private double? userEnteredTargetParticleSize;
        /// <summary>
        /// Tolerance on both count ratios: it starts at 0.1, and UpdateVoltages narrows it to 0.03
        /// the first time both ratios fall within it; nothing in this class resets it.
        /// </summary>
        private double range = 0.1;
        /// <summary>
        /// Upper bound on sample windows StartScanning takes before ending with
        /// UnableToCalculateResult.
        /// </summary>
        private int testMaxTries = 10;
        private System.Collections.ObjectModel.ObservableCollection<SensorResolutionSampleRecordViewModel>
            testRecords =
                new System.Collections.ObjectModel.ObservableCollection<SensorResolutionSampleRecordViewModel>();

        public string[] StdUnitOptions { get; } = {"µm", "%"};

        public SensorResolutionViewModel(MainWindowViewModel mainWindowViewModel, bool showAdvanceOptions) : base(
            mainWindowViewModel)
        {
            ShowAdvanceOptions = showAdvanceOptions;

            // Mirrors every device status change into DeviceStatus so the can-execute check of
            // StartScanningCommand sees whether the device is idle.
            MainWindowViewModel.Ls20.DeviceStatusChanged +=
                (o, b) => { DeviceStatus = Ls20.DeviceStatus; };
        }

        public double Tare { get; } = 0.2;
        public Ls20ViewModel Ls20 => MainWindowViewModel.Ls20;
        public ICommand ExecuteMechanicalSettingsCommand => MainWindowViewModel.ExecuteMechanicalSettingsCommand;

        /// <summary>
        /// Lot, manufacturer, spread and size must be present, the size must not land on an edge
        /// channel, and no run may be in progress; within this class TestStarted is cleared only
        /// when a sample comes back null.
        /// </summary>
        public bool CanStartTest => string.IsNullOrWhiteSpace(UserEnteredLot) == false &&
                                         string.IsNullOrWhiteSpace(UserEnteredManufacturer) == false &&
                                         UserEnteredStandardDeviation != null && (UserEnteredTargetParticleSize != null &&
                                                                                  string.IsNullOrEmpty(
                                                                                      UserEnteredErrorText)) &&
                                         TestStarted == false;

        public double ConcentrationCounts { get; set; }
        public TestResults ConcentrationTest { get; set; }
        /// <summary>
        /// First-window centre counts divided by WindowSampleSize must lie in the inclusive band
        /// 1000 to 10000 for the concentration check to pass.
        /// </summary>
        public double ConcentrationTestThresholdHigh => 10000;
        public double ConcentrationTestThresholdLow => 1000;

        public double[] CurrentChannelSizes { get; set; }

        public int[] CurrentVoltages { get; set; }
        public Ls20ViewModel.DeviceStatusView DeviceStatus { get; set; }
        public override string FileMarker => "_SR";
        public override object[] LogObjects => new object[] {Ls20.SerialNumber, TestResult};
        public override AuditTrailMessage LogType => AuditTrailMessage.StandardizationSensorResolutionTestPerformed;

        public int MaxTries
        {
            get => testMaxTries;
            set
            {
                if (testMaxTries == value) return;
                testMaxTries = value;
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<SensorResolutionSampleRecordViewModel> Records
        {
            get => testRecords;
            set
            {
                if (Equals(testRecords, value)) return;
                testRecords = value;
            }
        }

        public double ResolutionCriteria => 0.1;
        public double SensorResolution { get; set; }
        public TestResults SensorResolutionTestResults { get; set; }
        public bool ShowAdvanceOptions { get; set; }
        /// <summary>
        /// A new RelayCommand is built on every read; it can execute only when CanStartTest holds
        /// and the mirrored device status is Idle.
        /// </summary>
        public ICommand StartScanningCommand => new RelayCommand(StartScanning, () => CanStartTest && DeviceStatus == Ls20ViewModel.DeviceStatusView.Idle);

        public double TargetParticleSize { get; set; }
        public override string TestName => (string) System.Windows.Application.Current.TryFindResource("StandardizationSensorResolutionTitle");

        /// <summary>
        /// Any concentration outcome other than Passed is reported as the overall result; only a
        /// passed concentration exposes SensorResolutionTestResults.
        /// </summary>
        public override TestResults TestResult =>
            ConcentrationTest == TestResults.Passed ? SensorResolutionTestResults : ConcentrationTest;

        public bool TestStarted { get; set; }
        public string UserEnteredErrorText { get; set; }
        public DateTime? UserEnteredExpiration { get; set; }
        public string UserEnteredLot { get; set; }
        public string UserEnteredManufacturer { get; set; }
        public double? UserEnteredStandardDeviation { get; set; }
        public string UserEnteredStdUnits { get; set; } = "µm";

        public double? UserEnteredTargetParticleSize
        {
            get => userEnteredTargetParticleSize;
            set
            {
                // Repeated values are ignored. A non-null value picks the channel index from the
                // calibration sizes, takes TargetParticleSize from the user-defined channel at
                // that index and revalidates it; null keeps the previous index, size and error
                // text.
                if (userEnteredTargetParticleSize.Equals(value)) return;

                if (value != null)
                {
                    index = Ls20.CalibrationSizes.ClosestTo(value.Value);
                    TargetParticleSize = Ls20.UserDefinedChannelSizes[index];
                    UpdateErrorText();
                }

                userEnteredTargetParticleSize = value;
            }
        }

        public int WindowSampleSize { get; set; } = 1;

        /// <summary>
        /// Evaluates at x the straight line through the two points as slope times x plus intercept.
        /// Example: points (2.0, 1000) and (1.0, 1200) give slope -200 and intercept 1400, so x =
        /// 1.68 yields 1064.
        /// </summary>
        public static double GetY(
            double point1X, double point1Y,
            double point2X, double point2Y,
            double x)
        {
            return x * ((point2Y - point1Y) / (point2X - point1X)) + (point1Y -
                                                                      ((point2Y - point1Y) /
                                                                       (point2X - point1X)) * point1X);
        }

        /// <summary>
        /// Prepares the device before tuning: demo mode argument 0, calibration voltages restored,
        /// tare set to Tare, and CurrentVoltages captured from the user-defined voltages. Always
        /// returns true.
        /// </summary>
        public async Task<bool> Init()
        {
            Ls20.InitDemoMode(0);
            await Ls20.ResetToCalVoltages();
            await Ls20.SetTare(Tare);
            CurrentVoltages = Ls20.UserDefinedVoltages;
            return true;
        }

        private void CalculateSensorResolution()
        {
            // Only the latest record is used, which is the one that satisfied CloseEnough.
            var lastRecord = Records[Records.Count - 1];
            double stdDevSpheres = 0;

            if (UserEnteredStandardDeviation != null && UserEnteredTargetParticleSize != null)
            {
                // The entered spread is either a percentage of the entered size or an absolute
                // value: 5 % of 10 µm gives 0.5, while a µm entry is used as is. Without both
                // values the spread stays 0.
                stdDevSpheres = UserEnteredStdUnits.Contains("%")
                  ? UserEnteredTargetParticleSize.Value * UserEnteredStandardDeviation.Value / 100
                  : UserEnteredStandardDeviation.Value;
            }

            // The divisor is TargetParticleSize, the channel size, not the entered size; a result
            // at or below ResolutionCriteria of 0.1 passes.
            SensorResolution = lastRecord.CalculateSensorResolution(stdDevSpheres, TargetParticleSize);

            SensorResolutionTestResults =
                SensorResolution <= ResolutionCriteria ? TestResults.Passed : TestResults.Failed;
        }

        /// <summary>
        /// True when the last UpdateVoltages call left both ratios within tolerance without forcing
        /// another sample.
        /// </summary>
        private bool CloseEnough()
        {
            return changeNeeded == false;
        }

        /// <summary>
        /// The first call sets the target channel on the device from the entered size, refreshes
        /// voltages and channel sizes, and re-reads TargetParticleSize from the updated channel;
        /// with no entered size it does nothing. Later calls push the in-place edited
        /// CurrentVoltages and re-read channel sizes. Returns true in both paths.
        /// </summary>
        private async Task<bool> SetVoltages(bool firstTime = true)
        {
            if (firstTime)
            {
                if (UserEnteredTargetParticleSize != null)
                {
                    await Ls20.UpdateUserChannel(index, UserEnteredTargetParticleSize.Value, 0.1);
                    CurrentVoltages = Ls20.UserDefinedVoltages;
                    CurrentChannelSizes = Ls20.UserDefinedChannelSizes;
                    TargetParticleSize = CurrentChannelSizes[index];
                    await Ls20.SetUserVoltages(CurrentVoltages);
                }
            }
            else
            {
                await Ls20.SetUserVoltages(CurrentVoltages);
                CurrentChannelSizes = Ls20.UserDefinedChannelSizes;
            }

            return true;
        }

        /// <summary>
        /// Runs the whole test as async void from the command. Init and the first SetVoltages must
        /// come before sampling so CurrentVoltages, CurrentChannelSizes and TargetParticleSize are
        /// set before records are built.
        /// </summary>
        private async void StartScanning()
        {
            MainWindowViewModel.Sampling = true;
            Ls20.DeviceStatus = Ls20ViewModel.DeviceStatusView.Sampling;
            TestStarted = true;

            await Init();
            await SetVoltages();

            for (var i = 0; i < MaxTries; i++)
            {
                var data = await TakeWindowSample(i);

                if (data == null)
                {
                    // A missing sample returns at once, skipping the result defaulting below; the
                    // status is reset so the test can be started again.
                    TestStarted = false;
                    Ls20.DeviceStatus = Ls20ViewModel.DeviceStatusView.Idle;
                    MainWindowViewModel.Sampling = false;
                    return;
                }

                // The record copies the voltage and size arrays, so later in-place edits of
                // CurrentVoltages do not alter earlier records; SampleNumber counts from 1.
                Records.Add(new SensorResolutionSampleRecordViewModel(data,
                                                                       CurrentVoltages,
                                                                       CurrentChannelSizes,
                                                                       index,
                                                                       Records.Count + 1));

                // Only the first window checks concentration: 4,500 centre counts in one window
                // passes, while 900 fails and ends the loop with no resolution result.
                if (Records.Count == 1)
                {
                    ConcentrationCounts = Records[Records.Count - 1].CenterCounts / WindowSampleSize;

                    if (ConcentrationCounts >= ConcentrationTestThresholdLow &&
                         ConcentrationCounts <= ConcentrationTestThresholdHigh)
                    {
                        ConcentrationTest = TestResults.Passed;
                    }
                    else
                    {
                        ConcentrationTest = TestResults.Failed;
                        break;
                    }
                }
                else
                {
                    // Later windows fail the concentration check when the low neighbour collected
                    // fewer than 10 counts, leaving ConcentrationCounts at 0.
                    if (Records[Records.Count - 1].LowCounts < 10)
                    {
                        ConcentrationCounts = 0;
                        ConcentrationTest = TestResults.Failed;
                        break;
                    }
                }

                // A false return from the voltage update marks the resolution as failed.
                if (await UpdateVoltages() == false)
                {
                    SensorResolutionTestResults = TestResults.Failed;
                    break;
                }

                // A resolution is computed only after a window whose ratios stay within the
                // tightened 0.03 tolerance, because the first in-tolerance pass at 0.1 forces
                // another sample.
                if (CloseEnough())
                {
                    CalculateSensorResolution();
                    break;
                }
            }

            // Leaving the loop without a result, either by using up MaxTries or through a
            // concentration break, reports UnableToCalculateResult; after a concentration break,
            // TestResult still shows the concentration failure.
            if (SensorResolutionTestResults == TestResults.None)
            {
                SensorResolutionTestResults = TestResults.UnableToCalculateResult;
            }

            // Reporting is enabled whatever the outcome, including failed and incomplete runs.
            CanRunReport = true;
            Ls20.DeviceStatus = Ls20ViewModel.DeviceStatusView.Idle;
            MainWindowViewModel.Sampling = false;
        }

        /// <summary>
        /// Takes one run of WindowSampleSize windows, passing 2 as the third argument only for the
        /// first sample, and returns the first row of the result, or null when the run returns
        /// null.
        /// </summary>
        private async Task<double[]> TakeWindowSample(int sampleNumber)
        {
            Ls20.InitDemoMode(1);
            var sample = await Ls20.NewSampleRun(1,
                                                  WindowSampleSize,
                                                  sampleNumber == 0 ? 2 : 0,
                                                  null,
                                                  null);
            return sample?[0];
        }

        private void UpdateErrorText()
        {
            var errorText = string.Empty;

            // Edge channels are rejected because the test needs a channel on each side of the
            // target; the upper bound comes from CalibrationVoltages.Length.
            if (index == 0 || index == Ls20.CalibrationVoltages.Length - 1)
            {
                errorText += "Invalid Channel.";
            }

            UserEnteredErrorText = errorText;
        }

        private async Task<bool> UpdateVoltages()
        {
            var lastRecord = Records[Records.Count - 1];
            changeNeeded = false;

            // New low-neighbour voltage: the line through (LowPercent, LowVoltage) and (1.0,
            // CenterVoltage) evaluated at ratio 1.68, truncated to int and floored at 0;
            // LowPercent 2.0 at 1000 with centre 1200 gives 1064.
            CurrentVoltages[index - 1] = Math.Max((int)GetY(
                                                                  lastRecord.LowPercent,
                                                                  lastRecord.LowVoltage,
                                                                  1.0,
                                                                  lastRecord.CenterVoltage,
                                                                  lowTarget),
                                                   0);

            // Voltages are written into CurrentVoltages on every call, but they reach the device
            // only when a ratio is out of tolerance.
            if (lastRecord.LowPercent > lowTarget + range || lastRecord.LowPercent < lowTarget - range)
            {
                changeNeeded = true;
            }

            // Same interpolation for the high neighbour toward ratio 0.32, capped at 9000.
            CurrentVoltages[index + 1] = Math.Min((int)GetY(
                                                                  lastRecord.HighPercent,
                                                                  lastRecord.HighVoltage,
                                                                  1.0,
                                                                  lastRecord.CenterVoltage,
                                                                  highTarget),
                                                   9000);

            if (lastRecord.HighPercent > highTarget + range || lastRecord.HighPercent < highTarget - range)
            {
                changeNeeded = true;
            }

            if (changeNeeded)
            {
                return await SetVoltages(false);
            }

            // The first time both ratios are within 0.1, this branch tightens the tolerance to
            // 0.03 and sizes the next run for about 10,000 centre counts. It then re-evaluates
            // against the new tolerance and sets changeNeeded, so StartScanning samples once more.
            if (Math.Abs(range - 0.1) < 0.001)
            {
                range = 0.03;

                //target 10k counts on channel of interest during next sample
                var currentAvgCounts = Records.Average(x => x.CenterCounts);
                // An average of 2,500 centre counts gives ceil(4.0) = 4 windows; 3,000 gives
                // ceil(3.33) = 4.
                WindowSampleSize = (int)Math.Ceiling(10000 / currentAvgCounts);

                if (changeNeeded == false)
                {
                    // The nested call recomputes from the same record with range 0.03 and pushes
                    // voltages to the device if that tolerance is missed.
                    await UpdateVoltages();
                }

                changeNeeded = true;
            }

            return true;
        }

        /// <summary>
        /// Snapshot of one sample window around the target channel; the Fody attribute weaves
        /// change notification into its properties. The Percent properties are neighbour counts
        /// divided by centre counts, not percentages.
        /// </summary>
        [AddINotifyPropertyChangedInterface]
        public class SensorResolutionSampleRecordViewModel : INotifyPropertyChanged
        {
            public SensorResolutionSampleRecordViewModel(double[] data,
                                                          int[] currentVoltages,
                                                          double[] channelSizes,
                                                          int targetChannel,
                                                          int sampleNumber)
            {
                TargetChannel = targetChannel;
                SampleNumber = sampleNumber;

                Data = new double[data.Length];
                data.CopyTo(Data, 0);

                CurrentVoltages = new int[currentVoltages.Length];
                currentVoltages.CopyTo(CurrentVoltages, 0);

                ChannelSizes = new double[channelSizes.Length];
                channelSizes.CopyTo(ChannelSizes, 0);

                Timestamp = DateTime.Now;
            }

            public event PropertyChangedEventHandler PropertyChanged;

            public double[] ChannelSizes { get; set; }
            public int[] CurrentVoltages { get; set; }
            public double[] Data { get; set; }

            public double CenterCounts => Data[TargetChannel];
            public double CenterSize => ChannelSizes[TargetChannel];
            public int CenterVoltage => CurrentVoltages[TargetChannel];

            public double HighCounts => Data[TargetChannel + 1];
            public double HighPercent => HighCounts / CenterCounts;
            public double HighSize => ChannelSizes[TargetChannel + 1];
            public int HighVoltage => CurrentVoltages[TargetChannel + 1];

            public double LowCounts => Data[TargetChannel - 1];
            public double LowPercent => LowCounts / CenterCounts;
            public double LowSize => ChannelSizes[TargetChannel - 1];
            public int LowVoltage => CurrentVoltages[TargetChannel - 1];

            public int SampleNumber { get; }
            public int TargetChannel { get; set; }
            public DateTime Timestamp { get; }

            /// <summary>
            /// Removes the spheres' own spread from the channel spacing in quadrature and scales by
            /// the diameter: sizes 9.4, 10 and 10.5 give a spacing of 0.6, and with a sphere spread
            /// of 0.5, sqrt(|0.36 - 0.25|) / 10 ≈ 0.033. Abs keeps the root real when the sphere
            /// spread exceeds the spacing.
            /// </summary>
            public double CalculateSensorResolution(double stdDevSpheres, double diameterSpheres)
            {
                var varianceSample = Math.Pow(CalculateStdDev(), 2);
                var varianceSpheres = Math.Pow(stdDevSpheres, 2);

                return Math.Sqrt(Math.Abs(varianceSample - varianceSpheres)) / diameterSpheres;
            }

            /// <summary>
            /// The wider of the two gaps between the centre size and its neighbours serves as the
            /// sample spread: 9.4, 10 and 10.5 give max(0.6, 0.5) = 0.6.
            /// </summary>
            private double CalculateStdDev()
            {
                var numeratorLow = CenterSize - LowSize;

                var numeratorHigh = HighSize - CenterSize;

                return Math.Max(numeratorLow, numeratorHigh);
            }
        }
    }
}
