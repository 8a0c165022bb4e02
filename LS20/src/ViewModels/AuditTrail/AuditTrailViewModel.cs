/*
 * Shows the audit trail held in the database as an observable list and appends new entries to it,
 * both persisting and displaying each one. The constructor loads existing entries and registers
 * itself in a static field, which the static LogEntry and the manual-entry path then write
 * through. Manual entry is gated by an app setting, a five-second cooldown and a check against
 * repeating the previous text. Property setters raise change notifications so bound views refresh
 * command state.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Lorledor.Ui;
using LS20.Models.AuditTrail;
using LS20.Models.Database;

namespace LS20.ViewModels.AuditTrail
{
    public class AuditTrailViewModel : IAuditTrailLogger, INotifyPropertyChanged
    {
        private readonly LsDatabase database;
        private bool canManualEnter;
        private ObservableCollection<AuditTrailEntryViewModel> entries;
        private bool hasManualEnteredRecently;
        private string lastUserEntry = string.Empty;
        private string username;
        /// <summary>
        /// Set by the most recently constructed instance; LogEntry needs at least one construction
        /// first.
        /// </summary>
        private static AuditTrailViewModel auditTrailViewModel;
        private readonly Func<Task<bool>> generateAuditTrailReport;

        public AuditTrailViewModel(LsDatabase database, Func<Task<bool>> generateAuditTrailReport)
        {
            this.database = database;
            this.generateAuditTrailReport = generateAuditTrailReport;
            // Read once here; later changes to the app setting are not picked up unless this
            // property is set again.
            CanManualEnter = this.database.AppSettings.AllowUsersToEnterAuditTrailLogs;

            Entries = new ObservableCollection<AuditTrailEntryViewModel>();
            foreach (var traceEntry in this.database.AuditTrail)
                Entries.Add(new AuditTrailEntryViewModel(traceEntry));

            auditTrailViewModel = this;
        }

        public bool CanManualEnter
        {
            get => canManualEnter;
            set
            {
                if (canManualEnter == value) return;
                canManualEnter = value;
                // ManualEntryCommand builds a new command on each read, so raising its change
                // makes bindings fetch one whose predicate sees the new value.
                InvokePropertyChanged(nameof(ManualEntryCommand));
                InvokePropertyChanged(nameof(CanManualEnter));
            }
        }

        public ObservableCollection<AuditTrailEntryViewModel> Entries
        {
            get => entries;
            set
            {
                if (Equals(entries, value)) return;
                entries = value;
                InvokePropertyChanged(nameof(Entries));
            }
        }

        public bool HasManualEnteredRecently
        {
            get => hasManualEnteredRecently;
            set
            {
                if (hasManualEnteredRecently == value) return;
                hasManualEnteredRecently = value;
                InvokePropertyChanged(nameof(ManualEntryCommand));
                InvokePropertyChanged(nameof(HasManualEnteredRecently));
            }
        }

        /// <summary>
        /// The predicate blocks execution during the cooldown, when manual entry is disabled, for
        /// blank text, and for text equal to the last manual entry, e.g. submitting "check" twice
        /// in a row.
        /// </summary>
        public ICommand ManualEntryCommand =>
            new RelayCommand<string>(ManualEntry,
                s => !HasManualEnteredRecently && CanManualEnter && !string.IsNullOrWhiteSpace(s) && s != lastUserEntry);

        public ICommand SaveReport => new RelayCommand(SavePdf);

        public string UserName
        {
            get => username;
            set
            {
                // Ordinal comparison, so a name differing only in case still counts as a change
                // and raises notification.
                if (string.Equals(username, value, StringComparison.Ordinal))
                    return;
                username = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Writes through the static instance using its current UserName; the entry is saved to the
        /// database before it is added to the visible list.
        /// </summary>
        public static bool LogEntry(AuditTrailMessage message, params object[] list)
        {
            var entry = new AuditTrailEntry(auditTrailViewModel.UserName, message, list);
            auditTrailViewModel.database.AuditTrail.Add(entry);
            auditTrailViewModel.database.SaveChanges();
            auditTrailViewModel.Entries.Add(new AuditTrailEntryViewModel(entry));
            return true;
        }

        /// <summary>
        /// Lets each entry view model re-read its own data; the collection itself is not reloaded.
        /// </summary>
        public void Refresh()
        {
            foreach (var entry in Entries)
            {
                entry.Refresh();
            }
        }

        /// <summary>
        /// Returns true in every case; save failures surface as exceptions from SaveChanges
        /// instead.
        /// </summary>
        public bool StoreEntry(string username, AuditTrailMessage message, params object[] list)
        {
            var entry = new AuditTrailEntry(username, message, list);
            database.AuditTrail.Add(entry);
            database.SaveChanges();
            Entries.Add(new AuditTrailEntryViewModel(entry));
            return true;
        }

        public bool StoreEntry(AuditTrailMessage message, params object[] list)
        {
            var entry = new AuditTrailEntry(UserName, message, list);
            database.AuditTrail.Add(entry);
            database.SaveChanges();
            Entries.Add(new AuditTrailEntryViewModel(entry));
            return true;
        }

        private async void ManualEntry(string message)
        {
            // Setting the flag first disables the command at once, before the save runs.
            HasManualEnteredRecently = true;
            lastUserEntry = message;
            var entry = new AuditTrailEntry(UserName, AuditTrailMessage.UserEntry, new object[] { message });

            // Uses the static instance's database and list, not necessarily this instance's.
            auditTrailViewModel.database.AuditTrail.Add(entry);
            auditTrailViewModel.database.SaveChanges();

            auditTrailViewModel.Entries.Add(new AuditTrailEntryViewModel(entry));

            // Cooldown: for 5000 ms the command stays disabled, then the flag is cleared and a new
            // entry is allowed.
            await Task.Delay(5000);
            HasManualEnteredRecently = false;
        }

        private async void SavePdf()
        {
            // The bool returned by the report generator is not used here.
            await generateAuditTrailReport.Invoke();
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name when no argument is given.
        /// </summary>
        protected void InvokePropertyChanged([CallerMemberName] string propertyName = null)
        {
            InvokePropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected void InvokePropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
        #endregion INotifyPropertyChanged
    }
}
