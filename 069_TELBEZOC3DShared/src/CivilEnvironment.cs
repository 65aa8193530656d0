/*
 * Holds a release tag and build number that only this assembly can set, next to the inherited
 * VersionNumber, and joins all three.
 */
using TELBEZO.Wpf.Shared;

namespace TELBEZO.C3D.Shared
{
	public class CivilEnvironment : AutodeskEnvironment
	{
		#region Methods

		private string _buildNumber;
		internal string GetBuildNumber()
		{
			return _buildNumber;
		}

		internal void SetBuildNumber(string value)
		{
			_buildNumber = value;
		}

		private string _releaseTag;
		internal string GetReleaseTag()
		{
			return _releaseTag;
		}

		internal void SetReleaseTag(string value)
		{
			_releaseTag = value;
		}

		/// <summary>
		/// With VersionNumber V, tag T and build B this yields V_T_B_64.
		/// </summary>
		internal string BuildFullVersion() => VersionNumber + "_" + GetReleaseTag() + "_" + GetBuildNumber() + "_64";

		#endregion
	}
}
