/*
 * Runs a channel-voltage search on the device and can write the found voltage back as calibration.
 * The user's target size picks a channel index, and that channel's voltage is adjusted until
 * counts split evenly between the buckets just below and just above it. StartScanning drives the
 * loop: SetVoltages sets a centre voltage and its two neighbours, TakeWindowSample counts, a
 * record is stored, and GetNewCenter chooses the next centre. The first sample also gates a
 * concentration check. A passing result enables WriteConfig, which writes ObservedVoltage for the
 * same index and can run once.
 */
using LS20.Enums;
using LS20.ExtensionMethods;
using LS20.Models.AuditTrail;
using LS20.Views.MainWindow;
using LS20Driver.Math;
using Lorledor.Ui;
using PropertyChanged;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Application = System.Windows.Application;

namespace LS20.ViewModels.Standardization
{
    /// <summary>
    /// Search state (index, CurrentVoltages, limits, records) is shared by the scan methods and
    /// only makes sense in the order StartScanning calls them.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class MovingWindowTestViewModel : StandardizationTest
    {
        /// <summary>
        /// The default of userEnteredStdUnit matches the first entry here.
        /// </summary>
        public string[] StdUnitOptions { get; } = new string[] { "µm", "%" };

        public double Tare { get; } = 0.200;
        private string userEnteredStdUnit = "µm";

        public MovingWindowTestViewModel(MainWindowViewModel mainWindowViewModel, bool showAdvanceOptions) :
           base(mainWindowViewModel)
        {
            ShowAdvanceOptions = showAdvanceOptions;
            // Keeps DeviceStatus in step with the device so StartScanningCommand can re-check
            // whether the device is Idle.
            MainWindowViewModel.Ls20.DeviceStatusChanged += (_, b) =>
            {
                DeviceStatus = Ls20.DeviceStatus;
            };
        }

        public Ls20ViewModel Ls20 => MainWindowViewModel.Ls20;
        public ICommand ExecuteMechanicalSettingsCommand => MainWindowViewModel.ExecuteMechanicalSettingsCommand;

        public event EventHandler<bool> CalibrationUpdated;

        /// <summary>
        /// Lot, manufacturer, standard deviation and target size must all be filled, the channel
        /// must be valid (UpdateErrorText leaves empty text), and a test may not already have run.
        /// </summary>
        public bool CanStartTest => !string.IsNullOrWhiteSpace(UserEnteredLot) &&
                                    !string.IsNullOrWhiteSpace(UserEnteredManufacturer) && UserEnteredStandardDeviation != null &&
                                    UserEnteredTargetParticleSize != null && string.IsNullOrEmpty(UserEnteredErrorText) && !TestStarted;

        /// <summary>
        /// Becomes false once WriteConfig has run, whatever that run showed, so only one write is
        /// possible per test.
        /// </summary>
        public bool CanWriteConfig => MovingWindowResult == TestResults.Passed && !ConfigWrote;

        public double ConcentrationCounts { get; set; }
        public TestResults ConcentrationTest { get; set; } = TestResults.NotTested;
        /// <summary>
        /// Low-channel counts divided by WindowSampleSize must fall inside 1000..5000 on the first
        /// sample, or the test stops as Failed.
        /// </summary>
        public double ConcentrationTestThresholdHigh => 5000;
        public double ConcentrationTestThresholdLow => 1000;

        public bool ConfigWrote { get; set; }

        public double[] CurrentChannelSizes
        {
            get => currentChannelSizes;
            set
            {
                if (Equals(currentChannelSizes, value)) return;
                currentChannelSizes = value;
            }
        }

        public int[] CurrentVoltages
        {
            get => currentVoltages;
            set
            {
                if (Equals(currentVoltages, value)) return;
                currentVoltages = value;
            }
        }

        public Ls20ViewModel.DeviceStatusView DeviceStatus
        {
            get => deviceStatus;
            set
            {
                if (deviceStatus == value) return;
                deviceStatus = value;
            }
        }

        /// <summary>
        /// Relative limit: an observed 10.5 against a target of 10 gives 0.05, which is within 0.1.
        /// </summary>
        public double ExpectedParticleSizeError => 0.1;

        public int ExpectedVoltage { get; set; }

        public override string FileMarker => "_MW";

        public override object[] LogObjects => new object[] { Ls20.SerialNumber, TestResult };
        public override AuditTrailMessage LogType => AuditTrailMessage.StandardizationMovingWindowTestPerformed;
        public int LowerLimit { get; set; }
        public int MaxTries => 10;
        public TestResults MovingWindowResult { get; set; } = TestResults.NotTested;

        public double ObservedParticleSizeError { get; private set; }
        public double ObservedSize { get; private set; }
        public int ObservedVoltage { get; private set; }

        public ObservableCollection<MovingWindowSampleRecordViewModel> Records { get; set; } =
            new ObservableCollection<MovingWindowSampleRecordViewModel>();

        public bool ShowAdvanceOptions { get; }

        public ICommand StartScanningCommand =>
            new RelayCommand(StartScanning, () => CanStartTest && DeviceStatus == Ls20ViewModel.DeviceStatusView.Idle);

        /// <summary>
        /// One-based channel number shown to the user; index 5 is shown as 6.
        /// </summary>
        public double TargetChannelNumber => index + 1;

        public double TargetParticleSize { get; set; }

        public override string TestName => (string)Application.Current.TryFindResource("StandardizationMovingWindowTitle");

        /// <summary>
        /// A failed or untested concentration check takes priority. Only after it passes does the
        /// window search decide the reported result.
        /// </summary>
        public override TestResults TestResult => ConcentrationTest == TestResults.Passed ? MovingWindowResult : ConcentrationTest;

        public bool TestStarted { get; private set; }

        public int UpperLimit { get; set; }

        public string UserEnteredErrorText { get; set; }

        public DateTime? UserEnteredExpiration { get; set; }

        public string UserEnteredLot { get; set; }

        public string UserEnteredManufacturer { get; set; }

        public double? UserEnteredStandardDeviation { get; set; }

        public string UserEnteredStdUnits
        {
            get => userEnteredStdUnit;
            set
            {
                if (string.Equals(userEnteredStdUnit, value, StringComparison.Ordinal)) return;
                userEnteredStdUnit = value;
            }
        }

        private double? userEnteredTargetParticleSize;

        public double? UserEnteredTargetParticleSize
        {
            get => userEnteredTargetParticleSize;
            set
            {
                if (Equals(userEnteredTargetParticleSize, value)) return;
                // A null value leaves index and TargetParticleSize as they were; the stored null
                // alone keeps CanStartTest false.
                if (!userEnteredTargetParticleSize.Equals(value))
                {
                    if (value.HasValue)
                    {
                        // The channel is picked by the closest calibration size, but the displayed
                        // target comes from the user-defined sizes at that same index.
                        index = Ls20.CalibrationSizes.ClosestTo(value.Value);
                        TargetParticleSize = Ls20.UserDefinedChannelSizes[index];
                        // Must run after index is updated, since it checks the new index.
                        UpdateErrorText();
                    }
                    userEnteredTargetParticleSize = value;
                }
            }
        }
        /// <summary>
        /// Each get builds a new command whose CanExecute reads CanWriteConfig.
        /// </summary>
        public ICommand WriteNewCalibrationCommand => new RelayCommand(async () => await WriteConfig(), () => CanWriteConfig);
        public int WindowSampleSize { get; } = 2;
        /// <summary>
        /// Multiplier for the first correction: a signed error of 0.2 moves the centre down by 100.
        /// </summary>
        private readonly int stepSize = 500;
        /// <summary>
        /// Target channel index, set when the target size is entered. SetVoltages, the records and
        /// WriteConfig all use it, together with the channels at index-1 and index+1.
        /// </summary>
        private int index;
        private double[] currentChannelSizes;
        private int[] currentVoltages;
        private Ls20ViewModel.DeviceStatusView deviceStatus;
        /// <summary>
        /// Stop threshold on the record's PercentError, shared by CloseEnough and GetNewCenter.
        /// </summary>
        private double PercentToStop => 0.1;

        /// <summary>
        /// Restores calibration voltages and tare. It is called before the scan and again after it,
        /// so the device ends in its calibration state, and it reloads CurrentVoltages from the
        /// device.
        /// </summary>
        public async Task<bool> Init()
        {
            Ls20.InitDemoMode();
            await Ls20.ResetToCalVoltages();
            await Ls20.SetTare(Tare);
            CurrentVoltages = Ls20.UserDefinedVoltages;
            return true;
        }

        /// <summary>
        /// Estimates the voltage where the signed error crosses zero from two samples on opposite
        /// sides. Errors are passed as the input axis and voltages as the values, then read at
        /// zero. For example, 1000 V at +0.2 and 1100 V at -0.1 give a straight-line zero near
        /// 1066.67, which is truncated to 1066.
        /// </summary>
        private int CalcCrossOver(MovingWindowSampleRecordViewModel result, MovingWindowSampleRecordViewModel previousResult)
        {
            var x = new double[] { result.CenterVoltage, previousResult.CenterVoltage };
            var y = new[] { result.PercentErrorWithDirection, previousResult.PercentErrorWithDirection };

            // The points are reordered so the errors ascend before interpolating.
            if (result.PercentErrorWithDirection > previousResult.PercentErrorWithDirection)
            {
                x = new double[] { previousResult.CenterVoltage, result.CenterVoltage };
                y = new[] { previousResult.PercentErrorWithDirection, result.PercentErrorWithDirection };
            }


            var interpolation = new LinearInterpolation(y, x);



            var num = interpolation.Interpolate(0, 2);

            return (int)num;
        }

        /// <summary>
        /// Strictly below 0.1; a record at exactly 0.1 does not stop the loop.
        /// </summary>
        private bool CloseEnough()
        {
            if (Records.Last().PercentError < PercentToStop) return true;
            return false;
        }

        /// <summary>
        /// Has no side effects. It is computed before the concentration and stop checks but is used
        /// only if both let the loop continue.
        /// </summary>
        private int GetNewCenter()
        {

            var result = Records.Last();

            // The latest earlier sample on the other side of the crossover. While none exists, a
            // proportional step is used instead of interpolation.
            var previousResult = Records.LastOrDefault(x => x.AboveCrossOver != result.AboveCrossOver);

            var midpoint = CurrentVoltages[index];
            if (result.PercentError > PercentToStop)
            {
                // Example: centre 2000, signed error +0.2 and no opposite-side sample gives 2000 -
                // (int)(500 * 0.2) = 1900.
                midpoint = previousResult == null ?
                    midpoint - (int)(stepSize * result.PercentErrorWithDirection) :
                    CalcCrossOver(result, previousResult);
            }
            else
            {
                midpoint = result.CenterVoltage;
            }

            return midpoint;
        }

        /// <summary>
        /// With no argument it sets up the target channel and the search limits; with a midpoint it
        /// moves the centre. Either way the neighbours are rebuilt and the observed size is
        /// recomputed.
        /// </summary>
        private async Task<bool> SetVoltages(int newMidPoint = -1)
        {
            if (newMidPoint != -1)
            {
                // Out-of-range centres are rejected before any voltage is changed or sent.
                if (newMidPoint < LowerLimit || newMidPoint > UpperLimit) return false;

                // Changes the array in place; this is why records copy their arrays.
                CurrentVoltages[index] = newMidPoint;
                ObservedVoltage = newMidPoint;
            }
            else
            {
                if (UserEnteredTargetParticleSize != null)
                {
                    await Ls20.UpdateUserChannel(index, UserEnteredTargetParticleSize.Value);
                    CurrentVoltages = Ls20.UserDefinedVoltages;
                    CurrentChannelSizes = Ls20.UserDefinedChannelSizes;
                    // The limits are fixed from the starting centre: 2000 gives 1280..2880. Later
                    // centres are always checked against that first voltage.
                    LowerLimit = (int)(CurrentVoltages[index] * 0.64);
                    UpperLimit = (int)(CurrentVoltages[index] * 1.44);
                    ExpectedVoltage = CurrentVoltages[index];
                    TargetParticleSize = CurrentChannelSizes[index];
                    ObservedVoltage = CurrentVoltages[index];
                }
            }

            // The neighbours track each new centre at 0.64x and 1.44x, so the two buckets stay
            // around the centre. These index-1 and index+1 writes are why the first and last
            // channels are refused.
            CurrentVoltages[index - 1] = (int)(CurrentVoltages[index] * 0.64);
            CurrentVoltages[index + 1] = (int)(CurrentVoltages[index] * 1.44);

            await Ls20.SetUserVoltages(CurrentVoltages);
            CurrentChannelSizes = Ls20.UserDefinedChannelSizes;
            ObservedSize = CurrentChannelSizes[index];
            // Signed relative error of the size reported for the centre voltage: 10.5 against a
            // target of 10 gives +0.05.
            ObservedParticleSizeError = (ObservedSize - TargetParticleSize) / TargetParticleSize;



            return true;

        }

        /// <summary>
        /// Runs at most MaxTries samples. It stops early on a concentration failure, on a
        /// close-enough split, or on a centre outside the limits.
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

                var result = await TakeWindowSample();
                // The record copies voltages and sizes as they were at this sample. Records.Count
                // + 1 numbers samples from 1.
                Records.Add(new MovingWindowSampleRecordViewModel(result, CurrentVoltages, CurrentChannelSizes, index, Records.Count + 1));




                var newMidPoint = GetNewCenter();

                if (Records.Count == 1)
                {
                    // Example: LowCounts 4000 divided by 2 gives 2000, which passes. A failure
                    // breaks before MovingWindowResult is set, so it is later marked
                    // UnableToCalculateResult, while TestResult still reports Failed.
                    ConcentrationCounts = Records.Last().LowCounts / WindowSampleSize;
                    if (ConcentrationCounts < ConcentrationTestThresholdLow ||
                        ConcentrationCounts > ConcentrationTestThresholdHigh)
                    {
                        ConcentrationTest = TestResults.Failed;
                        break;
                    }

                    ConcentrationTest = TestResults.Passed;
                }

                if (CloseEnough())
                {
                    // The split being even ends the search; the pass/fail verdict comes from how
                    // far the centre's size is from the target.
                    MovingWindowResult = Math.Abs(ObservedParticleSizeError) > ExpectedParticleSizeError ? TestResults.Failed : TestResults.Passed;
                    break;
                }

                if (!await SetVoltages(newMidPoint))
                {
                    MovingWindowResult = TestResults.UnableToCalculateResult;
                    break;
                }
            }
            // Covers running out of tries and the concentration break.
            if(MovingWindowResult == TestResults.NotTested)
            {
                MovingWindowResult = TestResults.UnableToCalculateResult;
            }
            
            await Init();
            CanRunReport = true;
            Ls20.DeviceStatus = Ls20ViewModel.DeviceStatusView.Idle;
            MainWindowViewModel.Sampling = false;
        }

        private async Task<double[]> TakeWindowSample()
        {

            // Voltages are sent again before every run; one run of WindowSampleSize is made and
            // only its first row is returned.
            Ls20.InitDemoMode(2);
            await Ls20.SetUserVoltages(CurrentVoltages);

            var buffer = await Ls20.NewSampleRun(1, WindowSampleSize);
            return buffer[0];
        }

        private void UpdateErrorText()
        {
            var errorText = string.Empty;
            // Rejects the edge channels because the search needs a channel on each side.
            if (index == 0 || index == Ls20.CalibrationVoltages.Length - 1)
            {
                errorText += "Invalid Channel.";
            }


            UserEnteredErrorText = errorText;
        }

        /// <summary>
        /// Writes only when the target lies within 0.001 of a calibration size; otherwise an error
        /// dialog is shown. ConfigWrote is set in both cases.
        /// </summary>
        private async Task WriteConfig()
        {
            var closestValidSizeIndex = Ls20.CalibrationSizes.ClosestTo(TargetParticleSize);

            if (Math.Abs(TargetParticleSize - Ls20.CalibrationSizes[closestValidSizeIndex]) > 0.001)
            {
                await ConfirmationDialog.Show("Invalid Channel Size", string.Format((string)Application.Current.TryFindResource("MovingWindowTestWriteConfigErrorMessage"), TargetParticleSize),
                 MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Stores the centre voltage found by the search for the target channel.
                await Ls20.WriteCalibrationChannelVoltage(index, ObservedVoltage);
                await ConfirmationDialog.Show("Calibration Updated", string.Format((string)Application.Current.TryFindResource("MovingWindowTestWriteConfigSuccessful"), TargetChannelNumber, TargetParticleSize, ExpectedVoltage, ObservedVoltage), MessageBoxButtons.OK, MessageBoxIcon.Information);
                CalibrationUpdated?.Invoke(this, true);
            }
            ConfigWrote = true;

        }

        /// <summary>
        /// Snapshot of one sample. Bucket counts are differences of adjacent channel counts, for
        /// example LowBucketCounts is LowCounts minus CenterCounts.
        /// </summary>
        [AddINotifyPropertyChangedInterface]
        public class MovingWindowSampleRecordViewModel
        {
            public MovingWindowSampleRecordViewModel() { }
            /// <summary>
            /// Each array is copied, so later in-place voltage changes do not alter stored samples.
            /// </summary>
            public MovingWindowSampleRecordViewModel(double[] data, int[] currentVoltages, double[] channelSizes, int targetChannel, int sampleNumber)
            {
                TargetChannel = targetChannel;
                SampleNumber = sampleNumber;

                Data = new double[data.Length];
                data.CopyTo(Data, 0);

                CurrentVoltages = new int[currentVoltages.Length];
                currentVoltages.CopyTo(CurrentVoltages, 0);

                ChannelSizes = new double[channelSizes.Length];
                channelSizes.CopyTo(ChannelSizes, 0);
            }

            /// <summary>
            /// True when the lower bucket holds fewer counts than the upper one;
            /// PercentErrorWithDirection is negative in that case.
            /// </summary>
            public bool AboveCrossOver => P1P2Ratio < 1;
            public double CenterCounts => Data[TargetChannel];
            public double CenterSize => ChannelSizes[TargetChannel];
            public int CenterVoltage => CurrentVoltages[TargetChannel];
            public double[] ChannelSizes { get; set; }

            public int[] CurrentVoltages { get; set; }
            public double[] Data { get; set; }
            public double HighBucketCounts => CenterCounts - HighCounts;
            /// <summary>
            /// The two percentages always sum to 1 when their bucket counts are not both zero.
            /// </summary>
            public double HighBucketPercent => HighBucketCounts / (HighBucketCounts + LowBucketCounts);
            public double HighCounts => Data[TargetChannel + 1];
            public double HighSize => ChannelSizes[TargetChannel + 1];
            public int HighVoltage => CurrentVoltages[TargetChannel + 1];
            public double LowBucketCounts => LowCounts - CenterCounts;
            public double LowBucketPercent => LowBucketCounts / (HighBucketCounts + LowBucketCounts);
            public double LowCounts => Data[TargetChannel - 1];
            public double LowSize => ChannelSizes[TargetChannel - 1];
            public int LowVoltage => CurrentVoltages[TargetChannel - 1];
            public double P1P2Ratio => LowBucketCounts / HighBucketCounts;

            /// <summary>
            /// Both terms are equal, so this is twice the distance from an even split: 600 and 400
            /// give 0.1 + 0.1 = 0.2.
            /// </summary>
            public double PercentError
            {
                get
                {
                    var low = Math.Abs(0.5 - LowBucketPercent);
                    var high = Math.Abs(0.5 - HighBucketPercent);

                    return low + high;


                }
            }

            /// <summary>
            /// Example: 600 and 400 give a ratio of 1.5, so the result stays +0.2. Reversed
            /// buckets, 400 and 600, give -0.2.
            /// </summary>
            public double PercentErrorWithDirection
            {
                get
                {
                    var val = PercentError;
                    if (P1P2Ratio < 1) val = -val;
                    return val;
                }
            }

            public int SampleNumber { get; set; }
            public int TargetChannel { get; set; }
        }
    }
}
