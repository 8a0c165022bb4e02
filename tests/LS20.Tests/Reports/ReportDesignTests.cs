/*
 * Fills the report designs with test data, renders them to PDF through Telerik Reporting and
 * checks the output page by page. Render returns the page count read with PdfSharp and each page's
 * words joined by spaces through PdfPig, so assertions can search plain text. One test packs three
 * reports into a ReportBook and expects one page each; the other changes parameters on a cover
 * page and renders again to see hidden items appear.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using LORLEDOR.LS20.Reports;
using LORLEDOR.LS20.Reports.Standardization;
using PdfSharp.Pdf.IO;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using Xunit;

namespace LS20.Tests.Reports
{
    /// <summary>The report designs filled and rendered as PDFReportsExt does.</summary>
    public class ReportDesignTests
    {
        /// <summary>
        /// Row type used as the data source of the resolution report; its LowVoltage value is what
        /// the third page must show.
        /// </summary>
        public class ResolutionRecord
        {
            public int SampleNumber { get; set; }

            public double LowPercent { get; set; }

            public int LowVoltage { get; set; }
        }

        private static string[] Render(ReportBook book, out int pageCount)
        {
            // The rendered bytes are opened twice: PdfSharp only for the page count, PdfPig for
            // the text.
            var result = new ReportProcessor().RenderReport("PDF", new InstanceReportSource { ReportDocument = book }, null);
            using (var document = PdfReader.Open(new MemoryStream(result.DocumentBytes)))
            {
                pageCount = document.PageCount;
            }

            using var pdf = UglyToad.PdfPig.PdfDocument.Open(result.DocumentBytes);
            // Words on a page are joined with single spaces, so a phrase such as "Run to Run"
            // still matches when the PDF places words separately.
            return pdf.GetPages().Select(p => string.Join(" ", p.GetWords().Select(w => w.Text))).ToArray();
        }

        [Fact]
        public void ReportBookRendersOnePagePerReportWithItsValues()
        {
            // Invariant culture fixes number formatting, so 9001 renders as "9,001.00" and 1395 as
            // "1,395" whatever the machine's culture.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // Of the 8 by 2 bar data, 411 and 122 must both reach the first page, along with the
            // software version.
            var runToRun = new RunToRunReport
            {
                GraphLabel = "Cumulative Averages Histogram Run to Run",
                Data = new[] { new RunToRunSampleBar { Data = new double[,] { { 411, 422 }, { 311, 322 }, { 211, 222 }, { 111, 122 }, { 41, 42 }, { 31, 32 }, { 21, 22 }, { 11, 12 } } } },
                ShowHistogram = true,
                ShowDataTable = true,
                DataTableLabel = "Cumulative Data Table",
                IsNormalized = false,
            };
            // With IsNormalized true the first value 9001 must still print as "9,001.00" on the
            // second page.
            var cumulative = new CumulativeReport
            {
                Data = new[] { new ReportSampleLine { Data = new double[] { 9001, 801, 701, 601, 501, 401, 301, 201 }, Timestamp = new DateTime(2026, 3, 4) } },
                GraphLabel = "Differential Averages Histogram",
                ShowHistogram = true,
                ShowDataTable = true,
                IsNormalized = true,
            };
            var resolution = new SensorResolutionTestReport();
            resolution.SerialNumberValue.Value = "SN4711";
            resolution.DataSource = new[] { new ResolutionRecord { SampleNumber = 7, LowPercent = 0.25, LowVoltage = 1395 } };
            var book = new ReportBook();
            foreach (var report in new Report[] { runToRun, cumulative, resolution })
            {
                // The ?. skips a report whose parameter lookup yields null, so only reports that
                // define SoftwareVerValue get the version.
                report.ReportParameters["SoftwareVerValue"]?.Value = "9.8.7";
                book.ReportSources.Add(new InstanceReportSource { ReportDocument = report });
            }

            var pages = Render(book, out var pageCount);

            // Three reports in the book give exactly three pages, in the order they were added.
            Assert.Equal(3, pageCount);
            Assert.Contains("Run to Run", pages[0]);
            Assert.Contains("411", pages[0]);
            Assert.Contains("122", pages[0]);
            Assert.Contains("9.8.7", pages[0]);
            Assert.Contains("Differential Averages Histogram", pages[1]);
            Assert.Contains("9,001.00", pages[1]);
            Assert.Contains("SN4711", pages[2]);
            Assert.Contains("1,395", pages[2]);
        }

        [Fact]
        public void ParameterRulesHideAndShowItems()
        {
            var cover = new CoverPage();
            // Ch1Value is made visible here, yet it must not render until ReportEndOfRunEnable is
            // set, so the design's parameter rules decide visibility at render time.
            cover.Ch1Label.Value = "1.0 μm";
            cover.Ch1Label.Visible = true;
            cover.Ch1Value.Value = "4242";
            cover.Ch1Value.Visible = true;
            var book = new ReportBook();
            book.ReportSources.Add(new InstanceReportSource { ReportDocument = cover });

            Assert.DoesNotContain("4242", Render(book, out _)[0]);
            Assert.DoesNotContain("Reviewed by", Render(book, out _)[0]);

            // The same cover instance and book are rendered again after setting both parameters,
            // and now the channel value and the sign-off lines appear.
            cover.ReportParameters["ReportEndOfRunEnable"].Value = true;
            cover.ReportParameters["ShowSignOffLines"].Value = true;
            var page = Render(book, out _)[0];
            Assert.Contains("4242", page);
            Assert.Contains("Reviewed by", page);
        }
    }
}
