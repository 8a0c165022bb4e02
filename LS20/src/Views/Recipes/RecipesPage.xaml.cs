using System.Windows.Controls;

namespace LS20.Views.Recipes;

/// <summary>
/// The recipe list with its commands, and the editor of the selected recipe.
/// </summary>
public partial class RecipesPage : UserControl
{
    public RecipesPage()
    {
        InitializeComponent();
    }
}
