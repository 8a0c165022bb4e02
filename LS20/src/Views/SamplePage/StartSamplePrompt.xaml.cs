using System;
using System.Windows;
using System.Windows.Controls;
using LS20.Enums;
using LS20.ViewModels.Recipes;
using Lorledor.Ui.LorledorWindow;

namespace LS20.Views.SamplePage;

/// <summary>
/// Asks, before a run, for the labels the recipe wants and, when it asks for it, the container
/// count and size. The previous inputs are offered again.
/// </summary>
public partial class StartSamplePrompt : UserControl, IClosable
{
    public StartSamplePrompt(RecipeViewModel recipe)
    {
        InitializeComponent();
        Show(this.Label1Caption, this.Label1, recipe.Label1Label, recipe.Label1, recipe.Label1Requirement);
        Show(this.Label2Caption, this.Label2, recipe.Label2Label, recipe.Label2, recipe.Label2Requirement);
        Show(this.Label3Caption, this.Label3, recipe.Label3Label, recipe.Label3, recipe.Label3Requirement);
        Show(this.Label4Caption, this.Label4, recipe.Label4Label, recipe.Label4, recipe.Label4Requirement);
        Show(this.Label5Caption, this.Label5, recipe.Label5Label, recipe.Label5, recipe.Label5Requirement);
        var container = recipe.RequestContainerVolume ? Visibility.Visible : Visibility.Collapsed;
        this.ContainerCountCaption.Visibility = this.ContainerCount.Visibility = container;
        this.ContainerSizeCaption.Visibility = this.ContainerSize.Visibility = container;
        // Set even when the inputs are collapsed, so hidden inputs still carry the recipe's
        // values.
        this.ContainerCount.Value = recipe.ContainerCount;
        this.ContainerSize.Value = recipe.ContainerSize;
    }

    public event EventHandler<EventArgs> OnClose;

    /// <summary>
    /// Starts as Cancel, so a prompt closed other than by OK counts as cancelled.
    /// </summary>
    public MessageBoxResult Result { get; private set; } = MessageBoxResult.Cancel;

    private static void Show(TextBlock caption, TextBox box, string label, string previous, RequirementOptions requirement)
    {
        caption.Text = label;
        box.Text = previous;
        // Only NotAvailable hides a label; any other requirement shows it.
        caption.Visibility = box.Visibility = requirement == RequirementOptions.NotAvailable ? Visibility.Collapsed : Visibility.Visible;
    }

    private void Ok_OnClick(object sender, RoutedEventArgs e)
    {
        this.Result = MessageBoxResult.OK;
        // Result is set before OnClose, so OnClose handlers already see it.
        this.OnClose?.Invoke(this, EventArgs.Empty);
    }

    private void Cancel_OnClick(object sender, RoutedEventArgs e)
    {
        this.Result = MessageBoxResult.Cancel;
        this.OnClose?.Invoke(this, EventArgs.Empty);
    }
}
