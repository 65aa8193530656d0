/*
 * Supplies a fixed application display name and reads an installed product's version string from
 * the first line of Version.txt in a given folder.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace TELBEZO.Util.DebugTools
{
	public class ProductInformation
	{
		/// <summary>
		/// The name that 192's ValidateApplicationName expects (its comment names it).
		/// </summary>
		public static string ApplicationDisplayName => "WallLegends";

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetInstalledTELBEZOProductVersion(string productInstallationFolder)
		{
			string text = string.Empty;
			// Any exception, for instance from a null or invalid folder path or an unreadable
			// file, is swallowed. A missing file, an empty file or a blank first line also returns
			// the empty string.
			try
			{
				string path = Path.Combine(productInstallationFolder, "Version.txt");
				if (File.Exists(path))
				{
					string[] lines = File.ReadAllLines(path);
					if (lines.Length != 0 && !string.IsNullOrWhiteSpace(lines[0]))
					{
						text = lines[0];
					}
				}
			}
			catch
			{
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProductInformation()
		{
		}
	}
}
