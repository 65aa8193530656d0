using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Licensing.Client
{
	/// <summary>
	/// The members of Common that the licensing classes call and Common.cs does not hold: one log
	/// entry point under the names the pieces call it by, the licensing folders and file names,
	/// and the authorization key check.
	/// </summary>
	partial class Common
	{
		/// <summary>Applications whose trial notice was already shown in this process.</summary>
		internal static List<string> DisplayedDaysToApplicationName = new List<string>();

		internal static List<string> IgnoreWhenReleasingBuildFiles = null;

		#region Logging (one entry point, called under several names)

		internal static void Log(string source, string message, SeverityLevel level) => DebugLogMessage(source, message, level);

		internal static void AddLogEntry(string source, string message, SeverityLevel level) => Log(source, message, level);

		internal static void ErrorLog(string source, string message, SeverityLevel level) => Log(source, message, level);

		internal static void WriteLog(string source, string message, SeverityLevel level) => Log(source, message, level);

		internal static void LogMessage(string source, string message, SeverityLevel level) => Log(source, message, level);

		internal static void FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(string source, string message, SeverityLevel level) => Log(source, message, level);

		/// <summary>Writes an empty separator entry.</summary>
		internal static void Leave() => DebugLogMessage();

		internal static void AppLaunching() => Log("AppLaunching", "Process " + System.Diagnostics.Process.GetCurrentProcess().Id + " started licensing.", SeverityLevel.Verbose);

		#endregion

		#region Authorization key

		internal static string GetApplicationAuthorizationKey() => "<LICENSE_MANAGER_KEY>";

		internal static void ValidateAuthorizationKey(string authorizationKey)
		{
			if (string.IsNullOrWhiteSpace(authorizationKey))
				throw new ArgumentNullException("authorizationKey");
			if (!string.Equals(authorizationKey.Trim(), GetApplicationAuthorizationKey(), StringComparison.OrdinalIgnoreCase))
				throw new UnauthorizedAccessException("The authorization key is not valid.");
		}

		#endregion

		#region Folders and versions

		/// <summary>Root of the licensing data of this machine; created on first use.</summary>
		internal static string GetClientRootFolderPath() => CreatedFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELBEZO Software"));

		internal static string GetLicensingFolder() => CreatedFolder(Path.Combine(GetClientRootFolderPath(), "Licensing"));

		internal static string GetCloudSharedLicenseFolder() => CreatedFolder(Path.Combine(GetLicensingFolder(), "CloudShared"));

		private static string CreatedFolder(string folder)
		{
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>The version of this licensing library, handed to the licence library at start.</summary>
		internal static string GetCurrentTELBEZORevision() => Assembly.GetExecutingAssembly().GetName().Version.ToString();

		/// <summary>
		/// The version name an installation records in its folder (first line of Version.txt), or
		/// null when it records none.
		/// </summary>
		internal static string GetInstalledVersionName(string folder)
		{
			try
			{
				string file = Path.Combine(folder, "Version.txt");
				return File.Exists(file) ? File.ReadAllLines(file)[0].Trim() : null;
			}
			catch
			{
				return null;
			}
		}

		internal static string GetDynamicDisplayAppVersion(string folder) => GetInstalledVersionName(folder);

		#endregion

		#region Licensing settings file

		internal static string LicenseTypeSettingName() => "LicenseType";

		internal static string LicenseServerPathsSettingName() => "LicenseServerPaths";

		internal static string SettingSeparator() => "=";

		internal static string SettingsFileExtension() => ".settings";

		internal static string VersionSeparator() => "_";

		internal static string LegacySettingsFileName() => "LicensingSettings.txt";

		internal static string AlternateLegacySettingsFileName() => "Licensing.settings";

		internal static string LegacyLicenseServerPathSettingLine() => "LicenseServerPath=";

		internal static string LegacyLicenseServerPathsSettingLine() => "LicenseServer=";

		internal static string LegacyScannerSettingsFilePrefix() => "RigScanner_";

		#endregion
	}
}
