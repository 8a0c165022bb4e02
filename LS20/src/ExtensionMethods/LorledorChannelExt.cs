/*
 * Builds channel label text from comma-separated or numeric channel lists using the ChannelLabel
 * format resource; any exception yields null.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;

namespace LS20.ExtensionMethods
{
	public static class LorledorChannelExt
	{
		public static string CreateChannelLabel(this string set)
		{
			return CreateChannelLabel(set.Split(','));
		}

		public static string CreateChannelLabel(string[] set)
		{
			try
			{
				// Each value is parsed in the invariant culture, formatted through ChannelLabel on
				// its own, and followed by a space.
				return set.Aggregate(string.Empty, (current, channel) => current + $"{string.Format((string)Application.Current.TryFindResource("ChannelLabel"),double.Parse(channel,CultureInfo.InvariantCulture))} ");
			}
			catch
			{
				return null;
			}
		}

		public static string CreateChannelLabel(double[] set)
		{
			try
			{
				var ci = Thread.CurrentThread.CurrentCulture;
				var concatChannel = set.Aggregate(string.Empty, (current, channel) => current + $"{channel:N2}" + ci.NumberFormat.CurrencyGroupSeparator + " ");
				// Values are formatted as N2 in the current culture and joined by its currency
				// group separator. In en-US, [0.5, 1] becomes "0.50, 1.00" after the trailing
				// spaces and separator are trimmed, then it is formatted once.
				return string.Format((string)Application.Current.TryFindResource("ChannelLabel"),concatChannel.TrimEnd(' ', ci.NumberFormat.CurrencyGroupSeparator[0]));
			}
			catch
			{
				return null;
			}
		}
	}
}
