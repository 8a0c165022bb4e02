/*
 * Builds Telerik report books for the particle counter from a single ReportViewModel. The books
 * are a multi-page run report (a cover page plus cumulative and differential pages), an audit
 * trail report, and one of five standardization test reports chosen by ReportType. Run samples
 * reach the data pages through conversion helpers. These either copy samples line by line or split
 * them into Run A and Run B and pair them by position for run-to-run pages. Most shown text is an
 * application resource looked up by key and filled with string.Format. WriteToPdf renders any
 * finished report to PDF and reopens the bytes with PdfSharp to set the Creator field, then writes
 * a file or returns bytes.
 */
using PdfSharp.Pdf.IO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using LS20.Enums;
using LS20.Models.Alarms;
using LS20.ViewModels;
using LS20.ViewModels.Reports;
using CumulativeReport = LORLEDOR.LS20.Reports.CumulativeReport;
using CuReport = LORLEDOR.LS20.Reports.CoverPage;
using LORLEDOR.LS20.Reports.Standardization;
using ParticleCountingAccuracyTestReport = LORLEDOR.LS20.Reports.Standardization.ParticleCountingAccuracyTestReport;
using SensorResolutionTestReport = LORLEDOR.LS20.Reports.Standardization.SensorResolutionTestReport;
using VolumeAccuracyTestReport = LORLEDOR.LS20.Reports.Standardization.VolumeAccuracyTestReport;

namespace LS20.ExtensionMethods
{
    /// <summary>
    /// Holds no state, so every call works only from its arguments and the application's resources.
    /// Resource lookups go through Application.Current, so these helpers need a running WPF
    /// Application.
    /// </summary>
    public static class PDFReportsExt
    {
        //Handles logic of displaying acceptance criteria
        public static String AcceptanceCriteria(ReportViewModel reportViewModel)
        {
            // Lines are appended in channel order, and the ratio line, if any, always comes last.
            string output = string.Empty;
            // Exactly eight channels are walked. ThresholdEnabled, ChannelEnabled, ThresholdMin,
            // ThresholdMax and FullChannelSizes must each hold at least eight entries.
            for (int i = 0; i < 8; i++)
            {


                // A line is written only when both the channel and its threshold are on; if either
                // is off, the channel is skipped.
                if (reportViewModel.ThresholdEnabled[i] && reportViewModel.ChannelEnabled[i])
                {
                    double min = reportViewModel.ThresholdMin[i];
                    double max = reportViewModel.ThresholdMax[i];
                    // The label uses FullChannelSizes indexed by physical channel, while the ratio
                    // line below indexes ChannelSizes by Dividend and Divisor. If the ChannelLabel
                    // resource is absent, the format is null and string.Format throws
                    // ArgumentNullException.
                    string channel = string.Format((string)Application.Current.TryFindResource("ChannelLabel"), reportViewModel.FullChannelSizes[i]);

                    // Example: with min 0, max 500 and a formatted label L, the line is a tab,
                    // then "0 <= L <= 500", then a newline.
                    output += $"\t{min} <= {channel} <= {max}\n";
                }
            }

            // The ratio line carries no leading tab, so it stands out from the indented threshold
            // lines.
            if (reportViewModel.RatioEnabled)
            {
                // The size at index Dividend is written before the slash and the size at Divisor
                // after it. Both are shown to one decimal place.
                output +=
                    $"{reportViewModel.RatioMin} <= {reportViewModel.ChannelSizes[reportViewModel.Dividend]:n1}µ / " +
                    $"{reportViewModel.ChannelSizes[reportViewModel.Divisor]:n1}µ <= {reportViewModel.RatioMax}\n";
            }

            // Output can only be blank here when no line at all was added, because every added
            // line contains numbers. The placeholder text from resources then becomes the whole
            // result.
            if (string.IsNullOrWhiteSpace(output))
            {
                output += (string)Application.Current.TryFindResource("ReportsNoAlarmsConfigured");
            }

            // Strips the newline left after the last line so the text does not end in an empty
            // line. The resource placeholder passes through unchanged.
            return output.TrimEnd('\n');
        }

        /// <summary>
        /// Doubles every brace so that user text keeps literal braces where single braces would be
        /// read as markers. For example "Lot {7}" becomes "Lot {{7}}". Null and empty strings are
        /// returned as given.
        /// </summary>
        public static string Escape(string value)
        {
            var result = value;
            if (!string.IsNullOrEmpty(result))
            {
                result = result.Replace("{", "{{");
                result = result.Replace("}", "}}");
            }

            return result;
        }

        /// <summary>
        /// Projects each sample to a report line lazily. Nothing runs until the report enumerates
        /// the result, so changes made to the source collection before then are seen.
        /// </summary>
        public static IEnumerable<LORLEDOR.LS20.Reports.ReportSampleLine> ConvertSamplesToReportSamples(this IEnumerable<SampleDataItem> samples)
        {
            return samples.Select(sample => new LORLEDOR.LS20.Reports.ReportSampleLine() { Data = sample.Data, Timestamp = sample.Timestamp });
        }

        public static IEnumerable<LORLEDOR.LS20.Reports.RunToRunSampleBar> ConvertSamplesToRunToRunAverage(this IEnumerable<SampleDataItem> samples)
        {
            // Materializes the input once so the two filters below do not enumerate a lazy source
            // twice. An array input is reused as it is.
            var sampleDataEnd = samples as SampleDataItem[] ?? samples.ToArray();
            // Names are compared after lower-casing, so "Run A" and "RUN A" both match. Samples
            // with any other name are dropped, and a null RunName throws.
            SampleDataItem[] runA = sampleDataEnd.Where(sp => sp.RunName.ToLower().Equals("run a")).ToArray();
            SampleDataItem[] runB = sampleDataEnd.Where(sp => sp.RunName.ToLower().Equals("run b")).ToArray();
            List<LORLEDOR.LS20.Reports.RunToRunSampleBar> output = new List<LORLEDOR.LS20.Reports.RunToRunSampleBar>();

            // Run A and Run B samples are paired by position, so the counts must be equal. Unequal
            // counts throw instead of averaging mismatched runs.
            if (runA.Count() != runB.Count())
                throw new Exception("Corrupted run to run samples");

            // Rows are the eight channels and columns the two runs, so each sample's Data must
            // hold at least eight values.
            double[,] avg = new double[8, 2];     // 0 - Run A avg, 1 - Run B avg
            int runAIndex = 0;
            int runBIndex = 1;
            for (int s = 0; s < runA.Count(); s++)
            {
                for (int b = 0; b < 8; b++)
                {
                    // Incremental mean: each step moves the average by (value − average)/(n), so
                    // no running sum is kept. Example for values 2, 4, 6: the average goes 2, then
                    // 2+(4−2)/2=3, then 3+(6−3)/3=4, which equals (2+4+6)/3.
                    avg[b, runAIndex] += (runA[s].Data[b] - avg[b, runAIndex]) / (s + 1);
                    avg[b, runBIndex] += (runB[s].Data[b] - avg[b, runBIndex]) / (s + 1);
                }
            }

            // One bar carries all sixteen averages. With no matching samples the loop never runs,
            // and the single bar holds all zeros.
            output.Add(new LORLEDOR.LS20.Reports.RunToRunSampleBar() { Data = avg });
            return output;
        }

        /// <summary>
        /// Builds a one-page book holding only the audit trail. Its parameters are looked up by
        /// name in the AuditTrail report definition.
        /// </summary>
        public static Telerik.Reporting.ReportBook GenerateAuditTrailReport(ReportViewModel reportViewModel)
        {
            // Create the instance of the Present Report book
            var federalReport = new Telerik.Reporting.ReportBook();

            var auditTrailWork = new LORLEDOR.LS20.Reports.AuditTrail();
            auditTrailWork.ReportParameters["SoftwareVerValue"].Value = reportViewModel.Version;
            // The report parameter takes text, so GeneratedOn is written with the current
            // culture's default date and time format.
            auditTrailWork.ReportParameters["DateValue"].Value = reportViewModel.GeneratedOn.ToString();
            auditTrailWork.ReportParameters["AuditTrailHeader"].Value = (string)Application.Current.TryFindResource("AuditTrailReportHeader");

            // Entries are listed newest first. OrderByDescending is deferred, so the sort runs
            // when the report reads its data.
            auditTrailWork.DataSource = reportViewModel.AuditTrails.OrderByDescending(x=>x.Timestamp);

            federalReport.ReportSources.Add(new Telerik.Reporting.InstanceReportSource
            {
                ReportDocument = auditTrailWork
            });

            return federalReport;
        }

        /// <summary>
        /// Pages are added in a fixed order: the cover sheet first, then the cumulative page, then
        /// the differential page. Each data page is added only when its histogram or table flag is
        /// set. CompareRuns chooses run-to-run pages, which pair Run A and Run B samples, or
        /// single-run pages that list samples as recorded.
        /// </summary>
        public static Telerik.Reporting.ReportBook GenerateReport(ReportViewModel reportViewModel)
        {
            // Create the instance of the Present Report book
            var federalReport = new Telerik.Reporting.ReportBook();

            var coverSheet = new CuReport();
            // The cover page is dated with the generation time, while the data pages below use
            // RunData.Timestamp.
            coverSheet.ReportDateValue.Value = reportViewModel.GeneratedOn.ToString();
            // Update fills the cover fields and hides the sections that do not apply before the
            // page is added to the book.
            coverSheet.Update(reportViewModel);

            federalReport.ReportSources.Add(new Telerik.Reporting.InstanceReportSource
            {
                ReportDocument = coverSheet
            });

            if (reportViewModel.CompareRuns)
            {
                // Either flag is enough to add the page; each flag then separately decides whether
                // its histogram or table part is shown.
                if (reportViewModel.ReportCumulativeHistogramEnable || reportViewModel.ReportCumulativeSampleDataTable)
                {
                    // Run-to-run data takes two steps. Samples are first split into Run A and Run
                    // B and packed into 8×2 arrays, then projected to bars. The split throws when
                    // no Run A sample exists or the two runs differ in count.
                    var cumulativeAverages = new LORLEDOR.LS20.Reports.RunToRunReport()
                    {
                        GraphLabel = "Cumulative Averages Histogram Run to Run",
                        Data = reportViewModel.CumulativeData.ConvertSamplesToSample2dDataItem().Convert2dSamplesToRunToRunSamples(),
                        ShowHistogram = reportViewModel.ReportCumulativeHistogramEnable,
                        ShowDataTable = reportViewModel.ReportCumulativeSampleDataTable,
                        DataTableLabel = "Cumulative Data Table",
                        SampleVolumeLabel = reportViewModel.DataMessage,
                        IsNormalized = reportViewModel.Normalized,
                        IsDemo = reportViewModel.DemoMode,
                    };

                    // Data pages carry the run timestamp rather than the time the report was
                    // generated.
                    cumulativeAverages.ReportDateValue.Value = reportViewModel.RunData.Timestamp.ToString();
                    // Labels each enabled channel and hides the disabled ones in the graph. This
                    // must follow construction because the graph groups and parameters belong to
                    // the created report.
                    cumulativeAverages.SetRunToRunChannelLabels(reportViewModel.ChannelSizes, reportViewModel.ChannelEnabled);

                    federalReport.ReportSources.Add(new Telerik.Reporting.InstanceReportSource
                    {
                        ReportDocument = cumulativeAverages
                    });
                }


                // Same rule as the cumulative page: either differential flag adds the page, and
                // each flag controls its own part.
                if (reportViewModel.ReportDifferentialHistogramEnable || reportViewModel.ReportDifferentialSampleDataTable)
                {

                    // Laid out like the cumulative run-to-run page but fed with DifferentialData.
                    // The local name is reused for this differential page.
                    var cumulativeAverages = new LORLEDOR.LS20.Reports.RunToRunReport()
                    {
                        GraphLabel = "Differential Averages Histogram Run to Run",
                        Data = reportViewModel.DifferentialData.ConvertSamplesToSample2dDataItem().Convert2dSamplesToRunToRunSamples(),
                        ShowHistogram = reportViewModel.ReportDifferentialHistogramEnable,
                        ShowDataTable = reportViewModel.ReportDifferentialSampleDataTable,
                        DataTableLabel = "Differential Data Table",
                        SampleVolumeLabel = reportViewModel.DataMessage,
                        IsNormalized = reportViewModel.Normalized,
                        IsDemo = reportViewModel.DemoMode,
                    };

                    cumulativeAverages.ReportDateValue.Value = reportViewModel.RunData.Timestamp.ToString();
                    cumulativeAverages.SetRunToRunChannelLabels(reportViewModel.ChannelSizes, reportViewModel.ChannelEnabled);

                    federalReport.ReportSources.Add(new Telerik.Reporting.InstanceReportSource
                    {
                        ReportDocument = cumulativeAverages
                    });
                }
            }
            else
            {
                // Without run comparison, no pairing is done, and samples are passed straight
                // through as report lines.
                if (reportViewModel.ReportCumulativeHistogramEnable || reportViewModel.ReportCumulativeSampleDataTable)
                {

                    // Single-run pages need no Run A or Run B names, so samples of any run name
                    // appear here.
                    var cumulativeAverages = new LORLEDOR.LS20.Reports.CumulativeReport()
                    {
                        Data = reportViewModel.CumulativeData.ConvertSamplesToReportSamples(),
                        GraphLabel = "Cumulative Averages Histogram",
                        ShowHistogram = reportViewModel.ReportCumulativeHistogramEnable,
                        ShowDataTable = reportViewModel.ReportCumulativeSampleDataTable,
                        DataTableLabel = "Cumulative Data Table",
                        SampleVolumeLabel = reportViewModel.DataMessage,
                        IsNormalized = reportViewModel.Normalized,
                        IsDemo = reportViewModel.DemoMode,
                    };

                    cumulativeAverages.ReportDateValue.Value = reportViewModel.RunData.Timestamp.ToString();
                    cumulativeAverages.SetCumulativeChannelLabels(reportViewModel.ChannelSizes, reportViewModel.ChannelEnabled);

                    federalReport.ReportSources.Add(new Telerik.Reporting.InstanceReportSource
                    {
                        ReportDocument = cumulativeAverages
                    });
                }

                // The differential single-run page repeats the cumulative layout with
                // DifferentialData and its own flags.
                if (reportViewModel.ReportDifferentialHistogramEnable || reportViewModel.ReportDifferentialSampleDataTable)
                {

                    var differentialAverages = new LORLEDOR.LS20.Reports.CumulativeReport()
                    {
                        Data = reportViewModel.DifferentialData.ConvertSamplesToReportSamples(),
                        GraphLabel = "Differential Averages Histogram",
                        ShowHistogram = reportViewModel.ReportDifferentialHistogramEnable,
                        ShowDataTable = reportViewModel.ReportDifferentialSampleDataTable,
                        DataTableLabel = "Differential Data Table",
                        SampleVolumeLabel = reportViewModel.DataMessage,
                        IsNormalized = reportViewModel.Normalized,
                        IsDemo = reportViewModel.DemoMode,
                    };

                    differentialAverages.ReportDateValue.Value = reportViewModel.RunData.Timestamp.ToString();

                    differentialAverages.SetCumulativeChannelLabels(reportViewModel.ChannelSizes, reportViewModel.ChannelEnabled);

                    federalReport.ReportSources.Add(new Telerik.Reporting.InstanceReportSource
                    {
                        ReportDocument = differentialAverages
                    });
                }
            }

            // Set report parameters
            foreach (var source in federalReport.ReportSources)
            {
                // This pass runs after all pages are added, so every page, the cover sheet
                // included, gets the same sign-off and version parameters.
                if (source is Telerik.Reporting.InstanceReportSource reportSource)
                {


                    if (reportSource.ReportDocument is Telerik.Reporting.Report curReport)
                    {
                        // The flag is only ever set to true here. When SignOffLines is off, the
                        // parameter keeps whatever default the report definition gives it.
                        if (reportViewModel.SignOffLines)
                            curReport.ReportParameters["ShowSignOffLines"].Value = true;

                        // Each page shows the software version, written after the pages are built.
                        curReport.ReportParameters["SoftwareVerValue"].Value = reportViewModel.Version;
                    }
                }
            }


            return federalReport;

        }

        /// <summary>
        /// Dispatches on ReportType to one builder per standardization test. Any other report type
        /// throws NotSupportedException.
        /// </summary>
        public static Telerik.Reporting.ReportBook GenerateTestReport(ReportViewModel reportViewModel)
        {
            switch (reportViewModel.ReportType)
            {
                case ReportType.SampleFlowRateTest:
                    return GenerateSampleFlowRateTestReport(reportViewModel);
                case ReportType.MovingWindowTest:
                    return GenerateMovingWindowTestReport(reportViewModel);
                case ReportType.SampleVolumeAccuracyTest:
                    return GenerateSampleVolumeAccuracyTestReport(reportViewModel);
                case ReportType.SensorResolutionTest:
                    return GenerateSensorResolutionTestReport(reportViewModel);
                case ReportType.ParticleCountingAccuracyTest:
                    return GenerateParticleCountingAccuracyTestReport(reportViewModel);
                default:
                    throw new NotSupportedException();
            }
        }

        public static string Translate(this TestResults results)
        {
            // The resource key is built from the enum name; for example, TestResults.Failed looks
            // up "TestResults_Failed". TryFindResource returns null for an absent key, so a value
            // without a resource yields null text.
            return (string)(Application.Current.TryFindResource(string.Format("TestResults_{0}", results)));
        }

        /// <summary>
        /// Fills the cover page in three stages: choose the counts wording, hide the sections and
        /// labels that do not apply, then write all field values. Values are written even into
        /// fields hidden above, which simply stay invisible.
        /// </summary>
        public static void Update(this CuReport report, ReportViewModel reportViewModel)
        {
            // The wording is chosen in order. Normalized wins; otherwise a missing container
            // volume picks average or total by Average; otherwise the per-container text stays.
            // Example: Normalized false, RequestContainerVolume false and Average true give
            // "Average particle per sample."
            string normalizedText = "Counts per container";

            if (reportViewModel.Normalized)
            {
                normalizedText = "Average particle counts per ml";
            }
            else if (reportViewModel.RequestContainerVolume == false)
            {
                normalizedText = reportViewModel.Average ? "Average particle per sample." : "Total particle for all samples.";
            }

            if (reportViewModel.DemoMode)
            {
                report.Demo();
            }

            // Standard section
            report.StandardLabel.Value = string.Format((string)Application.Current.TryFindResource("TelerikReportsStandardType"), reportViewModel.Standard);

            // The label is filled first and then hidden when no standard is named, so a blank
            // standard never shows the format with an empty slot.
            if (string.IsNullOrWhiteSpace(reportViewModel.Standard))
            {
                report.StandardLabel.Visible = false;
            }

            // Report End section
            if (reportViewModel.EndOfRunData)
            {
                // Labels and values are placed by enabled order, so slot n on the page holds the
                // nth enabled channel.
                report.SetReportEndChannelLabels(reportViewModel.ChannelSizes, reportViewModel.ChannelEnabled);
                report.SetReportEndChannelValues(reportViewModel.RunData.Data, reportViewModel.ChannelSizes, reportViewModel.ChannelEnabled);
                // AlarmStatusValue is set again further down through the TelerikReportsStatus
                // format, and that later value is the one the page shows.
                report.AlarmStatusValue.Value = reportViewModel.AlarmStatus;
                // The "G" format gives the current culture's short date with long time.
                report.DateValue.Value = reportViewModel.RunData.Timestamp.ToString("G");
                report.ReportParameters["ReportEndOfRunEnable"].Value = true;
            }

            // Hide "Alarm and Threshold Options" section
            if (!reportViewModel.ReportModelEnable)
            {
                // Turning the alarm model off hides the criteria text, alarm list, status and
                // normalization label, even though their values are still filled below.
                report.AcceptanceCriteria.Visible = false;
                report.AlarmsText.Visible = false;
                report.AlarmsText.Visible = false;
                report.AlarmStatusValue.Visible = false;
                report.NormalizedTextLabel.Visible = false;
            }

            // Hide "Alarm and Test Result" section
            if (!reportViewModel.ReportModelEnable && !reportViewModel.EndOfRunData )
            {
                // This section stays visible if either the alarm model or end-of-run data is on.
                // It is hidden only when both are off.
                report.ThresholdCheck.Visible = false;
                report.NormalizedText.Visible = false;
                report.AlarmTitle.Visible = false;
            }

            // Container section
            if (reportViewModel.RequestContainerVolume)
            {
                // Count and size are written only when container volume is requested. Otherwise
                // all four container fields are hidden and left unset.
                report.ContainerCountValue.Value = reportViewModel.ContainerCount.ToString();
                report.ContainerSizeValue.Value = string.Format((string)Application.Current.TryFindResource("ReportFlowVolume"), reportViewModel.ContainerSize);
            }
            else
            {
                report.ContainerCountValue.Visible = false;
                report.ContainerCountLabel.Visible = false;
                report.ContainerSizeValue.Visible = false;
                report.ContainerSizeLabel.Visible = false;
            }

            // Sign off line section
            if (reportViewModel.SignOffLines)
            {
                // GenerateReport sets this parameter again on every page afterwards, so the cover
                // page gets the same value either way.
                report.ReportParameters["ShowSignOffLines"].Value = true;
            }

            // Label1 section
            if (reportViewModel.Label1Requirement == RequirementOptions.NotAvailable)
            {
                // Each of the five label pairs is hidden only for NotAvailable. Any other
                // requirement option keeps both caption and value visible.
                report.Label1Value.Visible = false;
                report.Label1Label.Visible = false;
            }

            // Label2 section
            if (reportViewModel.Label2Requirement == RequirementOptions.NotAvailable)
            {
                report.Label2Value.Visible = false;
                report.Label2Label.Visible = false;
            }

            // Label3
            if (reportViewModel.Label3Requirement == RequirementOptions.NotAvailable)
            {
                report.Label3Value.Visible = false;
                report.Label3Label.Visible = false;
            }

            // Label4
            if (reportViewModel.Label4Requirement == RequirementOptions.NotAvailable)
            {
                report.Label4Value.Visible = false;
                report.Label4Label.Visible = false;
            }

            // Label5
            if (reportViewModel.Label5Requirement == RequirementOptions.NotAvailable)
            {
                report.Label5Value.Visible = false;
                report.Label5Label.Visible = false;
            }

            // Options section
            if (!reportViewModel.CompareRuns && !reportViewModel.DiscardFirstSample && !reportViewModel.ThresholdCheck)
            {
                // The options heading is hidden only when all three options are off. Each option's
                // own label is hidden separately below.
                report.OptionsLabel.Visible = false;
            }

            if (!reportViewModel.CompareRuns)
            {
                report.CompareRunToRunLabel.Visible = false;
            }

            if (!reportViewModel.DiscardFirstSample)
            {
                report.DiscardFirstSampleLabel.Visible = false;
            }

            if (!reportViewModel.ThresholdCheck)
            {
                report.ThresholdCheckLabel.Visible = false;
            }

            // Set values
            report.Label1Value.Value = Escape(reportViewModel.Label1);
            // Captions and values come from user entry, so each goes through Escape and keeps any
            // braces as typed.
            report.Label1Label.Value = Escape(reportViewModel.Label1Label);
            report.Label2Value.Value = Escape(reportViewModel.Label2);
            report.Label2Label.Value = Escape(reportViewModel.Label2Label);
            report.Label3Value.Value = Escape(reportViewModel.Label3);
            report.Label3Label.Value = Escape(reportViewModel.Label3Label);
            report.Label4Value.Value = Escape(reportViewModel.Label4);
            report.Label4Label.Value = Escape(reportViewModel.Label4Label);
            report.Label5Value.Value = Escape(reportViewModel.Label5);
            report.Label5Label.Value = Escape(reportViewModel.Label5Label);
            report.ChannelSizesValue.Value = LorledorChannelExt.CreateChannelLabel(reportViewModel.ChannelSizes);
            // The flow format receives both the rate and its unit as two arguments.
            report.FlowRateValue.Value = string.Format((string)Application.Current.TryFindResource("ReportFlowUnitFormat"), reportViewModel.FlowRate, reportViewModel.FlowUnit);
            // "N2" gives two decimals with group separators; for example, 1234.5 shows as 1,234.50
            // in an English culture.
            report.DilutionFactorValue.Value = reportViewModel.DilutionFactor.ToString("N2");
            // When LastCalibrated is a nullable date, the extension at the end of this class
            // returns a resource text for a missing date instead of failing.
            report.LastCalibratedValue.Value = reportViewModel.LastCalibrated.ToShortDateString();
            report.ParticleCounterValue.Value = reportViewModel.ParticleCounter;
            report.RecipeNameValue.Value = reportViewModel.RecipeName;
            report.SampleSizeValue.Value = string.Format((string)Application.Current.TryFindResource("ReportFlowVolume"), reportViewModel.SampleVolume);
            // Uses the format string set on the page's own SamplesValue field, so the report
            // design decides how the sample count looks.
            report.SamplesValue.Value = reportViewModel.Samples.ToString(report.SamplesValue.Format);
            report.SerialNumberValue.Value = reportViewModel.SerialNumber;
            report.SyringeValue.Value = string.Format((string)Application.Current.TryFindResource("ReportFlowVolume"), reportViewModel.Syringe);
            report.TareValue.Value = string.Format((string)Application.Current.TryFindResource("ReportCalcFlowUnitFormat"), reportViewModel.Tare);
            report.UserNameValue.Value = reportViewModel.Author;
            // "P" multiplies by 100 and appends a percent sign; for example, 0.25 shows as 25.00%
            // in an English culture.
            report.ViewVolumeValue.Value = reportViewModel.ViewVolume.ToString("P");
            report.AlarmStatusValue.Value = string.Format((string)Application.Current.TryFindResource("TelerikReportsStatus"), reportViewModel.AlarmStatus);
            // ThresholdTest true names the cumulative test, and false the differential one.
            report.ThresholdCheck.Value = string.Format((string)Application.Current.TryFindResource("TelerikReportsThresholdTest"), reportViewModel.ThresholdTest ? "Cumulative" : "Differential");
            report.NormalizedText.Value = string.Format((string)Application.Current.TryFindResource("TelerikReportsCountsPer"), normalizedText);
            // The criteria text is built by AcceptanceCriteria and holds one line per active
            // threshold plus the ratio line.
            report.AcceptanceCriteria.Value = AcceptanceCriteria(reportViewModel);
            // The alarm list is filtered by enabled channel, so alarms on disabled channels do not
            // appear.
            report.AlarmsText.Value = AlarmString(reportViewModel.Alarms, reportViewModel.ChannelEnabled);
        }

        /// <summary>
        /// Renders through Task.Run so the work runs on a thread-pool thread and the caller's
        /// thread is not held. The PDF bytes are then reloaded with PdfSharp only to set the
        /// document's Creator field before saving to fileName. The result is true when the method
        /// completes; failures surface as exceptions, not as false.
        /// </summary>
        public static async Task<bool> WriteToPdf(this Telerik.Reporting.IReportDocument report, string fileName)
        {
            var reportProcessor = new Telerik.Reporting.Processing.ReportProcessor();

            var instanceReportSource = new Telerik.Reporting.InstanceReportSource
            {
                ReportDocument = report
            };

            Telerik.Reporting.Processing.RenderingResult renderingResult = await Task.Run(() =>
            {
                // No device info is passed, so the PDF renderer uses its default settings.
                return reportProcessor.RenderReport("PDF", instanceReportSource, null);
            });

            using (Stream inMemory = new MemoryStream())
            {
                // The rendered bytes are copied into a stream and rewound so that PdfReader starts
                // reading at the first byte.
                inMemory.Write(renderingResult.DocumentBytes, 0, renderingResult.DocumentBytes.Length);
                inMemory.Seek(0, SeekOrigin.Begin);
                PdfSharp.Pdf.PdfDocument finalOutPutDocument = PdfReader.Open(inMemory);

                // Only the Creator field is changed; page content comes unchanged from the Telerik
                // rendering.
                finalOutPutDocument.Info.Creator = "Ls-20 Software.";
                finalOutPutDocument.Save(fileName);
                finalOutPutDocument.Close();
            }

            return true;
        }

        /// <summary>
        /// Same rendering and Creator step as the file overload, but the result comes back as bytes
        /// instead of going to disk. ToArray copies the rendered bytes before PdfSharp opens them.
        /// Both streams and the document are disposed by their using blocks.
        /// </summary>
        public static async Task<byte[]> WriteToPdf(this Telerik.Reporting.IReportDocument report)
        {
            var reportProcessor = new Telerik.Reporting.Processing.ReportProcessor();

            var instanceReportSource = new Telerik.Reporting.InstanceReportSource
            {
                ReportDocument = report
            };

            Telerik.Reporting.Processing.RenderingResult renderingResult = await Task.Run(() =>
            {
                return reportProcessor.RenderReport("PDF", instanceReportSource, null);
            });

            using (MemoryStream stream = new MemoryStream(renderingResult.DocumentBytes.ToArray()))
            {

                using (PdfSharp.Pdf.PdfDocument finalOutPutDocument = PdfReader.Open(stream))
                {
                    finalOutPutDocument.Info.Creator = "Ls-20 Software.";

                    using (MemoryStream outstream = new MemoryStream())
                    {
                        finalOutPutDocument.Save(outstream);
                        // The bytes are taken from outstream while it is still open, before the
                        // using blocks dispose it.
                        return outstream.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// Lists current alarm messages one per line. Threshold alarms appear only for enabled
        /// channels, ratio alarms always appear, and other alarm types are left out. A null list
        /// gives an empty string.
        /// </summary>
        private static string AlarmString(IEnumerable<AlarmCondition> currentAlarms, bool[] channelEnabled)
        {
            string output = string.Empty;

            if (currentAlarms == null)
            {
                return output;
            }

            // Channel is one-based, so channel 1 checks channelEnabled[0]. A threshold alarm
            // without a channel value throws when Value is read.
            output = currentAlarms.Where(alarm => (alarm.AlarmType == AlarmType.Threshold && channelEnabled[alarm.Channel.Value - 1])
                                                  || alarm.AlarmType == AlarmType.Ratio)
                                                  .Aggregate(output, (current, alarmCondition) => current + (alarmCondition.Message + "\n"));

            // Drops the newline after the last message, so two alarms give "m1\nm2".
            return output.TrimEnd('\n');
        }

        /// <summary>
        /// Copies each packed pair and its run names and timestamps onto a bar. Like the other
        /// projections, it runs only when the report enumerates the result.
        /// </summary>
        private static IEnumerable<LORLEDOR.LS20.Reports.RunToRunSampleBar> Convert2dSamplesToRunToRunSamples(this IEnumerable<Sample2dDataItem> samples)
        {
            return samples.Select(sample => new LORLEDOR.LS20.Reports.RunToRunSampleBar()
            {
                Data = sample.Data,
                RunATimestamp = sample.RunATimestamp,
                RunBTimestamp = sample.RunBTimestamp,
                RunTypeA = sample.RunNameA,
                RunTypeB = sample.RunNameB
            });
        }

        //Packs two rows of data into one line
        private static IEnumerable<Sample2dDataItem> ConvertSamplesToSample2dDataItem(this IEnumerable<SampleDataItem> samples)
        {
            // Column 0 of each packed array holds Run A values and column 1 holds Run B values,
            // matching the bar data layout.
            const int runAIndex = 0;
            const int runBIndex = 1;
            // Materializes once so both filters read the same snapshot, and an array input is not
            // copied again.
            var sampleDataEnd = samples as SampleDataItem[] ?? samples.ToArray();
            SampleDataItem[] runA = sampleDataEnd.Where(sp => sp.RunName.ToLower().Equals("run a")).ToArray();
            SampleDataItem[] runB = sampleDataEnd.Where(sp => sp.RunName.ToLower().Equals("run b")).ToArray();


            // The first Run A sample's length sets how many rows are copied for every pair. First
            // throws InvalidOperationException when no sample is named Run A, before the count
            // check below is reached.
            int dataArraySize = runA.First().Data.Length;

            // One output item per Run A sample; the check below ensures Run B has the same number.
            var output = new Sample2dDataItem[runA.Length];

            // Unequal run counts throw, because positions would not line up into pairs.
            if (runA.Count() != runB.Count())
                throw new Exception("Corrupted run to run samples");

            // Merge the 2 1D arrays into 1 2D array
            for (int i = 0; i < runA.Count(); i++)
            {

                // The array is always 8 by 2. Sample data longer than eight values would index
                // past it, and shorter data leaves the remaining rows at zero.
                double[,] data = new double[8, 2];

                for (int j = 0; j < dataArraySize; j++)
                {
                    // Pairs by position: sample i of Run A sits beside sample i of Run B. For
                    // example, the third Run A sample is paired with the third Run B sample.
                    data[j, runAIndex] = runA[i].Data[j];
                    data[j, runBIndex] = runB[i].Data[j];
                }

                // Each packed item keeps both runs' timestamps and names so the bar can label its
                // two columns.
                output[i] = new Sample2dDataItem(data)
                {
                    RunATimestamp = runA[i].Timestamp,
                    RunBTimestamp = runB[i].Timestamp,
                    RunNameA = runA[i].RunName,
                    RunNameB = runB[i].RunName
                };
            }

            return output.AsEnumerable();

        }

        /// <summary>
        /// The page is added to the book before its fields are filled. The book holds this same
        /// report instance, so later assignments still appear.
        /// </summary>
        private static Telerik.Reporting.ReportBook GenerateSampleFlowRateTestReport(ReportViewModel reportViewModel)
        {

            // Create the instance of the Present Report book
            var testReport = new Telerik.Reporting.ReportBook();


            var flowRate = new FlowRateTestReport();
            flowRate.ReportDateValue.Value = reportViewModel.GeneratedOn.ToString();
            testReport.ReportSources.Add(new Telerik.Reporting.InstanceReportSource
            {
                ReportDocument = flowRate
            });

            flowRate.LastCalibratedValue.Value = reportViewModel.LastCalibrated.ToShortDateString();
            flowRate.ParticleCounterValue.Value = reportViewModel.ParticleCounter;
            flowRate.SerialNumberValue.Value = reportViewModel.SerialNumber;
            flowRate.SoftwareVerValue.Value = reportViewModel.Version;
            flowRate.SyringeValue.Value = string.Format((string)Application.Current.TryFindResource("ReportFlowVolume"), reportViewModel.Syringe);
            flowRate.UserNameValue.Value = reportViewModel.Author;
            flowRate.ViewVolumeValue.Value = reportViewModel.ViewVolume.ToString("P");
            flowRate.FlowRateValue.Value = string.Format((string)Application.Current.TryFindResource("ReportFlowUnitFormat"), reportViewModel.FlowRate, reportViewModel.FlowUnit);

            // FlowUnit is passed to the fill-time format too. string.Format ignores any argument
            // the format does not reference.
            flowRate.FillTimeValue.Value =
                string.Format((string)Application.Current.TryFindResource("ReportTimeInSecoundsFormat"), reportViewModel.UserSuppliedFillTime, reportViewModel.FlowUnit);

            // The syringe size repeats the syringe text already formatted above.
            flowRate.SyringeSizeValue.Value = flowRate.SyringeValue.Value;

            // Calculated, target, upper and lower values all share the ReportCalcFlowUnitFormat,
            // so they read alike on the page.
            flowRate.CalculatedFlowRateValue.Value =
                string.Format((string)Application.Current.TryFindResource("ReportCalcFlowUnitFormat"), reportViewModel.CalculatedFlowRate, reportViewModel.FlowUnit);

            flowRate.TargetFlowRateValue.Value = string.Format((string)Application.Current.TryFindResource("ReportCalcFlowUnitFormat"), reportViewModel.FlowRate, reportViewModel.FlowUnit);
            flowRate.UpperLimitValue.Value = string.Format((string)Application.Current.TryFindResource("ReportCalcFlowUnitFormat"), reportViewModel.UpperLimits, reportViewModel.FlowUnit);
            flowRate.LowerLimitValue.Value = string.Format((string)Application.Current.TryFindResource("ReportCalcFlowUnitFormat"), reportViewModel.LowerLimit, reportViewModel.FlowUnit);

            // TestResult is shown by its enum name, without the Translate lookup that the other
            // standardization pages use.
            flowRate.ResultValue.Value = reportViewModel.TestResult.ToString();

            return testReport;
        }

        /// <summary>
        /// Three stages: fill the instrument and standard details, report the concentration check,
        /// then report particle size results only if that check did not fail.
        /// </summary>
        private static Telerik.Reporting.ReportBook GenerateMovingWindowTestReport(ReportViewModel reportViewModel)
        {
            // Create the instance of the Present Report book
            var testReport = new Telerik.Reporting.ReportBook();


            var movingWindow = new MovingWindowTestReport();
            movingWindow.ReportDateValue.Value = reportViewModel.GeneratedOn.ToString();
            testReport.ReportSources.Add(new Telerik.Reporting.InstanceReportSource
            {
                ReportDocument = movingWindow
            });

            movingWindow.LastCalibratedValue.Value = reportViewModel.LastCalibrated.ToShortDateString();
            movingWindow.ParticleCounterValue.Value = reportViewModel.ParticleCounter;
            movingWindow.SerialNumberValue.Value = reportViewModel.SerialNumber;
            movingWindow.SoftwareVerValue.Value = reportViewModel.Version;
            movingWindow.SyringeValue.Value = string.Format((string)Application.Current.TryFindResource("ReportFlowVolume"), reportViewModel.Syringe);
            movingWindow.UserNameValue.Value = reportViewModel.Author;
            movingWindow.ViewVolumeValue.Value = reportViewModel.ViewVolume.ToString("P");
            movingWindow.FlowRateValue.Value = string.Format((string)Application.Current.TryFindResource("ReportFlowUnitFormat"), reportViewModel.FlowRate, reportViewModel.FlowUnit);
            movingWindow.ManufacturerValue.Value = reportViewModel.UserEnteredManufacturer;
            movingWindow.ParticleSizeValue.Value = string.Format((string)Application.Current.TryFindResource("ChannelLabel"), reportViewModel.TargetParticleSize);
            movingWindow.StdDevValue.Value =
                string.Format((string)Application.Current.TryFindResource("ReportFlowUnitFormat"), reportViewModel.UserEnteredStandardDeviation, reportViewModel.UserEnteredStdUnits);

            movingWindow.LotIdValue.Value = reportViewModel.UserEnteredLot;

            // Expiration is optional, and when it is absent the field keeps its design-time value.
            // The "Y" format prints the culture's year-and-month pattern.
            if (reportViewModel.UserEnteredExpiration != null)
            {
                movingWindow.ExpirationDateValue.Value = reportViewModel.UserEnteredExpiration.Value.ToString("Y");
            }

            // The table rows of the moving window page come from MovingRecords.
            movingWindow.DataSource = reportViewModel.MovingRecords;

            movingWindow.ConcentrationCriteriaValue.Value =

                string.Format((string)Application.Current.TryFindResource("MovingWindowConcentrationCriteria"), reportViewModel.ConcentrationTestThresholdLow,
                              reportViewModel.ConcentrationTestThresholdHigh);

            movingWindow.ConcentrationCountsValue.Value =
                string.Format((string)Application.Current.TryFindResource("MovingWindowConcentrationCounts"), reportViewModel.ConcentrationCounts);

            movingWindow.ConcentrationResultsValue.Value =
                string.Format((string)Application.Current.TryFindResource("MovingWindowResults"), reportViewModel.ConcentrationTest.Translate());

            // A failed concentration check hides the whole particle size block and returns early,
            // so none of the size, voltage or error values is written.
            if (reportViewModel.ConcentrationTest == TestResults.Failed)
            {
                movingWindow.ParticleSizeHeader.Visible = false;
                movingWindow.ParticleSizeResultValue.Visible = false;
                movingWindow.ParticleVoltageResultValue.Visible = false;
                movingWindow.PartSizeErrorResultValue.Visible = false;
                movingWindow.ParticleTestResultValue.Visible = false;

                return testReport;
            }

            // When no result could be calculated, the three measured lines are hidden. The overall
            // result line below still shows the translated result.
            if (reportViewModel.MovingWindowResult == TestResults.UnableToCalculateResult)
            {
                movingWindow.ParticleSizeResultValue.Visible = false;
                movingWindow.ParticleVoltageResultValue.Visible = false;
                movingWindow.PartSizeErrorResultValue.Visible = false;
            }
            else
            {
                // Each measured line pairs an observed value with its target or expected value in
                // a single formatted string.
                movingWindow.ParticleSizeResultValue.Value =
                    string.Format((string)Application.Current.TryFindResource("MovingWindowObservedParticleSize"), reportViewModel.ObservedSize,
                                  reportViewModel.TargetParticleSize);

                movingWindow.ParticleVoltageResultValue.Value =
                    string.Format((string)Application.Current.TryFindResource("MovingWindowObservedParticleVoltage"), reportViewModel.ObservedVoltage,
                                  reportViewModel.ExpectedVoltage);

                movingWindow.PartSizeErrorResultValue.Value =
                    string.Format((string)Application.Current.TryFindResource("MovingWindowObservedParticleSizeError"), reportViewModel.ObservedParticleSizeError,
                                  reportViewModel.ExpectedParticleSizeError);
            }

            movingWindow.ParticleTestResultValue.Value = string.Format((string)Application.Current.TryFindResource("MovingWindowResults"),
                                                                       reportViewModel.MovingWindowResult.Translate());

            return testReport;

        }

        /// <summary>
        /// Unlike the other test builders, this one is public, so callers can use it directly as
        /// well as through GenerateTestReport. It only formats values; volume and limits arrive
        /// already computed in the view model.
        /// </summary>
        public static Telerik.Reporting.ReportBook GenerateSampleVolumeAccuracyTestReport(ReportViewModel reportViewModel)
        {
            // Create the instance of the Present Report book
            var testReport = new Telerik.Reporting.ReportBook();


            var volumeAccuracy = new VolumeAccuracyTestReport();
            volumeAccuracy.ReportDateValue.Value = reportViewModel.GeneratedOn.ToString();
            testReport.ReportSources.Add(new Telerik.Reporting.InstanceReportSource
            {
                ReportDocument = volumeAccuracy
            });

            volumeAccuracy.LastCalibratedValue.Value = reportViewModel.LastCalibrated.ToShortDateString();
            volumeAccuracy.ParticleCounterValue.Value = reportViewModel.ParticleCounter;
            volumeAccuracy.SerialNumberValue.Value = reportViewModel.SerialNumber;
            volumeAccuracy.SoftwareVerValue.Value = reportViewModel.Version;
            volumeAccuracy.SyringeValue.Value = string.Format((string)Application.Current.TryFindResource("ReportFlowVolume"), reportViewModel.Syringe);
            volumeAccuracy.UserNameValue.Value = reportViewModel.Author;
            volumeAccuracy.ViewVolumeValue.Value = reportViewModel.ViewVolume.ToString("P");
            volumeAccuracy.FlowRateValue.Value = string.Format((string)Application.Current.TryFindResource("ReportFlowUnitFormat"), reportViewModel.FlowRate, reportViewModel.FlowUnit);

            volumeAccuracy.InitialWeightValue.Value =
                string.Format((string)Application.Current.TryFindResource("SampleVolumeAccuracyInitialWeightFormatString"), reportViewModel.InitialWeight);

            volumeAccuracy.FinalWeightValue.Value =
                string.Format((string)Application.Current.TryFindResource("SampleVolumeAccuracyFinalWeightFormatString"), reportViewModel.FinalWeight);

            volumeAccuracy.SpecificGravityValue.Value =
                string.Format((string)Application.Current.TryFindResource("SampleVolumeAccuracySpecificGravityFormatString"), reportViewModel.SpecificGravity);

            volumeAccuracy.TareValue.Value =
                string.Format((string)Application.Current.TryFindResource("SampleVolumeAccuracySpecificTareFormatString"), reportViewModel.Tare);

            // The formula is fixed resource text with no values filled in.
            volumeAccuracy.SampleVolumeFormula.Value =
                (string)Application.Current.TryFindResource("SampleVolumeAccuracyFormula");

            volumeAccuracy.CalculatedSampleVolumeValue.Value =
                string.Format((string)Application.Current.TryFindResource("SampleVolumeAccuracySampleVolumeFormatString"), reportViewModel.CalculatedVolume);

            volumeAccuracy.ExpectedVolumeValue.Value =
                string.Format((string)Application.Current.TryFindResource("SampleVolumeAccuracyVolumeExpectedFormatString"), reportViewModel.ExpectedVolume);

            volumeAccuracy.MinVolumeValue.Value =
                string.Format((string)Application.Current.TryFindResource("SampleVolumeAccuracyVolumeMinimumFormatString"), reportViewModel.VolumeMin);

            volumeAccuracy.MaxVolumeValue.Value =
                string.Format((string)Application.Current.TryFindResource("SampleVolumeAccuracyVolumeMaximumFormatString"), reportViewModel.VolumeMax);

            volumeAccuracy.PassCriteriaLabel.Value =
                (string)Application.Current.TryFindResource("SampleVolumeAccuracyPassCriteriaLabel");

            // As on the flow rate page, TestResult is shown by its enum name rather than
            // translated text.
            volumeAccuracy.ResultValue.Value = reportViewModel.TestResult.ToString();


            return testReport;
        }

        /// <summary>
        /// Follows the moving window layout: the same header fields and concentration check, with
        /// resolution criteria and measured resolution in place of the size results.
        /// </summary>
        private static Telerik.Reporting.ReportBook GenerateSensorResolutionTestReport(ReportViewModel reportViewModel)
        {

            // Create the instance of the Present Report book
            var testReport = new Telerik.Reporting.ReportBook();


            var sensorResolution = new SensorResolutionTestReport();
            sensorResolution.ReportDateValue.Value = reportViewModel.GeneratedOn.ToString();
            testReport.ReportSources.Add(new Telerik.Reporting.InstanceReportSource
            {
                ReportDocument = sensorResolution
            });

            sensorResolution.LastCalibratedValue.Value = reportViewModel.LastCalibrated.ToShortDateString();
            sensorResolution.ParticleCounterValue.Value = reportViewModel.ParticleCounter;
            sensorResolution.SerialNumberValue.Value = reportViewModel.SerialNumber;
            sensorResolution.SoftwareVerValue.Value = reportViewModel.Version;
            sensorResolution.SyringeValue.Value = string.Format((string)Application.Current.TryFindResource("ReportFlowVolume"), reportViewModel.Syringe);
            sensorResolution.UserNameValue.Value = reportViewModel.Author;
            sensorResolution.ViewVolumeValue.Value = reportViewModel.ViewVolume.ToString("P");
            sensorResolution.FlowRateValue.Value = string.Format((string)Application.Current.TryFindResource("ReportFlowUnitFormat"), reportViewModel.FlowRate, reportViewModel.FlowUnit);
            sensorResolution.ManufacturerValue.Value = reportViewModel.UserEnteredManufacturer;
            sensorResolution.ParticleSizeValue.Value = string.Format((string)Application.Current.TryFindResource("ChannelLabel"), reportViewModel.TargetParticleSize);

            sensorResolution.StdDevValue.Value =
                string.Format((string)Application.Current.TryFindResource("ReportFlowUnitFormat"), reportViewModel.UserEnteredStandardDeviation, reportViewModel.UserEnteredStdUnits);

            sensorResolution.LotIdValue.Value = reportViewModel.UserEnteredLot;

            if (reportViewModel.UserEnteredExpiration != null)
            {
                sensorResolution.ExpirationDateValue.Value = reportViewModel.UserEnteredExpiration.Value.ToString("Y");
            }

            // The table rows of this page come from ResolutionRecords.
            sensorResolution.DataSource = reportViewModel.ResolutionRecords;

            sensorResolution.ConcentrationCriteriaValue.Value =

                string.Format((string)Application.Current.TryFindResource("MovingWindowConcentrationCriteria"), reportViewModel.ConcentrationTestThresholdLow,
                              reportViewModel.ConcentrationTestThresholdHigh);

            sensorResolution.ConcentrationCountsValue.Value =
                string.Format((string)Application.Current.TryFindResource("MovingWindowConcentrationCounts"), reportViewModel.ConcentrationCounts);

            sensorResolution.ConcentrationResultsValue.Value =
                string.Format((string)Application.Current.TryFindResource("MovingWindowResults"), reportViewModel.ConcentrationTest.Translate());

            // A failed concentration check hides the resolution block and returns before any
            // resolution text is written.
            if (reportViewModel.ConcentrationTest == TestResults.Failed)
            {
                sensorResolution.ParticleSizeHeader.Visible = false;
                sensorResolution.ResolutionCriteriaValue.Visible = false;
                sensorResolution.SensorResolutionValue.Visible = false;
                sensorResolution.SensorResolutionTestResultValue.Visible = false;

                return testReport;
            }

            // When no result could be calculated, criteria and measured resolution are hidden, but
            // the final result line still shows.
            if (reportViewModel.SensorResolutionTestResults == TestResults.UnableToCalculateResult)
            {
                sensorResolution.ResolutionCriteriaValue.Visible = false;
                sensorResolution.SensorResolutionValue.Visible = false;
            }
            else
            {
                sensorResolution.ResolutionCriteriaValue.Value =
                    string.Format((string)Application.Current.TryFindResource("SensorResolutionResolutionCriteria"), reportViewModel.ResolutionCriteria);

                sensorResolution.SensorResolutionValue.Value =
                    string.Format((string)Application.Current.TryFindResource("SensorResolutionSensorResolution"), reportViewModel.SensorResolution);
            }

            sensorResolution.SensorResolutionTestResultValue.Value =
                string.Format((string)Application.Current.TryFindResource("SensorResolutionTestResults"), reportViewModel.SensorResolutionTestResults.Translate());

            return testReport;
        }

        /// <summary>
        /// Two checks are reported: a concentration check on Ch1Counts and a ratio check on
        /// RatioCounts, each with its own limits and translated result. Unlike the moving window
        /// and resolution pages, a failed concentration check hides nothing here.
        /// </summary>
        private static Telerik.Reporting.ReportBook GenerateParticleCountingAccuracyTestReport(ReportViewModel reportViewModel)
        {
            // Create the instance of the Present Report book
            var testReport = new Telerik.Reporting.ReportBook();

            var particleCountingAccuracy = new ParticleCountingAccuracyTestReport();
            particleCountingAccuracy.ReportDateValue.Value = reportViewModel.GeneratedOn.ToString();
            testReport.ReportSources.Add(new Telerik.Reporting.InstanceReportSource
            {
                ReportDocument = particleCountingAccuracy
            });

            particleCountingAccuracy.LastCalibratedValue.Value = reportViewModel.LastCalibrated.ToShortDateString();
            particleCountingAccuracy.ParticleCounterValue.Value = reportViewModel.ParticleCounter;
            particleCountingAccuracy.SerialNumberValue.Value = reportViewModel.SerialNumber;
            particleCountingAccuracy.SoftwareVerValue.Value = reportViewModel.Version;

            particleCountingAccuracy.SyringeValue.Value =
                string.Format((string)Application.Current.TryFindResource("ReportFlowVolume"), reportViewModel.Syringe);
            particleCountingAccuracy.UserNameValue.Value = reportViewModel.Author;
            particleCountingAccuracy.ViewVolumeValue.Value = reportViewModel.ViewVolume.ToString("P");

            particleCountingAccuracy.FlowRateValue.Value =
                string.Format((string)Application.Current.TryFindResource("ReportFlowUnitFormat"), reportViewModel.FlowRate, reportViewModel.FlowUnit);

            particleCountingAccuracy.ManufacturerValue.Value = reportViewModel.UserEnteredManufacturer;
            particleCountingAccuracy.ParticleSizeValue.Value = string.Format((string)Application.Current.TryFindResource("ChannelLabel"), reportViewModel.TargetParticleSize);

            particleCountingAccuracy.LotIdValue.Value = reportViewModel.UserEnteredLot;

            if (reportViewModel.UserEnteredExpiration != null)
            {
                particleCountingAccuracy.ExpirationDateValue.Value = reportViewModel.UserEnteredExpiration.Value.ToString("Y");
            }

            // Hiding the blank solution rows changes only visibility; their values are still
            // written just below.
            if (!reportViewModel.IncludeBlankSolution)
            {
                particleCountingAccuracy.BlankSolutionHeader.Visible = false;
                particleCountingAccuracy.Ch1BlankSolutionCounts.Visible = false;
                particleCountingAccuracy.Ch2BlankSolutionCounts.Visible = false;
            }

            // "N1" prints one decimal with group separators; for example, 1234.56 shows as 1,234.6
            // in an English culture.
            particleCountingAccuracy.Ch1BlankSolutionCounts.Value = $"{reportViewModel.Ch1BlankCounts:N1}";
            particleCountingAccuracy.Ch2BlankSolutionCounts.Value = $"{reportViewModel.Ch2BlankCounts:N1}";
            particleCountingAccuracy.Ch1SampleSolutionCounts.Value = $"{reportViewModel.Ch1RawCounts:N1}";
            particleCountingAccuracy.Ch2SampleSolutionCounts.Value = $"{reportViewModel.Ch2RawCounts:N1}";
            particleCountingAccuracy.ConcentrationCriteriaValue.Value = string.Format((string)Application.Current.TryFindResource("ParticleCountingAccuracyCriteria10Micron"), reportViewModel.ConcentrationTestThresholdLow, reportViewModel.ConcentrationTestThresholdHigh);
            particleCountingAccuracy.ConcentrationTestCounts.Value =
                string.Format((string)Application.Current.TryFindResource("ParticleCountingAccuracy10MicronCounts"), reportViewModel.Ch1Counts);

            // Both result lines reuse the SensorResolutionTestResults format, with the translated
            // result as its argument.
            particleCountingAccuracy.ConcentrationResultsValue.Value =
                string.Format((string)Application.Current.TryFindResource("SensorResolutionTestResults"), reportViewModel.ConcentrationTestResult.Translate());

            particleCountingAccuracy.RatioCriteriaLimitsValue.Value = string.Format((string)Application.Current.TryFindResource("ParticleCountingAccuracyCriteriaRatioLimits"), reportViewModel.ParticleRatioLowLimit, reportViewModel.ParticleRatioHighLimit);

            particleCountingAccuracy.RatioCountsValue.Value =
                string.Format((string)Application.Current.TryFindResource("ParticleCountingAccuracyRatioValue"), reportViewModel.RatioCounts);

            particleCountingAccuracy.RatioTestResultsValue.Value =
                string.Format((string)Application.Current.TryFindResource("SensorResolutionTestResults"), reportViewModel.RatioTestResult.Translate());

            return testReport;
        }

        /// <summary>
        /// Fills consecutive slots with the enabled channels: i counts enabled channels, so with
        /// channels 0, 2 and 5 on, slots Ch1 to Ch3 are used and Ch4 to Ch8 are left untouched. The
        /// size is read from channelSizes[i - 1], the slot position, not from the physical channel
        /// index.
        /// </summary>
        private static void SetReportEndChannelLabels(this CuReport report, double[] channelSizes, bool[] channelEnabled)
        {
            int i = 1;

            for (int ch = 0; ch < 8; ch++)
            {
                if (channelEnabled[ch])
                {
                    // At most eight channels are walked, so i stays between 1 and 8 inside the
                    // switch and every case is reachable.
                    switch (i)
                    {
                        case 1:
                            report.Ch1Label.Value = string.Format((string)Application.Current.TryFindResource("ChannelLabel"), channelSizes[i - 1]);
                            report.Ch1Label.Visible = true;
                            break;
                        case 2:
                            report.Ch2Label.Value = string.Format((string)Application.Current.TryFindResource("ChannelLabel"), channelSizes[i - 1]);
                            report.Ch2Label.Visible = true;
                            break;
                        case 3:
                            report.Ch3Label.Value = string.Format((string)Application.Current.TryFindResource("ChannelLabel"), channelSizes[i - 1]);
                            report.Ch3Label.Visible = true;
                            break;
                        case 4:
                            report.Ch4Label.Value = string.Format((string)Application.Current.TryFindResource("ChannelLabel"), channelSizes[i - 1]);
                            report.Ch4Label.Visible = true;
                            break;
                        case 5:
                            report.Ch5Label.Value = string.Format((string)Application.Current.TryFindResource("ChannelLabel"), channelSizes[i - 1]);
                            report.Ch5Label.Visible = true;
                            break;
                        case 6:
                            report.Ch6Label.Value = string.Format((string)Application.Current.TryFindResource("ChannelLabel"), channelSizes[i - 1]);
                            report.Ch6Label.Visible = true;
                            break;
                        case 7:
                            report.Ch7Label.Value = string.Format((string)Application.Current.TryFindResource("ChannelLabel"), channelSizes[i - 1]);
                            report.Ch7Label.Visible = true;
                            break;
                        case 8:
                            report.Ch8Label.Value = string.Format((string)Application.Current.TryFindResource("ChannelLabel"), channelSizes[i - 1]);
                            report.Ch8Label.Visible = true;
                            break;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Uses the same slot order as SetReportEndChannelLabels but reads each value from
        /// data[ch], the physical channel, while the slot counter compacts them. Example: with only
        /// channels 1 and 4 on, Ch1Value shows data[1] and Ch2Value shows data[4].
        /// </summary>
        private static void SetReportEndChannelValues(this CuReport report, double[] data, double[] channelSizes, bool[] channelEnabled)
        {
            int i = 1;

            for (int ch = 0; ch < 8; ch++)
            {
                if (channelEnabled[ch])
                {
                    switch (i)
                    {
                        case 1:
                            report.Ch1Value.Value = data[ch].RoundToString(2, CultureInfo.CurrentCulture);
                            report.Ch1Value.Visible = true;
                            break;
                        case 2:
                            report.Ch2Value.Value = data[ch].RoundToString(2, CultureInfo.CurrentCulture);
                            report.Ch2Value.Visible = true;
                            break;
                        case 3:
                            report.Ch3Value.Value = data[ch].RoundToString(2, CultureInfo.CurrentCulture);
                            report.Ch3Value.Visible = true;
                            break;
                        case 4:
                            report.Ch4Value.Value = data[ch].RoundToString(2, CultureInfo.CurrentCulture);
                            report.Ch4Value.Visible = true;
                            break;
                        case 5:
                            report.Ch5Value.Value = data[ch].RoundToString(2, CultureInfo.CurrentCulture);
                            report.Ch5Value.Visible = true;
                            break;
                        case 6:
                            report.Ch6Value.Value = data[ch].RoundToString(2, CultureInfo.CurrentCulture);
                            report.Ch6Value.Visible = true;
                            break;
                        case 7:
                            report.Ch7Value.Value = data[ch].RoundToString(2, CultureInfo.CurrentCulture);
                            report.Ch7Value.Visible = true;
                            break;
                        case 8:
                            report.Ch8Value.Value = data[ch].RoundToString(2, CultureInfo.CurrentCulture);
                            report.Ch8Value.Visible = true;
                            break;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Hides all eight graph groups and series first, then turns each enabled one back on.
        /// Every disabled channel therefore ends hidden, whatever the design defaults are.
        /// </summary>
        private static void SetCumulativeChannelLabels(this CumulativeReport report, double[] channelSizes, bool[] channelEnabled)
        {
            for (int i = 0; i < 8; i++) // Hide everything
            {
                report.Graph.CategoryGroups[i].Visible = false; // graph header
                // Parameter names are one-based, so index 0 maps to Channel1Visible. The graph
                // must define at least eight category groups.
                report.ReportParameters[string.Format("Channel{0}Visible", i + 1)].Value = false; // graph serie
            }

            int index = 1;

            for (int i = 0; i < 8; i++) // Show everything
            {
                if (channelEnabled[i])
                {
                    // Parameter names follow the physical channel number while the size follows
                    // the compact index. With channels 0 and 3 enabled, CH1Label gets
                    // channelSizes[0] and CH4Label gets channelSizes[1].
                    report.ReportParameters[string.Format("CH{0}Label", i + 1)].Value = string.Format((string)Application.Current.TryFindResource("ChannelLabel"), channelSizes[index - 1]);
                    report.ReportParameters[string.Format("Channel{0}Visible", i + 1)].Value = true;
                    report.Graph.CategoryGroups[i].Visible = true;

                    index++;
                }
            }
        }

        /// <summary>
        /// Reaches the same shown and hidden state as SetCumulativeChannelLabels in a single pass:
        /// each channel is either labeled and shown, or hidden. Labels of disabled channels are not
        /// written.
        /// </summary>
        private static void SetRunToRunChannelLabels(this LORLEDOR.LS20.Reports.RunToRunReport report, double[] channelSizes, bool[] channelEnabled)
        {

            int index = 1;

            for (int ch = 0; ch < 8; ch++) // Show everything
            {
                if (channelEnabled[ch])
                {
                    report.ReportParameters[string.Format("CH{0}Label", (ch+1))].Value =
                        string.Format((string)Application.Current.TryFindResource("ChannelLabel"), channelSizes[index - 1]);

                    report.ReportParameters[string.Format("Channel{0}Visible", (ch+ 1))].Value = true;
                    report.Graph.CategoryGroups[ch].Visible = true;
                    index++;
                }
                else
                {
                    report.Graph.CategoryGroups[ch].Visible = false; // graph header
                    report.ReportParameters[string.Format("Channel{0}Visible", (ch + 1))].Value = false; // graph serie
                }
            }
        }

        /// <summary>
        /// A null date shows the LastCalibratedDateNotSet resource text. A set date uses the
        /// current culture's short date pattern.
        /// </summary>
        private static string ToShortDateString(this DateTime? date)
        {
            return date?.ToShortDateString() ?? (string)Application.Current.TryFindResource("LastCalibratedDateNotSet");
        }
    }
}
