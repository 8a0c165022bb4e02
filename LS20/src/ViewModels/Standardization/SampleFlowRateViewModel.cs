/*
 * Checks the instrument's flow rate against a fill time the user supplies. StartFlowRateTest
 * clears earlier results, applies Tare and starts the device, and StopTest cancels sampling and
 * returns the status to Idle. CalculateFlowRate then turns SyringeSize and UserSuppliedFillTime
 * into a rate and compares it with limits 5% either side of Ls20.FlowRate. The CanStartTest,
 * CanStopTest and CanCalculateResults flags follow that order, and CalculateFlowRate sets
 * CanStartTest again so the test can be repeated.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using LS20.Enums;
using LS20.Models.AuditTrail;
using LS20.Views.Standardization;
using Lorledor.Ui;
using NLog;
using JetBrains.Annotations;
using Application = System.Windows.Application;

namespace LS20.ViewModels.Standardization
{
    public class SampleFlowRateViewModel : StandardizationTest
    {
        /// <summary>
        /// Reset in ClearPreviousTestResults, started once StartDevice completes and stopped in
        /// StopTest.
        /// </summary>
        private readonly Stopwatch userStopWatch;
        private double _calculatedFlowRate;
        private bool _canCalculateResults;
        private bool _canStartTest;
        private bool _canStopTest;
        private Ls20ViewModel.DeviceStatusView _deviceStatus;
        private Visibility _fillTimeVisibility;
        private double _lowerLimit;
        private TestResults _sampleFlowRateTestResult;
        private double _upperLimits;
        private double _userSuppliedFillTime;

        public double Tare { get; } = 0.2;

        public SampleFlowRateViewModel([NotNull] MainWindowViewModel mainWindowViewModel) : base(
            mainWindowViewModel)
        {
            userStopWatch = new Stopwatch();

            CanStartTest = true;
            CanStopTest = false;

            // The limits are fixed from the flow rate read at construction; a FlowRate of 20 gives
            // 21 and 19, and a later change to Ls20.FlowRate does not move them.
            UpperLimits = Ls20.FlowRate * 1.05;
            LowerLimit = Ls20.FlowRate * .95;
            // Mirrors the instrument status so the start command, which requires Idle, refreshes
            // when the status changes.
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
        /// Re-raises LogObjects because the audit values include this rate.
        /// </summary>
        public double CalculatedFlowRate
        {
            get => _calculatedFlowRate;
            private set
            {
                if (_calculatedFlowRate == value)
                {
                    return;
                }
                _calculatedFlowRate = value;
                OnPropertyChanged(nameof(CalculateFlowRateCommand));
                OnPropertyChanged(nameof(LogObjects));
                OnPropertyChanged();
            }
        }

        public ICommand CalculateFlowRateCommand
        {
            get => new RelayCommand(CalculateFlowRate);
        }

        public bool CanCalculateResults
        {
            get => _canCalculateResults;
            private set
            {
                if (_canCalculateResults == value)
                {
                    return;
                }
                _canCalculateResults = value;
                OnPropertyChanged();
            }
        }

        public ICommand CancelTest
        {
            get => new RelayCommand<SampleFlowRateWindow>(Cancel);
        }

        public bool CanStartTest
        {
            get => _canStartTest;
            private set
            {
                if (_canStartTest == value)
                {
                    return;
                }
                _canStartTest = value;
                OnPropertyChanged(nameof(StartTestCommand));
                OnPropertyChanged();
            }
        }

        public bool CanStopTest
        {
            get => _canStopTest;
            private set
            {
                if (_canStopTest == value)
                {
                    return;
                }
                _canStopTest = value;
                OnPropertyChanged(nameof(StopTestCommand));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Re-raises StartTestCommand, a fresh RelayCommand on each read, so its CanExecute is
        /// evaluated against the new status.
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
                OnPropertyChanged(nameof(StartTestCommand));
                OnPropertyChanged();
            }
        }

        public override string FileMarker
        {
            get => "_SFR";
        }

        public Visibility FillTimeVisibility
        {
            get => _fillTimeVisibility;
            set
            {
                if (_fillTimeVisibility == value)
                {
                    return;
                }
                _fillTimeVisibility = value;
                OnPropertyChanged();
            }
        }

        public double InstrumentFlowRate
        {
            get => Ls20.FlowRate;
        }

        /// <summary>
        /// Serial number, result, instrument flow rate and calculated rate, in that order, for the
        /// audit entry.
        /// </summary>
        public override object[] LogObjects
        {
            get => new object[] { Ls20.SerialNumber, TestResult, InstrumentFlowRate, CalculatedFlowRate };
        }

        public override AuditTrailMessage LogType
        {
            get => AuditTrailMessage
                .StandardizationSampleFlowRateTestPerformed;
        }

        public double LowerLimit
        {
            get => _lowerLimit;
            set
            {
                if (_lowerLimit == value)
                {
                    return;
                }
                _lowerLimit = value;
                OnPropertyChanged(nameof(CalculateFlowRateCommand));
                OnPropertyChanged();
            }
        }

        public TestResults SampleFlowRateTestResult
        {
            get => _sampleFlowRateTestResult;
            set
            {
                if (_sampleFlowRateTestResult == value)
                {
                    return;
                }
                _sampleFlowRateTestResult = value;
                OnPropertyChanged(nameof(TestResult));
                OnPropertyChanged();
            }
        }

        public ICommand StartTestCommand
        {
            get => new RelayCommand(StartFlowRateTest, CanExecute);
        }

        public ICommand StopTestCommand
        {
            get => new RelayCommand(StopTest, () => CanStopTest);
        }

        public int SyringeSize
        {
            get => Ls20.SyringeSize;
        }

        public override string TestName
        {
            get => (string)Application.Current.TryFindResource(
                                   "StandardizationSampleFlowRateTitle");
        }

        public override TestResults TestResult
        {
            get => SampleFlowRateTestResult;
        }

        public double UpperLimits
        {
            get => _upperLimits;
            set
            {
                if (_upperLimits == value)
                {
                    return;
                }
                _upperLimits = value;
                OnPropertyChanged(nameof(CalculateFlowRateCommand));
                OnPropertyChanged();
            }
        }

        public double UserSuppliedFillTime
        {
            get => _userSuppliedFillTime;
            set
            {
                if (_userSuppliedFillTime == value)
                {
                    return;
                }
                _userSuppliedFillTime = value;
                OnPropertyChanged(nameof(CalculateFlowRateCommand));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Results are cleared before the awaits; CanStartTest is cleared and CanStopTest set only
        /// after StartDevice completes, and the start command's CanExecute also requires
        /// DeviceStatus to be Idle.
        /// </summary>
        public async void StartFlowRateTest()
        {
            MainWindowViewModel.Sampling = true;
            Ls20.DeviceStatus = Ls20ViewModel.DeviceStatusView.Sampling;
            ClearPreviousTestResults();
            await Ls20.SetTare(Tare);
            await Ls20.StartDevice();
            userStopWatch.Start();
            CanStartTest = false;
            CanStopTest = true;
        }

        private void CalculateFlowRate()
        {
            // SyringeSize * 60 is integer math before the division by the double fill time; a
            // syringe size of 10 with a fill time of 30 gives 600 / 30 = 20. A fill time of 0
            // gives infinity, or NaN when the syringe size is also 0, and either fails the check
            // below.
            CalculatedFlowRate = Ls20.SyringeSize * 60 / UserSuppliedFillTime;
            // Both bounds are exclusive, so a rate exactly on a limit fails; with limits 19 and
            // 21, a rate of 21 fails and 20.9 passes.
            SampleFlowRateTestResult = CalculatedFlowRate > LowerLimit && CalculatedFlowRate < UpperLimits
                                           ? TestResults.Passed
                                           : TestResults.Failed;
            CanRunReport = true;
            MainWindowViewModel.Sampling = false;
            CanStartTest = true;
        }

        /// <summary>
        /// Only tells the instrument to stop sampling; unlike StopTest, it leaves the stopwatch,
        /// the device status and the button flags unchanged.
        /// </summary>
        private void Cancel([NotNull] SampleFlowRateWindow window)
        {
            Ls20.CancelSampling();
        }

        private bool CanExecute()
        {
            return CanStartTest && DeviceStatus == Ls20ViewModel.DeviceStatusView.Idle;
        }

        /// <summary>
        /// Zeroes the rate, resets the stopwatch and marks the result NotRan, so TestResult reads
        /// NotRan until CalculateFlowRate runs.
        /// </summary>
        private void ClearPreviousTestResults()
        {
            CalculatedFlowRate = 0.0;
            userStopWatch.Reset();
            SampleFlowRateTestResult = TestResults.NotRan;
        }

        /// <summary>
        /// Sampling is cancelled on the device before the status is set back to Idle, then the stop
        /// button is disabled and the calculation step is enabled.
        /// </summary>
        private void StopTest()
        {
            Ls20.CancelSampling();
            userStopWatch.Stop();
            Ls20.DeviceStatus = Ls20ViewModel.DeviceStatusView.Idle;
            CanStopTest = false;
            CanCalculateResults = true;
        }
    }
}
