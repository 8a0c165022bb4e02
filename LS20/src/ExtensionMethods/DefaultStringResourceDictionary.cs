/*
 * Resource dictionary that starts out holding the English strings, merged in from
 * LocalizationHelper.
 */
using System.Windows;

namespace LS20.ExtensionMethods
{
	public class DefaultStringResourceDictionary : ResourceDictionary
	{
		public DefaultStringResourceDictionary()
		{
			MergedDictionaries.Add(LocalizationHelper.GetStringResources("en"));
		}
	}
}
