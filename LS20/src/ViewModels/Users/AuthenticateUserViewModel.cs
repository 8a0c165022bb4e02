/*
 * Runs a login dialog that checks a typed username and password against the users held by a
 * UsersViewModel, counting failed attempts, applying timed lockouts and writing audit entries.
 * CheckPasswordCommand sends the attempt down the admin or the ordinary user path according to the
 * level fixed at construction. Both paths look the user up, lift an expired lockout or reject a
 * still-locked account, then verify the password taken from the LoginWindow passed as the command
 * parameter. Success sets Authenticated, resets the failure counter and closes the window, while
 * failures set ErrorMessage, log, and may lock the account.
 */
namespace LS20.ViewModels.Users
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using ExtensionMethods;
    using JetBrains.Annotations;
    using Lorledor.Ui;
    using Models.AuditTrail;
    using Models.Users;
    using Views.MainWindow;

    public class AuthenticateUserViewModel : INotifyPropertyChanged
    {
        // ReSharper disable once NotAccessedField.Local
        private readonly IAuditTrailLogger logger;

        private readonly UserLevels requiredUserLevel;
        private readonly UsersViewModel usersViewModel;
        private bool authenticated;
        private string errorMessage;
        private DependencyProperty errorMessageFormat;
        private string username;
        private UserViewModel userViewModel;

        public AuthenticateUserViewModel(IAuditTrailLogger logger, UsersViewModel usersViewModel, UserLevels requiredUserLevel = UserLevels.User)
        {
            this.logger = logger;
            this.usersViewModel = usersViewModel;
            Authenticated = false;
            this.requiredUserLevel = requiredUserLevel;

            // Admin-only dialogs show a different prompt; the text comes from application
            // resources looked up by key.
            LoginMessage = requiredUserLevel == UserLevels.Admin ?
                (string)Application.Current.TryFindResource(@"EnableUsersAdminRequired") :
                (string)Application.Current.TryFindResource(@"DefaultLoginMessage");
        }

        public bool Authenticated
        {
            get { return authenticated; }
            private set
            {
                if (authenticated == value)
                {
                    return;
                }

                authenticated = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Authenticated)));
            }
        }

        /// <summary>
        /// Each read returns a new command instance.
        /// </summary>
        [NotNull]
        public ICommand CancelCommand => new RelayCommand<LoginWindow>(Cancel, null);

        [NotNull]
        public ICommand CheckPasswordCommand => new RelayCommand<LoginWindow>(CheckPassword, CanCheckPassword);

        [CanBeNull]
        public string ErrorMessage
        {
            get { return errorMessage; }
            set
            {
                if (string.Equals(errorMessage, value, StringComparison.Ordinal))
                {
                    return;
                }

                errorMessage = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ErrorMessage)));
            }
        }

        [CanBeNull]
        public DependencyProperty ErrorMessageFormat
        {
            // ReSharper disable once UnusedMember.Global
            get { return errorMessageFormat; }
            set
            {
                if (Equals(errorMessageFormat, value))
                {
                    return;
                }

                errorMessageFormat = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ErrorMessageFormat)));
            }
        }

        [NotNull]
        public string LoginMessage { get; }

        [CanBeNull]
        // ReSharper disable once MemberCanBeProtected.Global
        public string Username
        {
            get { return username; }
            set
            {
                if (string.Equals(username, value, StringComparison.Ordinal))
                {
                    return;
                }

                username = value;
                // Raising a change for CheckPasswordCommand makes bindings fetch a fresh command,
                // whose CanCheckPassword then sees the new username.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(CheckPasswordCommand)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Username)));
            }
        }

        [CanBeNull]
        public UserViewModel UserViewModel
        {
            get { return userViewModel; }
            private set
            {
                if (Equals(userViewModel, value))
                {
                    return;
                }

                userViewModel = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(CheckPasswordCommand)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(UserViewModel)));
            }
        }

        /// <summary>
        /// Failures here all show the same invalid-admin message, but the counter only grows when
        /// the user exists and the password is wrong; a non-admin with the right password is
        /// rejected without a count.
        /// </summary>
        private void AuthenticateAdminLogin([CanBeNull] LoginWindow window)
        {
            UserViewModel foundUser = usersViewModel.GetUser(Username);
            bool correctAdminLevel = false;
            bool correctPassword = false;
            if (foundUser != null)
            {
                // Set before the lock check and IncrementFailedLogins because both read
                // UserViewModel.
                UserViewModel = foundUser;
                if (CheckAccountLocked())
                {
                    // Remaining lock minutes are rounded up: 4.2 minutes left gives "5".
                    ErrorMessage = AuthenticationErrorExt.CreateErrorMessage(Math.Ceiling(UserViewModel.UserUnlockTime.Subtract(DateTime.Now).TotalMinutes).ToString());
                    UserViewModel = null;
                    return;
                }

                correctAdminLevel = foundUser.UserLevel == UserLevels.Admin;
                correctPassword = foundUser.VerifyUserPassword(window.PasswordBox.Password);
            }

            if (correctAdminLevel && correctPassword)
            {
                UserViewModel = foundUser;
                AuthenticateUser();
                window.Close();
            }
            else
            {
                ErrorMessage = (string)Application.Current.TryFindResource(@"InvalidAdminCredentials");
                Authenticated = false;
                if (foundUser != null && !correctPassword)
                {
                    IncrementFailedLogins();
                }

                // After any failed admin attempt UserViewModel is left null.
                UserViewModel = null;
            }
        }

        /// <summary>
        /// Needs UserViewModel already set; a success clears the consecutive failure count.
        /// </summary>
        private void AuthenticateUser()
        {
            Authenticated = true;
            UserViewModel.ConsecutiveFailedLogins = 0;
        }

        private void AuthenticateUserLogin([CanBeNull] LoginWindow window)
        {
            UserViewModel = usersViewModel.GetUser(Username);
            if (UserViewModel != null)
            {
                // Unlike the admin path, a still-locked account leaves UserViewModel set.
                if (CheckAccountLocked())
                {
                    // Show Error message and return. 
                    ErrorMessage = AuthenticationErrorExt.CreateErrorMessage(Math.Ceiling(UserViewModel.UserUnlockTime.Subtract(DateTime.Now).TotalMinutes).ToString());
                    return;
                }

                if (UserViewModel.VerifyUserPassword(window.PasswordBox.Password))
                {
                    AuthenticateUser();
                    window.Close();
                }
                else
                {
                    // A wrong password gets the same message and audit entry as an unknown name;
                    // the failure is counted before UserViewModel is cleared because
                    // IncrementFailedLogins reads it.
                    LogInvalidUserName();
                    IncrementFailedLogins();
                    UserViewModel = null;
                }
            }
            else
            {
                LogInvalidUserName();
                UserViewModel = null;
            }
        }

        /// <summary>
        /// Clears the result before closing so the caller sees an unauthenticated dialog.
        /// </summary>
        private void Cancel([CanBeNull] LoginWindow window)
        {
            Authenticated = false;
            UserViewModel = null;
            window.Close();
        }

        private bool CanCheckPassword([CanBeNull] LoginWindow window)
        {
            // Gates CheckPassword: an empty or null username disables the command.
            return !string.IsNullOrEmpty(Username);
        }

        private bool CanUnlockUserAccount()
        {
            // True once the current time reaches or passes the unlock time.
            return DateTime.Compare(DateTime.Now, UserViewModel.UserUnlockTime) >= 0;
        }

        /// <summary>
        /// Returns true only for an account still inside its lockout; an expired lockout is lifted
        /// and audited, and false lets the login continue. Requires UserViewModel to be non-null.
        /// </summary>
        private bool CheckAccountLocked()
        {
            if (UserViewModel.AccountLocked)
            {
                if (CanUnlockUserAccount())
                {
                    UserViewModel.UnlockUserAccount();
                    logger.StoreEntry(UserViewModel.Username, AuditTrailMessage.UserUnlockedTimeElapsed, Username);
                    return false;
                }

                LogInvalidUserName();
                return true;
            }

            return false;
        }

        private void CheckPassword([CanBeNull] LoginWindow window)
        {
            if (requiredUserLevel == UserLevels.Admin)
            {
                AuthenticateAdminLogin(window);
            }
            else
            {
                AuthenticateUserLogin(window);
            }
        }

        private void IncrementFailedLogins()
        {
            if (UserLockoutsDisabled())
            {
                return;
            }

            // The counter holds earlier failures, so the attempt that would reach the limit locks
            // instead of counting: with a limit of 3, failures one and two raise the counter to 2,
            // and the third locks the account.
            if (UserViewModel.ConsecutiveFailedLogins >= usersViewModel.MaxFailedLoginAttempts - 1)
            {
                UserViewModel.LockUserAccount(usersViewModel.LockoutDuration);
                ErrorMessage = AuthenticationErrorExt.CreateErrorMessage(Math.Ceiling(UserViewModel.UserUnlockTime.Subtract(DateTime.Now).TotalMinutes).ToString());
                logger.StoreEntry(UserViewModel.Username, AuditTrailMessage.MaxFailedLoginAttempts, Username);
                Authenticated = false;
            }
            else
            {
                UserViewModel.ConsecutiveFailedLogins++;
            }
        }

        private void LogInvalidUserName()
        {
            ErrorMessage = (string)Application.Current.TryFindResource(@"AuthenticateUserInvalidUsernameOrPassword");
            // The first argument is a fixed string rather than a stored user name, with the typed
            // username passed last.
            logger.StoreEntry(@"~~~~~", AuditTrailMessage.FailedLoginAttempt, Username);
            Authenticated = false;
        }

        private bool UserLockoutsDisabled()
        {
            // A limit of zero turns lockouts off, so failures are never counted.
            return usersViewModel.MaxFailedLoginAttempts == 0;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
