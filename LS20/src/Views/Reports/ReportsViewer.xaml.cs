/*
 * Shows a PDF preview for the report picked in the PdfReports list. Each selection change copies
 * the list's selected items into the view model, then clears the viewer or fills it, either from
 * the item's stored PDF bytes or from a preview the view model generates asynchronously. A counter
 * shared across calls discards previews that finish after a newer selection.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Controls;
using LS20.ViewModels.Reports;
using Telerik.Windows.Controls;
using Telerik.Windows.Documents.Fixed;
using Telerik.Windows.Documents.Fixed.UI;


namespace LS20.Views.Reports;

/// <summary>
/// Interaction logic for ReportsViewer.xaml
/// </summary>
public partial class ReportsViewer : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ReportsViewer"/> class.
    /// </summary>
    public ReportsViewer()
    {
        InitializeComponent();
        this.PdfReports.SelectionChanged += PdfReportsOnSelectionChanged;
    }

    /// <summary>
    /// Gets the view model for the ReportsViewer.
    /// </summary>
    public ReportsViewModel ViewModel => this.DataContext as ReportsViewModel;

    private int selectionVersion;

    private async void PdfReportsOnSelectionChanged(object sender, SelectionChangeEventArgs selectionChangeEventArgs)
    {
        // The captured copy is compared after the await to detect that another selection change
        // ran meanwhile.
        int version = ++this.selectionVersion;
        if (this.ViewModel == null)
        {
            return;
        }

        this.ViewModel.SelectedItems = new ObservableCollection<ReportViewModel>();
        foreach (object item in this.PdfReports.SelectedItems)
        {
            // Items that are not ReportViewModel are added as null.
            this.ViewModel.SelectedItems.Add(item as ReportViewModel);
        }

        // Selecting more than one report shows no preview.
        if (this.ViewModel?.SelectedItem == null || this.ViewModel.SelectedItems.Count > 1)
        {
            this.PdfViewer.DocumentSource = null;
        }
        else
        {
            if (this.ViewModel.SelectedItem.GeneratedPDF == null)
            {
                var source = await this.ViewModel.GeneratePDFPreview(this.ViewModel.SelectedItem);
                // Without this check, a slow older preview could overwrite a newer selection's
                // document.
                if (version != this.selectionVersion)
                {
                    return;
                }

                this.PdfViewer.DocumentSource = source;
                this.PdfViewer.ScaleMode = ScaleMode.FitToWidth;
            }
            else
            {
                // Existing bytes are shown directly, skipping generation.
                var stream = new MemoryStream(this.ViewModel.SelectedItem.GeneratedPDF);
                this.PdfViewer.DocumentSource = new PdfDocumentSource(stream);
                this.PdfViewer.ScaleMode = ScaleMode.FitToWidth;
            }
        }
    }
}
