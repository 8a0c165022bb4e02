/*
 * Edits and round-trips the instrument connection string behind a settings dialog. The constructor
 * fills the option lists from the serial port names, the driver's model names and the syringe size
 * enum, then parses the given string into the selection properties. GetConnectionString turns the
 * selections back into a '~'-separated string whose first field is the connection type.
 * ChannelSizeSets depends on the selected model, so the model setter refreshes it and resets the
 * channel selection. Change notification for the plain auto-properties comes from the
 * PropertyChanged weaving attribute, alongside the hand-written event.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO.Ports;
using System.Windows;
using LS20.ExtensionMethods;
using Lorledor.Ui;
using PropertyChanged;
using LS20Driver.Enums;
using LS20.Enums;
using System.Collections.Generic;

namespace LS20.ViewModels.Settings
{
    [AddINotifyPropertyChangedInterface]
    public class InstrumentCommunicationSettingsViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        private string selectedModelName;

        public InstrumentCommunicationSettingsViewModel(string connectionString, bool allowDemo)
        {
            AllowDemo = allowDemo;
            ComPorts = new ObservableCollection<string>();

            var mn = LS20Driver.Enums.ModelNames.ModelNamesStrings;

            // Each enum value becomes a label with an ' ml' suffix, so a value of 10 shows as '10
            // ml'; later code matches and parses these labels in that format.
            var syringeSizeValues = (int[])System.Enum.GetValues(typeof(LS20.Enums.SyringeSizes));
            ModelNames = new ObservableCollection<string>(mn);
            SyringeSizes = new ObservableCollection<string>(syringeSizeValues.Select(x => x + " ml"));
            DemoCalibrationDate = DateTime.Now.AddMonths(6);

            // Ports are read once, here; a port attached later does not appear until a new
            // instance is created.
            foreach (var serialPort in SerialPort.GetPortNames())
            {
                ComPorts.Add(serialPort);
            }

            // Must run after the three lists are filled, because both the defaults and the parsing
            // pick their selections out of those lists with First.
            ParseConnectionString(connectionString);
        }

        public bool AllowDemo { get; set; }

        /// <summary>
        /// Built anew on every read. Any model other than exactly 'LS-20', including a null
        /// selection, gets the LS-60 option set, and each raw option passes through
        /// CreateChannelLabel to become the text shown.
        /// </summary>
        public ObservableCollection<string> ChannelSizeSets
        {
            get
            {
                var list = new List<string>();

                if (selectedModelName == "LS-20")
                {
                    list.AddRange(Ls20ChannelOptions.Ls20Options);
                }
                else
                {
                    list.AddRange(Ls60ChannelOptions.Ls60Options);
                }

                var viewList = new ObservableCollection<string>();
                foreach (var item in list)
                {
                    var label = item.CreateChannelLabel();
                    viewList.Add(label);
                }

                return viewList;
            }
        }

        public ObservableCollection<string> ComPorts { get; set; }
        public ConnectionTypes ConnectionType { get; set; }
        public DateTime DemoCalibrationDate { get; set; }
        public ObservableCollection<string> ModelNames { get; set; }
        public bool RandomizeData { get; set; }
        public MessageBoxResult Results { get; set; }

        public string SelectedChannelSizes { get; set; }

        public string SelectedComPort { get; set; }

        /// <summary>
        /// ChannelSizeSets is announced before the model itself. The first label of the new set
        /// then becomes the channel selection, so a model change discards any earlier channel
        /// choice. Assigning the same name does nothing and leaves the channel selection alone.
        /// </summary>
        public string SelectedModelName
        {
            get => selectedModelName;
            set
            {
                if (selectedModelName != value)
                {
                    selectedModelName = value;
                    OnPropertyChanged(nameof(ChannelSizeSets));
                    OnPropertyChanged(nameof(SelectedModelName));
                    SelectedChannelSizes = ChannelSizeSets?.Count > 0 ? ChannelSizeSets[0] : null;
                }
            }
        }

        public string SelectedSyringeSize { get; set; }
        public ObservableCollection<string> SyringeSizes { get; set; }

        /// <summary>
        /// Serial gives 'Serial~' plus the port. Demo gives six fields: type, model, syringe label,
        /// invariant short date, comma-separated channel values and the randomize flag, in the
        /// order ParseConnectionString reads them back. Any other type throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string GetConnectionString()
        {
            var connString = $"{ConnectionType}";
            switch (ConnectionType)
            {
                case ConnectionTypes.Serial:
                    connString += "~" + SelectedComPort;
                    break;

                case ConnectionTypes.Demo:
                    // Removes the text of the 'ChannelLabel' resource, formatted with an empty
                    // argument, to leave only the values. A remainder such as ' 1.00 2.00 ' is
                    // then trimmed and its spaces are turned into commas, giving '1.00,2.00'.
                    var channelString = SelectedChannelSizes.Replace(
                        string.Format((string)Application.Current.TryFindResource("ChannelLabel"), string.Empty),
                        string.Empty);
                    channelString = channelString.Trim()
                        .Replace(' ', ',');

                    connString += string.Concat(
                        "~",
                        SelectedModelName,
                        "~",
                        SelectedSyringeSize,
                        "~",
                        DemoCalibrationDate.ToString("d", CultureInfo.InvariantCulture),
                        "~",
                        channelString,
                        "~",
                        RandomizeData
                    );

                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            return connString;
        }

        public void ParseConnectionString(string connectionString)
        {
            try
            {
                // Defaults come first so that fields the string does not carry, such as all demo
                // settings for a serial connection, still have values, also when the string is
                // null or its type unknown.
                LoadDefaultValues();
                // Fields are positional after the split; for example, 'Serial~COM3' gives the type
                // and then the port.
                var connectionParameters = connectionString.Split('~');

                var type = (ConnectionTypes)Enum.Parse(typeof(ConnectionTypes), connectionParameters[0]);
                ConnectionType = type;

                switch (type)
                {
                    case ConnectionTypes.Serial:
                        // The port is matched by substring. First throws when no listed port
                        // contains the stored name, for example a port no longer present, and the
                        // catch below takes over.
                        SelectedComPort = ComPorts.First(x => x.Contains(connectionParameters[1]));
                        break;

                    case ConnectionTypes.Demo:
                        // The model is set before the channels because its setter replaces
                        // SelectedChannelSizes; assigning the channels afterwards keeps the parsed
                        // value.
                        SelectedModelName = ModelNames.First(x => x.Contains(connectionParameters[1]));
                        SelectedSyringeSize = SyringeSizes.First(x => x.Contains(connectionParameters[2]));
                        DemoCalibrationDate = DateTime.Parse(connectionParameters[3], CultureInfo.InvariantCulture);
                        SelectedChannelSizes = connectionParameters[4].CreateChannelLabel();
                        RandomizeData = bool.Parse(connectionParameters[5]);
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            catch
            {
                // Any failure lands here: a null or malformed string, an unknown type, too few
                // fields or an unmatched value. The type falls back to Serial with no port, while
                // values already set by the defaults or by earlier parsed fields stay as they are.
                ConnectionType = ConnectionTypes.Serial;
                SelectedComPort = null;
            }
        }

        /// <summary>
        /// Fixed starting values. First throws if no model name contains 'LS-20' or no syringe
        /// label contains '10', and ParseConnectionString's catch absorbs that.
        /// </summary>
        private void LoadDefaultValues()
        {
            SelectedComPort = ComPorts.Count > 0 ? ComPorts[0] : null;
            SelectedModelName = ModelNames.First(x => x.Contains("LS-20"));
            SelectedSyringeSize = SyringeSizes.First(x => x.Contains("10"));
            DemoCalibrationDate = DateTime.Today.AddMonths(-6);
            // Set after the model because the model setter overwrites the channel selection. This
            // value is the raw comma list, not a label taken from ChannelSizeSets.
            SelectedChannelSizes = "1.00,2.00,5.00,7.00,10.00,15.00,25.00,50.00";
            RandomizeData = true;
        }

        #region INotifyPropertyChanged Implementation

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The model setter calls this directly for the computed ChannelSizeSets, which has no
        /// setter of its own to raise the notification.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
