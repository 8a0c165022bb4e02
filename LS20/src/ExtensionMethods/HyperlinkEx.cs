/*
 * Hyperlink that, after normal click handling, opens the absolute form of NavigateUri through the
 * shell's default handler.
 */
using System.Diagnostics;
using System.Windows.Documents;

namespace LS20.ExtensionMethods
{
	public class HyperlinkEx : Hyperlink
	{
		protected override void OnClick()
		{
			base.OnClick();
			var process = new Process
			{
				StartInfo = new ProcessStartInfo
				{
					FileName = NavigateUri.AbsoluteUri,
					UseShellExecute = true
				}
			};
			process.Start();
		}
	}
}
