using System;

namespace LS20.Models.Report
{
    /// <summary>
    /// A stored report: what the report list shows. Its data is loaded on first use.
    /// </summary>
    public class Report
    {
        public int ReportId { get; set; }

        public string AlarmStatus { get; set; }

        public string Approved { get; set; }

        public string Author { get; set; }

        public DateTime GeneratedOn { get; set; }

        public string Label1 { get; set; }

        public string Label2 { get; set; }

        public string Label3 { get; set; }

        public string Name { get; set; }

        public string RecipeName { get; set; }

        public int ReportType { get; set; }

        public string Version { get; set; }

        public virtual ReportData ReportData { get; set; }
    }
}
