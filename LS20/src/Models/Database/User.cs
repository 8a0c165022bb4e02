/*
 * A user account entity holding a hashed password, a user level and lockout state, plus static
 * helpers for permission checks and for comparing password entries. The full constructor and
 * ChangePassword both store only the result of SecurePasswordHash.Hash. PasswordIsValid verifies a
 * candidate against that hash. Password's private setter keeps those two paths as the only writers
 * inside this class. ChangePassword also resets PasswordDate, using DateTime.MinValue when an
 * admin set the password.
 */
using System;
using LS20.Models.Users;
using LS20.ViewModels.Users;
using System.ComponentModel.DataAnnotations;

namespace LS20.Models.Database
{
    public class User
    {
        public User()

        {
        }

        /// <summary>
        /// The plain password is hashed before storage. A new account is not built in, has no
        /// failed logins and has UserUnlockTime at DateTime's default. LastLogin and AccountLocked
        /// keep their defaults.
        /// </summary>
        public User(string firstName, string lastName, string passWord, string userName, DateTime passwordDate,
            UserLevels userLevel)

        {
            FirstName = firstName;
            LastName = lastName;
            Password = SecurePasswordHash.Hash(passWord);
            Username = userName;
            PasswordDate = passwordDate;
            BuiltInUser = false;
            UserLevel = userLevel;
            UserUnlockTime = default(DateTime);
            ConsecutiveFailedLogins = 0;
        }

        public bool BuiltInUser { get; set; }

        /// <summary>
        /// StringLength(25) caps the value for validation, and EF Core also uses it as the column's
        /// maximum length. The same holds for LastName and Username.
        /// </summary>
        [StringLength(25)]

        public string FirstName { get; set; }

        public DateTime LastLogin { get; set; }

        [StringLength(25)]

        public string LastName { get; set; }

        public string Password { get; private set; }

        public DateTime PasswordDate { get; set; }

        public int UserId { get; set; }

        public UserLevels UserLevel { get; set; }

        [StringLength(25)]

        public string Username { get; set; }

        public bool AccountLocked { get; set; }

        public DateTime UserUnlockTime { get; set; }

        public int ConsecutiveFailedLogins { get; set; }

        /// <summary>
        /// Permissions by level: User gets none; Maintenance gets only Calibration and EditRecipe;
        /// Admin gets those plus EditUsers and EditReport; Service gets every permission. Any other
        /// level gets none.
        /// </summary>
        public static bool CheckPermissions(UserLevels user, UserPermissions requestedPermission)
        {
            switch (user)
            {
                case UserLevels.User:
                    return false;
                case UserLevels.Admin:
                {
                    switch (requestedPermission)
                    {
                        case UserPermissions.Calibration:
                        case UserPermissions.EditRecipe:
                        case UserPermissions.EditUsers:
                        case UserPermissions.EditReport:
                            return true;

                        default:
                            return false;
                    }
                }
                case UserLevels.Maintenance:
                {
                    switch (requestedPermission)
                    {
                        case UserPermissions.Calibration:
                        case UserPermissions.EditRecipe:
                            return true;

                        default:
                            return false;
                    }
                }
                case UserLevels.Service:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// This is a case-sensitive comparison, and two nulls count as a match.
        /// </summary>
        public static bool PasswordsMatch(string newPassword, string repeatPassword)
        {
            return string.Equals(newPassword, repeatPassword, StringComparison.InvariantCulture);
        }

        public bool PasswordIsValid(string passwordToCompare)
        {
            return SecurePasswordHash.Verify(passwordToCompare, Password);
        }

        /// <summary>
        /// Rehashes the password and sets PasswordDate. An admin-set password gets
        /// DateTime.MinValue, a date earlier than any real change; any other reason records the
        /// current local time.
        /// </summary>
        internal void ChangePassword(string newPassword, ChangePasswordViewModel.PasswordChangeReason reason)
        {
            Password = SecurePasswordHash.Hash( newPassword );
            if ( reason == ChangePasswordViewModel.PasswordChangeReason.AdminChanged )
            {
                PasswordDate = DateTime.MinValue;
            }
            else
            {
                PasswordDate = DateTime.Now;
            }
        }
    }
}
