/*
 * Backs the new-user dialog. AddNewUser copies every field from the dialog's controls into
 * properties, then runs a short-circuit chain of checks: required fields, unused user name,
 * matching passwords, length and complexity. Each check overwrites ErrorMessage, so the dialog
 * keeps the message from the first failing check. When all checks pass, the user is handed to the
 * owning UsersViewModel and the dialog closes. The length and complexity rules come from
 * UsersViewModel when this view model is built.
 */
using LS20.Models.Users;
using LS20.Views.Users;
using Lorledor.Ui;
using PropertyChanged;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace LS20.ViewModels.Users
{
    public class NewUserViewModel : INotifyPropertyChanged
    {
        private readonly UsersViewModel usersViewModel;
        /// <summary>
        /// Captured once in the constructor, so a later change on UsersViewModel does not affect a
        /// dialog that is already open.
        /// </summary>
        private readonly bool complexityRequired;
        private readonly int passwordLength;
        private string errorMessage;
        private string firstName;
        private string lastName;
        private string password;
        private string repeatPassword;
        private UserLevels userLevels;
        private ObservableCollection<UserLevels> userLevelsCollection;
        private string userName;

        public event PropertyChangedEventHandler PropertyChanged;

        public NewUserViewModel(UsersViewModel usersViewModel)
        {
            this.usersViewModel = usersViewModel;
            complexityRequired = usersViewModel.ComplexityRequired;
            passwordLength = usersViewModel.PasswordLength;

            // Fills the level choices with three fixed values; User is then preselected below.
            UserLevelsCollection = new ObservableCollection<UserLevels>(
                new[]
                {
                    UserLevels.User,
                    UserLevels.Admin,
                    UserLevels.Maintenance
                }
            );

            // Preselecting User means the level never starts unset, and no check is needed for it.
            UserLevels = UserLevels.User;
        }

        /// <summary>
        /// The command's change notification follows each input property; the getter returns a new
        /// RelayCommand on every read.
        /// </summary>
        [DependsOn(nameof(FirstName), nameof(LastName), nameof(Password), nameof(RepeatPassword), nameof(UserLevels), nameof(UserName))]
        public ICommand AddUserCommand => new RelayCommand<NewUserDialog>(AddNewUser);

        public ICommand CancelCommand => new RelayCommand<NewUserDialog>(Cancel);

        public string ErrorMessage
        {
            get => errorMessage;
            set
            {
                if (string.Equals(errorMessage, value, StringComparison.Ordinal)) return;
                errorMessage = value;
            }
        }

        public string FirstName
        {
            get => firstName;
            set
            {
                if (string.Equals(firstName, value, StringComparison.Ordinal)) return;
                firstName = value;
            }
        }

        public string LastName
        {
            get => lastName;
            set
            {
                if (string.Equals(lastName, value, StringComparison.Ordinal)) return;
                lastName = value;
            }
        }

        public string Password
        {
            get => password;
            set
            {
                if (string.Equals(password, value, StringComparison.Ordinal)) return;
                password = value;
            }
        }

        public string RepeatPassword
        {
            get => repeatPassword;
            set
            {
                if (string.Equals(repeatPassword, value, StringComparison.Ordinal)) return;
                repeatPassword = value;
            }
        }

        public UserLevels UserLevels
        {
            get => userLevels;
            set
            {
                if (userLevels == value) return;
                userLevels = value;
            }
        }

        public ObservableCollection<UserLevels> UserLevelsCollection
        {
            get => userLevelsCollection;
            set
            {
                if (Equals(userLevelsCollection, value)) return;
                userLevelsCollection = value;
            }
        }

        public string UserName
        {
            get => userName;
            set
            {
                if (string.Equals(userName, value, StringComparison.Ordinal)) return;
                userName = value;
            }
        }

        private void AddNewUser(NewUserDialog newUserDialog)
        {
            // Values are taken straight from the dialog's controls, so validation always sees what
            // is currently on screen.
            UserName = newUserDialog.UserNameTextBox.Text;
            FirstName = newUserDialog.FirstNameTextBox.Text;
            LastName = newUserDialog.LastNameTextBox.Text;
            // PasswordBox.Password is read directly because WPF does not expose it as a bindable
            // dependency property.
            Password = newUserDialog.NewUserPassword.Password;
            RepeatPassword = newUserDialog.NewUserPasswordReEnter.Password;

            // The user-name lookup runs only after all fields are present. Password rules are
            // applied only after the user name is known to be free.
            if (!RequiredFieldsComplete() ||
                !UserNameIsNew() ||
                !PasswordsMatch() ||
                !PasswordIsLongEnough() ||
                !PasswordIsComplex()) return;

            // The password passes all checks before it is handed over.
            usersViewModel.AddNewUser(
                FirstName,
                LastName,
                Password,
                UserName,
                DateTime.MinValue,
                UserLevels
            );

            newUserDialog.Close();
        }

        private void Cancel(NewUserDialog window)
        {
            window.Close();
        }

        private bool PasswordsMatch()
        {
            // This compares the two entered passwords with each other, using the same comparison
            // that ChangePasswordViewModel uses.
            var passwordsMatch = Models.Database.User.PasswordsMatch(Password, RepeatPassword);
            ErrorMessage =
                passwordsMatch ? null : Application.Current.TryFindResource("PasswordsDoNotMatch") as string;
            return passwordsMatch;
        }

        private bool PasswordIsLongEnough()
        {
            // For example, with a PasswordLength of 8, "secret1" (7 characters) fails and the
            // resource text is formatted with 8.
            var passwordIsLongEnough = Password.Length >= passwordLength;

            ErrorMessage =
                passwordIsLongEnough
                    ? null
                    : string.Format(Application.Current.TryFindResource("PasswordNotLongEnough") as string,
                        passwordLength);

            return passwordIsLongEnough;
        }

        private bool PasswordIsComplex()
        {
            if (!complexityRequired) return true;

            // The four classes tested are uppercase, lowercase, digit and non-word. An underscore
            // matches \w, so it counts toward none of them.
            var passwordComplexityConditions = new[] {
                Regex.IsMatch(Password, "[A-Z]"), Regex.IsMatch(Password, "[a-z]"),
                Regex.IsMatch(Password, "\\d"), Regex.IsMatch(Password, "\\W"), // matches any non-word character which includes spaces
            };

            // Three of the four classes are needed: "Summer2024" has uppercase, lowercase and
            // digit and passes, while "summer2024" has only 2 and fails.
            var passwordIsComplex = passwordComplexityConditions.Count(passwordComplexityCondition => passwordComplexityCondition) >= 3;

            ErrorMessage =
                passwordIsComplex
                    ? null
                    : string.Format(Application.Current.TryFindResource("PasswordNotComplexEnough") as string);
            return passwordIsComplex;
        }

        private bool RequiredFieldsComplete()
        {
            // All five fields are required, and a whitespace-only value counts as missing. The
            // level is not checked because it starts as User.
            var requiredFieldsIncomplete =
                new[] { LastName, FirstName, UserName, Password, RepeatPassword }.Any(x => x.Trim() == string.Empty);

            ErrorMessage = requiredFieldsIncomplete
                ? Application.Current.TryFindResource("RequiredFieldsMissing") as string
                : null;

            return !requiredFieldsIncomplete;
        }

        private bool UserNameIsNew()
        {
            // Any existing user returned for this name makes it unavailable. The message names the
            // rejected user name.
            var userNameIsNew = usersViewModel.GetUser(UserName) == null;

            ErrorMessage = userNameIsNew ? null : $"The user name \"{UserName}\" is unavailable.";

            return userNameIsNew;
        }
    }
}
