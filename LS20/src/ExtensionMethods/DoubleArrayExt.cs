/*
 * Array helpers for numeric series: nearest-value lookup, tolerance-based channel lookup, adjacent
 * differences, proportional scaling and rounding to text in a given culture.
 */
using System;
using System.Globalization;

namespace LS20.ExtensionMethods
{
	public static class DoubleArrayExt
	{
		/// <summary>
		/// Strict &gt; keeps the first index on ties: for [1,3,5] and target 4 the diffs are 3,1,1,
		/// so 1 is returned; an empty array returns -1.
		/// </summary>
		public static int ClosestTo(this double[] collection, double target)
		{
			var closest = -1;
			var min_diff = double.MaxValue;

			for (var i = 0; i < collection.Length; i++)
			{
				var diff = Math.Abs(collection[i] - target);
				if (min_diff > diff)
				{
					min_diff = diff;
					closest = i;
				}
			}

			return closest;
		}

		/// <summary>
		/// counts and channelSizes are read by the same index; the first size within 0.01 of
		/// targetSize wins, otherwise NaN is returned.
		/// </summary>
		public static double GetChannel(this double[] counts, double[] channelSizes, double targetSize)
		{
			for (var i = 0; i < channelSizes.Length; i++)
				if (Math.Abs(channelSizes[i] - targetSize) < 0.01)
					return counts[i];

			return double.NaN;
		}

		/// <summary>
		/// Each entry becomes itself minus the next, and the last is kept: [10,6,2] gives [4,4,2].
		/// </summary>
		public static double[] GetDiffCounts(this double[] item)
		{
			var diffCounts = new double[item.Length];
			for (var i = 0; i < item.Length - 1; i++)
				diffCounts[i] = item[i] - item[i + 1];
			diffCounts[item.Length - 1] = item[item.Length - 1];
			return diffCounts;
		}

		public static double[] Normalize(this double[] item, double target, double current)
		{
			var normalized = new double[item.Length];
			for (var i = 0; i < item.Length; i++)
				normalized[i] = item[i] * target / current;
			return normalized;
		}

		public static string RoundToString(this double item, int decimalPoint, CultureInfo currentCulture)
		{
			return Math.Round(item, decimalPoint, MidpointRounding.AwayFromZero).ToString(currentCulture);
		}
	}
}
