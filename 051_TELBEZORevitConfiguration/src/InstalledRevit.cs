/*
 * Holds one detected Revit installation: its display name, executable path, product type and
 * integer version. GetAllInstalledRevits returns a list of these, and the LaunchRevit overloads
 * read RevitVersion and RevitProductType from one to start that Revit.
 */
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.Configuration
{
	public class InstalledRevit
	{
		private string displayName;

		private string revitExeLocation;

		private RevitProductType revitProductType;

		/// <summary>
		/// Kept as an int, and the launch path turns it into a string with ToString, so 2020
		/// becomes "2020".
		/// </summary>
		private int revitVersion;

		public string DisplayName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return displayName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				displayName = value;
			}
		}

		public string RevitEXELocation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return revitExeLocation;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				revitExeLocation = value;
			}
		}

		public RevitProductType RevitProductType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return revitProductType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				revitProductType = value;
			}
		}

		public int RevitVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return revitVersion;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				revitVersion = value;
			}
		}
	}
}
