/*
 * Finds a free file name next to an existing file by adding a parenthesized number or raising the
 * one already there.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace LS20.ExtensionMethods
{
	public static class WindowsFileManagement
	{
		public static string RenameDiskFileToMsUnique(string sourceFileName)
		{
			var newFileName = string.Empty;
			var start = 1L;
			// A name that does not exist is returned unchanged, without being made absolute.
			if (!File.Exists(sourceFileName))
			{
				return sourceFileName;
			}

			if (!Path.IsPathRooted(sourceFileName))
			{
				sourceFileName = Path.GetFullPath(sourceFileName);
			}

			var destDirName = Path.GetDirectoryName(sourceFileName);
			var destFileName = Path.GetFileNameWithoutExtension(sourceFileName);

			if (destDirName is null || destFileName is null)
			{
				throw new InvalidOperationException();
			}

			var extraString = string.Empty;
			var ext = Path.GetExtension(sourceFileName);

			var regex = new Regex(@"\(\d+\)");

			var match = regex.Match(destFileName);
			if (match.Success)
			{
				if (destFileName.Length > match.Index + match.Length)
				{
					extraString = destFileName.Substring(match.Index + match.Length, destFileName.Length - (match.Index + match.Length));
					destFileName = destFileName.Substring(0, match.Index);
				}
				else
				{
					destFileName = destFileName.Substring(0, destFileName.Length - match.Length);
				}

				// Numbering continues after the first "(n)" in the name, and any text after it is
				// kept: "report(3) final.txt" yields "report(4) final.txt", or a higher number if
				// that one is taken.
				start = Convert.ToInt64(match.Value.Substring(1, match.Length - 2)) + 1;
			}

			// Each attempt advances start, so the loop ends at the first name not present on disk.
			do
			{
				if (match.Success)
				{
					if (extraString.Length > 0)
					{
						newFileName = Path.Combine(destDirName, $"{destFileName}({start++}){extraString}{ext}");
					}
					else
					{
						newFileName = Path.Combine(destDirName, $"{destFileName}({start++}){ext}");
					}
				}
				else
				{
					// With no number in the name, " (n)" is appended starting at 1: "report.txt"
					// becomes "report (1).txt".
					newFileName = Path.Combine(destDirName, $"{destFileName} ({start++}){ext}");
				}
			}
			while (File.Exists(newFileName));

			return newFileName;
		}
	}
}
