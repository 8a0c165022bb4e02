/*
 * Keeps the list of stored reports for a view and handles their export and deletion. The
 * constructor wraps every database report in a ReportViewModel and selects the one with the newest
 * GeneratedOn. Export either writes a report's stored PDF bytes or builds a PDF or CSV through
 * PDFReportsExt or CSVReportsExt, picked by report type and by the extension chosen in the save
 * dialog. Delete asks for confirmation, deletes each selected report, removes it from Items and
 * then moves the selection. CanDelete and CanExport are derived from SelectedItem and
 * SelectedItems, so both setters raise change notifications for them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using LS20.Enums;
using LS20.ExtensionMethods;
using LS20.ViewModels;
using LS20.ViewModels.AuditTrail;
using LS20.ViewModels.Users;
using LS20.Models.AuditTrail;
using LS20.Models.Database;
using Lorledor.Ui;
using LS20.Views.MainWindow;
using Microsoft.EntityFrameworkCore;
using Telerik.Windows.Documents.Fixed;
using Application = System.Windows.Application;
using Telerik.Reporting;

namespace LS20.ViewModels.Reports
{
    /// <summary>
    /// Bindings follow the selection and command state through the PropertyChanged event raised by
    /// the setters below.
    /// </summary>
    public class ReportsViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Taken from the main window view model in the constructor and exposed through
        /// UsersViewModel.
        /// </summary>
        private UsersViewModel usersViewModel;
        private readonly LsDatabase database;
        private ReportViewModel selectedItem;
        /// <summary>
        /// Starts as an empty collection in the constructor; export and delete iterate whatever
        /// collection this holds when they run.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<ReportViewModel> selectedItems;

        public UsersViewModel UsersViewModel
        {
            get => usersViewModel;
            // The Equals check means assigning the same instance raises no notification.
            private set
            {
                if (Equals(usersViewModel, value))
                {
                    return;
                }

                usersViewModel = value;
                OnPropertyChanged(nameof(UsersViewModel));
            }
        }

        /// <summary>
        /// Reads database.Reports synchronously on the calling thread; mainWindowViewModel is
        /// dereferenced at once, so it must not be null.
        /// </summary>
        public ReportsViewModel(LsDatabase database, MainWindowViewModel mainWindowViewModel)
        {
            this.database = database;
            UsersViewModel = mainWindowViewModel.UsersViewModel;
        
            Items = new System.Collections.ObjectModel.ObservableCollection<ReportViewModel>();
            SelectedItems = new System.Collections.ObjectModel.ObservableCollection<ReportViewModel>();
            // Refresh the view of reports
            foreach (Models.Report.Report report in database.Reports)
            {
                // Reports are added in the order the database enumerates them, not sorted by date.
                Items.Add(new ReportViewModel(database, report));
            }
            // Select the first report on opening this view, as it is the most recent
            if (Items.Any()) SelectedItem = Items.OrderByDescending(i => i.GeneratedOn).First();
        }

        /// <summary>
        /// SelectedItems is emptied and SelectedItem cleared after the last report is deleted, which
        /// disables delete and export.
        /// </summary>
        public bool CanDelete => SelectedItems != null && SelectedItem != null;
        /// <summary>
        /// Uses the same test as CanDelete, so both are enabled and disabled together.
        /// </summary>
        public bool CanExport => SelectedItems != null && SelectedItem != null;

        /// <summary>
        /// A new RelayCommand is built on every read, so raising a change for DeleteReportCommand
        /// makes bindings fetch a fresh instance.
        /// </summary>
        public ICommand DeleteReportCommand => new RelayCommand(DeleteReport);
        public ICommand ExportReportCommand => new RelayCommand(SaveReport);

        public System.Collections.ObjectModel.ObservableCollection<ReportViewModel> Items { get; }

        public ReportViewModel SelectedItem
        {
            get => selectedItem;
            set
            {
                if (Equals(selectedItem, value))
                {
                    return;
                }

                // The field is stored before the notifications, so handlers for CanDelete and
                // CanExport read the new selection.
                selectedItem = value;
                OnPropertyChanged(nameof(CanDelete));
                OnPropertyChanged(nameof(CanExport));
                OnPropertyChanged(nameof(SelectedItem));
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<ReportViewModel> SelectedItems
        {
            get => selectedItems;
            set
            {
                if (Equals(selectedItems, value))
                {
                    return;
                }

                // Replacing the collection re-evaluates CanDelete and CanExport and the delete
                // command binding as well as SelectedItems.
                selectedItems = value;
                OnPropertyChanged(nameof(CanDelete));
                OnPropertyChanged(nameof(CanExport));
                OnPropertyChanged(nameof(DeleteReportCommand));
                OnPropertyChanged(nameof(SelectedItems));
            }
        }

        /// <summary>
        /// Logs the creation in the audit trail, appends the report to Items and selects it, which
        /// in turn refreshes CanDelete and CanExport.
        /// </summary>
        public void CreateReport(ReportViewModel reportInfo)
        {
            AuditTrailViewModel.LogEntry(AuditTrailMessage.ReportCreated, reportInfo.Name);
            
            Items.Add(reportInfo);

            SelectedItem = reportInfo;
        }

        /// <summary>
        /// ReportType.Report uses GenerateReport, the five test types share GenerateTestReport, and
        /// AuditTrail uses GenerateAuditTrailReport; any other type returns null. The PDF bytes are
        /// wrapped in a MemoryStream for the Telerik document source.
        /// </summary>
        public async Task<FixedDocumentStreamSource> GeneratePDFPreview(ReportViewModel report)
        {
            switch (report.ReportType)
            {
                case ReportType.Report:
                    return new Telerik.Windows.Documents.Fixed.PdfDocumentSource(
                        new MemoryStream(await PDFReportsExt.WriteToPdf(PDFReportsExt.GenerateReport(report))));
                case ReportType.SampleFlowRateTest:
                    return new Telerik.Windows.Documents.Fixed.PdfDocumentSource(
                        new MemoryStream(await PDFReportsExt.WriteToPdf(PDFReportsExt.GenerateTestReport(report))));

                case ReportType.MovingWindowTest:
                    return new Telerik.Windows.Documents.Fixed.PdfDocumentSource(new
                        MemoryStream(await PDFReportsExt.WriteToPdf(PDFReportsExt.GenerateTestReport(report))));
                case ReportType.SampleVolumeAccuracyTest: 
                    return new Telerik.Windows.Documents.Fixed.PdfDocumentSource(new
                        MemoryStream(await PDFReportsExt.WriteToPdf(PDFReportsExt.GenerateTestReport(report))));
                case ReportType.SensorResolutionTest:
                    return new Telerik.Windows.Documents.Fixed.PdfDocumentSource(new
                        MemoryStream(await PDFReportsExt.WriteToPdf(PDFReportsExt.GenerateTestReport(report))));
                case ReportType.ParticleCountingAccuracyTest:
                    return new Telerik.Windows.Documents.Fixed.PdfDocumentSource(new
                        MemoryStream(await PDFReportsExt.WriteToPdf(PDFReportsExt.GenerateTestReport(report))));

                case ReportType.AuditTrail:
                    return new Telerik.Windows.Documents.Fixed.PdfDocumentSource(new
                        MemoryStream(await PDFReportsExt.WriteToPdf(PDFReportsExt.GenerateAuditTrailReport(report))));
            }

            return null;
        }

        /// <summary>
        /// Bound to the export command as async void. With exactly one selected report it saves
        /// SelectedItem to the path the user picks; otherwise it asks for one path and derives a
        /// separate file for each selected report.
        /// </summary>
        public async void SaveReport()
        {
            // Get a reference the the row the user wants to save
            bool checkMultipleSelect = SelectedItems.Count().Equals(1);
            if (checkMultipleSelect)
            {

                var item = SelectedItem;
                // CSV is offered only when the report has no stored PDF; a report with
                // GeneratedPDF set can be saved as PDF only.
                var d = new System.Windows.Forms.SaveFileDialog
                {
                    DefaultExt = ".pdf",
                    Filter = item.GeneratedPDF == null
                    ? "PDF|*.pdf|CSV|*.csv"
                    : "PDF|*.pdf",
                    FileName = item.Name
                };
                
                if (d.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The catch only sets this flag; the error dialog is shown after the try
                    // block.
                    bool isError = false;
                    try
                    {
                        using (var stream = d.OpenFile())
                        {
                            // The format follows the extension of the chosen file name. Any
                            // extension other than .pdf or .csv writes nothing into the file that
                            // OpenFile created, and the export is still logged.
                            switch (Path.GetExtension(d.FileName).ToLowerInvariant())
                            {
                                case ".pdf":
                                    // Stored PDF bytes are written as they are; a PDF is generated
                                    // only when none is stored.
                                    var data = item.GeneratedPDF == null
                                        ? await CreatePDF(item)
                                        : item.GeneratedPDF;
                                    await stream.WriteAsync(data, 0, data.Length);
                                    break;
                                case ".csv":
                                    var data2 = await CreateCSV(item);
                                    await stream.WriteAsync(data2, 0, data2.Length);
                                    break;
                            }
                        }
                        // Reached only when writing and closing the stream raised no exception.
                        AuditTrailViewModel.LogEntry(AuditTrailMessage.ReportExported, item.Name);

                    }
                    catch
                    {
                        isError = true;
                    }
                    if(isError)
                    {
                        await ConfirmationDialog.Show((string)Application.Current.TryFindResource("SaveFileErrorHeader"),
                                            (string)Application.Current.TryFindResource("SaveFileErrorMessage"),
                                            System.Windows.Forms.MessageBoxButtons.OK,
                                            System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
            }
            else
            { 
                // True when none of the selected reports has a stored PDF. For example, three
                // selected reports where one has GeneratedPDF set gives false, and only PDF is
                // offered.
                bool isCSV = !SelectedItems.Any(rep => rep.GeneratedPDF != null);

                // Set the default filename
                string defaultString = "Default Names";

                // The default file name also serves as a marker: if the user leaves it unchanged,
                // each report is saved under its own name.
                System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog
                {
                    DefaultExt = ".pdf",
                    Filter = isCSV
                    ? "PDF|*.pdf|CSV|*.csv"
                    : "PDF|*.pdf",
                    FileName = defaultString
                };
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Get the directory and name without extension
                    string directory = Path.GetDirectoryName(saveFileDialog.FileName);
                    // The directory, base name and extension are split out so each report can get
                    // its own path.
                    string fileName = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                    string extension = Path.GetExtension(saveFileDialog.FileName);
                    // Numbering starts at 1 and only advances when the user typed their own name.
                    int counter = 1;
                    foreach (ReportViewModel selectedChecklist in SelectedItems)
                    {

                        var item = selectedChecklist;
                        try
                        {
                            // Combine the directory, name, counter, extension to make a new path (for multiple selection of reports)
                            if (fileName != defaultString)
                            {
                                // A user-chosen name gets a counter per report. For example,
                                // choosing Run.pdf for three reports writes Run (1).pdf, Run
                                // (2).pdf and Run (3).pdf.
                                saveFileDialog.FileName = Path.Combine(directory, fileName + string.Format(" ({0})", counter) + extension);
                                counter++;
                            }
                            else
                            {
                                // With the default name kept, each report is written to its own
                                // Name plus the chosen extension in the chosen directory.
                                saveFileDialog.FileName = Path.Combine(directory, item.Name + extension);
                            }

                            // OpenFile opens the dialog's current FileName, so the assignments
                            // above are what choose the target path for each report.
                            using (var stream = saveFileDialog.OpenFile())
                            {
                                // The rebuilt path keeps the user's chosen extension, so every
                                // report in the batch gets the same format.
                                switch (Path.GetExtension(saveFileDialog.FileName).ToLowerInvariant())
                                {
                                    case ".pdf":
                                        var data = item.GeneratedPDF == null
                                            ? await CreatePDF(item)
                                            : item.GeneratedPDF;
                                        await stream.WriteAsync(data, 0, data.Length);
                                        break;
                                    case ".csv":
                                        var data2 = await CreateCSV(item);
                                        await stream.WriteAsync(data2, 0, data2.Length);
                                        break;
                                }
                            }
                            // Each report that is written successfully gets its own audit entry.
                            AuditTrailViewModel.LogEntry(AuditTrailMessage.ReportExported, item.Name);
                        }
                        catch
                        {
                            // A failure shows the error dialog for that report and the loop goes
                            // on with the remaining reports.
                            await ConfirmationDialog.Show((string)Application.Current.TryFindResource("SaveFileErrorHeader"),
                                                        (string)Application.Current.TryFindResource("SaveFileErrorMessage"),
                                                        System.Windows.Forms.MessageBoxButtons.OK,
                                                        System.Windows.Forms.MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same type-to-generator mapping as GeneratePDFPreview, but runs report building
        /// inside Task.Run so it happens off the calling thread.
        /// </summary>
        private async Task<byte[]> CreatePDF(ReportViewModel report)
        {
            Task<byte[]> result = Task.Run(() =>
            {
                switch (report.ReportType)
                {
                    case ReportType.Report:
                        var genReport = PDFReportsExt.GenerateReport(report);
                        return PDFReportsExt.WriteToPdf(genReport);
                    case ReportType.SampleFlowRateTest:
                        var testReport = PDFReportsExt.GenerateTestReport(report);
                        return PDFReportsExt.WriteToPdf(testReport);

                    case ReportType.MovingWindowTest:
                        var movingReport = PDFReportsExt.GenerateTestReport(report);
                        return PDFReportsExt.WriteToPdf(movingReport);

                    case ReportType.SampleVolumeAccuracyTest:
                        var sampleVolumeReport = PDFReportsExt.GenerateTestReport(report);
                        return PDFReportsExt.WriteToPdf(sampleVolumeReport);

                    case ReportType.SensorResolutionTest:
                        var sensorResolutionReport = PDFReportsExt.GenerateTestReport(report);
                        return PDFReportsExt.WriteToPdf(sensorResolutionReport);

                    case ReportType.ParticleCountingAccuracyTest:
                        var particleCountingReport = PDFReportsExt.GenerateTestReport(report);
                        return PDFReportsExt.WriteToPdf(particleCountingReport);

                    case ReportType.AuditTrail:
                        var auditTrailReport = PDFReportsExt.GenerateAuditTrailReport(report);
                        return PDFReportsExt.WriteToPdf(auditTrailReport);
                }

                return null;
            });
            return await result;
        }
        /// <summary>
        /// Maps report types to the CSV generators in the same way as the PDF path. For an
        /// unmatched type the result is null, so data2.Length in SaveReport throws, and that
        /// exception is caught there and shown as a save error.
        /// </summary>
        private async Task<byte[]> CreateCSV(ReportViewModel report)
        {
            var result = Task.Run(() =>
            {
                switch (report.ReportType)
                {
                    case ReportType.Report:
                        return CSVReportsExt.GenerateReport(report);
                    case ReportType.SampleFlowRateTest:
                        return CSVReportsExt.GenerateTestReport(report);

                    case ReportType.MovingWindowTest:
                        return CSVReportsExt.GenerateTestReport(report);

                    case ReportType.SampleVolumeAccuracyTest:
                        return CSVReportsExt.GenerateTestReport(report);

                    case ReportType.SensorResolutionTest:
                        return CSVReportsExt.GenerateTestReport(report);

                    case ReportType.ParticleCountingAccuracyTest:
                        return CSVReportsExt.GenerateTestReport(report);
                    case ReportType.AuditTrail:
                        return CSVReportsExt.GenerateAuditTrailReport(report);
                }
                return null;
            });
            return await result;
        }

        /// <summary>
        /// Nothing is deleted unless the user answers Yes in the confirmation dialog.
        /// </summary>
        private void DeleteReport()
        {
            // Prompt conformation window
            var confirmDelete = new ConfirmationDialog(
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question)
            {
                HeaderText = "Delete Report",
                MessageText = "The selected reports will be deleted.\n\nAre you sure?"
            };

            // The dialog's Result is read right after this call to decide whether to go on.
            confirmDelete.ShowDialogWithMainWindow(true);

            // Handle 'Yes' click
            if (confirmDelete.Result != System.Windows.Forms.DialogResult.Yes)
                return;

            // Get a reference the the row the user wants to delete
            foreach (ReportViewModel selectedChecklist in SelectedItems)
            {
                var item = selectedChecklist;
                // The report's own DeleteReport runs before it is removed from Items; the loop
                // walks SelectedItems, not Items, so removing from Items does not disturb the
                // iteration.
                item.DeleteReport();
                
                // Remove the item from the list
                Items.Remove(item);
            }

            // Empty the selecteditem and display the empty selected item report if no items present
            if (Items.Count == 0)
            {
                SelectedItem = null;
                SelectedItems = new System.Collections.ObjectModel.ObservableCollection<ReportViewModel>();
            }
            else
                SelectedItem = Items.Last();
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Takes the property name explicitly, and does nothing when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
