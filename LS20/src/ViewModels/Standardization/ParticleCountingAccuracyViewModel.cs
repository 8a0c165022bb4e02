/*
 * Runs the particle counting accuracy check in two stages: an optional blank run, then a solution
 * run. Each stage uses TakeSample, which requests SampleCount runs, adds up every run after the
 * first, and then normalizes the sum. CalculateResults reads two channels at sizes 10.0 and 15.0
 * from both arrays and subtracts the blank from the solution. It then checks the channel 1 count
 * and the channel 1 to channel 2 ratio against the limits set in the constructor. The Started and
 * Taken flags, IncludeBlankSolution and the device status gate the two commands, so the blank run
 * must finish before the solution run can begin unless the blank is excluded.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using LS20.Enums;
using LS20.ExtensionMethods;
using LS20.Models.AuditTrail;
using Lorledor.Ui;
using JetBrains.Annotations;

namespace LS20.ViewModels.Standardization
{
    public class ParticleCountingAccuracyViewModel : StandardizationTest
    {
        /// <summary>
        /// Starts as an eight-element array so CalculateResults still has a blank array to read
        /// when IncludeBlankSolution is false and no blank run is made; TakeBlankSolution replaces
        /// it with the normalized blank run.
        /// </summary>
        private double[] blankSolution = new double[8];
        /// <summary>
        /// Null until TakeSolution assigns the normalized solution run, which always happens before
        /// CalculateResults reads it.
        /// </summary>
        private double[] solution;
        private bool _blankSolutionStarted;
        private bool _blankSolutionTaken;
        private double _ch1BlankCounts;
        private double _ch1Counts;
        private double _ch1RawCounts;
        private double _ch2BlankCounts;
        private double _ch2Counts;
        private double _ch2RawCounts;
        private TestResults _concentrationTestResult;
        private int _concentrationTestThresholdHigh;
        private int _concentrationTestThresholdLow;
        private Ls20ViewModel.DeviceStatusView _deviceStatus;
        private bool _includeBlankSolution;
        private double _particleRatioHighLimit;
        private double _particleRatioLowLimit;
        private double _ratioCounts;
        private TestResults _ratioTestResult;
        private int _sampleCount;
        private int _sampleSize;
        private bool _solutionStarted;
        private bool _solutionTaken;
        private bool _isTestStarted;
        private DateTime? _userEnteredExpiration;
        private string _userEnteredLot;
        private string _userEnteredManufacturer;

        /// <summary>
        /// Passed to Ls20.SetTare by Init before each run sequence.
        /// </summary>
        public double Tare { get; } = 0.2;

        public ParticleCountingAccuracyViewModel([NotNull] MainWindowViewModel viewModel) : base(viewModel)
        {
            // Default pass limits: the channel 1 count must fall within 3381 to 4298 and the
            // channel ratio within 1.294 to 3.242, both inclusive; with SampleCount 3, TakeSample
            // sums result entries 1 and 2.
            ConcentrationTestThresholdHigh = 4298;
            ConcentrationTestThresholdLow = 3381;
            ParticleRatioHighLimit = 3.242;
            ParticleRatioLowLimit = 1.294;
            SampleCount = 3;
            SampleSize = 5;
            IncludeBlankSolution = true;
            // Keeps DeviceStatus in step with the instrument, because both commands can only
            // execute while that status is Idle.
            MainWindowViewModel.Ls20.DeviceStatusChanged += (o, b) =>
            {
                DeviceStatus = Ls20.DeviceStatus;
            };
        }

        public Ls20ViewModel Ls20
        {
            get => MainWindowViewModel.Ls20;
        }

        public ICommand ExecuteMechanicalSettingsCommand
        {
            get => MainWindowViewModel.ExecuteMechanicalSettingsCommand;
        }

        /// <summary>
        /// Set when the blank run begins; re-raising TakeBlankSolutionCommand makes bindings fetch
        /// a fresh command whose CanExecute sees the new flag, which disables the blank button.
        /// </summary>
        public bool BlankSolutionStarted
        {
            get => _blankSolutionStarted;
            set
            {
                if (_blankSolutionStarted == value)
                {
                    return;
                }
                _blankSolutionStarted = value;
                OnPropertyChanged(nameof(CanTakeBlankSolution));
                OnPropertyChanged(nameof(TakeBlankSolutionCommand));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set once the blank run is normalized; it is one of the two ways CanTakeSolution can
        /// become true, so it re-raises that property and the solution command.
        /// </summary>
        public bool BlankSolutionTaken
        {
            get => _blankSolutionTaken;
            set
            {
                if (_blankSolutionTaken == value)
                {
                    return;
                }
                _blankSolutionTaken = value;
                OnPropertyChanged(nameof(CanTakeSolution));
                OnPropertyChanged(nameof(TakeSolutionCommand));
                OnPropertyChanged();
            }
        }

        public bool CanTakeBlankSolution
        {
            get => !BlankSolutionStarted;
        }

        /// <summary>
        /// True when the blank run is done or skipped and the solution run has not begun; with
        /// IncludeBlankSolution true and no blank taken yet, this stays false.
        /// </summary>
        public bool CanTakeSolution
        {
            get => (BlankSolutionTaken || !IncludeBlankSolution) && !SolutionStarted;
        }

        public double Ch1BlankCounts
        {
            get => _ch1BlankCounts;
            set
            {
                if (_ch1BlankCounts == value)
                {
                    return;
                }
                _ch1BlankCounts = value;
                OnPropertyChanged();
            }
        }

        public double Ch1Counts
        {
            get => _ch1Counts;
            set
            {
                if (_ch1Counts == value)
                {
                    return;
                }
                _ch1Counts = value;
                OnPropertyChanged();
            }
        }

        public double Ch1RawCounts
        {
            get => _ch1RawCounts;
            set
            {
                if (_ch1RawCounts == value)
                {
                    return;
                }
                _ch1RawCounts = value;
                OnPropertyChanged();
            }
        }

        public double Ch2BlankCounts
        {
            get => _ch2BlankCounts;
            set
            {
                if (_ch2BlankCounts == value)
                {
                    return;
                }
                _ch2BlankCounts = value;
                OnPropertyChanged();
            }
        }

        public double Ch2Counts
        {
            get => _ch2Counts;
            set
            {
                if (_ch2Counts == value)
                {
                    return;
                }
                _ch2Counts = value;
                OnPropertyChanged();
            }
        }

        public double Ch2RawCounts
        {
            get => _ch2RawCounts;
            set
            {
                if (_ch2RawCounts == value)
                {
                    return;
                }
                _ch2RawCounts = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Re-raises TestResult because that property is derived from this one and from
        /// RatioTestResult.
        /// </summary>
        public TestResults ConcentrationTestResult
        {
            get => _concentrationTestResult;
            set
            {
                if (_concentrationTestResult == value)
                {
                    return;
                }
                _concentrationTestResult = value;
                OnPropertyChanged(nameof(TestResult));
                OnPropertyChanged();
            }
        }

        public int ConcentrationTestThresholdHigh
        {
            get => _concentrationTestThresholdHigh;
            set
            {
                if (_concentrationTestThresholdHigh == value)
                {
                    return;
                }
                _concentrationTestThresholdHigh = value;
                OnPropertyChanged();
            }
        }

        public int ConcentrationTestThresholdLow
        {
            get => _concentrationTestThresholdLow;
            set
            {
                if (_concentrationTestThresholdLow == value)
                {
                    return;
                }
                _concentrationTestThresholdLow = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Both commands check this status, so a change re-raises them to refresh their CanExecute.
        /// </summary>
        public Ls20ViewModel.DeviceStatusView DeviceStatus
        {
            get => _deviceStatus;
            set
            {
                if (_deviceStatus == value)
                {
                    return;
                }
                _deviceStatus = value;
                OnPropertyChanged(nameof(TakeBlankSolutionCommand));
                OnPropertyChanged(nameof(TakeSolutionCommand));
                OnPropertyChanged();
            }
        }

        public override string FileMarker
        {
            get => "_PCA";
        }

        /// <summary>
        /// Turning this off lets the solution run start without a blank, in which case TakeSolution
        /// performs Init and sets Sampling itself.
        /// </summary>
        public bool IncludeBlankSolution
        {
            get => _includeBlankSolution;
            set
            {
                if (_includeBlankSolution == value)
                {
                    return;
                }
                _includeBlankSolution = value;
                OnPropertyChanged(nameof(CanTakeSolution));
                OnPropertyChanged(nameof(TakeSolutionCommand));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Serial number and combined result, handed to the base class for the audit entry.
        /// </summary>
        public override object[] LogObjects
        {
            get => new object[] { Ls20.SerialNumber, TestResult };
        }

        public override AuditTrailMessage LogType
        {
            get => AuditTrailMessage
                .StandardizationParticleCountingAccuracyTestPerformed;
        }

        public double ParticleRatioHighLimit
        {
            get => _particleRatioHighLimit;
            set
            {
                if (_particleRatioHighLimit == value)
                {
                    return;
                }
                _particleRatioHighLimit = value;
                OnPropertyChanged();
            }
        }

        public double ParticleRatioLowLimit
        {
            get => _particleRatioLowLimit;
            set
            {
                if (_particleRatioLowLimit == value)
                {
                    return;
                }
                _particleRatioLowLimit = value;
                OnPropertyChanged();
            }
        }

        public double RatioCounts
        {
            get => _ratioCounts;
            set
            {
                if (_ratioCounts == value)
                {
                    return;
                }
                _ratioCounts = value;
                OnPropertyChanged();
            }
        }

        public TestResults RatioTestResult
        {
            get => _ratioTestResult;
            set
            {
                if (_ratioTestResult == value)
                {
                    return;
                }
                _ratioTestResult = value;
                OnPropertyChanged(nameof(TestResult));
                OnPropertyChanged();
            }
        }

        public int SampleCount
        {
            get => _sampleCount;
            set
            {
                if (_sampleCount == value)
                {
                    return;
                }
                _sampleCount = value;
                OnPropertyChanged();
            }
        }

        public int SampleSize
        {
            get => _sampleSize;
            set
            {
                if (_sampleSize == value)
                {
                    return;
                }
                _sampleSize = value;
                OnPropertyChanged();
            }
        }

        public bool SolutionStarted
        {
            get => _solutionStarted;
            set
            {
                if (_solutionStarted == value)
                {
                    return;
                }
                _solutionStarted = value;
                OnPropertyChanged(nameof(CanTakeSolution));
                OnPropertyChanged(nameof(TakeSolutionCommand));
                OnPropertyChanged();
            }
        }

        public bool SolutionTaken
        {
            get => _solutionTaken;
            set
            {
                if (_solutionTaken == value)
                {
                    return;
                }
                _solutionTaken = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A new RelayCommand is built on each read, so bindings see a changed CanExecute only when
        /// this property is re-raised, as the flag setters above do.
        /// </summary>
        public ICommand TakeBlankSolutionCommand
        {
            get => new RelayCommand(
                TakeBlankSolution,
                () => CanTakeBlankSolution && DeviceStatus ==
                                            Ls20ViewModel.DeviceStatusView.Idle);
        }

        public ICommand TakeSolutionCommand
        {
            get => new RelayCommand(
                TakeSolution,
                () => CanTakeSolution && DeviceStatus ==
                                       Ls20ViewModel.DeviceStatusView.Idle);
        }

        public double TargetParticleSize
        {
            get => 15.0;
        }

        /// <summary>
        /// TryFindResource returns null when the key is missing, so TestName is then null rather
        /// than throwing.
        /// </summary>
        public override string TestName
        {
            get => (string)Application.Current.TryFindResource(
                                       "StandardizationParticleCountingAccuracyTitle");
        }

        /// <summary>
        /// A concentration result other than Passed is reported as is; only when it passed does the
        /// ratio result decide, so Passed concentration with Failed ratio gives Failed.
        /// </summary>
        public override TestResults TestResult
        {
            get => ConcentrationTestResult == TestResults.Passed ? RatioTestResult : ConcentrationTestResult;
        }

        public bool TestStarted
        {
            get => _isTestStarted;
            set
            {
                if (_isTestStarted == value)
                {
                    return;
                }
                _isTestStarted = value;
                OnPropertyChanged();
            }
        }

        public DateTime? UserEnteredExpiration
        {
            get => _userEnteredExpiration;
            set
            {
                if (Equals(_userEnteredExpiration, value))
                {
                    return;
                }
                _userEnteredExpiration = value;
                OnPropertyChanged();
            }
        }

        public string UserEnteredLot
        {
            get => _userEnteredLot;
            set
            {
                // Ordinal comparison, so a change in letter case alone counts as a new value and
                // raises the notification.
                if (string.Equals(_userEnteredLot, value, StringComparison.Ordinal))
                {
                    return;
                }
                _userEnteredLot = value;
                OnPropertyChanged();
            }
        }

        public string UserEnteredManufacturer
        {
            get => _userEnteredManufacturer;
            set
            {
                if (string.Equals(_userEnteredManufacturer, value, StringComparison.Ordinal))
                {
                    return;
                }
                _userEnteredManufacturer = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Calls InitDemoMode(0), ResetToCalVoltages and SetTare(Tare) in that order and always
        /// returns true; both run methods await it before TakeSample when the instrument has not
        /// been prepared yet.
        /// </summary>
        public async Task<bool> Init()
        {
            Ls20.InitDemoMode(0);

            await Ls20.ResetToCalVoltages();
            await Ls20.SetTare(Tare);
            return true;
        }

        private void CalculateResults()
        {
            // Channel 1 reads both arrays at size 10.0 and channel 2 at size 15.0, each against
            // the instrument's calibration sizes.
            Ch1BlankCounts = blankSolution.GetChannel(Ls20.CalibrationSizes, 10.0);
            Ch2BlankCounts = blankSolution.GetChannel(Ls20.CalibrationSizes, 15.0);

            Ch1RawCounts = solution.GetChannel(Ls20.CalibrationSizes, 10.0);
            Ch2RawCounts = solution.GetChannel(Ls20.CalibrationSizes, 15.0);

            // Blank-corrected counts; when the blank was skipped, the blank values come from the
            // array created in the field declaration.
            Ch1Counts = Ch1RawCounts - Ch1BlankCounts;
            Ch2Counts = Ch2RawCounts - Ch2BlankCounts;
            // Double division, so a Ch2Counts of zero yields infinity or NaN, and the range checks
            // below then fail; e.g. Ch1 3800 and Ch2 1900 give a ratio of 2.0, which passes.
            RatioCounts = Ch1Counts / Ch2Counts;

            // Both bounds are inclusive: a channel 1 count of exactly 3381 or 4298 passes, while
            // 3380 fails.
            ConcentrationTestResult = Ch1Counts >= ConcentrationTestThresholdLow &&
                                      Ch1Counts <= ConcentrationTestThresholdHigh
                                          ? TestResults.Passed
                                          : TestResults.Failed;

            RatioTestResult = RatioCounts >= ParticleRatioLowLimit &&
                              RatioCounts <= ParticleRatioHighLimit
                                  ? TestResults.Passed
                                  : TestResults.Failed;
        }

        /// <summary>
        /// The flags are set before the first await so the blank button disables at once; Sampling
        /// stays true through both stages until TakeSolution clears it.
        /// </summary>
        private async void TakeBlankSolution()
        {
            MainWindowViewModel.Sampling = true;
            TestStarted = true;
            BlankSolutionStarted = true;

            await Init();

            // Normalize gets 1.0 and (SampleCount - 1) * SampleSize, which with the defaults is 2
            // * 5 = 10, counting only the runs TakeSample actually summed.
            blankSolution = await TakeSample(true);
            blankSolution = blankSolution.Normalize(1.0, (SampleCount - 1) * SampleSize);
            BlankSolutionTaken = true;
        }

        /// <summary>
        /// Passes a different demo mode argument for blank and solution runs, then adds the runs
        /// element by element; run 0 only sets the array length, so with SampleCount 3 the result
        /// is run 1 plus run 2.
        /// </summary>
        private async Task<double[]> TakeSample(bool isBlankSolution)
        {
            Ls20.InitDemoMode(isBlankSolution ? 3 : 4);

            var result = await Ls20.NewSampleRun(SampleCount, SampleSize);
            var elementCount = result[0].Length;
            var sum = new double[elementCount];

            // Starting at 1 leaves the first run out of the sum; the normalization argument uses
            // SampleCount - 1 to match.
            for (var i = 1; i < SampleCount; i++)
            {
                for (var j = 0; j < elementCount; j++)
                {
                    sum[j] += result[i][j];
                }
            }
            return sum;
        }

        /// <summary>
        /// Skips Init when a blank was taken, because TakeBlankSolution already prepared the
        /// instrument and set Sampling; otherwise it does both here.
        /// </summary>
        private async void TakeSolution()
        {
            TestStarted = true;
            // Set before the first await so the solution button disables while the run is in progress.
            SolutionStarted = true;
            if (!BlankSolutionTaken)
            {
                MainWindowViewModel.Sampling = true;
                await Init();
            }
            solution = await TakeSample(false);
            SolutionTaken = true;
            solution = solution.Normalize(1.0, (SampleCount - 1) * SampleSize);
            // Results are calculated only once solution is assigned and normalized; after that the
            // report is enabled and Sampling is released.
            CalculateResults();
            CanRunReport = true;
            MainWindowViewModel.Sampling = false;
        }
    }
}
