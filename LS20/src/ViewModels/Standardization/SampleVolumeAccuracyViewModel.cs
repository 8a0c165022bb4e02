/*
 * Checks the device's dispensed volume by weighing: the user enters a starting weight, a sample
 * run dispenses a fixed volume, then the user enters the final weight. CalculateVolumeAccuracy
 * turns the weight loss, less a tare, into a volume by dividing by specific gravity and checks it
 * against a band of 5% either side of the expected volume. TakeSample is meant to run first: it
 * sends the tare to the device, runs the sample while counting progress through a callback, then
 * enables final weight entry. The Can* flags, Sampling and MainWindowViewModel.Sampling step the
 * user through this order. Results reach the base test through the TestResult, LogObjects, LogType
 * and FileMarker overrides.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using LS20.Enums;
using LS20.Models;
using LS20.Models.AuditTrail;
using Lorledor.Ui;
using LS20Driver.Concretes;

namespace LS20.ViewModels.Standardization
{
    public class SampleVolumeAccuracyViewModel : StandardizationTest
    {
        private double calculatedVolume;
        private bool canEnterFinalWeight;
        Ls20ViewModel.DeviceStatusView deviceStatus;
        private double expectedVolume;
        private double finalWeight;
        private double initialWeight;
        private int millilitersSampled;
        private int millilitersToSample;
        private bool sampleTaken;
        private TestResults sampleVolumeAccuracyResult;
        private bool sampling;
        private bool showResults;
        private double specificGravity;
        private double volumeMax;
        private double volumeMin;
        private bool canEnterInitialWeight = true;
        private bool canStartSample = true;

        /// <summary>
        /// Fixed test parameters: Samples × SampleVolume = 1 × 5 gives an expected volume of 5.
        /// Tare is subtracted in the calculation and is also sent to the device by Init.
        /// </summary>
        public double Tare { get; } = 0.2;
        int Samples { get; } = 1;
        int SampleVolume { get; } = 5;

        public SampleVolumeAccuracyViewModel(MainWindowViewModel mainWindowViewModel) :
            base(mainWindowViewModel)
        {
            // With these defaults and no user edits, the calculation gives (100 − 95 − 0.2) / 1 =
            // 4.8. That lies inside 4.75–5.25, so the result is PASS.
            this.SpecificGravity = 1;
            InitialWeight = 100;
            FinalWeight = 95;

            // The handler ignores the event arguments and reads Ls20.DeviceStatus. Setting
            // DeviceStatus also notifies TakeSampleCommand, so its Idle check is evaluated again.
            MainWindowViewModel.Ls20.DeviceStatusChanged += (o, b) => DeviceStatus = Ls20.DeviceStatus;
        }

        public Ls20ViewModel Ls20 => this.MainWindowViewModel.Ls20;
        public ICommand ExecuteMechanicalSettingsCommand => MainWindowViewModel.ExecuteMechanicalSettingsCommand;
        public double CalculatedVolume
        {
            get { return calculatedVolume; }
            private set
            {
                if (calculatedVolume == value) return;
                calculatedVolume = value;
                // The command getters build a new RelayCommand on every read. Raising a change for
                // a command name makes bindings fetch a fresh instance.
                Notify(nameof(CalculateResultsCommand),
                    nameof(LogObjects), nameof(CalculatedVolume));
            }
        }

        public ICommand CalculateResultsCommand =>
            new RelayCommand(CalculateVolumeAccuracy);

        public bool CanEnterFinalWeight
        {
            get { return canEnterFinalWeight; }
            private set
            {
                if (canEnterFinalWeight == value) return;
                canEnterFinalWeight = value;
                Notify(nameof(CanEnterFinalWeight));
            }
        }

        public bool CanEnterInitialWeight
        {
            get { return canEnterInitialWeight; }
            set
            {
                if (canEnterInitialWeight == value) return;
                canEnterInitialWeight = value;
                Notify(nameof(CanEnterInitialWeight));
            }
        }

        public bool CanStartSample
        {
            get { return canStartSample; }
            private set
            {
                if (canStartSample == value) return;
                canStartSample = value;
                Notify(nameof(CanStartSample));
            }
        }

        public Ls20ViewModel.DeviceStatusView DeviceStatus
        {
            get { return deviceStatus; }
            set
            {
                if (deviceStatus == value) return;
                deviceStatus = value;
                // Bound controls re-read TakeSampleCommand here, and the fresh command's
                // CanExecute picks up the new status.
                Notify(nameof(TakeSampleCommand),
                    nameof(DeviceStatus));
            }
        }

        public double ExpectedVolume
        {
            get { return expectedVolume; }
            private set
            {
                if (expectedVolume == value) return;
                expectedVolume = value;
                Notify(nameof(LogObjects), nameof(ExpectedVolume));
            }
        }

        public override string FileMarker => "_SVA";

        public double FinalWeight
        {
            get { return finalWeight; }
            set
            {
                if (finalWeight == value) return;
                finalWeight = value;
                Notify(nameof(CalculateResultsCommand), nameof(FinalWeight));
            }
        }

        public double InitialWeight
        {
            get { return initialWeight; }
            set
            {
                if (initialWeight == value) return;
                initialWeight = value;
                Notify(nameof(CalculateResultsCommand), nameof(InitialWeight));
            }
        }

        public override object[] LogObjects
        {
            get
            {
                // The logged values come in a fixed order: serial number, result, expected volume,
                // calculated volume. The ExpectedVolume and CalculatedVolume setters notify
                // LogObjects so this array is rebuilt.
                return new object[]{Ls20.SerialNumber,
                        TestResult, ExpectedVolume, CalculatedVolume};
            }
        }

        public override AuditTrailMessage LogType =>
            AuditTrailMessage.StandardizationSampleVolumeAccuracyTestPerformed;

        public int MillilitersSampled
        {
            get { return millilitersSampled; }
            set
            {
                if (millilitersSampled == value) return;
                millilitersSampled = value;
                Notify(nameof(MillilitersSampled));
            }
        }

        public int MillilitersToSample
        {
            get { return millilitersToSample; }
            set
            {
                if (millilitersToSample == value) return;
                millilitersToSample = value;
                Notify(nameof(MillilitersToSample));
            }
        }

        public bool SampleTaken
        {
            get { return sampleTaken; }
            set
            {
                if (sampleTaken == value) return;
                sampleTaken = value;
                Notify(nameof(SampleTaken));
            }
        }

        public TestResults SampleVolumeAccuracyResult
        {
            get { return sampleVolumeAccuracyResult; }
            set
            {
                if (sampleVolumeAccuracyResult == value) return;
                sampleVolumeAccuracyResult = value;
                // TestResult simply returns this value, so both names are notified together.
                Notify(nameof(TestResult), nameof(SampleVolumeAccuracyResult));
            }
        }

        public bool Sampling
        {
            get { return sampling; }
            set
            {
                if (sampling == value) return;
                sampling = value;
                Notify(nameof(Sampling));
            }
        }

        public bool ShowResults
        {
            get { return showResults; }
            set
            {
                if (showResults == value) return;
                showResults = value;
                Notify(nameof(ShowResults));
            }
        }

        public double SpecificGravity
        {
            get { return specificGravity; }
            set
            {
                if (specificGravity == value) return;
                specificGravity = value;
                Notify(nameof(CalculateResultsCommand), nameof(SpecificGravity));
            }
        }

        /// <summary>
        /// The command can run only while the device reports Idle.
        /// </summary>
        public ICommand TakeSampleCommand => new RelayCommand(TakeSample,
            () => DeviceStatus == Ls20ViewModel.DeviceStatusView.Idle);

        /// <summary>
        /// The title is looked up in application resources. TryFindResource returns null when the
        /// key is missing, and the cast then yields a null title.
        /// </summary>
        public override string TestName =>
            (string)Application.Current.TryFindResource("StandardizationSampleVolumeAccuracyTitle");

        public override TestResults TestResult => SampleVolumeAccuracyResult;

        public double VolumeMax
        {
            get { return volumeMax; }
            private set
            {
                if (volumeMax == value) return;
                volumeMax = value;
                Notify(nameof(CalculateResultsCommand), nameof(VolumeMax));
            }
        }

        public double VolumeMin
        {
            get { return volumeMin; }
            private set
            {
                if (volumeMin == value) return;
                volumeMin = value;
                Notify(nameof(CalculateResultsCommand), nameof(VolumeMin));
            }
        }
        public void CalculateVolumeAccuracy()
        {
            // Weight lost minus tare, divided by specific gravity. For example, 100 − 94.8 − 0.2 =
            // 5.0, and 5.0 / 1 = 5.0 mL. A specific gravity of zero gives Infinity or NaN under
            // double division, and either value fails the range check below.
            CalculatedVolume = (InitialWeight - FinalWeight - Tare) / SpecificGravity;

            ShowResults = true;

            ExpectedVolume = Samples * SampleVolume;
            // For 1 × 5 the band is 4.75 to 5.25.
            VolumeMin = Samples * SampleVolume * 0.95;
            VolumeMax = Samples * SampleVolume * 1.05;

            // Both bounds are inclusive, so exactly 4.75 or 5.25 passes. Any NaN comparison is
            // false, which gives FAIL.
            SampleVolumeAccuracyResult = VolumeMin <= CalculatedVolume
                && VolumeMax >= CalculatedVolume ? TestResults.PASS : TestResults.FAIL;

            // Locks final weight entry once results exist and allows the report. It also clears
            // the main window's sampling flag, which TakeSample set.
            CanEnterFinalWeight = false;
            CanRunReport = true;

            MainWindowViewModel.Sampling = false;
        }

        /// <summary>
        /// Sends Tare to the device. TakeSample awaits this before starting the run.
        /// </summary>
        public System.Threading.Tasks.Task<bool> Init() => Ls20.SetTare(Tare);

        /// <summary>
        /// Called back by the run; each callback adds one to the progress count.
        /// </summary>
        void SubSampleComplete(object sender, SampleDataEventArgs e) => MillilitersSampled++;

        /// <summary>
        /// The sample runs in this order: lock the inputs, set the tare, reset progress, run, then
        /// unlock final weight entry.
        /// </summary>
        private async void TakeSample()
        {
            MainWindowViewModel.Sampling = true;

            // The initial weight and the start button are disabled before the first await, so
            // neither can change or restart while the run is in progress. They are not re-enabled
            // anywhere in this class.
            CanEnterInitialWeight = false;
            CanStartSample = false;

            Sampling = true;

            await Init();

            // Progress is reset before the run so the count starts from zero against the target of
            // Samples × SampleVolume.
            MillilitersSampled = 0;
            MillilitersToSample = Samples * SampleVolume;

            // Completes when the device run finishes. SubSampleComplete fires during the run.
            await Ls20.NewSampleRun(Samples, SampleVolume, 0, SubSampleComplete);

            Sampling = false;
            SampleTaken = true;

            CanEnterFinalWeight = true;

            // Puts the shared device status back to Idle after the run.
            Ls20.DeviceStatus = Ls20ViewModel.DeviceStatusView.Idle;
        }
    }
}
