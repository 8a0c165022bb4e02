/*
 * Turns a ReportViewModel into CSV bytes: GenerateReport writes the main sample report,
 * GenerateTestReport picks one of five test-report builders by ReportType, and
 * GenerateAuditTrailReport lists audit entries. Each builder wraps a MemoryStream in a UTF-8
 * StreamWriter and a CsvWriter on the current culture, writes label and value cells with
 * WriteField, ends rows with NextRecord, and reads the bytes after both writers are disposed.
 * GenerateReport splits the newline-joined text of AcceptanceCriteria and AlarmString into rows
 * and takes per-channel summary rows from ChannelsAverage and ChannelsSum. Formats and some texts
 * come from WPF application resources, so Application.Current must hold those keys.
 */
using CsvHelper;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using LS20.Models.Alarms;
using LS20.ViewModels;
using LS20.ViewModels.Reports;

namespace LS20.ExtensionMethods
{
    /// <summary>
    /// Static helpers with no fields. Each public method reads only the view model it is given and
    /// returns a new byte array or list, so calls do not depend on each other and can come in any
    /// order.
    /// </summary>
    public static class CSVReportsExt
    {
        /// <summary>
        /// Builds the alarm-limit text. It writes one tab-prefixed line for each channel whose
        /// threshold flag and channel flag are both on, then one ratio line when the ratio check is
        /// on, and joins the lines with newlines. ThresholdEnabled, ChannelEnabled, ThresholdMin,
        /// ThresholdMax and FullChannelSizes are read at indexes 0 to 7, so each must hold at least
        /// eight entries. GenerateReport removes the tabs and splits the result on newlines to get
        /// one CSV row per line.
        /// </summary>
        public static string AcceptanceCriteria(ReportViewModel reportViewModel)
        {
            var acceptanceCriteria = string.Empty;


            // The channel count is fixed at eight here, not taken from the length of any array.
            for (var i = 0; i < 8; i++)
            {
                // Both flags must be set. A channel that has a threshold but is switched off adds
                // no line, and neither does a channel that is switched on but has no threshold.
                if (!reportViewModel.ThresholdEnabled[i] || !reportViewModel.ChannelEnabled[i])
                {
                    continue;
                }

                var minimumConcentration = reportViewModel.ThresholdMin[i];
                var maximumConcentration = reportViewModel.ThresholdMax[i];
                // The ChannelLabel resource is a format string with one slot, filled with the
                // channel's full size. If the resource is missing, the cast gives null and
                // string.Format throws ArgumentNullException, so the key must be present.
                var thresholdLabel = string.Format(Application.Current.TryFindResource("ChannelLabel") as string, reportViewModel.FullChannelSizes[i]);
                // For example, with a minimum of 0, a maximum of 100 and a label text L, the line
                // is a tab, then 0 <= L <= 100, then a newline. The numbers use the current
                // culture's default formatting.
                acceptanceCriteria += string.Format("\t{0} <= {1} <= {2}\n", minimumConcentration, thresholdLabel, maximumConcentration);
            }

            if (reportViewModel.RatioEnabled)
            {
                // n1 gives one decimal in the current culture, so a size of 2 prints as "2.0".
                // Both sizes are looked up in ChannelSizes by the Dividend and Divisor indexes.
                acceptanceCriteria += string.Format("{0} <= {1:n1}µ / {2:n1}µ <= {3}\n",
                    reportViewModel.RatioMin,
                    reportViewModel.ChannelSizes[reportViewModel.Dividend],
                    reportViewModel.ChannelSizes[reportViewModel.Divisor],
                    reportViewModel.RatioMax);
            }

            // Every threshold or ratio line contains <= signs, so the text is blank only when no
            // line was added. In that case the configured no-alarms message takes its place.
            if (string.IsNullOrWhiteSpace(acceptanceCriteria))
            {
                // If this resource is missing, the cast yields null. Appending null leaves the
                // text empty, so the method then returns an empty string.
                acceptanceCriteria += Application.Current.TryFindResource("ReportsNoAlarmsConfigured") as string;
            }

            // Removes every trailing newline so that splitting on newlines in GenerateReport does
            // not give an empty last row. Inner newlines and the leading tabs stay.
            return acceptanceCriteria.TrimEnd('\n');
        }

        /// <summary>
        /// Joins the messages of the alarms worth reporting into one newline-separated string. It
        /// returns an empty string when the list is null or when nothing passes the filter. A
        /// threshold alarm is kept only if its channel is enabled. Its Channel is one-based, so
        /// channel 3 is checked against channelEnabled[2]. Ratio alarms are always kept, and alarms
        /// of any other type are dropped.
        /// </summary>
        private static string AlarmString(IEnumerable<AlarmCondition> currentAlarms, bool[] channelEnabled)
        {
            var alarmsString = string.Empty;
            // A null alarm list gives an empty string instead of an exception from Where.
            if (currentAlarms == null) return alarmsString;
            // && binds tighter than ||, so this reads as "a threshold alarm whose channel is
            // enabled, or a ratio alarm". Because of short-circuiting, Channel.Value and the array
            // index are evaluated only for threshold alarms, so a ratio alarm without a channel
            // does not throw.
            var filteredAlarms = currentAlarms.Where(alarm => alarm.AlarmType == AlarmType.Threshold && channelEnabled[alarm.Channel.Value - 1] || alarm.AlarmType == AlarmType.Ratio);
            // Each kept message gets a newline appended, in input order. For messages M1 and M2
            // the text before the trim is M1, newline, M2, newline.
            alarmsString = filteredAlarms.Aggregate(alarmsString, (current, alarmCondition) => current + alarmCondition.Message + "\n");
            // The trim drops the final newline. GenerateReport still skips empty pieces after
            // splitting, which also covers the case where this returns an empty string.
            return alarmsString.TrimEnd('\n');
        }

        /// <summary>
        /// Returns one mean per data column, where column i is the average of Data[i] over all
        /// items. The column count comes from the first item, so the array must hold at least one
        /// item (First throws on an empty one) and every item needs at least that many values.
        /// Example: items with Data [1, 4] and [3, 6] give [2, 5].
        /// </summary>
        public static List<double> ChannelsAverage(ReportViewModel reportViewModel, SampleDataItem[] data)
        {
            // An item with more values than the first one contributes only its first numChannels
            // values.
            var numChannels = data.First().Data.Length;
            List<double> avgs = new List<double>();
            for (int i = 0; i < numChannels; i++)
            {
                double avg = 0;
                // count always ends equal to data.Length. Since First has already succeeded, the
                // division below never divides by zero.
                int count = 0;
                foreach (var d in data)
                {
                    avg += d.Data[i];
                    count++;
                }
                avgs.Add(avg / count);
            }
            return avgs;
        }

        /// <summary>
        /// Walks the data the same way as ChannelsAverage but skips the division: column i is the
        /// total of Data[i] over all items. The same non-empty and length preconditions apply.
        /// Example: items [1, 4] and [3, 6] give [4, 10].
        /// </summary>
        public static List<double> ChannelsSum(ReportViewModel reportViewModel, SampleDataItem[] data)
        {
            var numChannels = data.First().Data.Length;
            List<double> sums = new List<double>();
            for (int i = 0; i < numChannels; i++)
            {
                double sum = 0;
                foreach (var d in data)
                {
                    sum += d.Data[i];
                }
                sums.Add(sum);
            }
            return sums;
        }

        /// <summary>
        /// Builds the main sample report as UTF-8 CSV bytes. Parts follow a fixed order: title row,
        /// instrument parameters, optional standard, sample parameters and labels, enabled options,
        /// acceptance criteria, alarm limits and status, end-of-run values, then the cumulative and
        /// differential tables. Flags on the view model switch each part on or off. A blank row
        /// comes from a NextRecord with no field written before it. Moving or removing a NextRecord
        /// therefore shifts the spacing or runs cells of two rows together.
        /// </summary>
        public static byte[] GenerateReport(ReportViewModel reportViewModel)
        {
            // Unit text for the Counts Per row. Normalized takes priority over every other flag.
            // Otherwise, when container volume is not requested, Average chooses between
            // per-sample averages and all-sample totals. Otherwise the default stays. Example:
            // Normalized false, RequestContainerVolume false and Average true give Average
            // particle per sample.
            var countUnits = "Counts per container";
            if (reportViewModel.Normalized)
                countUnits = "Average particle counts per ml";
            else if (reportViewModel.RequestContainerVolume == false)
                countUnits = reportViewModel.Average ? "Average particle per sample" : "Total particle for all samples";

            // The memory stream outlives the writers. The CsvWriter is built with leaveOpen false,
            // so disposing it also disposes the StreamWriter, which flushes the buffered text into
            // the stream before ToArray reads it. MemoryStream.ToArray still works after the
            // stream is closed.
            using (var memoryStream = new MemoryStream())
            {
                // With Encoding.UTF8 the StreamWriter writes a byte order mark at the start of the
                // empty stream, so the returned bytes begin with it.
                using (var streamWriter = new StreamWriter(memoryStream, System.Text.Encoding.UTF8))
                using (var csvWriter = new CsvWriter(streamWriter, CultureInfo.CurrentCulture, false))
                {
                    // Title row: recipe name, generation time and version as three cells of one
                    // row.
                    csvWriter.WriteField(reportViewModel.RecipeName);
                    csvWriter.WriteField(reportViewModel.GeneratedOn);
                    csvWriter.WriteField(reportViewModel.Version);
                    csvWriter.NextRecord();

                    // A NextRecord right after another one ends an empty row. This serves as the
                    // blank line before each section heading.
                    csvWriter.NextRecord();
                    csvWriter.WriteField("Instrument Parameters");
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Particle Counter");
                    csvWriter.WriteField(reportViewModel.ParticleCounter);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Serial Number");
                    csvWriter.WriteField(reportViewModel.SerialNumber);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Channel Sizes");
                    // Puts the unit and a comma between the sizes and adds the unit once more
                    // after the last size. Sizes 2, 5 and 10 become 2µm, 5µm, 10µm in a single
                    // cell, which CsvHelper quotes if it contains its delimiter.
                    csvWriter.WriteField(string.Join("µm, ", reportViewModel.ChannelSizes) + "µm");
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Flow Rate");
                    // The ReportFlowUnitFormat resource takes the flow rate as its first argument
                    // and the unit as its second, formatted with the current culture. A missing
                    // resource makes string.Format throw.
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("ReportFlowUnitFormat") as string,
                        reportViewModel.FlowRate,
                        reportViewModel.FlowUnit));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("View Volume");
                    // The P format multiplies by 100 and adds a percent sign, using the culture's
                    // percent layout and its default decimals. 0.25 becomes 25.00 with a percent
                    // sign under an English culture.
                    csvWriter.WriteField(reportViewModel.ViewVolume.ToString("P"));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Last Calibrated");
                    // The null-conditional call gives a null cell value instead of throwing when
                    // no calibration date is set. The date text follows the current culture's
                    // short date pattern.
                    csvWriter.WriteField(reportViewModel.LastCalibrated?.ToShortDateString());
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Syringe");
                    // The syringe volume fills the single slot of the ReportFlowVolume format. The
                    // same resource formats the sample volume further down.
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("ReportFlowVolume") as string,
                        reportViewModel.Syringe));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Username");
                    csvWriter.WriteField(reportViewModel.Author);
                    csvWriter.NextRecord();

                    // The standard gets its own block, with a blank line before it, only when one
                    // is set. Otherwise the report goes straight to the sample parameters.
                    if (reportViewModel.Standard != null)
                    {
                        csvWriter.NextRecord();
                        csvWriter.WriteField("Standard");
                        csvWriter.WriteField(reportViewModel.Standard);
                        csvWriter.NextRecord();
                    }

                    csvWriter.NextRecord();
                    csvWriter.WriteField("Sample Parameters");
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Sample Volume");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("ReportFlowVolume") as string,
                        reportViewModel.SampleVolume));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Samples");
                    csvWriter.WriteField(reportViewModel.Samples);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Recipe Name");
                    csvWriter.WriteField(reportViewModel.RecipeName);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Tare");
                    // Tare fills ReportCalcFlowUnitFormat with a single argument. In the flow rate
                    // test report the same resource receives both a value and a unit.
                    csvWriter.WriteField(
                        string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("ReportCalcFlowUnitFormat") as string,
                        reportViewModel.Tare));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Dilution Factor");
                    // N2 gives two decimals with group separators, so 1234.5 is written as
                    // 1,234.50 under an English culture.
                    csvWriter.WriteField(reportViewModel.DilutionFactor.ToString("N2"));
                    csvWriter.NextRecord();

                    // Container rows appear only when container volume is requested. With
                    // Normalized off, the same flag keeps Counts per container as the unit text
                    // chosen above.
                    if (reportViewModel.RequestContainerVolume)
                    {
                        csvWriter.WriteField("Container Count");
                        csvWriter.WriteField(reportViewModel.ContainerCount);
                        csvWriter.NextRecord();

                        csvWriter.WriteField("Container Size");
                        csvWriter.WriteField(reportViewModel.ContainerSize);
                        csvWriter.NextRecord();
                    }

                    // Each of the five user labels writes its caption and its value in one row
                    // unless its requirement is NotAvailable. The row is written even when the
                    // value is empty.
                    if (reportViewModel.Label1Requirement != Enums.RequirementOptions.NotAvailable)
                    {
                        csvWriter.WriteField(reportViewModel.Label1Label);
                        csvWriter.WriteField(reportViewModel.Label1);
                        csvWriter.NextRecord();
                    }

                    if (reportViewModel.Label2Requirement != Enums.RequirementOptions.NotAvailable)
                    {
                        csvWriter.WriteField(reportViewModel.Label2Label);
                        csvWriter.WriteField(reportViewModel.Label2);
                        csvWriter.NextRecord();
                    }

                    if (reportViewModel.Label3Requirement != Enums.RequirementOptions.NotAvailable)
                    {
                        csvWriter.WriteField(reportViewModel.Label3Label);
                        csvWriter.WriteField(reportViewModel.Label3);
                        csvWriter.NextRecord();
                    }

                    if (reportViewModel.Label4Requirement != Enums.RequirementOptions.NotAvailable)
                    {
                        csvWriter.WriteField(reportViewModel.Label4Label);
                        csvWriter.WriteField(reportViewModel.Label4);
                        csvWriter.NextRecord();
                    }

                    if (reportViewModel.Label5Requirement != Enums.RequirementOptions.NotAvailable)
                    {
                        csvWriter.WriteField(reportViewModel.Label5Label);
                        csvWriter.WriteField(reportViewModel.Label5);
                        csvWriter.NextRecord();
                    }

                    // The heading is written once when any of the three options is on. The option
                    // rows below follow a fixed order (discard, compare, threshold check), not the
                    // order tested in this condition.
                    if (reportViewModel.CompareRuns || reportViewModel.DiscardFirstSample || reportViewModel.ThresholdCheck)
                    {
                        csvWriter.WriteField("Enabled Option(s)");
                        csvWriter.NextRecord();
                    }

                    if (reportViewModel.DiscardFirstSample)
                    {
                        csvWriter.WriteField("Discard First Sample");
                        csvWriter.NextRecord();
                    }

                    if (reportViewModel.CompareRuns)
                    {
                        csvWriter.WriteField("Compare Run to Run");
                        csvWriter.NextRecord();
                    }

                    if (reportViewModel.ThresholdCheck)
                    {
                        csvWriter.WriteField("Threshold Check Every Sample");
                        csvWriter.NextRecord();
                    }

                    // Acceptance-criteria block. Its last row, Counts Per, is left open here and
                    // is ended by the NextRecord after this block.
                    if (reportViewModel.EndOfRunData)
                    {
                        csvWriter.NextRecord();
                        csvWriter.WriteField("Acceptance Criteria");
                        csvWriter.NextRecord();

                        csvWriter.WriteField("Threshold Test");
                        // ThresholdTest true prints Cumulative and false prints Differential.
                        csvWriter.WriteField(reportViewModel.ThresholdTest ? "Cumulative" : "Differential");
                        csvWriter.NextRecord();

                        csvWriter.WriteField("Counts Per");
                        csvWriter.WriteField(countUnits);
                    }

                    // Ends the open Counts Per row when the block above ran, or writes a blank row
                    // when it did not. Either way it sets the spacing before the alarm sections.
                    csvWriter.NextRecord();
                    // Alarm limits and alarm status are two separate blocks under the same flag.
                    // The limits are written first so that the status rows follow them.
                    if (reportViewModel.ReportModelEnable)
                    {
                        csvWriter.NextRecord();
                        csvWriter.WriteField("Alarm Limits");
                        csvWriter.NextRecord();

                        // Tabs are removed before splitting, so each criterion fills one cell with
                        // no leading tab. AcceptanceCriteria trims trailing newlines, so no empty
                        // row appears at the end. When no limits are configured, the no-alarms
                        // message becomes the only row.
                        var acceptanceCriteria = AcceptanceCriteria(reportViewModel).Replace("\t", "").Split('\n');
                        foreach (var criteria in acceptanceCriteria)
                        {
                            csvWriter.WriteField(criteria);
                            csvWriter.NextRecord();
                        }
                    }

                    if (reportViewModel.ReportModelEnable)
                    {
                        csvWriter.NextRecord();
                        csvWriter.WriteField("Status");
                        // AlarmStatus goes in the cell next to the Status caption.
                        csvWriter.WriteField(reportViewModel.AlarmStatus);
                        csvWriter.NextRecord();
                        // An empty alarm string splits into one empty piece, which the check below
                        // skips. So no rows are written when there are no alarms or the alarm list
                        // is null.
                        var alarms = AlarmString(reportViewModel.Alarms, reportViewModel.ChannelEnabled).Split('\n');
                        foreach (var alarm in alarms)
                        {
                            if (string.IsNullOrEmpty(alarm))
                                continue;
                            // Each alarm message becomes its own single-cell row under the status.
                            csvWriter.WriteField(alarm);
                            csvWriter.NextRecord();
                        }
                    }

                    // Blank row separating the alarm part from the data tables. It is written even
                    // when both alarm blocks were skipped.
                    csvWriter.NextRecord();

                    // End-of-run block: a timestamp row, a header row with every configured
                    // channel size, and one row of run values for the enabled channels among the
                    // first eight.
                    if (reportViewModel.EndOfRunData)
                    {
                        csvWriter.WriteField("End of Run Data");
                        csvWriter.NextRecord();
                        csvWriter.WriteField("Timestamp");
                        csvWriter.WriteField(reportViewModel.GeneratedOn);
                        csvWriter.NextRecord();

                        // This header has one cell per ChannelSizes entry, while the value row
                        // below has one cell per enabled channel. The columns line up only when
                        // ChannelSizes lists exactly the enabled channels in index order.
                        for (var i = 0; i < reportViewModel.ChannelSizes.Count(); i++)
                        {
                            csvWriter.WriteField(reportViewModel.ChannelSizes[i] + "µm");
                        }

                        csvWriter.NextRecord();

                        // RunData.Data and ChannelEnabled are read at indexes 0 to 7, so each
                        // needs at least eight entries.
                        for (var i = 0; i < 8; i++)
                        {
                            if (!reportViewModel.ChannelEnabled[i])
                                continue;
                            // F2 rounds to two decimals in the current culture, so 3.14159 is
                            // written as 3.14.
                            csvWriter.WriteField(reportViewModel.RunData.Data[i].ToString("F2"));
                        }

                        // The first NextRecord ends the value row; the second leaves a blank row
                        // before the next table.
                        csvWriter.NextRecord();
                        csvWriter.NextRecord();
                    }

                    // Cumulative table: a title row, the DataMessage row, a header of Timestamp
                    // plus the channel sizes, one row per data item, then summary rows. The
                    // differential table below has the same layout but reads DifferentialData.
                    if (reportViewModel.ReportCumulativeSampleDataTable)
                    {
                        csvWriter.WriteField("Cumulative Data");
                        csvWriter.NextRecord();

                        // DataMessage is written as a row of its own, with no caption cell.
                        csvWriter.WriteField(reportViewModel.DataMessage);
                        csvWriter.NextRecord();

                        csvWriter.WriteField("Timestamp");
                        // As with the end-of-run header, these size cells line up with the value
                        // cells only when ChannelSizes holds just the enabled channels.
                        for (var i = 0; i < reportViewModel.ChannelSizes.Count(); i++)
                        {
                            csvWriter.WriteField(reportViewModel.ChannelSizes[i] + "µm");
                        }

                        csvWriter.NextRecord();

                        foreach (var data in reportViewModel.CumulativeData)
                        {
                            // The timestamp is turned into text with its parameterless ToString,
                            // so its format is that type's default.
                            csvWriter.WriteField(data.Timestamp.ToString());

                            // Only enabled channels among indexes 0 to 7 produce cells, so every
                            // data item needs at least eight values.
                            for (var i = 0; i < 8; i++)
                            {
                                if (!reportViewModel.ChannelEnabled[i])
                                    continue;
                                csvWriter.WriteField(data.Data[i].ToString("F2"));
                            }

                            csvWriter.NextRecord();
                        }

                        // With run comparison on, separate summary rows are built for items whose
                        // RunName is exactly Run A and for items whose RunName is exactly Run B.
                        // Items with any other run name appear in the table above but in neither
                        // summary. Each run needs at least one item, because ChannelsAverage and
                        // ChannelsSum call First on the filtered array.
                        if (reportViewModel.CompareRuns)
                        {
                            csvWriter.WriteField("Run A Avg");
                            var averages = ChannelsAverage(reportViewModel, reportViewModel.CumulativeData.Where(d => d.RunName == "Run A").ToArray());
                            for (var i = 0; i < 8; i++)
                            {
                                if (!reportViewModel.ChannelEnabled[i])
                                    continue;
                                // averages[i] is the mean of Data[i], so index i here is the same
                                // channel index as in the data rows above.
                                csvWriter.WriteField(averages[i].ToString("F2"));
                            }

                            csvWriter.NextRecord();

                            // Sum rows are left out when the counts are normalized; only the
                            // average rows are written then.
                            if (!reportViewModel.Normalized)
                            {
                                csvWriter.WriteField("Run A Sum");
                                var sums = ChannelsSum(reportViewModel, reportViewModel.CumulativeData.Where(d => d.RunName == "Run A").ToArray());
                                for (var i = 0; i < 8; i++)
                                {
                                    if (!reportViewModel.ChannelEnabled[i])
                                        continue;
                                    csvWriter.WriteField(sums[i].ToString("F2"));
                                }

                                csvWriter.NextRecord();
                            }

                            csvWriter.WriteField("Run B Avg");
                            // The averages variable is reused for Run B. The Run A row has already
                            // been written, so nothing is lost.
                            averages = ChannelsAverage(reportViewModel, reportViewModel.CumulativeData.Where(d => d.RunName == "Run B").ToArray());
                            for (var i = 0; i < 8; i++)
                            {
                                if (!reportViewModel.ChannelEnabled[i])
                                    continue;
                                csvWriter.WriteField(averages[i].ToString("F2"));
                            }

                            csvWriter.NextRecord();

                            if (!reportViewModel.Normalized)
                            {
                                csvWriter.WriteField("Run B Sum");
                                var sums = ChannelsSum(reportViewModel, reportViewModel.CumulativeData.Where(d => d.RunName == "Run B").ToArray());
                                for (var i = 0; i < 8; i++)
                                {
                                    if (!reportViewModel.ChannelEnabled[i])
                                        continue;
                                    csvWriter.WriteField(sums[i].ToString("F2"));
                                }

                                csvWriter.NextRecord();
                            }
                        }
                        else
                        {
                            // Without run comparison, one Avg row and, unless the counts are
                            // normalized, one Sum row cover every item in the table, whatever its
                            // run name.
                            csvWriter.WriteField("Avg");
                            var averages = ChannelsAverage(reportViewModel, reportViewModel.CumulativeData.ToArray());
                            for (var i = 0; i < 8; i++)
                            {
                                if (!reportViewModel.ChannelEnabled[i])
                                    continue;
                                csvWriter.WriteField(averages[i].ToString("F2"));
                            }

                            csvWriter.NextRecord();

                            if (!reportViewModel.Normalized)
                            {
                                csvWriter.WriteField("Sum");
                                var sums = ChannelsSum(reportViewModel, reportViewModel.CumulativeData.ToArray());
                                for (var i = 0; i < 8; i++)
                                {
                                    if (!reportViewModel.ChannelEnabled[i])
                                        continue;
                                    csvWriter.WriteField(sums[i].ToString("F2"));
                                }

                                csvWriter.NextRecord();
                            }
                        }

                        // Blank row after the summary rows, before the differential table.
                        csvWriter.NextRecord();
                    }

                    // Differential table. It is built the same way as the cumulative one but from
                    // DifferentialData, with the same run-name, channel and length rules and the
                    // same DataMessage text.
                    if (reportViewModel.ReportDifferentialSampleDataTable)
                    {
                        csvWriter.WriteField("Differential Data");
                        csvWriter.NextRecord();

                        csvWriter.WriteField(reportViewModel.DataMessage);
                        csvWriter.NextRecord();

                        csvWriter.WriteField("Timestamp");
                        for (var i = 0; i < reportViewModel.ChannelSizes.Count(); i++)
                        {
                            csvWriter.WriteField(reportViewModel.ChannelSizes[i] + "µm");
                        }

                        csvWriter.NextRecord();

                        foreach (var data in reportViewModel.DifferentialData)
                        {
                            csvWriter.WriteField(data.Timestamp.ToString());

                            for (var i = 0; i < 8; i++)
                            {
                                if (!reportViewModel.ChannelEnabled[i])
                                    continue;
                                csvWriter.WriteField(data.Data[i].ToString("F2"));
                            }

                            csvWriter.NextRecord();
                        }

                        // Run A and Run B summaries over the differential rows, matched by exact
                        // RunName as in the cumulative table.
                        if (reportViewModel.CompareRuns)
                        {
                            csvWriter.WriteField("Run A Avg");
                            var averages = ChannelsAverage(reportViewModel, reportViewModel.DifferentialData.Where(d => d.RunName == "Run A").ToArray());
                            for (var i = 0; i < 8; i++)
                            {
                                if (!reportViewModel.ChannelEnabled[i])
                                    continue;
                                csvWriter.WriteField(averages[i].ToString("F2"));
                            }

                            csvWriter.NextRecord();

                            if (!reportViewModel.Normalized)
                            {
                                csvWriter.WriteField("Run A Sum");
                                var sums = ChannelsSum(reportViewModel, reportViewModel.DifferentialData.Where(d => d.RunName == "Run A").ToArray());
                                for (var i = 0; i < 8; i++)
                                {
                                    if (!reportViewModel.ChannelEnabled[i])
                                        continue;
                                    csvWriter.WriteField(sums[i].ToString("F2"));
                                }

                                csvWriter.NextRecord();
                            }

                            csvWriter.WriteField("Run B Avg");
                            averages = ChannelsAverage(reportViewModel, reportViewModel.DifferentialData.Where(d => d.RunName == "Run B").ToArray());
                            for (var i = 0; i < 8; i++)
                            {
                                if (!reportViewModel.ChannelEnabled[i])
                                    continue;
                                csvWriter.WriteField(averages[i].ToString("F2"));
                            }

                            csvWriter.NextRecord();

                            if (!reportViewModel.Normalized)
                            {
                                csvWriter.WriteField("Run B Sum");
                                var sums = ChannelsSum(reportViewModel, reportViewModel.DifferentialData.Where(d => d.RunName == "Run B").ToArray());
                                for (var i = 0; i < 8; i++)
                                {
                                    if (!reportViewModel.ChannelEnabled[i])
                                        continue;
                                    csvWriter.WriteField(sums[i].ToString("F2"));
                                }

                                csvWriter.NextRecord();
                            }
                        }
                        else
                        {
                            csvWriter.WriteField("Avg");
                            var averages = ChannelsAverage(reportViewModel, reportViewModel.DifferentialData.ToArray());
                            for (var i = 0; i < 8; i++)
                            {
                                if (!reportViewModel.ChannelEnabled[i])
                                    continue;
                                csvWriter.WriteField(averages[i].ToString("F2"));
                            }

                            csvWriter.NextRecord();

                            if (!reportViewModel.Normalized)
                            {
                                csvWriter.WriteField("Sum");
                                var sums = ChannelsSum(reportViewModel, reportViewModel.DifferentialData.ToArray());
                                for (var i = 0; i < 8; i++)
                                {
                                    if (!reportViewModel.ChannelEnabled[i])
                                        continue;
                                    csvWriter.WriteField(sums[i].ToString("F2"));
                                }

                                csvWriter.NextRecord();
                            }
                        }

                        // Trailing blank row. Leaving the using block then disposes the writers,
                        // which flushes all text into the memory stream.
                        csvWriter.NextRecord();
                    }
                }

                // Read after the writers' using block so that every buffered character is already
                // in the stream.
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Sends the view model to the builder for its ReportType. Five test types have builders
        /// here. The other listed types and any unlisted value throw NotSupportedException, so
        /// callers must not pass those types to this method.
        /// </summary>
        public static byte[] GenerateTestReport(ReportViewModel reportViewModel)
        {
            switch (reportViewModel.ReportType)
            {
                case Enums.ReportType.SampleFlowRateTest:
                    return GenerateSampleFlowRateTestReport(reportViewModel);
                case Enums.ReportType.MovingWindowTest:
                    return GenerateMovingWindowTestReport(reportViewModel);
                case Enums.ReportType.SampleVolumeAccuracyTest:
                    return GenerateSampleVolumeAccuracyTestReport(reportViewModel);
                case Enums.ReportType.SensorResolutionTest:
                    return GenerateSensorResolutionTestReport(reportViewModel);
                case Enums.ReportType.ParticleCountingAccuracyTest:
                    return GenerateParticleCountingAccuracyTestReport(reportViewModel);

                case Enums.ReportType.ZeroCountTest:
                case Enums.ReportType.CalibrationReport:
                case Enums.ReportType.NVCheck:
                case Enums.ReportType.NISTStandard:
                case Enums.ReportType.Custom:
                default:
                    throw new NotSupportedException();
            }
        }




        /// <summary>
        /// Particle counting accuracy report. It writes the common test header (title, timestamp,
        /// version and instrument rows), then the standard's details, a small table of blank and
        /// test counts for two fixed columns, the 10µm count with its concentration verdict, and
        /// the ratio with its verdict. Unlike GenerateReport, it writes no channel sizes row and no
        /// Standard row.
        /// </summary>
        static byte[] GenerateParticleCountingAccuracyTestReport(ReportViewModel reportViewModel)
        {
            using (var memoryStream = new MemoryStream())
            {
                using (var streamWriter = new StreamWriter(memoryStream, System.Text.Encoding.UTF8))
                using (var csvWriter = new CsvWriter(streamWriter, CultureInfo.CurrentCulture, false))
                {
                    csvWriter.WriteField("Particle Counting Accuracy Test");
                    csvWriter.WriteField(reportViewModel.GeneratedOn);
                    csvWriter.WriteField(reportViewModel.Version);
                    csvWriter.NextRecord();

                    csvWriter.NextRecord();

                    csvWriter.WriteField("Particle Counter");
                    csvWriter.WriteField(reportViewModel.ParticleCounter);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Serial Number");
                    csvWriter.WriteField(reportViewModel.SerialNumber);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Flow Rate");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("ReportFlowUnitFormat") as string,
                        reportViewModel.FlowRate,
                        reportViewModel.FlowUnit));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("View Volume");
                    csvWriter.WriteField(reportViewModel.ViewVolume.ToString("P"));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Last Calibrated");
                    csvWriter.WriteField(reportViewModel.LastCalibrated?.ToShortDateString());
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Syringe");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("ReportFlowVolume") as string,
                        reportViewModel.Syringe));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Username");
                    csvWriter.WriteField(reportViewModel.Author);
                    csvWriter.NextRecord();

                    // Blank row, then the particle standard's user-entered details.
                    csvWriter.NextRecord();
                    csvWriter.WriteField("Manufacturer");
                    csvWriter.WriteField(reportViewModel.UserEnteredManufacturer);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Particle Size");
                    // The target particle size fills the ChannelLabel format, the same format used
                    // for channel labels in AcceptanceCriteria.
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                    Application.Current.TryFindResource("ChannelLabel") as string,
                    reportViewModel.TargetParticleSize));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Lot ID");
                    csvWriter.WriteField(reportViewModel.UserEnteredLot);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Expiration Date");
                    // Null-conditional, as for Last Calibrated: a missing expiration date gives a
                    // null cell instead of an exception.
                    csvWriter.WriteField(reportViewModel.UserEnteredExpiration?.ToShortDateString());
                    csvWriter.NextRecord();

                    csvWriter.NextRecord();
                    // The empty first cell leaves room for the row captions, so the 10µm and 15µm
                    // headings sit over the Ch1 and Ch2 count columns. These headings are fixed
                    // text and do not follow ChannelSizes.
                    csvWriter.WriteField("");
                    csvWriter.WriteField($"10µm");
                    csvWriter.WriteField($"15µm");
                    csvWriter.NextRecord();

                    csvWriter.WriteField($"Blank Solution");
                    csvWriter.WriteField(reportViewModel.Ch1BlankCounts);
                    csvWriter.WriteField(reportViewModel.Ch2BlankCounts);
                    csvWriter.NextRecord();

                    csvWriter.WriteField($"Test Solution");
                    csvWriter.WriteField(reportViewModel.Ch1RawCounts);
                    csvWriter.WriteField(reportViewModel.Ch2RawCounts);
                    csvWriter.NextRecord();

                    csvWriter.NextRecord();
                    // Ch1Counts is shown as the 10µm particle count. The concentration verdict
                    // follows it in the next row.
                    csvWriter.WriteField($"10µm Particle");
                    csvWriter.WriteField(reportViewModel.Ch1Counts);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Concentration Results");
                    // Translate returns display text for the result. Replace then removes every
                    // occurrence of the exact text Result: with its trailing space, leaving only
                    // the verdict in the cell. Text without that exact wording is written
                    // unchanged.
                    csvWriter.WriteField(PDFReportsExt.Translate(reportViewModel.ConcentrationTestResult).Replace("Result: ", ""));
                    csvWriter.NextRecord();

                    csvWriter.NextRecord();
                    csvWriter.WriteField($"Ratio");
                    csvWriter.WriteField(reportViewModel.RatioCounts);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Ratio Results");
                    // Same prefix removal, applied to the ratio verdict.
                    csvWriter.WriteField(PDFReportsExt.Translate(reportViewModel.RatioTestResult).Replace("Result: ", ""));
                    csvWriter.NextRecord();
                }

                return memoryStream.ToArray();
            }
        }




        /// <summary>
        /// Sensor resolution report. It writes the common test header and the standard's details
        /// including its standard deviation, then a table with one row per resolution record. After
        /// that come the concentration counts and verdict, the sensor resolution when it could be
        /// computed, and the resolution verdict.
        /// </summary>
        static byte[] GenerateSensorResolutionTestReport(ReportViewModel reportViewModel)
        {
            using (var memoryStream = new MemoryStream())
            {
                using (var streamWriter = new StreamWriter(memoryStream, System.Text.Encoding.UTF8))
                using (var csvWriter = new CsvWriter(streamWriter, CultureInfo.CurrentCulture, false))
                {
                    csvWriter.WriteField("Sensor Resolution Test");
                    csvWriter.WriteField(reportViewModel.GeneratedOn);
                    csvWriter.WriteField(reportViewModel.Version);
                    csvWriter.NextRecord();

                    csvWriter.NextRecord();

                    csvWriter.WriteField("Particle Counter");
                    csvWriter.WriteField(reportViewModel.ParticleCounter);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Serial Number");
                    csvWriter.WriteField(reportViewModel.SerialNumber);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Flow Rate");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("ReportFlowUnitFormat") as string,
                        reportViewModel.FlowRate,
                        reportViewModel.FlowUnit));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("View Volume");
                    csvWriter.WriteField(reportViewModel.ViewVolume.ToString("P"));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Last Calibrated");
                    csvWriter.WriteField(reportViewModel.LastCalibrated?.ToShortDateString());
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Syringe");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("ReportFlowVolume") as string,
                        reportViewModel.Syringe));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Username");
                    csvWriter.WriteField(reportViewModel.Author);
                    csvWriter.NextRecord();

                    csvWriter.NextRecord();
                    csvWriter.WriteField("Manufacturer");
                    csvWriter.WriteField(reportViewModel.UserEnteredManufacturer);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Particle Size");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                    Application.Current.TryFindResource("ChannelLabel") as string,
                    reportViewModel.TargetParticleSize));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Std Dev");
                    // Reuses the flow-unit format, with the deviation as the first argument and
                    // its units as the second.
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                    Application.Current.TryFindResource("ReportFlowUnitFormat") as string,
                    reportViewModel.UserEnteredStandardDeviation,
                    reportViewModel.UserEnteredStdUnits));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Lot ID");
                    csvWriter.WriteField(reportViewModel.UserEnteredLot);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Expiration Date");
                    csvWriter.WriteField(reportViewModel.UserEnteredExpiration?.ToShortDateString());

                    csvWriter.NextRecord();

                    csvWriter.NextRecord();
                    // Eleven header cells. The record loop below must write its fields in the same
                    // order for each value to sit under the right heading.
                    csvWriter.WriteField("P1%");
                    csvWriter.WriteField("P2%");
                    csvWriter.WriteField("168% Voltage (mV)");
                    csvWriter.WriteField("168% Size (μm)");
                    csvWriter.WriteField("Target Voltage (mV)");
                    csvWriter.WriteField("Target Size (μm)");
                    csvWriter.WriteField("32% Voltage (mV)");
                    csvWriter.WriteField("32% Size (μm)");
                    csvWriter.WriteField("Raw P1");
                    csvWriter.WriteField("Raw P2");
                    csvWriter.WriteField("Raw P3");

                    csvWriter.NextRecord();


                    foreach (var record in reportViewModel.ResolutionRecords)
                    {
                        // Fields are written by position. First come the two percentages in P
                        // format. Then LowVoltage and LowSize go under the 168% headings,
                        // CenterVoltage and CenterSize under the target headings, and HighVoltage
                        // and HighSize under the 32% headings. The three counts go under Raw P1 to
                        // Raw P3.
                        csvWriter.WriteField(record.LowPercent.ToString("P"));
                        csvWriter.WriteField(record.HighPercent.ToString("P"));
                        csvWriter.WriteField(record.LowVoltage);
                        csvWriter.WriteField(record.LowSize);
                        csvWriter.WriteField(record.CenterVoltage);
                        csvWriter.WriteField(record.CenterSize);
                        csvWriter.WriteField(record.HighVoltage);
                        csvWriter.WriteField(record.HighSize);
                        csvWriter.WriteField(record.LowCounts);
                        csvWriter.WriteField(record.CenterCounts);
                        csvWriter.WriteField(record.HighCounts);
                        csvWriter.NextRecord();
                    }




                    csvWriter.NextRecord();
                    csvWriter.WriteField("Concentration Counts");
                    // The resource formats the counts together with a caption. Removing the exact
                    // text Concentration Counts: leaves only the value, since the caption already
                    // sits in the first cell.
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                                        Application.Current.TryFindResource("MovingWindowConcentrationCounts") as string,
                                        reportViewModel.ConcentrationCounts).Replace("Concentration Counts: ", ""));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Concentration Result");
                    csvWriter.WriteField(PDFReportsExt.Translate(reportViewModel.ConcentrationTest).Replace("Result: ", ""));
                    csvWriter.NextRecord();

                    // The sensor resolution row is written only when the resolution result is
                    // neither Failed nor UnableToCalculateResult. The verdict row below is always
                    // written.
                    if (reportViewModel.SensorResolutionTestResults != Enums.TestResults.Failed &&
                       reportViewModel.SensorResolutionTestResults != Enums.TestResults.UnableToCalculateResult)
                    {
                        csvWriter.WriteField("Sensor Resolution");
                        csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                                            Application.Current.TryFindResource("SensorResolutionSensorResolution") as string,
                                            reportViewModel.SensorResolution).Replace("Sensor Resolution ", ""));
                        csvWriter.NextRecord();
                    }

                    csvWriter.WriteField("Resolution Result");
                    // Translate gives the verdict text, which fills the
                    // SensorResolutionTestResults format. The Result: prefix is then removed from
                    // the whole string.
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                                            Application.Current.TryFindResource("SensorResolutionTestResults") as string,
                                            PDFReportsExt.Translate(reportViewModel.SensorResolutionTestResults)).Replace("Result: ", ""));
                    csvWriter.NextRecord();
                }

                return memoryStream.ToArray();
            }
        }




        /// <summary>
        /// Sample volume accuracy report. It writes the common test header, then the weights,
        /// specific gravity and tare, the calculated, expected, minimum and maximum volumes, and
        /// the verdict. Each value goes through its own resource format, and the caption that
        /// format adds is removed so the cell holds just the value.
        /// </summary>
        static byte[] GenerateSampleVolumeAccuracyTestReport(ReportViewModel reportViewModel)
        {
            using (var memoryStream = new MemoryStream())
            {
                using (var streamWriter = new StreamWriter(memoryStream, System.Text.Encoding.UTF8))
                using (var csvWriter = new CsvWriter(streamWriter, CultureInfo.CurrentCulture, false))
                {
                    csvWriter.WriteField("Sample Volume Accuracy Test");
                    csvWriter.WriteField(reportViewModel.GeneratedOn);
                    csvWriter.WriteField(reportViewModel.Version);
                    csvWriter.NextRecord();

                    csvWriter.NextRecord();

                    csvWriter.WriteField("Particle Counter");
                    csvWriter.WriteField(reportViewModel.ParticleCounter);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Serial Number");
                    csvWriter.WriteField(reportViewModel.SerialNumber);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Flow Rate");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("ReportFlowUnitFormat") as string,
                        reportViewModel.FlowRate,
                        reportViewModel.FlowUnit));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("View Volume");
                    csvWriter.WriteField(reportViewModel.ViewVolume.ToString("P"));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Last Calibrated");
                    csvWriter.WriteField(reportViewModel.LastCalibrated?.ToShortDateString());
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Syringe");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("ReportFlowVolume") as string,
                        reportViewModel.Syringe));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Username");
                    csvWriter.WriteField(reportViewModel.Author);
                    csvWriter.NextRecord();

                    csvWriter.NextRecord();
                    csvWriter.WriteField("Initial Weight");
                    // In each of these rows, Replace removes only the exact caption text. If a
                    // resource's caption differs, for example in another language, the caption
                    // stays in the cell.
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("SampleVolumeAccuracyInitialWeightFormatString") as string,
                        reportViewModel.InitialWeight).Replace("Initial Weight: ", ""));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Final Weight");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("SampleVolumeAccuracyFinalWeightFormatString") as string,
                        reportViewModel.FinalWeight).Replace("Final Weight: ", ""));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Specific Gravity");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("SampleVolumeAccuracySpecificGravityFormatString") as string,
                        reportViewModel.SpecificGravity).Replace("Specific Gravity: ", ""));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Tare");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("SampleVolumeAccuracySpecificTareFormatString") as string,
                        reportViewModel.Tare).Replace("Tare: ", ""));
                    csvWriter.NextRecord();


                    csvWriter.WriteField("Calculated Sample Volume");
                    // The text removed here has a space before the colon, so it matches only
                    // resource output written that way.
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("SampleVolumeAccuracySampleVolumeFormatString") as string,
                        reportViewModel.CalculatedVolume).Replace("Calculated Sample Volume : ", ""));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Expected Volume");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("SampleVolumeAccuracyVolumeExpectedFormatString") as string,
                        reportViewModel.ExpectedVolume).Replace("Expected Volume: ", ""));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Minimum Volume");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("SampleVolumeAccuracyVolumeMinimumFormatString") as string,
                        reportViewModel.VolumeMin).Replace("Minimum Volume: ", ""));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Maximum Volume");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("SampleVolumeAccuracyVolumeMaximumFormatString") as string,
                        reportViewModel.VolumeMax).Replace("Maximum Volume: ", ""));
                    csvWriter.NextRecord();

                    csvWriter.NextRecord();
                    csvWriter.WriteField("Result");
                    // TestResult is written as is, with no Translate call or prefix removal,
                    // unlike the verdicts in the particle, sensor and window reports.
                    csvWriter.WriteField(reportViewModel.TestResult);
                    csvWriter.NextRecord();
                }

                return memoryStream.ToArray();
            }
        }




        /// <summary>
        /// Moving window report. It has the same header and standard rows as the sensor resolution
        /// report, then a twelve-column table of moving records that adds a Diff % column for the
        /// percent error. After the table come the concentration counts and verdict, an optional
        /// sensor resolution row, and the window verdict.
        /// </summary>
        static byte[] GenerateMovingWindowTestReport(ReportViewModel reportViewModel)
        {
            using (var memoryStream = new MemoryStream())
            {
                using (var streamWriter = new StreamWriter(memoryStream, System.Text.Encoding.UTF8))
                using (var csvWriter = new CsvWriter(streamWriter, CultureInfo.CurrentCulture, false))
                {
                    csvWriter.WriteField("Moving Window Test");
                    csvWriter.WriteField(reportViewModel.GeneratedOn);
                    csvWriter.WriteField(reportViewModel.Version);
                    csvWriter.NextRecord();

                    csvWriter.NextRecord();

                    csvWriter.WriteField("Particle Counter");
                    csvWriter.WriteField(reportViewModel.ParticleCounter);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Serial Number");
                    csvWriter.WriteField(reportViewModel.SerialNumber);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Flow Rate");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("ReportFlowUnitFormat") as string,
                        reportViewModel.FlowRate,
                        reportViewModel.FlowUnit));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("View Volume");
                    csvWriter.WriteField(reportViewModel.ViewVolume.ToString("P"));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Last Calibrated");
                    csvWriter.WriteField(reportViewModel.LastCalibrated?.ToShortDateString());
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Syringe");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("ReportFlowVolume") as string,
                        reportViewModel.Syringe));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Username");
                    csvWriter.WriteField(reportViewModel.Author);
                    csvWriter.NextRecord();

                    csvWriter.NextRecord();
                    csvWriter.WriteField("Manufacturer");
                    csvWriter.WriteField(reportViewModel.UserEnteredManufacturer);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Particle Size");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                    Application.Current.TryFindResource("ChannelLabel") as string,
                    reportViewModel.TargetParticleSize));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Std Dev");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                    Application.Current.TryFindResource("ReportFlowUnitFormat") as string,
                    reportViewModel.UserEnteredStandardDeviation,
                    reportViewModel.UserEnteredStdUnits));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Lot ID");
                    csvWriter.WriteField(reportViewModel.UserEnteredLot);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Expiration Date");
                    csvWriter.WriteField(reportViewModel.UserEnteredExpiration?.ToShortDateString());
                    csvWriter.NextRecord();

                    csvWriter.NextRecord();
                    // Twelve headings. The loop below writes each record's fields in this same
                    // order.
                    csvWriter.WriteField("P1%");
                    csvWriter.WriteField("P2%");
                    csvWriter.WriteField("Diff %");
                    csvWriter.WriteField("64% Voltage (mV)");
                    csvWriter.WriteField("64% Size (μm)");
                    csvWriter.WriteField("Target Voltage (mV)");
                    csvWriter.WriteField("Target Size (μm)");
                    csvWriter.WriteField("144% Voltage (mV)");
                    csvWriter.WriteField("144% Size (μm)");
                    csvWriter.WriteField("Raw P1");
                    csvWriter.WriteField("Raw P2");
                    csvWriter.WriteField("Raw P3");

                    csvWriter.NextRecord();


                    foreach (var record in reportViewModel.MovingRecords)
                    {
                        // The three percentages in P format come first. Then voltages and sizes go
                        // under the 64%, target and 144% headings in Low, Center, High order,
                        // followed by the Low, Center and High counts under Raw P1 to Raw P3.
                        csvWriter.WriteField(record.LowBucketPercent.ToString("P"));
                        csvWriter.WriteField(record.HighBucketPercent.ToString("P"));
                        csvWriter.WriteField(record.PercentError.ToString("P"));
                        csvWriter.WriteField(record.LowVoltage);
                        csvWriter.WriteField(record.LowSize);
                        csvWriter.WriteField(record.CenterVoltage);
                        csvWriter.WriteField(record.CenterSize);
                        csvWriter.WriteField(record.HighVoltage);
                        csvWriter.WriteField(record.HighSize);
                        csvWriter.WriteField(record.LowCounts);
                        csvWriter.WriteField(record.CenterCounts);
                        csvWriter.WriteField(record.HighCounts);
                        csvWriter.NextRecord();
                    }


                    csvWriter.NextRecord();
                    csvWriter.WriteField("Concentration Counts");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                                        Application.Current.TryFindResource("MovingWindowConcentrationCounts") as string,
                                        reportViewModel.ConcentrationCounts).Replace("Concentration Counts: ", ""));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Concentration Result");
                    csvWriter.WriteField(PDFReportsExt.Translate(reportViewModel.ConcentrationTest).Replace("Result: ", ""));
                    csvWriter.NextRecord();

                    // Here the row is skipped when the concentration result is Failed or the
                    // sensor resolution result is UnableToCalculateResult. These are not the same
                    // checks as in the sensor resolution report.
                    if (reportViewModel.ConcentrationTestResult != Enums.TestResults.Failed &&
                        reportViewModel.SensorResolutionTestResults != Enums.TestResults.UnableToCalculateResult)
                    {
                        csvWriter.WriteField("Sensor Resolution");
                        csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                                            Application.Current.TryFindResource("SensorResolutionSensorResolution") as string,
                                            reportViewModel.SensorResolution).Replace("Sensor Resolution ", ""));
                        csvWriter.NextRecord();
                    }

                    csvWriter.WriteField("Window Result");
                    // The window verdict is translated and placed in the same
                    // SensorResolutionTestResults format as the sensor report's verdict, then
                    // stripped of its Result: prefix.
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                                            Application.Current.TryFindResource("SensorResolutionTestResults") as string,
                                            PDFReportsExt.Translate(reportViewModel.MovingWindowResult)).Replace("Result: ", ""));
                    csvWriter.NextRecord();
                }

                return memoryStream.ToArray();
            }
        }




        /// <summary>
        /// Sample flow rate report. It writes the common header and instrument rows, then the
        /// user-supplied fill time, the syringe size, the calculated and target flow rates, the
        /// upper and lower limits, and the verdict.
        /// </summary>
        static byte[] GenerateSampleFlowRateTestReport(ReportViewModel reportViewModel)
        {
            using (var memoryStream = new MemoryStream())
            {
                using (var streamWriter = new StreamWriter(memoryStream, System.Text.Encoding.UTF8))
                using (var csvWriter = new CsvWriter(streamWriter, CultureInfo.CurrentCulture, false))
                {
                    csvWriter.WriteField("Sample Flow Rate Test");
                    csvWriter.WriteField(reportViewModel.GeneratedOn);
                    csvWriter.WriteField(reportViewModel.Version);
                    csvWriter.NextRecord();

                    csvWriter.NextRecord();

                    csvWriter.WriteField("Particle Counter");
                    csvWriter.WriteField(reportViewModel.ParticleCounter);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Serial Number");
                    csvWriter.WriteField(reportViewModel.SerialNumber);
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Flow Rate");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("ReportFlowUnitFormat") as string,
                        reportViewModel.FlowRate,
                        reportViewModel.FlowUnit));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("View Volume");
                    csvWriter.WriteField(reportViewModel.ViewVolume.ToString("P"));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Last Calibrated");
                    csvWriter.WriteField(reportViewModel.LastCalibrated?.ToShortDateString());
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Syringe");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("ReportFlowVolume") as string,
                        reportViewModel.Syringe));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Username");
                    csvWriter.WriteField(reportViewModel.Author);
                    csvWriter.NextRecord();

                    csvWriter.NextRecord();
                    csvWriter.WriteField("Fill Time");
                    // ReportTimeInSecoundsFormat receives the fill time as its first argument and
                    // the flow unit as its second.
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("ReportTimeInSecoundsFormat") as string,
                        reportViewModel.UserSuppliedFillTime,
                        reportViewModel.FlowUnit));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Syringe Size");
                    // The interpolated string formats the syringe value with the current culture
                    // and appends ml.
                    csvWriter.WriteField($"{reportViewModel.Syringe} ml");
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Calculated Flow Rate");
                    // The calculated, target, upper and lower rows all use
                    // ReportCalcFlowUnitFormat with the value first and the flow unit second, so
                    // they share one layout. Target Flow Rate shows the same FlowRate as the Flow
                    // Rate row above, but in this other format.
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("ReportCalcFlowUnitFormat") as string,
                        reportViewModel.CalculatedFlowRate,
                        reportViewModel.FlowUnit));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Target Flow Rate");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                        Application.Current.TryFindResource("ReportCalcFlowUnitFormat") as string,
                        reportViewModel.FlowRate,
                        reportViewModel.FlowUnit));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Upper Limit");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                                           Application.Current.TryFindResource("ReportCalcFlowUnitFormat") as string,
                                        reportViewModel.UpperLimits,
                                        reportViewModel.FlowUnit));
                    csvWriter.NextRecord();

                    csvWriter.WriteField("Lower Limit");
                    csvWriter.WriteField(string.Format(CultureInfo.CurrentCulture,
                            Application.Current.TryFindResource("ReportCalcFlowUnitFormat") as string,
                            reportViewModel.LowerLimit,
                            reportViewModel.FlowUnit));

                    csvWriter.NextRecord();

                    csvWriter.NextRecord();
                    csvWriter.WriteField("Result");
                    // TestResult is written without translation, as in the sample volume report.
                    csvWriter.WriteField(reportViewModel.TestResult);
                    csvWriter.NextRecord();
                }

                return memoryStream.ToArray();
            }
        }




        /// <summary>
        /// Audit log report: a title row with timestamp and version, a blank row, a Timestamp, User
        /// and Message header, then one row per audit entry.
        /// </summary>
        public static byte[] GenerateAuditTrailReport(ReportViewModel reportViewModel)
        {
            using (var memoryStream = new MemoryStream())
            {
                using (var streamWriter = new StreamWriter(memoryStream, System.Text.Encoding.UTF8))
                using (var csvWriter = new CsvWriter(streamWriter, CultureInfo.CurrentCulture, false))
                {
                    csvWriter.WriteField("Audit Log Report");
                    csvWriter.WriteField(reportViewModel.GeneratedOn);
                    csvWriter.WriteField(reportViewModel.Version);
                    csvWriter.NextRecord();

                    csvWriter.NextRecord();
                    csvWriter.WriteField("Timestamp");
                    csvWriter.WriteField("User");
                    csvWriter.WriteField("Message");
                    csvWriter.NextRecord();

                    // Entries are written in the reverse of the order AuditTrails yields them, so
                    // the last entry comes first.
                    foreach (var log in reportViewModel.AuditTrails.Reverse())
                    {
                        csvWriter.WriteField(log.Timestamp);
                        csvWriter.WriteField(log.User);
                        csvWriter.WriteField(log.Message);
                        csvWriter.NextRecord();
                    }
                }

                // Taken after the writers are disposed, as in the other builders.
                return memoryStream.ToArray();
            }
        }
    }
}
