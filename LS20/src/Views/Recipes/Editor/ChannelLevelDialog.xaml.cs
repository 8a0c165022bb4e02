/*
 * Code-behind that only loads its XAML markup in the constructor.
 */
using System.Windows;

namespace LS20.Views.Recipes.Editor;

public partial class ChannelLevelDialog
{
    #region  Constructor

    public ChannelLevelDialog()
    {
        InitializeComponent();
    }

    #endregion
}
