using System.Windows;
using Telerik.Windows.Controls;
using ViewModel = LS20.ViewModels.Recipes.RecipesViewModel;

namespace LS20.Views.Recipes;

/// <summary>
/// Interaction logic for NewRecipeDialog.xaml
/// </summary>
public partial class NewRecipeDialog : RadWindow
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NewRecipeDialog"/> class.
    /// </summary>
    public NewRecipeDialog()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Gets the result of the dialog.
    /// </summary>
    public System.Windows.Forms.DialogResult Result
    {
        get;
        private set;
    }

    private void Cancel(object sender, RoutedEventArgs e)
    {
        // Result is set before Close so callers reading it after the window closes see Cancel.
        this.Result = System.Windows.Forms.DialogResult.Cancel;
        this.Close();
    }

    private void NewRecipeDialog_OnLoaded(object sender, RoutedEventArgs e)
    {
        _ = this.RecipeNameTextBox.Focus();
    }

    private void Okay(object sender, RoutedEventArgs e)
    {
        // If the DataContext is not a RecipesViewModel, OK does nothing and the dialog stays open.
        if (this.DataContext is ViewModel viewModel)
        {
            if (viewModel.ValidRecipeName(this.RecipeNameTextBox.Text))
            {
                this.Result = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else
            {
                // An invalid name keeps the dialog open with Result None, so the user can correct
                // it.
                this.Result = System.Windows.Forms.DialogResult.None;
            }
        }
    }
}
