/*
 * Drives the change-password dialog. ChangePassword copies the three password boxes into
 * properties and runs a short-circuit chain of checks. Only when every check passes does it change
 * the user's password, write an audit entry, set Success and close the dialog. The reason given to
 * the constructor decides which checks apply and how the change is logged. Each check overwrites
 * ErrorMessage, so the text left showing comes from the first failing check, or is null when all
 * of them pass.
 */
using LS20.Models.AuditTrail;
using LS20.Models.Database;
using LS20.Views.Users;
using Lorledor.Ui;
using PropertyChanged;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace LS20.ViewModels.Users {
    public class ChangePasswordViewModel : INotifyPropertyChanged {
        public enum PasswordChangeReason {
            Expired,
            UserChanged,
            AdminChanged
        }

        /// <summary>
        /// Used only to name the acting user in the audit entry for AdminChanged; it may be null,
        /// and then the entry is stored with a null user name.
        /// </summary>
        private readonly UserViewModel adminUser;
        private readonly IAuditTrailLogger logger;
        private readonly PasswordChangeReason passwordChangeReason;
        /// <summary>
        /// Minimum length, compared with &gt;=; the default of 1 only rejects an empty password,
        /// which the required-field check already catches.
        /// </summary>
        private readonly int passwordLength;
        /// <summary>
        /// When false, PasswordIsComplex passes every password without evaluating the patterns.
        /// </summary>
        private readonly bool complexityRequired;
        private readonly UserViewModel userToChange;
        private string currentPassword;
        private string errorMessage;
        private string newPassword;
        private string reasonForChangeMessage;
        private string repeatPassword;

        /// <summary>
        /// Set to true only after the password change and the audit entry succeed; it stays false
        /// after Cancel or after any failed check.
        /// </summary>
        private bool success;

        public ChangePasswordViewModel(
            IAuditTrailLogger logger,
            UserViewModel userToChange,
            PasswordChangeReason passwordChangeReason,
            int passwordLength = 1,
            bool complexityRequired = false,
            UserViewModel adminUser = null
        ) {
            this.passwordLength = passwordLength;
            this.logger = logger;
            this.userToChange = userToChange;
            this.complexityRequired = complexityRequired;
            success = false;
            this.passwordChangeReason = passwordChangeReason;
            this.adminUser = adminUser;

            // The reason field is readonly, so the message built here stays fixed for the lifetime
            // of this view model.
            SetPasswordReason();
        }

        public ICommand CancelCommand => new RelayCommand<ChangePasswordDialog>(Cancel);

        /// <summary>
        /// The PropertyChanged library raises change notification for the command whenever one of
        /// these properties changes; the getter builds a new RelayCommand on every read.
        /// </summary>
        [DependsOn(nameof(CurrentPassword), nameof(NewPassword), nameof(RepeatPassword))]
        public ICommand ChangePasswordCommand => new RelayCommand<ChangePasswordDialog>(ChangePassword);

        public string CurrentPassword {
            get => currentPassword;
            set {
                if (string.Equals(currentPassword, value, StringComparison.Ordinal)) return;
                currentPassword = value;
            }
        }

        public string ErrorMessage {
            get => errorMessage;
            set {
                if (string.Equals(errorMessage, value, StringComparison.Ordinal)) return;
                errorMessage = value;
            }
        }

        public string NewPassword {
            get => newPassword;
            set {
                if (string.Equals(newPassword, value, StringComparison.Ordinal)) return;
                newPassword = value;
            }
        }

        public string ReasonForChangeMessage {
            get => reasonForChangeMessage;
            private set {
                if (string.Equals(reasonForChangeMessage, value, StringComparison.Ordinal)) return;
                reasonForChangeMessage = value;
            }
        }

        public string RepeatPassword {
            get => repeatPassword;
            set {
                if (string.Equals(repeatPassword, value, StringComparison.Ordinal)) return;
                repeatPassword = value;
            }
        }

        /// <summary>
        /// Matches the checks: only UserChanged requires and verifies the current password, so the
        /// box is collapsed for AdminChanged and Expired.
        /// </summary>
        public Visibility ShowPreviousPasswordBox =>
            passwordChangeReason == PasswordChangeReason.UserChanged ? Visibility.Visible : Visibility.Collapsed;

        public bool Success {
            get => success;
            private set {
                if (success == value) return;
                success = value;
            }
        }

        /// <summary>
        /// These two reasons skip the current-password field in RequiredFieldsComplete and in
        /// VerifyUserPassword.
        /// </summary>
        private bool AdminChangedOrExpired() {
            return passwordChangeReason == PasswordChangeReason.AdminChanged ||
                   passwordChangeReason == PasswordChangeReason.Expired;
        }

        private void Cancel(ChangePasswordDialog changePasswordDialog) {
            changePasswordDialog.Close();
        }

        private void ChangePassword(ChangePasswordDialog changePasswordDialog) {
            // The PasswordBox values are read directly from the dialog here rather than through
            // bindings.
            CurrentPassword = changePasswordDialog.CurrentPasswordBox.Password;
            NewPassword = changePasswordDialog.NewPasswordBox.Password;
            RepeatPassword = changePasswordDialog.RepeatNewPasswordBox.Password;

            // The order matters: a mismatch is reported before any stored password is consulted,
            // and length and complexity come last. The || chain stops at the first failure, so
            // that check's ErrorMessage is the one left showing.
            if (!RequiredFieldsComplete() ||
                !PasswordsMatch() ||
                !VerifyUserPassword() ||
                !PasswordIsNew() ||
                !PasswordIsLongEnough() ||
                !PasswordIsComplex()) return;
            
            // The password is changed before the audit entry is written and before Success is set.
            // As a result, anything reacting to Close already sees Success as true.
            userToChange.ChangeUserPassword(NewPassword, passwordChangeReason);
            UpdateAuditTrail();
            Success = true;
            changePasswordDialog.Close();
        }

        private bool PasswordIsLongEnough() {
            // For example, with passwordLength 8, "abc1234" (7 characters) fails and the resource
            // text is formatted with 8.
            var passwordIsLongEnough = NewPassword.Length >= passwordLength;

            ErrorMessage =
                passwordIsLongEnough
                    ? null
                    : string.Format(Application.Current.TryFindResource("PasswordNotLongEnough") as string,
                        passwordLength);

            return passwordIsLongEnough;
        }

        private bool PasswordIsNew() {
            // If the administrator is changing the password it doesn't matter if the password is the same as the current password
            // The exception being when the administrator changes the password due to expiration
            if (passwordChangeReason == PasswordChangeReason.AdminChanged) return true;

            // For Expired and UserChanged, a new password that verifies as the stored one counts
            // as reused and is rejected.
            var passwordIsNew = !userToChange.VerifyUserPassword(NewPassword);
            ErrorMessage = passwordIsNew ? null : Application.Current.TryFindResource("CanNotUsePreviousPassword") as string;
            return passwordIsNew;
        }

        private bool PasswordIsComplex() {
            if (!complexityRequired) return true;

            // Four character classes are tested: uppercase, lowercase, digit and non-word. An
            // underscore counts as a word character, so it satisfies none of the four.
            var passwordComplexityConditions = new[] {
                Regex.IsMatch(NewPassword, "[A-Z]"), Regex.IsMatch(NewPassword, "[a-z]"),
                Regex.IsMatch(NewPassword, "\\d"), Regex.IsMatch(NewPassword, "\\W"), // matches any non-word character which includes spaces
            };

            // At least three of the four classes are needed: "abc123!" has lowercase, digit and
            // non-word (3) and passes, while "abcdef12" has only 2 and fails.
            var passwordIsComplex = passwordComplexityConditions.Count(passwordComplexityCondition => passwordComplexityCondition) >= 3;

            ErrorMessage = passwordIsComplex ? null : string.Format(Application.Current.TryFindResource("PasswordNotComplexEnough") as string);
            return passwordIsComplex;
        }

        private bool PasswordsMatch() {
            // This compares the new password with its repeat only; it does not compare against the
            // stored password.
            var passwordsMatch = User.PasswordsMatch(NewPassword, RepeatPassword);
            ErrorMessage =
                passwordsMatch ? null : Application.Current.TryFindResource("PasswordsDoNotMatch") as string;
            return passwordsMatch;
        }

        private bool RequiredFieldsComplete() {
            // A field counts as missing when it is empty or holds only whitespace. The current
            // password is included only when the reason is UserChanged.
            var requiredFieldsIncomplete = (AdminChangedOrExpired()
                    ? new[] {NewPassword, RepeatPassword}
                    : new[] {CurrentPassword, NewPassword, RepeatPassword})
                .Any(x => x.Trim() == string.Empty);

            ErrorMessage = requiredFieldsIncomplete
                ? Application.Current.TryFindResource("RequiredFieldsMissing") as string
                : null;

            return !requiredFieldsIncomplete;
        }

        /// <summary>
        /// AdminChanged and UserChanged produce the same text; only Expired is worded differently.
        /// </summary>
        private void SetPasswordReason() {
            switch (passwordChangeReason) {
                case PasswordChangeReason.Expired:
                    ReasonForChangeMessage = "Password for " + userToChange.Username + " has expired.";
                    break;

                case PasswordChangeReason.AdminChanged:
                    ReasonForChangeMessage = "Changing password for " + userToChange.Username;
                    break;

                case PasswordChangeReason.UserChanged:
                    ReasonForChangeMessage = "Changing password for " + userToChange.Username;
                    break;
            }
        }

        private void UpdateAuditTrail() {
            // Admin changes are logged under the admin's name with the changed user's name as an
            // extra argument; the other reasons are logged under the user's own name.
            if (passwordChangeReason == PasswordChangeReason.AdminChanged)
                logger.StoreEntry(adminUser?.Username, AuditTrailMessage.AdminChangedUsersPassword, userToChange.Username);
            else
                logger.StoreEntry(userToChange.Username, AuditTrailMessage.SuccessfulPasswordChange);
        }

        private bool VerifyUserPassword() {
            // Since the current password isn't used when the admin changes it or it has expired, we can skip verifying it
            if (AdminChangedOrExpired()) return true;

            // A wrong current password stops the chain here, before PasswordIsNew compares the new
            // password with the stored one.
            var verifySucceeded = userToChange.VerifyUserPassword(CurrentPassword);
            ErrorMessage = verifySucceeded ? null : Application.Current.TryFindResource("InvalidPassword") as string;
            return verifySucceeded;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
