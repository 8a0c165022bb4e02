/*
 * Lets a user choose, load and unload the syringe size on the instrument reached through the
 * Ls20ViewModel. Construction starts an asynchronous read of the current size and keeps it in
 * initialRead, so LoadSyringe can wait for it before comparing. Loading writes the new size and
 * records an audit trail entry only when the choice differs from the last value read. It then
 * loads the syringe and reads the size again.
 */
using LS20.Enums;
using LS20.ExtensionMethods;
using LS20.Models.AuditTrail;
using LS20.ViewModels.Users;
using Lorledor.Ui;
using PropertyChanged;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace LS20.ViewModels.Settings
{
    [AddINotifyPropertyChangedInterface]
    public class SyringeSettingsViewModel
    {
        private readonly IAuditTrailLogger logger;
        private readonly Ls20ViewModel ls20;
        private readonly UserViewModel user;
        /// <summary>
        /// Size last read from the instrument; LoadSyringe compares against it to decide whether to
        /// write and log a change.
        /// </summary>
        private int oldSyringeSize;
        private bool valueChanged;
        private Task initialRead;

        public SyringeSettingsViewModel(
            Ls20ViewModel ls20,
            UserViewModel user,
            IAuditTrailLogger logger)
        {
            this.ls20 = ls20;
            this.user = user;
            this.logger = logger;

            var syringeSizes = (int[])System.Enum.GetValues(typeof(SyringeSizes));
            SyringeSizesStrings = new ObservableCollection<string>(syringeSizes.Select(x => x + " ml"));

            InitiateSyringeSettings();
        }

        #region Commands

        /// <summary>
        /// Each read of a command property builds a new RelayCommand.
        /// </summary>
        public ICommand CloseSyringeSettingsCommand => new RelayCommand<RadWindow>(CloseSyringeSettings);

        public ICommand LoadSyringeCommand => new RelayCommand(LoadSyringe);

        public int SelectedSyringeSize { get; set; }

        public string SelectedSyringeSizeString { get; set; }

        public ObservableCollection<string> SyringeSizesStrings { get; set; }

        public bool Unloaded { get; set; }

        public ICommand UnloadSyringeCommand => new RelayCommand(UnloadSyringe);

        #endregion Commands

        #region Actions

        private void CloseSyringeSettings(RadWindow window)
        {
            window.Close();
        }

        /// <summary>
        /// Started from the constructor without awaiting. The task is stored before the await, so
        /// LoadSyringe can join the same read.
        /// </summary>
        private async void InitiateSyringeSettings()
        {
            initialRead = SetCurrentSyringeSize();
            await initialRead;
        }

        private async void LoadSyringe()
        {
            // The initial read overwrites SelectedSyringeSizeString when it completes. The user's
            // choice is therefore captured first and restored afterwards, unless nothing was
            // chosen.
            var chosen = SelectedSyringeSizeString;
            await initialRead;
            if (chosen != null)
            {
                SelectedSyringeSizeString = chosen;
            }

            // Takes the text before the first space, so '10 ml' parses to 10.
            var s = SelectedSyringeSizeString.Substring(0, SelectedSyringeSizeString.IndexOf(' '));
            SelectedSyringeSize = int.Parse(s, CultureInfo.InvariantCulture);
            // An unchanged choice skips both the write and the audit entry, but the syringe is
            // still loaded.
            valueChanged = oldSyringeSize != SelectedSyringeSize;
            if (valueChanged)
            {
                await ls20.WriteSyringeSize((ushort)SelectedSyringeSize);
                logger.StoreEntry(user.Username, AuditTrailMessage.SyringeSizeChanged, oldSyringeSize, SelectedSyringeSize);
            }

            await ls20.LoadSyringe();
            await SetCurrentSyringeSize();
            Unloaded = false;
        }

        private async Task SetCurrentSyringeSize()
        {
            var selectedSyringeSize = await ls20
                .GetSyringeSize()
                .ConfigureAwait(false);
            oldSyringeSize = selectedSyringeSize;
            SelectedSyringeSize = oldSyringeSize;
            SelectedSyringeSizeString = $"{SelectedSyringeSize} ml";
        }

        private async void UnloadSyringe()
        {
            // Set before the instrument call, so the flag already reads true while the unload is
            // still running.
            Unloaded = true;
            await ls20.UnloadSyringe();
        }

        #endregion Actions
    }
}
