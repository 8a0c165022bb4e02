/*
 * Manages the user list, logins and logouts, automatic logout after inactivity, and the user
 * security settings of a WPF application. The settings are read from the database's AppSettings
 * when the view model is built. Each setting's setter writes the new value back to AppSettings and
 * stores an audit entry in the current user's name. A login runs through AuthenticateUser, which
 * shows the login dialog and then the password-change dialog, and then LoginUser, which sets
 * CurrentUser, starts an idle detector and logs the event. The detector's OnIdle calls Logout,
 * which clears the detector and CurrentUser and raises UserLoggedOut. With users disabled, a
 * built-in Service-level account is logged in instead, and CurrentUser's level decides the Can*
 * permission flags.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using LS20.ExtensionMethods;
using Lorledor.Ui;
using Application = System.Windows.Application;
using LS20.Models.AuditTrail;
using LS20.Models.Database;
using LS20.Models.Users;
using LS20.Views.MainWindow;
using LS20.Views.Users;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace LS20.ViewModels.Users
{
    /// <inheritdoc />
    /// <summary>
    /// Viewmodel for managing users
    /// </summary>
    public class UsersViewModel : INotifyPropertyChanged
    {
        #region Fields
        
#pragma warning disable 414
        /// <summary>
        /// Backing fields for the settings. The constructor loads them directly, so no audit entry
        /// or AppSettings write happens at startup.
        /// </summary>
        private readonly LsDatabase database;
        private readonly IAuditTrailLogger logger;
        private bool allowUsersToEnterAuditTrailLogs;
        private int lockoutDuration;
        private int logOutTime;
        private int maxFailedLoginAttempts;
        private int passwordDays;
        private int passwordLength;
        private bool complexityRequired;
        private UserViewModel currentUser;
        private IdleDetectorViewModel idleTimeout;
#pragma warning restore 414
        private ObservableCollection<UserViewModel> users;
        private bool usersEnabled;
        /// <summary>
        /// Built-in account used whenever users are disabled. Its BuiltInUser flag makes
        /// PasswordIsExpired return false, so it is never sent to the password-change dialog.
        /// Because it is created once per view model, every login with users disabled reuses this
        /// same instance.
        /// </summary>
        private readonly UserViewModel defaultUser =
            new UserViewModel(new User("LORLEDOR", string.Empty, string.Empty,
                "User", DateTime.MinValue, UserLevels.Service){ BuiltInUser = true, UserLevel = UserLevels.Service}
            );
        #endregion

        #region Constructors
        /// <summary>
        /// A viewmodel for displaying and editing users
        /// </summary>
        /// <param name="database"></param>
        public UsersViewModel(LsDatabase database, IAuditTrailLogger logger)
        {
            this.database = database;
            this.logger = logger;
            // These fields are filled directly instead of through their setters, because the
            // setters would write the values back and log them. UsersEnabled goes through its
            // property, which only raises PropertyChanged.
            allowUsersToEnterAuditTrailLogs = this.logger.CanManualEnter;
            logOutTime = database.AppSettings.LogOutTime;
            UsersEnabled = this.database.AppSettings.UsersEnabled;
            passwordDays = this.database.AppSettings.MaxPasswordAge;
            passwordLength = this.database.AppSettings.MinPasswordLength;
            complexityRequired = this.database.AppSettings.ComplexityRequired;
            lockoutDuration = this.database.AppSettings.LockoutDuration;
            maxFailedLoginAttempts = this.database.AppSettings.MaxFailedLoginAttempts;
            // Fills Users from the database, so GetUser and LoginUser can find accounts from the
            // first login onward.
            LoadUsers();
        }
        #endregion

        /// <summary>
        /// Event raised when the user is logged out
        /// </summary>
        public event EventHandler<UserViewModel> UserLoggedOut;

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Flag to allow users to enter audit trail logs
        /// </summary>
        public bool AllowUsersToEnterAuditTrailLogs
        {
            get => this.allowUsersToEnterAuditTrailLogs;
            set
            {
                if (value != this.allowUsersToEnterAuditTrailLogs)
                {
                    // The update runs before the field is overwritten so it receives both the old
                    // and the new value. It pushes the new value to the logger and to AppSettings
                    // and records the change.
                    this.UpdateAllowUsersToEnterAuditTrailLogs(this.allowUsersToEnterAuditTrailLogs, value);
                    this.allowUsersToEnterAuditTrailLogs = value;
                    this.OnPropertyChanged(nameof(this.AllowUsersToEnterAuditTrailLogs));
                }
            }
        }

        /// <summary>
        /// The currently selected user
        /// </summary>
        public UserViewModel CurrentUser
        {
            get => this.currentUser;
            set
            {
                if (Equals(this.currentUser, value))
                {
                    return;
                }
                this.currentUser = value;
                // UnlockUserCommand builds a new RelayCommand on each read, so this notification
                // makes bound controls fetch a fresh command whenever the user changes.
                this.OnPropertyChanged(nameof(this.UnlockUserCommand));
                this.OnPropertyChanged(nameof(this.CurrentUser));
                // The permissions follow the current user's level.
                this.OnPropertyChanged(nameof(this.CanEditUsers));
                this.OnPropertyChanged(nameof(this.CanCalibrate));
                this.OnPropertyChanged(nameof(this.CanEditRecipe));
                this.OnPropertyChanged(nameof(this.CanEditReport));
            }
        }

        /// <summary>
        /// What the current user's level permits. With users off the built-in account is Service,
        /// which may do everything; with nobody logged in nothing is permitted.
        /// </summary>
        public bool CanEditUsers => this.CurrentUserMay(UserPermissions.EditUsers);

        /// <summary>
        /// Returns false while CurrentUser is null, for example between Logout and the next login.
        /// </summary>
        public bool CanCalibrate => this.CurrentUserMay(UserPermissions.Calibration);

        public bool CanEditRecipe => this.CurrentUserMay(UserPermissions.EditRecipe);

        public bool CanEditReport => this.CurrentUserMay(UserPermissions.EditReport);

        /// <summary>
        /// Enables or disables users.
        /// When enabling users, prompt for an admin user level user
        /// When disabling users, prompt for confirmation
        /// </summary>
        public ICommand EnableUsersCommand => new RelayCommand(ToggleUsersEnabled);

        /// <summary>
        /// Viewmodel for auto logging out the current user
        /// </summary>
        public IdleDetectorViewModel IdleTimeout
        {
            get => this.idleTimeout;
            set
            {
                if (Equals(this.idleTimeout, value))
                {
                    return;
                }
                this.idleTimeout = value;
                this.OnPropertyChanged(nameof(this.IdleTimeout));
            }
        }

        /// <summary>
        /// Lockout duration for a user when the max number of failed login attempts has been reached
        /// </summary>
        public int LockoutDuration
        {
            // Each settings setter below assigns the field before calling its Update method,
            // because that method reads the new value. These setters expect CurrentUser to be set,
            // since the audit entry reads CurrentUser.Username.
            get => this.lockoutDuration;
            set
            {
                if (this.lockoutDuration != value)
                {
                    this.lockoutDuration = value;
                    this.OnPropertyChanged(nameof(this.LockoutDuration));
                    this.UpdateLockoutDuration();
                }
            }
        }

        /// <summary>
        /// Amount of time in minutes where the app is idle before the user is logged out
        /// </summary>
        public int LogOutTime
        {
            get => this.logOutTime;
            set
            {
                if (value != this.logOutTime)
                {
                    this.logOutTime = value;
                    this.OnPropertyChanged(nameof(this.LogOutTime));
                    // Rebuilds the idle detector as well, so a new timeout applies at once. A
                    // value of 0 leaves no detector running.
                    this.UpdateLogOutTime();
                }
            }
        }

        /// <summary>
        /// Maximum number of failed login attempts before locking the user out
        /// </summary>
        public int MaxFailedLoginAttempts
        {
            get => this.maxFailedLoginAttempts;
            set
            {
                if (this.maxFailedLoginAttempts != value)
                {
                    this.maxFailedLoginAttempts = value;
                    this.OnPropertyChanged(nameof(this.MaxFailedLoginAttempts));
                    this.UpdateMaxFailedLoginAttempts();
                }
            }
        }

        /// <summary>
        /// The number of days till the password expires
        /// </summary>
        public int MaxPasswordAge
        {
            // A value of 0 means passwords never expire, because PasswordIsExpired returns false
            // for 0.
            get => this.passwordDays;
            set
            {
                if (value != this.passwordDays)
                {
                    this.passwordDays = value;
                    this.OnPropertyChanged(nameof(this.MaxPasswordAge));
                    this.UpdatePasswordDays();
                }
            }
        }
        
        /// <summary>
        /// The minimum password length
        /// </summary>
        public int PasswordLength
        {
            get => this.passwordLength;
            set
            {
                if (value != this.passwordLength)
                {
                    this.passwordLength = value;
                    this.OnPropertyChanged(nameof(this.PasswordLength));
                    this.UpdatePasswordLength();
                }
            }
        }

        /// <summary>
        /// If the password complexity is required. Password complexity is 1 uppercase, 1 lowercase, 1 special character defined: <space> ~ ` ! @ # $ % ^ & * ( ) _ - + = { } [ ] : ; " ' | \ / ? . , < >
        /// </summary>
        public bool ComplexityRequired
        {
            get => this.complexityRequired;
            set
            {
                if (value != this.complexityRequired)
                {
                    this.complexityRequired = value;
                    this.OnPropertyChanged(nameof(this.ComplexityRequired));
                    this.UpdateComplexityRequired();
                }
            }
        }

        /// <summary>
        /// Command to unlock a user
        /// </summary>
        public ICommand UnlockUserCommand => new RelayCommand<UserViewModel>(UnlockUser);

        /// <summary>
        /// The list of defined users
        /// </summary>
        public ObservableCollection<UserViewModel> Users
        {
            get => this.users;
            private set
            {
                if (Equals(this.users, value))
                {
                    return;
                }
                this.users = value;
                this.OnPropertyChanged(nameof(this.Users));
            }
        }

        /// <summary>
        /// Enables or disables user managements
        /// </summary>
        public bool UsersEnabled
        {
            get => this.usersEnabled;
            set
            {
                if (this.usersEnabled == value)
                {
                    return;
                }
                this.usersEnabled = value;
                this.OnPropertyChanged(nameof(this.UsersEnabled));
            }
        }

        /// <summary>
        /// Creates a new user dialog
        /// </summary>
        /// <returns></returns>
        public NewUserDialog AddNewUser()
        {
            // Returns the dialog without showing it; the caller decides how to display it.
            var vm = new NewUserViewModel(this);
            return new NewUserDialog { DataContext = vm };
        }

        /// <summary>
        /// Create the edit user dialog
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public EditUserDialog EditUser(UserViewModel user)
        {
            // FirstUserName keeps the username as it was before editing. The other fields start
            // from the user's current values.
            var vm = new EditUserViewModel(this)
            {
                UserName = user.Username,
                FirstName = user.FirstName,
                LastName = user.LastName,
                UserLevels = user.UserLevel,
                FirstUserName = user.Username
            };
            return new EditUserDialog { DataContext = vm };
        }

        /// <summary>
        /// Attempts to authenticate a user.
        /// This dialog auto closes after a successful login and then checks the expiration on the password
        /// If expired, the user is prompted to change the password and is logged back out if the password change dialog is cancelled
        /// </summary>
        /// <param name="requiredUserLevel"></param>
        /// <returns></returns>
        public UserViewModel AuthenticateUser(UserLevels requiredUserLevel = UserLevels.User)
        {
            // Without a database there is nothing to check the user against, so no one can be
            // authenticated.
            if (this.database == null)
            {
                return null;
            }
            var loginModel = new AuthenticateUserViewModel(this.logger, this, requiredUserLevel);
            // The login dialog is modal, so loginModel holds the outcome once this call returns.
            new LoginWindow { DataContext = loginModel }.ShowDialogWithMainWindow(true);

            // Example: with MaxPasswordAge 90 and a password set 100 days ago, the user must
            // change it now. If the dialog does not report Success, the login is refused.
            if (loginModel.UserViewModel != null && loginModel.UserViewModel.PasswordIsExpired(this.passwordDays))
            {
                var dialog = this.ChangePassword(loginModel.UserViewModel, ChangePasswordViewModel.PasswordChangeReason.Expired);
                dialog.ShowDialogWithMainWindow(true);

                var changePassword = dialog.DataContext as ChangePasswordViewModel;
                if (changePassword != null && !changePassword.Success)
                {
                    return null;
                }
            }

            // A user may be found but not authenticated, for instance after a wrong password. Only
            // an authenticated result is returned.
            return loginModel.Authenticated ? loginModel.UserViewModel : null;
        }

        /// <summary>
        /// Creates the change password dialog
        /// </summary>
        /// <param name="user"></param>
        /// <param name="passwordChangeReason"></param>
        /// <returns>The dialog</returns>
        public ChangePasswordDialog ChangePassword(UserViewModel user, ChangePasswordViewModel.PasswordChangeReason passwordChangeReason)
        {
            // The current user is also passed along, which can differ from the account whose
            // password is being changed.
            var model = new ChangePasswordViewModel(this.logger, user, passwordChangeReason, this.PasswordLength, this.complexityRequired, this.CurrentUser);
            return new ChangePasswordDialog { DataContext = model };
        }

        /// <summary>
        /// Returns the corresponding user associated with the given user name
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public UserViewModel GetUser(string userName)
        {
            // The match is case-insensitive: "Admin" and "ADMIN" find the same account. The first
            // match wins, and null is returned when no account matches.
            return this.Users.FirstOrDefault(x => string.Equals(x.Username, userName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Login the user
        /// </summary>
        /// <returns>True if user login was successful</returns>
        public bool Login()
        {
            var successfulLogin = false;
            // The setting is read from AppSettings, not from the UsersEnabled property of this
            // view model.
            if (this.database.AppSettings.UsersEnabled)
            {
                var user = this.AuthenticateUser();
                if (user != null)
                {
                    successfulLogin = true;
                    // If the password is still expired after AuthenticateUser, the change dialog
                    // is shown again. A failed change logs out without raising UserLoggedOut and
                    // restarts Login. The prompt therefore repeats until it succeeds or
                    // AuthenticateUser returns null, and in that case false is returned.
                    if (user.PasswordIsExpired(this.passwordDays))
                    {
                        var changePwDiag = this.ChangePassword(user, ChangePasswordViewModel.PasswordChangeReason.Expired);
                        changePwDiag.ShowDialogWithMainWindow(true);

                        var model = changePwDiag.DataContext as ChangePasswordViewModel;
                        if (model is { Success: false } )
                        {
                            this.Logout(false);
                            return this.Login();
                        }
                    }

                    this.LoginUser(user);
                }
            }
            else
            {
                successfulLogin = true;
                // With users disabled, login always succeeds, and the built-in Service account
                // becomes the current user.
                this.LoginUser(this.GetDefaultUser());
            }
            return successfulLogin;
        }

        /// <summary>
        /// Logs out the current user
        /// </summary>
        public void Logout(bool notify = true)
        {
            // Does nothing when no one is logged in.
            if (this.CurrentUser != null)
            {
                this.CurrentUser.Logout();
                // The user is kept before CurrentUser is cleared, so the event still carries the
                // account that left.
                var loggedOutUser = this.CurrentUser;
                this.logger.StoreEntry(this.CurrentUser.Username, AuditTrailMessage.SuccessfulLogout);
                // The detector's handler is detached before CurrentUser is cleared, so it can no
                // longer trigger another logout.
                this.ClearIdleTimeout();
                this.CurrentUser = null;
                // Login's retry and EnableUsers pass false, so an internal logout does not reach
                // UserLoggedOut handlers.
                if (notify)
                {
                    this.UserLoggedOut?.Invoke(this, loggedOutUser);
                }
            }
        }

        /// <summary>
        /// Pauses the auto logout timer
        /// </summary>
        /// <param name="pause"></param>
        public void PauseAutoLogout(bool pause)
        {
            var viewModel = this.IdleTimeout;
            // No detector exists while users are disabled or LogOutTime is 0, and pausing then has
            // no effect. While paused, the detector resets its last-activity time on every tick.
            if (viewModel != null)
            {
                viewModel.Paused = pause;
            }
        }
        internal void AddNewUser(string firstName, string lastName, string password, string userName,
            DateTime minValue, UserLevels userLevels)
        {
            var dbUser = new User(firstName, lastName, password, userName, DateTime.MinValue, userLevels);
            
            // Saving first gives the new row its UserId. The key is then copied from the tracked
            // entry onto the entity that the view model wraps.
            var user = this.database.Users.Add(dbUser);
            this.database.SaveChanges();
            dbUser.UserId = user.Entity.UserId;
            
            var newUser = new UserViewModel(dbUser);
            this.Users.Add(newUser);
            // The audit entry names the user who created the account, so CurrentUser must be set.
            this.logger.StoreEntry(this.CurrentUser.Username, AuditTrailMessage.NewUserCreated,
                dbUser.Username, dbUser.UserLevel);
        }

        internal void EditUser(string firstName, string lastName, UserLevels userLevel, string userName)
        {
            // The database lookup compares usernames exactly and throws when no row matches.
            // GetUser below ignores case.
            var dbUser = this.database.Users.First(x => x.Username == userName);
            dbUser.FirstName = firstName;
            dbUser.LastName = lastName;
            dbUser.UserLevel = userLevel;
            this.database.SaveChanges();

            // UserViewModel copies the entity when it is made, so the edited user gets a new one.
            this.Users[this.Users.IndexOf(this.GetUser(userName))] = new UserViewModel(dbUser);
            // The replaced entry is found through GetUser. If that returns null, IndexOf gives -1
            // and the indexer throws.
            this.logger.StoreEntry(this.CurrentUser.Username, AuditTrailMessage.UserEdited, dbUser.Username, dbUser.UserLevel);
        }

        internal void UnlockUser(UserViewModel userViewModel)
        {
            // Clears the unlock time and the locked flag on the account. The audit entry then
            // records which user did the unlock.
            userViewModel.UnlockUserAccount();
            this.logger.StoreEntry(this.CurrentUser.Username, AuditTrailMessage.AdminUnlockedUser, userViewModel.Username);
        }

        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        /// <param name="propertyName"></param>
        protected void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void ClearIdleTimeout()
        {
            if (this.IdleTimeout != null)
            {
                // Detaching the handler stops the old detector from calling Logout after it has
                // been replaced or cleared.
                this.IdleTimeout.OnIdle -= this.OnCurrentUserIdle;
                this.IdleTimeout = null;
            }
        }

        /// <summary>
        /// Disables users leaving the first user logged in
        /// </summary>
        private void DisableUsers()
        {
            this.UsersEnabled = false;
            // The audit entry is written before Logout, because Logout sets CurrentUser to null.
            this.database.AppSettings.UsersEnabled = false;
            this.logger.StoreEntry(this.CurrentUser.Username, AuditTrailMessage.UsersDisabled);
            this.Logout();
        }

        /// <summary>
        /// Confirmation that users should be disabled
        /// </summary>
        /// <returns></returns>
        private async Task<DialogResult> DisableUsersDialogResult()
        {
            // The header and message come from application resources, so they follow the active
            // resource dictionary.
            var header = (string)Application.Current.TryFindResource("UsersDisableUsersHeader");
            var msg = (string)Application.Current.TryFindResource("UsersDisableUsersMessage");
            return await ConfirmationDialog.Show(header,
                msg,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning).ConfigureAwait(false);
        }

        /// <summary>
        /// Prompts for an admin user level user to authenticate and then enables users
        /// </summary>
        private void EnableUsers()
        {
            // Only an Admin-level login can turn users on. A cancelled or failed login leaves the
            // settings unchanged.
            var newUser = this.AuthenticateUser(UserLevels.Admin);
            if (newUser != null)
            {
                // The previous user is logged out quietly. The list is then reloaded from the
                // database, and the new login is matched by username against that fresh list.
                this.Logout(false);
                this.UsersEnabled = true;
                this.database.AppSettings.UsersEnabled = true;
                this.LoadUsers();
                this.LoginUser(newUser);
                this.SetIdleDetectorViewModel();
                // This entry takes no user name; it relies on logger.UserName, which LoginUser has
                // just set.
                this.logger.StoreEntry(AuditTrailMessage.UsersEnabled);
            }
        }

        private bool CurrentUserMay(UserPermissions permission)
        {
            // Permissions are checked by the user's level alone, and no user means no permission.
            return this.CurrentUser != null && User.CheckPermissions(this.CurrentUser.UserLevel, permission);
        }

        private UserViewModel GetDefaultUser()
        {
            return this.defaultUser;
        }

        private void LoadUsers()
        {
            // Clearing the list before assigning a new one makes bindings see the list emptied and
            // then refilled. Each database user gets a new UserViewModel that copies the entity's
            // values.
            this.Users = null;
            this.Users = new ObservableCollection<UserViewModel>();

            foreach (var dbUser in this.database.Users)
            {
                this.Users.Add(new UserViewModel(dbUser));
            }
        }

        private void LoginUser(UserViewModel user)
        {
            this.SetIdleDetectorViewModel();
            // With users enabled, the instance held in Users is used, matched by exact username.
            // That way the entry in the list itself is marked logged in, and CurrentUser is null
            // if no entry matches. With users disabled, the given user is used directly.
            CurrentUser = this.UsersEnabled ? this.Users.FirstOrDefault(x => x.Username == user.Username) : user;
            this.CurrentUser?.Login();
            // Later audit entries that take no user name are recorded under this name.
            this.logger.UserName = user.Username;
            this.logger.StoreEntry(AuditTrailMessage.SuccessfulLogin);
        }

        /// <summary>
        /// When the current user has become idle for too long, log out
        /// </summary>
        private void OnCurrentUserIdle(object sender, EventArgs e)
        {
            // Raised when the detector's idle time passes LogOutTime. The detector stops its timer
            // first, so this runs once for each detector.
            this.Logout();
        }

        private void SetIdleDetectorViewModel()
        {
            this.ClearIdleTimeout();
            // Example: with LogOutTime 15, the detector checks every second and raises OnIdle once
            // more than 15 minutes pass without a mouse button or key event.
            if (this.UsersEnabled && this.logOutTime != 0)
            {
                this.IdleTimeout = new IdleDetectorViewModel(TimeSpan.FromMinutes(this.LogOutTime));
                this.IdleTimeout.OnIdle += this.OnCurrentUserIdle;
            }
        }

        /// <summary>
        /// Runs as async void because RelayCommand calls it as a plain action. Each branch first
        /// sets UsersEnabled to the opposite of the value it read. EnableUsers sets it true again
        /// only after an Admin logs in. DisableUsers sets it false only when the user answers Yes.
        /// </summary>
        private async void ToggleUsersEnabled()
        {
            if (this.UsersEnabled)
            {
                this.UsersEnabled = false;
                this.EnableUsers();
            }
            else
            {
                this.UsersEnabled = true;
                var result = await this.DisableUsersDialogResult();
                if (result == DialogResult.Yes)
                {
                    this.DisableUsers();
                }
            }
        }

        private void UpdateAllowUsersToEnterAuditTrailLogs(bool oldValue, bool newValue)
        {
            this.logger.CanManualEnter = newValue;
            var t = AuditTrailMessage.AllowUsersToEnterAuditTrailLogsChanged;
            // The value goes to the logger, so it applies at once, and to AppSettings, so it is
            // kept as a setting.
            this.database.AppSettings.AllowUsersToEnterAuditTrailLogs = newValue;
            this.logger.StoreEntry(t, oldValue, newValue);
        }

        private void UpdateLockoutDuration()
        {
            var t = AuditTrailMessage.LockoutDurationUpdated;
            this.database.AppSettings.LockoutDuration = this.lockoutDuration;
            // Each update below copies its value into AppSettings and logs it with its unit, for
            // example "15 Minutes" or "5 Attempts", under the current user's name.
            this.logger.StoreEntry(this.CurrentUser.Username, t, this.LockoutDuration, "Minutes");
        }

        private void UpdateLogOutTime()
        {
            // The idle detector is rebuilt first, so the new timeout replaces the old one before
            // the change is logged.
            this.SetIdleDetectorViewModel();
            var t = AuditTrailMessage.LogoutTimeUpdated;
            this.database.AppSettings.LogOutTime = this.logOutTime;
            this.logger.StoreEntry(this.CurrentUser.Username, t, this.LogOutTime, "Minutes");
        }

        private void UpdateMaxFailedLoginAttempts()
        {
            var t = AuditTrailMessage.MaxLoginAttemptsUpdated;
            this.database.AppSettings.MaxFailedLoginAttempts = this.maxFailedLoginAttempts;
            this.logger.StoreEntry(this.CurrentUser.Username, t, this.MaxFailedLoginAttempts, "Attempts");
        }

        private void UpdatePasswordDays()
        {
            var t = AuditTrailMessage.MaxPasswordDaysUpdated;
            this.database.AppSettings.MaxPasswordAge = this.passwordDays;
            this.logger.StoreEntry(this.CurrentUser.Username, t, this.MaxPasswordAge, "Days");
        }

        private void UpdatePasswordLength()
        {
            var t = AuditTrailMessage.PasswordLengthUpdated;
            this.database.AppSettings.MinPasswordLength = this.PasswordLength;
            this.logger.StoreEntry(this.CurrentUser.Username, t, this.PasswordLength, "Characters");
        }

        private void UpdateComplexityRequired()
        {
            var t = AuditTrailMessage.ComplexityRequiredUpdated;
            this.database.AppSettings.ComplexityRequired = this.complexityRequired;
            this.logger.StoreEntry(this.CurrentUser.Username, t, this.ComplexityRequired);
        }
    }
}
