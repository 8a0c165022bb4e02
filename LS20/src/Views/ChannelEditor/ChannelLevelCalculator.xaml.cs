/*
 * Code-behind whose only work is loading its XAML markup via InitializeComponent.
 */
using System.Windows;

namespace LS20.Views.ChannelEditor;

public partial class ChannelLevelCalculator
{
    #region  Constructor

    public ChannelLevelCalculator()
    {
        InitializeComponent();
    }

    #endregion
}
