/*
 * Backs the recipe list screen: it loads every recipe from the database into an observable
 * collection and keeps one recipe selected. It carries out import, export, clone, create and
 * delete through WinForms file and confirmation dialogs. The device last passed to the public
 * particle-size method is stored so that recipes added later are given the same device. After a
 * deletion or an empty load, a recipe named "Basic" is created so the list is not left empty.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Input;
using Lorledor.Ui;
using LS20.Models.AuditTrail;
using LS20.Models.Database;
using LS20.Models.Recipe;
using LS20.ViewModels.AuditTrail;
using LS20.ExtensionMethods;
using LS20.Views.MainWindow;
using LS20.Views.Recipes;

namespace LS20.ViewModels.Recipes
{
    /// <summary>
    /// Binds to the recipe views through INotifyPropertyChanged; the command properties are
    /// re-announced when the selection changes.
    /// </summary>
    public class RecipesViewModel : INotifyPropertyChanged
    {
        private const string RecipeFileFilter = "Recipe Files(*.rcp;)|*.rcp;|All files (.)|*.*";

        private readonly LsDatabase database;
        /// <summary>
        /// Stays null until SetDriverParticleSizesInRecipe(Ls20ViewModel) is called, so recipes
        /// created before then are given a null device.
        /// </summary>
        private Ls20ViewModel connectedDevice;
        private string newRecipeErrorMessage;
        private string newRecipeTypeString;
        private RecipeViewModel selectedItem;

        public RecipesViewModel(LsDatabase database)
        {
            this.database = database;
            Items = new ObservableCollection<RecipeViewModel>();
            foreach (Recipe recipe in this.database.Recipes)
            {
                Items.Add(new RecipeViewModel(this.database, recipe));
            }

            // An empty database still yields one "Basic" entry, so the screen always starts with a
            // selected recipe.
            if (Items.Count == 0)
            {
                var basicRecipe = new RecipeViewModel(this.database, "Basic");
                Items.Add(basicRecipe);
                SelectedItem = basicRecipe;
            }
            else
            {
                SelectedItem = Items[0];
            }
        }

        public event EventHandler<RecipeViewModel> RecipeDeletedEvent;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool CanDelete => SelectedItem != null;

        /// <summary>
        /// Each read of a command property builds a new RelayCommand, so raising PropertyChanged
        /// for it makes a bound control fetch a fresh instance.
        /// </summary>
        public ICommand ImportRecipeCommand => new RelayCommand(ImportRecipe);

        public ICommand ExportRecipeCommand => new RelayCommand(ExportRecipe);

        public ICommand CloneRecipeCommand => new RelayCommand(CloneRecipe);

        public ICommand CreateNewRecipeCommand => new RelayCommand(CreateNewRecipe);

        public ICommand DeleteRecipeCommand => new RelayCommand(DeleteRecipe);

        public ObservableCollection<RecipeViewModel> Items { get; }

        public string NewRecipeErrorMessage
        {
            get => newRecipeErrorMessage;
            set
            {
                // Ordinal comparison skips the notification when the text is unchanged, so
                // bindings are not refreshed for nothing.
                if (string.Equals(newRecipeErrorMessage, value, StringComparison.Ordinal)) return;
                newRecipeErrorMessage = value;
                OnPropertyChanged(nameof(NewRecipeErrorMessage));
            }
        }

        public string NewRecipeTypeString
        {
            get => newRecipeTypeString;
            set
            {
                if (string.Equals(newRecipeTypeString, value, StringComparison.Ordinal)) return;
                newRecipeTypeString = value;
                OnPropertyChanged(nameof(NewRecipeTypeString));
            }
        }

        public RecipeViewModel SelectedItem
        {
            get => selectedItem;
            set
            {
                // Setting the same recipe again returns early and raises no notifications.
                if (Equals(selectedItem, value)) return;
                selectedItem = value;

                // CanDelete and the command properties are computed, so they are announced before
                // SelectedItem itself is.
                OnPropertyChanged(nameof(CanDelete));
                OnPropertyChanged(nameof(ExportRecipeCommand));
                OnPropertyChanged(nameof(CloneRecipeCommand));
                OnPropertyChanged(nameof(CreateNewRecipeCommand));
                OnPropertyChanged(nameof(DeleteRecipeCommand));
                OnPropertyChanged(nameof(SelectedItem));
            }
        }

        /// <summary>
        /// Stores the device for later recipes, then pushes it into every recipe already listed and
        /// has each one check its particle sizes against it.
        /// </summary>
        public void SetDriverParticleSizesInRecipe(Ls20ViewModel device)
        {
            connectedDevice = device;
            foreach (var item in Items)
            {
                item.ConnectedDevice = device;
                item.CheckParticleSizes();
            }
        }

        /// <summary>
        /// Returns false and sets NewRecipeErrorMessage for a blank name or a name with a
        /// path-illegal character. For example, "   " trims to empty and gets the name prompt,
        /// "A:B" matches ':' and gets the illegal-character message, and "Run 1" returns true with
        /// the message cleared.
        /// </summary>
        internal bool ValidRecipeName(string fileName)
        {
            // Clears any earlier error first, so a valid name leaves no stale message on screen.
            NewRecipeErrorMessage = null;
            var containsIllegalChars = new Regex(@"[\\\/:*?<>|]");
            var regexMatch = containsIllegalChars.IsMatch(fileName);
            // The blank check is made before the regex result is used, so a blank name always gets
            // the name prompt.
            if (fileName.Trim() == string.Empty)
            {
                NewRecipeErrorMessage = "Please enter a name for the recipe";
                return false;
            }

            if (!regexMatch) return true;
            NewRecipeErrorMessage = "Illegal characters in file name. File names cannot contain  \\ / : * ? < > | ";

            return false;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Each selected file is parsed on its own. A bad file shows an error dialog, and the loop
        /// then moves on to the remaining files.
        /// </summary>
        private void ImportRecipe()
        {
            using var openFileDialog = new OpenFileDialog { Filter = RecipeFileFilter, Multiselect = true };
            openFileDialog.ShowDialog();
            var fileNames = openFileDialog.FileNames;
            // The dialog result is not read; the method returns early when FileNames is null or
            // empty.
            if (fileNames == null || !fileNames.Any()) return;
            foreach (var fileName in openFileDialog.FileNames)
            {
                try
                {
                    var fileInfo = new FileInfo(fileName);
                    var recipe = new Recipe();
                    recipe.ParseFile(fileInfo);
                    // The display name comes from the file name without its extension, so
                    // "Sample.rcp" becomes "Sample" whatever the file contains.
                    recipe.DisplayName = Path.GetFileNameWithoutExtension(fileInfo.Name);
                    var recipeVm = new RecipeViewModel(database, recipe.DisplayName, recipe, true);
                    Items.Add(recipeVm);
                    // Selection follows each import in turn, so after a multi-file import the last
                    // file that succeeded is selected.
                    SelectedItem = recipeVm;
                    AuditTrailViewModel.LogEntry(AuditTrailMessage.RecipeImported, recipe.DisplayName);
                }
                catch
                {
                    var dialog = new ConfirmationDialog(MessageBoxButtons.OK, MessageBoxIcon.Error)
                    {
                        HeaderText = "Import Recipe",
                        MessageText = "An error occurred while trying to import recipe " + fileName + "."
                    };

                    dialog.ShowDialogWithMainWindow();
                }
            }
        }

        private void ExportRecipe()
        {
            if (SelectedItem == null) return;
            using var saveFileDialog = new SaveFileDialog { Filter = RecipeFileFilter };
            // Cancelling the dialog, or getting no file name, ends the export before any file is
            // touched.
            if (saveFileDialog.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(saveFileDialog.FileName)) return;
            try
            {
                var fileInfo = new FileInfo(saveFileDialog.FileName);
                SelectedItem.ExportFile(fileInfo);
                AuditTrailViewModel.LogEntry(AuditTrailMessage.RecipeExported, SelectedItem.DisplayName);
            }
            catch
            {
                var dialog = new ConfirmationDialog(MessageBoxButtons.OK, MessageBoxIcon.Error)
                {
                    HeaderText = "Export Recipe",
                    MessageText = "An error occurred while trying to export recipe " + SelectedItem.DisplayName + "."
                };

                dialog.ShowDialogWithMainWindow();
            }
        }

        /// <summary>
        /// Builds the copy from the currently selected recipe under the name typed into the dialog.
        /// The dialog is closed only after the new recipe is added and selected.
        /// </summary>
        private void CloneRecipe()
        {
            var dialog = ShowNewRecipeDialog(true);
            if (dialog.Result != DialogResult.OK) return;
            // Passes false here, while the import path passes true, for the same fourth
            // constructor argument.
            var recipe = new RecipeViewModel(database, dialog.RecipeNameTextBox.Text, SelectedItem, false);
            // Gives the new recipe the stored device and checks its particle sizes before it joins
            // the list.
            SetDriverParticleSizesInRecipe(recipe);
            Items.Add(recipe);
            SelectedItem = recipe;
            dialog.Close();
        }

        private void CreateNewRecipe()
        {
            var dialog = ShowNewRecipeDialog();
            if (dialog.Result != DialogResult.OK) return;

            var recipe = new RecipeViewModel(database, dialog.RecipeNameTextBox.Text);
            SetDriverParticleSizesInRecipe(recipe);
            Items.Add(recipe);
            SelectedItem = recipe;
            dialog.Close();
        }

        /// <summary>
        /// Deletes only after the user answers Yes; any other answer leaves the list and the
        /// selection unchanged.
        /// </summary>
        private void DeleteRecipe()
        {
            var dialog = new ConfirmationDialog(MessageBoxButtons.YesNo, MessageBoxIcon.Question)
            {
                HeaderText = "Delete Recipe",
                MessageText = "The recipe: " + SelectedItem.DisplayName + " will be deleted.\n\nAre you sure?"
            };

            dialog.ShowDialogWithMainWindow();
            if (dialog.Result != DialogResult.Yes) return;
            // Keeps a reference to the recipe, because changing SelectedItem below would otherwise
            // lose the removed recipe.
            var deletedRecipe = SelectedItem;
            deletedRecipe.DeleteRecipe();
            Items.Remove(deletedRecipe);

            // Removing the last recipe creates a new "Basic" one; otherwise selection moves to the
            // first remaining recipe.
            if (Items.Count == 0)
            {
                var basicRecipe = new RecipeViewModel(database, "Basic");
                SetDriverParticleSizesInRecipe(basicRecipe);
                Items.Add(basicRecipe);
                SelectedItem = basicRecipe;
            }
            else
            {
                SelectedItem = Items[0];
            }

            // Raised after the selection has moved, so a handler can follow it to the new recipe.
            // The handlers are passed the recipe that was removed.
            RecipeDeletedEvent?.Invoke(this, deletedRecipe);
        }

        /// <summary>
        /// Per-recipe form of the device hand-off, used for recipes created after the device was
        /// stored.
        /// </summary>
        private void SetDriverParticleSizesInRecipe(RecipeViewModel recipe)
        {
            recipe.ConnectedDevice = connectedDevice;
            recipe.CheckParticleSizes();
        }

        /// <summary>
        /// Sets the heading text before the dialog opens, because the dialog binds to this view
        /// model through DataContext. The dialog is returned after it closes, so callers can read
        /// Result and RecipeNameTextBox.
        /// </summary>
        private NewRecipeDialog ShowNewRecipeDialog(bool isClone = false)
        {
            var header = isClone ? "Clone Recipe" : "New Recipe";
            // For a clone, SelectedItem is read here for its name, so a clone starts from the
            // recipe that is selected.
            NewRecipeTypeString = isClone
                ? "Clone a recipe based on: " + SelectedItem.DisplayName
                : "Create a new blank recipe";

            var dialog = new NewRecipeDialog { DataContext = this, Header = header };
            dialog.ShowDialogWithMainWindow();
            return dialog;
        }
    }
}
