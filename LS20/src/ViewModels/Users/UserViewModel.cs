using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LS20.Models.Database;
using LS20.Models.Users;

namespace LS20.ViewModels.Users
{
    /// <inheritdoc />
    /// <summary>
    /// Viewmodel for a user
    /// </summary>
    public class UserViewModel : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// AccountLocked, ConsecutiveFailedLogins and UserUnlockTime read and write straight
        /// through to this User. Names, level, dates and id are copies taken in the constructor.
        /// </summary>
        private readonly User user;

        private string firstName;
        private DateTime lastLogin;
        public int LockoutDuration = 3;
        private string lastName;
        private bool loggedIn;
        private DateTime passwordDate;
        private int userId;
        private UserLevels userLevel;

        private string username;
        #endregion

        #region Constructors

        /// <summary>
        /// A standard constructor that creates a new user with default values
        /// </summary>
        /// <param name="databaseUser"></param>
        public UserViewModel(User databaseUser)
        {
            // Copies go through the private setters, so each copied value raises PropertyChanged
            // during construction.
            this.user = databaseUser;
            this.FirstName = this.user.FirstName;
            this.LastName = this.user.LastName;
            this.Username = this.user.Username;
            this.UserLevel = this.user.UserLevel;
            this.LastLogin = this.user.LastLogin;
            this.PasswordDate = this.user.PasswordDate;
            this.UserId = this.user.UserId;
        }
        #endregion
        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Flag that the account has been locked
        /// </summary>
        public bool AccountLocked
        {
            get => this.user.AccountLocked;
            set
            {
                // Writes reach the database entity only when the value differs, and then notify
                // bindings.
                if (this.AccountLocked == value)
                {
                    return;
                }
                this.user.AccountLocked = value;
                this.OnPropertyChanged(nameof(this.AccountLocked));
            }
        }

        /// <summary>
        /// The number of consecutive failed login attempts by this user, used when determining if the user should be locked out of the system
        /// </summary>
        public int ConsecutiveFailedLogins
        {
            get => this.user.ConsecutiveFailedLogins;
            set
            {
                if (this.ConsecutiveFailedLogins == value)
                {
                    return;
                }
                this.user.ConsecutiveFailedLogins = value;
                this.OnPropertyChanged(nameof(this.ConsecutiveFailedLogins));
            }
        }

        /// <summary>
        /// The user's first name
        /// </summary>
        public string FirstName
        {
            get => this.firstName;
            private set
            {
                if (string.Equals(this.firstName, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.firstName = value;
                this.OnPropertyChanged(nameof(this.FirstName));
            }
        }

        /// <summary>
        /// The last login time that this user logged in
        /// </summary>
        public DateTime LastLogin
        {
            get => this.lastLogin;
            private set
            {
                if (DateTime.Equals(this.lastLogin, value))
                {
                    return;
                }
                this.lastLogin = value;
                this.OnPropertyChanged(nameof(this.LastLogin));
            }
        }

        /// <summary>
        /// The user's last name
        /// </summary>
        public string LastName
        {
            get => this.lastName;
            private set
            {
                if (string.Equals(this.lastName, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.lastName = value;
                this.OnPropertyChanged(nameof(this.LastName));
            }
        }

        /// <summary>
        /// Flag to indicate if this user is currently logged in or not
        /// </summary>
        public bool LoggedIn
        {
            get => this.loggedIn;
            private set
            {
                if (this.loggedIn == value)
                {
                    return;
                }
                this.loggedIn = value;
                this.OnPropertyChanged(nameof(this.LoggedIn));
            }
        }

        /// <summary>
        /// The date that the password was last changed
        /// </summary>
        public DateTime PasswordDate
        {
            get => this.passwordDate;
            private set
            {
                if (DateTime.Equals(this.passwordDate, value))
                {
                    return;
                }
                this.passwordDate = value;
                this.OnPropertyChanged(nameof(this.PasswordDate));
            }
        }
        /// <summary>
        /// The user ID
        /// </summary>
        public int UserId
        {
            get => this.userId;
            private set
            {
                if (this.userId == value)
                {
                    return;
                }
                this.userId = value;
                this.OnPropertyChanged(nameof(this.UserId));
            }
        }

        /// <summary>
        /// The user's level
        /// </summary>
        public UserLevels UserLevel
        {
            get => this.userLevel;
            private set
            {
                if (this.userLevel == value)
                {
                    return;
                }
                this.userLevel = value;
                this.OnPropertyChanged(nameof(this.UserLevel));
            }
        }

        /// <summary>
        /// The user's login name
        /// </summary>
        public string Username
        {
            get => this.username;
            private set
            {
                if (string.Equals(this.username, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.username = value;
                this.OnPropertyChanged(nameof(this.Username));
            }
        }

        /// <summary>
        /// Updates a user, typically used after editing the user via dialog
        /// </summary>
        /// <param name="firstName"></param>
        /// <param name="lastName"></param>
        /// <param name="userLevel"></param>
        public void UpdateUser(string firstName, string lastName, UserLevels userLevel)
        {
            // Changes only the view-model copies. The wrapped User's names and level are not
            // modified here.
            this.FirstName = firstName;
            this.LastName = lastName;
            this.UserLevel = userLevel;
        }

        /// <summary>
        /// The time that the user will be unlocked and can log back in. Used when the user is locked because of too many failed login attempts
        /// </summary>
        public DateTime UserUnlockTime
        {
            get => this.user.UserUnlockTime;
            set
            {
                if (DateTime.Equals(this.UserUnlockTime, value))
                {
                    return;
                }
                this.user.UserUnlockTime = value;
                this.OnPropertyChanged(nameof(this.UserUnlockTime));
            }
        }
        #region Methods

        /// <summary>
        /// Changes the user password, verifying it meets the requirements for password length and complexity
        /// </summary>
        /// <param name="newPassword">The new password to set</param>
        /// <param name="reason">The reason why the password change was requested</param>
        public void ChangeUserPassword(string newPassword, ChangePasswordViewModel.PasswordChangeReason reason)
        {
            this.user.ChangePassword(newPassword, reason);
            this.OnPropertyChanged(nameof(this.PasswordDate));
        }

        /// <summary>
        /// Locks the user account for a specified period of time
        /// </summary>
        /// <param name="durationInMinutes"></param>
        public void LockUserAccount(int durationInMinutes)
        {
            // Local time is used. Example: locking for 5 minutes at 10:00 sets the unlock time to
            // 10:05.
            this.UserUnlockTime = DateTime.Now.AddMinutes(durationInMinutes);
            // Resetting the counter while locking gives the user the full number of attempts again
            // after the lock ends.
            this.ConsecutiveFailedLogins = 0;
            this.AccountLocked = true;
        }

        /// <summary>
        /// Sets the user to logged in
        /// </summary>
        public void Login()
        {
            this.LoggedIn = true;
            // LastLogin on the wrapped User is written with local time.
            this.user.LastLogin = DateTime.Now;
            this.OnPropertyChanged(nameof(this.LastLogin));
        }

        /// <summary>
        /// Logs the user out
        /// </summary>
        public void Logout()
        {
            this.LoggedIn = false;
        }

        /// <summary>
        /// A flag to determine if the password is expired
        /// </summary>
        public bool PasswordIsExpired(int passwordDays)
        {
            // Built-in accounts and a passwordDays of 0 never expire.
            if (this.user.BuiltInUser || passwordDays == 0 )
            {
                return false;
            }

            // Inclusive. With 90 days, a password set at some time on day 0 counts as expired from
            // that same time on day 90.
            return DateTime.Compare(DateTime.Now, this.user.PasswordDate.AddDays(passwordDays)) >= 0;
        }

        /// <summary>
        /// Unlocks a locked user account, typically used when a user account has been locked because of too many consecutive failed login attempts
        /// </summary>
        public void UnlockUserAccount()
        {
            // default(DateTime) is DateTime.MinValue and stands for no pending unlock time.
            // ConsecutiveFailedLogins is left as it is.
            this.UserUnlockTime = default(DateTime);
            this.AccountLocked = false;
        }

        /// <summary>
        /// Returns true if the given password matches the user's password - used only when the users feature is enabled and the user must validate their password when logging in
        /// </summary>
        /// <param name="userEntry"></param>
        /// <returns></returns>
        public bool VerifyUserPassword(string userEntry)
        {
            // The comparison itself is done by User.PasswordIsValid.
            return this.user.PasswordIsValid(userEntry);
        }
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
