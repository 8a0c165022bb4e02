/*
 * Wraps an audit trail entry for data binding, exposing its timestamp, its user and a display
 * message built from a resource format string filled with the entry's decoded values. Assigning a
 * different entry raises change notifications for all four properties, while Refresh re-raises
 * only Message.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LS20.Models.Database;
using LS20.Properties;

namespace LS20.ViewModels.AuditTrail
{
    public sealed class AuditTrailEntryViewModel : INotifyPropertyChanged
    {
        private AuditTrailEntry entry;

        public AuditTrailEntryViewModel(AuditTrailEntry item)
        {
            Entry = item;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public AuditTrailEntry Entry
        {
            get { return entry; }
            set
            {
                // An equal entry returns early, so rebinding the same entry raises no
                // notifications.
                if (Equals(entry, value))
                {
                    return;
                }

                entry = value;

                OnPropertyChanged(nameof(Message));
                OnPropertyChanged(nameof(Timestamp));
                OnPropertyChanged(nameof(User));
                OnPropertyChanged(nameof(Entry));
            }
        }

        public string Message
        {
            get
            {
                // The lookup key is the message's string form; when no resource matches, the raw
                // message text is shown instead.
                var messageFormat = AuditTrailMessages.ResourceManager.GetString($"{Entry.Message}");
                if (messageFormat == null)
                {
                    return Entry.Message.ToString();
                }

                var args = Entry.DecodeValues();
                // The decoded values fill the format's numbered placeholders by position.
                return string.Format(messageFormat, args);
            }
        }

        public DateTime Timestamp => Entry.Timestamp;

        public string User => Entry.User;

        public void Refresh()
        {
            OnPropertyChanged(nameof(Message));
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
