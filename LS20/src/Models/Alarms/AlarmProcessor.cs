/*
 * Reduces a set of samples to one end-of-run reading and checks it against the recipe's limits,
 * returning the alarms it raises. Process picks the reduction. Normally it uses all samples; when
 * the recipe compares runs, it uses the "Run B" result minus the "Run A" result. Each reduction
 * sums the samples and, when the recipe averages, normalizes or requests container volume, divides
 * by the sample count. ProcessAlarms then checks each enabled channel against its own min and max,
 * which are read by reflection from IRecipe properties. When the ratio is enabled it adds the
 * ratio check. The reduced reading is handed back through endOfRun.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LS20.ViewModels;

namespace LS20.Models.Alarms
{
    public static class AlarmProcessor
    {

        /// <summary>
        /// Starts from an item of eight zeros and folds the samples into it with the SampleDataItem
        /// + operator. An empty sequence yields the zero item.
        /// </summary>
        public static SampleDataItem GetTotals(IEnumerable<SampleDataItem> data)
        {
            var total = new SampleDataItem(new double[8]);
            total = data.Aggregate(total, (current, sampleDataItem) => current + sampleDataItem);

            return total;
        }

        public static IEnumerable<AlarmCondition> Process(Recipe.IRecipe recipe, IEnumerable<SampleDataItem> data,
            double[] channelLabels, out SampleDataItem endOfRun)
        {
            endOfRun = recipe.CompareRuns
                ? GetCompareRunToRunEndOfRunData(recipe, data)
                : GetStandardEndOfRunData(recipe, data);

            return ProcessAlarms(recipe, endOfRun, channelLabels);
        }

        private static List<AlarmCondition> CheckChannelAlarms(Recipe.IRecipe recipe, SampleDataItem data,
            double[] channelLabels)
        {
            var ret = new List<AlarmCondition>();

            // These keys come out as "ThresholdMin", "ThresholdMax" and "Enabled", so channel 3
            // reads T3Enabled, ThresholdMin3 and ThresholdMax3.
            string thresholdMinKey = "ThresholdMin1".Substring(0, "ThresholdMin1".Length - 1);
            string thresholdMaxKey = "ThresholdMax1".Substring(0, "ThresholdMax1".Length - 1);
            string channelEnabledKey = "T1Enabled".Substring(2);

            // Channels are numbered 1 to 8, while Data and channelLabels are indexed 0 to 7.
            for (int i = 1; i <= 8; i++)
            {
                var isChannelEnabled =
                    (bool?) typeof(Recipe.IRecipe).GetProperty($"T{i}{channelEnabledKey}")?.GetValue(recipe);

                // A disabled channel raises no alarm, and its thresholds are never read.
                if (!isChannelEnabled.Value) continue;

                var thresholdMin =
                    (double?) typeof(Recipe.IRecipe).GetProperty($"{thresholdMinKey}{i}")?.GetValue(recipe);
                var thresholdMax =
                    (double?) typeof(Recipe.IRecipe).GetProperty($"{thresholdMaxKey}{i}")?.GetValue(recipe);

                var alarms = CheckLimits(AlarmType.Channel, data.Data[i - 1], thresholdMin.Value,
                    thresholdMax.Value);

                if (alarms.Count == 0) continue;

                // CheckLimits leaves Channel and ChannelSize unset, so they are filled in here.
                // ForEach runs at once, so the captured i still holds this channel's number.
                alarms.ForEach(
                    a =>
                    {
                        a.Channel = i;
                        a.ChannelSize = channelLabels[i - 1];
                    }
                );

                ret.AddRange(alarms);
            }

            return ret;
        }

        /// <summary>
        /// Returns an Over alarm when value is above max and an Under alarm when it is below min. A
        /// value equal to a limit raises nothing. For example, value 5 with min 2 and max 4 gives
        /// one Over alarm with Limit 4. Two alarms come back only when min is above max.
        /// </summary>
        private static List<AlarmCondition> CheckLimits(
            AlarmType alarmType, double value, double min, double max)
        {
            var ret = new List<AlarmCondition>();

            if (value > max)
            {
                ret.Add(
                    new AlarmCondition()
                    {
                        AlarmType = alarmType,
                        AlarmConditionType = AlarmConditionType.Over,
                        Value = value,
                        Limit = max
                    }
                );
            }

            if (value < min)
            {
                ret.Add(
                    new AlarmCondition()
                    {
                        AlarmType = alarmType,
                        AlarmConditionType = AlarmConditionType.Under,
                        Value = value,
                        Limit = min
                    }
                );
            }

            return ret;
        }

        /// <summary>
        /// Dividend and Divisor are used directly as zero-based indices into Data. An out-of-range
        /// index is swallowed by the catch and gives no ratio alarm. Double division by zero does
        /// not throw: it gives infinity, which trips Over, or NaN, which trips nothing.
        /// </summary>
        private static List<AlarmCondition> CheckRatioAlarms(Recipe.IRecipe recipe, SampleDataItem data)
        {
            var ret = new List<AlarmCondition>();

            try
            {
                var ratio = data.Data[recipe.Dividend] / data.Data[recipe.Divisor];

                var alarms = CheckLimits(AlarmType.Ratio, ratio, recipe.RatioMin, recipe.RatioMax);
                if (alarms != null)
                {
                    ret.AddRange(alarms);
                }
            }
            catch
            {
                // ignored
            }

            return ret;
        }

        /// <summary>
        /// Rows named neither "Run A" nor "Run B" are ignored. With averaging, each run is divided
        /// by its own count: A totalling 10 over 2 samples gives 5, B totalling 18 over 3 gives 6,
        /// and the result is 1. Unlike the standard path, no Timestamp is set.
        /// </summary>
        private static SampleDataItem GetCompareRunToRunEndOfRunData(Recipe.IRecipe recipe,
            IEnumerable<SampleDataItem> data)
        {
            var dataArray = data as SampleDataItem[] ?? data.ToArray();
            var dataA = dataArray.Where(r => r.RunName == "Run A").ToArray();
            var dataB = dataArray.Where(r => r.RunName == "Run B").ToArray();

            bool averaging = recipe.Average || recipe.Normalized || recipe.RequestContainerVolume;

            SampleDataItem end1 = averaging ? GetTotals(dataA) / dataA.Length : GetTotals(dataA);
            SampleDataItem end2 = averaging ? GetTotals(dataB) / dataB.Length : GetTotals(dataB);

            return end2 - end1;
        }

        /// <summary>
        /// The result takes the last sample's Timestamp. Last throws on an empty sequence.
        /// </summary>
        private static SampleDataItem GetStandardEndOfRunData(Recipe.IRecipe recipe, IEnumerable<SampleDataItem> data)
        {
            var dataArray = data as SampleDataItem[] ?? data.ToArray();
            var ret = recipe.Average || recipe.Normalized || recipe.RequestContainerVolume
                ? GetTotals(dataArray) / dataArray.Length
                : GetTotals(dataArray);
            ret.Timestamp = dataArray.Last().Timestamp;
            return ret;
        }

        /// <summary>
        /// Channel alarms come first, followed by any ratio alarms in the same list.
        /// </summary>
        private static IEnumerable<AlarmCondition> ProcessAlarms(Recipe.IRecipe recipe, SampleDataItem endOfRun,
            double[] channelLabels)
        {
            var alarms = CheckChannelAlarms(recipe, endOfRun, channelLabels);
            if (recipe.RatioEnabled)
            {
                alarms.AddRange(CheckRatioAlarms(recipe, endOfRun));
            }

            return alarms;
        }
    }
}
