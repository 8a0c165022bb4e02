/*
 * Holds one alarm raised by a channel or by the ratio: the measured value, the limit it crossed
 * and whether it went over or under. It builds its display text from format strings found in the
 * WPF application resources.
 */
using System;
using System.Windows;

namespace LS20.Models.Alarms
{
    public class AlarmCondition
    {

        public AlarmConditionType AlarmConditionType { get; set; }

        public AlarmType AlarmType { get; set; }

        public int? Channel { get; set; }

        /// <summary>
        /// A null Channel marks a ratio alarm. Otherwise the resource format gets ChannelSize, not
        /// the channel number.
        /// </summary>
        public string ChannelLabel =>
            Channel != null
            ? string.Format(
                (string) Application.Current.TryFindResource("ChannelLabel"),
                ChannelSize
                )
            : "Ratio";

        public double ChannelSize { get; set; }

        public double Limit { get; set; }

        /// <summary>
        /// The value is rounded to two decimals, so 3.14159 becomes 314.159, then 314, then 3.14.
        /// </summary>
        public string Message =>
            string.Format(
                (string)Application.Current.TryFindResource("AlarmMessage"),
                ChannelLabel,
                Math.Round(Value * 100) / 100,
                AlarmConditionType,
                Limit
                );

        public double Value { get; set; }
    }

    public enum AlarmConditionType
    {
        Under,
        Over
    }
}
