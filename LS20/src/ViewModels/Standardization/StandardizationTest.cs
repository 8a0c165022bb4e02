/*
 * Abstract base for standardization tests that ask the main window view model to build a report
 * about themselves. Subclasses supply the test name, result, file marker and audit trail data
 * through the abstract members. CanRunReport gates ReportCommand, and the command turns it off
 * once a report starts.
 */
using System;
using System.Windows.Input;
using LS20.Enums;
using LS20.Models.AuditTrail;
using Lorledor.Ui;
using PropertyChanged;

namespace LS20.ViewModels.Standardization
{
    [AddINotifyPropertyChangedInterface]
    public abstract class StandardizationTest : IStandardizationTest, System.ComponentModel.INotifyPropertyChanged
    {
        private bool _canRunReport;
        private MainWindowViewModel _mainWindowViewModel;

        protected StandardizationTest(MainWindowViewModel mainWindowViewModel)
        {
            MainWindowViewModel = mainWindowViewModel;
        }

        /// <summary>
        /// ReportCommand is notified first, so bound controls fetch a fresh command whose
        /// CanExecute reads the new value.
        /// </summary>
        public bool CanRunReport
        {
            get { return _canRunReport; }
            set
            {
                if (_canRunReport == value)
                {
                    return;
                }

                _canRunReport = value;
                OnPropertyChanged(nameof(ReportCommand));
                OnPropertyChanged(nameof(CanRunReport));
            }
        }

        /// <summary>
        /// A new RelayCommand on every read; its can-execute check reads CanRunReport when it is
        /// called.
        /// </summary>
        public ICommand ReportCommand => new RelayCommand(GenerateReport, () => CanRunReport);

        protected MainWindowViewModel MainWindowViewModel
        {
            get { return _mainWindowViewModel; }
            set
            {
                if (Equals(_mainWindowViewModel, value))
                {
                    return;
                }

                _mainWindowViewModel = value;
                OnPropertyChanged(nameof(MainWindowViewModel));
            }
        }

        private async void GenerateReport()
        {
            // Disabled before the await so the command cannot start a second report while this one
            // runs; nothing here sets it back to true.
            CanRunReport = false;
            await MainWindowViewModel.GenerateTestReport(this);
        }

        public abstract string FileMarker { get; }
        public abstract object[] LogObjects { get; }
        public abstract AuditTrailMessage LogType { get; }
        public abstract string TestName { get; }
        public abstract TestResults TestResult { get; }

        #region INotifyPropertyChanged Implementation

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no argument, CallerMemberName fills in the name of the calling member, such as a
        /// property setter.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises one notification per name, in the order given, for a subclass change that affects
        /// several properties.
        /// </summary>
        protected void Notify(params string[] propertyNames)
        {
            foreach (var propertyName in propertyNames)
            {
                OnPropertyChanged(propertyName);
            }
        }

        #endregion
    }
}
