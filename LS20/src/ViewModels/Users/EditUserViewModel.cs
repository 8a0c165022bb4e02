/*
 * Backs the edit-user dialog. EditUser validates the name fields and the user name as they
 * currently stand in the properties, which are not read from the dialog here. It then passes first
 * name, last name, level and FirstUserName to the owning UsersViewModel and closes the dialog.
 * FirstUserName is the name the edit started from, so leaving the user name unchanged passes the
 * uniqueness check even though that user exists. When a check fails, the dialog stays open with
 * ErrorMessage set by that check.
 */
using LS20.Models.Users;
using LS20.Views.Users;
using Lorledor.Ui;
using PropertyChanged;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace LS20.ViewModels.Users
{
    public class EditUserViewModel : INotifyPropertyChanged
    {
        private readonly UsersViewModel usersViewModel;
        private string errorMessage;
        private string firstName;
        private string lastName;
        private UserLevels userLevels;
        private ObservableCollection<UserLevels> userLevelsCollection;
        private string userName;
        /// <summary>
        /// Holds the user name the edit started from; UserNameIsNew compares the edited name
        /// against it.
        /// </summary>
        private string firstUserName;

        public EditUserViewModel(UsersViewModel usersViewModel)
        {
            this.usersViewModel = usersViewModel;

            // Fills the level choices with three fixed values. The constructor does not set the
            // selected level or any name field.
            UserLevelsCollection = new ObservableCollection<UserLevels>(new []
            {
                UserLevels.User,
                UserLevels.Admin,
                UserLevels.Maintenance
            });
        }

        /// <summary>
        /// The command's change notification follows every editable field, including FirstUserName;
        /// the getter creates a new RelayCommand on each read.
        /// </summary>
        [DependsOn(nameof(FirstName), nameof(LastName), nameof(UserLevels), nameof(UserName), nameof(FirstUserName))]
        public ICommand EditUserCommand => new RelayCommand<EditUserDialog>(EditUser);

        public ICommand CancelCommand => new RelayCommand<EditUserDialog>(Cancel);

        public string ErrorMessage {
            get => errorMessage;
            set {
                if (string.Equals(errorMessage, value, StringComparison.Ordinal)) return;
                errorMessage = value;
            }
        }

        public string FirstName {
            get => firstName;
            set {
                if (string.Equals(firstName, value, StringComparison.Ordinal)) return;
                firstName = value;
            }
        }

        public string LastName {
            get => lastName;
            set {
                if (string.Equals(lastName, value, StringComparison.Ordinal)) return;
                lastName = value;
            }
        }

        public UserLevels  UserLevels {
            get => userLevels;
            set {
                if (userLevels == value) return;
                userLevels = value;
            }
        }

        public ObservableCollection<UserLevels> UserLevelsCollection {
            get => userLevelsCollection;
            set {
                if (Equals(userLevelsCollection, value)) return;
                userLevelsCollection = value;
            }
        }

        public string UserName {
            get => userName;
            set {
                if (string.Equals(userName, value, StringComparison.Ordinal)) return;
                userName = value;
            }
        }
        
        public string FirstUserName {
            get => firstUserName;
            set {
                if (string.Equals(firstUserName, value, StringComparison.Ordinal)) return;
                firstUserName = value;
            }
        }

        private void EditUser(EditUserDialog editUserDialog)
        {
            // Because of the short-circuit, a missing field is reported before the name check
            // runs, and only one message is shown at a time.
            if (!RequiredFieldsComplete() ||
                !UserNameIsNew(FirstUserName)) return;

            usersViewModel.EditUser(FirstName, LastName, UserLevels, FirstUserName);
            editUserDialog.Close();
        }

        private void Cancel(EditUserDialog window)
        {
            window.Close();
        }

        private bool RequiredFieldsComplete()
        {
            // A field counts as missing when it is empty or holds only whitespace; the level is
            // not checked.
            var requiredFieldsIncomplete =
                new[]
                {
                    LastName,
                    FirstName,
                    UserName
                }.Any(x => x.Trim() == string.Empty);

            ErrorMessage = requiredFieldsIncomplete
                ? Application.Current.TryFindResource("RequiredFieldsMissing") as string
                : null;

            return !requiredFieldsIncomplete;
        }

        private bool UserNameIsNew(string firstUsername)
        {
            // For example, an edit that starts as "jdoe" and keeps "jdoe" passes even though
            // GetUser finds a user. Renaming it to a name GetUser already returns fails.
            var userNameIsNew = usersViewModel.GetUser(UserName) == null
                                || firstUsername == UserName;

            ErrorMessage = userNameIsNew ? null : $"The user name \"{UserName}\" is unavailable.";
            return userNameIsNew;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
