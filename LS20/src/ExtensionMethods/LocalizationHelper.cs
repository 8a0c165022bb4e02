/*
 * Builds one ResourceDictionary per locale from an XLIFF file embedded in the assembly, maps each
 * trans-unit id to its target text, and caches the result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Xml;

namespace LS20.ExtensionMethods
{
	public static class LocalizationHelper
	{
		/// <summary>
		/// Cache keyed by locale. Only successful loads are stored, so a locale with no embedded
		/// file is searched for again on every call.
		/// </summary>
		private static readonly Dictionary<string, ResourceDictionary> StringResources = new Dictionary<string, ResourceDictionary>();
		/// <summary>
		/// Captured once, when the class is first used, from the culture of the thread that first
		/// touches it.
		/// </summary>
		public static CultureInfo SystemCultureInfo { get; } = Thread.CurrentThread.CurrentCulture;

		public static ResourceDictionary GetStringResources(string locale = "en")
		{
			if (StringResources.ContainsKey(locale))
			{
				return StringResources[locale];
			}

			var data = GetStringResourcesEmbeddedFile(locale);
			if (data == null)
			{
				return null;
			}

			var xml = new XmlDocument();
			using (var ms = new MemoryStream(data))
			{
				xml.Load(ms);
			}

			var resources = new ResourceDictionary();

			var resNodes = xml.GetElementsByTagName("trans-unit");
			foreach (XmlElement keyNode in resNodes)
			{
				var key = keyNode.GetAttribute("id");
				// Single throws unless the trans-unit has exactly one target element. A repeated
				// id overwrites the earlier value.
				var value = keyNode.GetElementsByTagName("target").Cast<XmlElement>().Single().InnerText;
				resources[key] = value;
			}

			StringResources[locale] = resources;
			return resources;
		}

		private static byte[] GetStringResourcesEmbeddedFile(string locale = "en")
		{
			var asm = typeof(LocalizationHelper).GetTypeInfo().Assembly;
			var resourceNames = asm.GetManifestResourceNames();
			// For locale "en" this matches a name ending in "Resources en.xlf". If none matches,
			// null is returned; if more than one matches, SingleOrDefault throws.
			var resourceName = resourceNames.SingleOrDefault(manifestResourceName => manifestResourceName.EndsWith("Resources " + locale + ".xlf"));
			if (resourceName == null)
			{
				return null;
			}
			// ReSharper disable once AssignNullToNotNullAttribute
			using (var st = asm.GetManifestResourceStream(resourceName))
			{
				using (var br = new BinaryReader(st ?? throw new InvalidOperationException()))
				{
					return br.ReadBytes((int)st.Length);
				}
			}
		}
	}
}
