// Stand-in renderer for Telerik Reporting: see Telerik.Reporting.cs. It writes plain text pages
// with PDFsharp, whose font resolver here reads DejaVu Sans (Debian's fonts-dejavu-core) or,
// on Windows, Arial.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace Telerik.Reporting.Processing
{
    public class RenderingResult
    {
        public RenderingResult(byte[] documentBytes)
        {
            this.DocumentBytes = documentBytes;
        }

        public byte[] DocumentBytes { get; }
    }

    public class ReportProcessor
    {
        private const double Margin = 72, LineHeight = 12;

        static ReportProcessor()
        {
            if (GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = new FileFontResolver();
            }
        }

        /// <summary>
        /// The deviceInfo argument is never read here, and any format other than PDF throws;
        /// Telerik Reporting renders formats such as XLSX, DOCX, CSV and images and takes rendering
        /// settings from deviceInfo.
        /// </summary>
        public RenderingResult RenderReport(string format, ReportSource reportSource, Hashtable deviceInfo)
        {
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("Only PDF is rendered.");
            }

            // Only InstanceReportSource is accepted here, so any other source fails this cast with
            // InvalidCastException; Telerik Reporting also renders TypeReportSource,
            // UriReportSource and XmlReportSource.
            var document = ((InstanceReportSource)reportSource).ReportDocument;
            var reports = document is ReportBook book
                ? book.ReportSources.Select(s => (Report)((InstanceReportSource)s).ReportDocument)
                : new[] { (Report)document };

            using var pdf = new PdfDocument();
            var font = new XFont(FileFontResolver.Family, 9);
            foreach (var report in reports)
            {
                XGraphics page = null;
                var y = 0d;
                foreach (var line in Lines(report))
                {
                    if (page == null || y > page.PageSize.Height - Margin)
                    {
                        page?.Dispose();
                        var pdfPage = pdf.AddPage();
                        pdfPage.Size = PdfSharp.PageSize.Letter;
                        page = XGraphics.FromPdfPage(pdfPage);
                        y = Margin;
                    }

                    page.DrawString(line, font, XBrushes.Black, new XPoint(Margin, y));
                    y += LineHeight;
                }

                page?.Dispose();
            }

            using var stream = new MemoryStream();
            pdf.Save(stream);
            return new RenderingResult(stream.ToArray());
        }

        private static IEnumerable<string> Lines(Report report)
        {
            yield return report.Name ?? report.GetType().Name;
            foreach (var parameter in report.ReportParameters)
            {
                yield return $"{parameter.Name}: {parameter.Value}";
            }

            foreach (var line in ItemLines(report, report.Items))
            {
                yield return line;
            }

            if (!(report.DataSource is IEnumerable rows) || rows is string)
            {
                yield break;
            }

            var bound = TextBoxes(report, report.Items).GroupBy(b => b.Value).Select(g => g.First()).ToList();
            foreach (var row in rows)
            {
                var cells = bound.Select(b => Field(b, row)).Where(c => c != null).ToList();
                yield return cells.Count > 0 ? string.Join("  ", cells) : row?.ToString();
            }
        }

        /// <summary>The shown text boxes of each container, those at one height joined on one line.</summary>
        private static IEnumerable<string> ItemLines(Report report, IEnumerable<ReportItemBase> items)
        {
            var shown = items.Where(i => Shown(report, i)).ToList();
            var rows = shown.OfType<TextItemBase>().GroupBy(b => b.Location?.Y.Value ?? double.NaN);
            foreach (var row in rows)
            {
                var texts = row.Select(b => Evaluate(report, b)).Where(t => !string.IsNullOrWhiteSpace(t)).ToList();
                if (texts.Count > 0)
                {
                    yield return string.Join("  ", texts);
                }
            }

            foreach (var line in shown.SelectMany(i => ItemLines(report, i.Items)))
            {
                yield return line;
            }
        }

        private static IEnumerable<TextItemBase> TextBoxes(Report report, IEnumerable<ReportItemBase> items)
        {
            foreach (var item in items.Where(i => Shown(report, i)))
            {
                if (item is TextItemBase box)
                {
                    yield return box;
                }

                foreach (var inner in TextBoxes(report, item.Items))
                {
                    yield return inner;
                }
            }
        }

        /// <summary>
        /// Visible, and not hidden by a rule whose filters compare a parameter with "= True" or
        /// "= False".
        /// </summary>
        private static bool Shown(Report report, ReportItemBase item)
        {
            return item.Visible && !item.ConditionalFormatting.Any(rule => !rule.Style.Visible && rule.Filters.All(filter =>
            {
                var parameter = Regex.Match(filter.Expression, @"^=\s*Parameters\.(\w+)\.Value$");
                var value = report.ReportParameters[parameter.Groups[1].Value]?.Value;
                return parameter.Success && string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture)?.TrimStart('=', ' '), filter.Value.TrimStart('=', ' '), StringComparison.OrdinalIgnoreCase);
            }));
        }

        /// <summary>A literal, a parameter's value or the time; null for a data field.</summary>
        private static string Evaluate(Report report, TextItemBase box)
        {
            var value = box.Value ?? string.Empty;
            if (!value.StartsWith("=", StringComparison.Ordinal))
            {
                return value.Replace("{{", "{").Replace("}}", "}");
            }

            var parameter = Regex.Match(value, @"^=\s*Parameters\.(\w+)\.Value$");
            if (parameter.Success)
            {
                return Formatted(box, report.ReportParameters[parameter.Groups[1].Value]?.Value);
            }

            return Regex.IsMatch(value, @"^=\s*Now\(\)$") ? Formatted(box, DateTime.Now) : null;
        }

        /// <summary>The row's value of the field a "=Field" box is bound to, or null.</summary>
        private static string Field(TextItemBase box, object row)
        {
            var field = Regex.Match(box.Value ?? string.Empty, @"^=\s*(\w+)$");
            var property = field.Success ? row?.GetType().GetProperty(field.Groups[1].Value) : null;
            return property == null ? null : Formatted(box, property.GetValue(row));
        }

        private static string Formatted(TextItemBase box, object value)
        {
            return string.IsNullOrEmpty(box.Format) || value == null
                ? Convert.ToString(value, CultureInfo.CurrentCulture)
                : string.Format(CultureInfo.CurrentCulture, box.Format, value);
        }
    }

    /// <summary>Serves one TrueType face, read from the system's font files, for every font asked for.</summary>
    internal sealed class FileFontResolver : IFontResolver
    {
        public const string Family = "DejaVu Sans";

        private static readonly string[] Files =
        {
            "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf",
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf"),
        };

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            return new FontResolverInfo(Family);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(Files.First(File.Exists));
        }
    }
}
