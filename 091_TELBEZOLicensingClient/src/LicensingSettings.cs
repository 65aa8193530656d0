/*
 * Reads and writes licensing settings kept in a text file of lines made of a setting name, a
 * separator and a value. The constructor checks the authorization key and its arguments, then
 * resolves the settings file path. Resolving the path may move or delete older versioned files,
 * and copies a legacy file from the installation folder when no settings file exists. After
 * construction, every property access reads the whole file again through GetSetting, or rewrites
 * it through SetSetting, using the settingsFilePath field. Reading LicenseType first removes
 * legacy license server path lines from the file.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace TELBEZO.Licensing.Client
{
	#region LicensingSettings Class
	public class LicensingSettings
	{
		#region Private member variables ...
		private string applicationInstallationFolder = string.Empty;
		private string settingsFilePath = string.Empty;
		#endregion

		#region Constructor ...

		public LicensingSettings(string authorizationKey, string applicationInstallationFolder, string applicationDisplayName, string productLicenseVersion)
		{
			DeleteLegacySettingsLicenseServerPath();

			if (String.IsNullOrEmpty(authorizationKey) || String.IsNullOrEmpty(authorizationKey.Trim()))
				throw new ArgumentNullException("The licensing settings object cannot be constructed, because the authorization key is null, empty, or consists only of white space.");

			string appAuthorizationKey = Common.GetApplicationAuthorizationKey();
			// The supplied key is trimmed and both keys are upper-cased, so " abc " matches "ABC";
			// the stored key itself is not trimmed.
			if (authorizationKey.Trim().ToUpperInvariant() != appAuthorizationKey.ToUpperInvariant())
				throw new Exception("The licensing settings object cannot be constructed, because an incorrect authorization key was supplied.");

			this.applicationInstallationFolder = applicationInstallationFolder;
			if (String.IsNullOrEmpty(this.applicationInstallationFolder) || String.IsNullOrEmpty(this.applicationInstallationFolder.Trim()))
				throw new ArgumentNullException("The licensing settings object cannot be constructed, because the application installation folder is Nothing, empty, or consists only of white space.");

			if (!Directory.Exists(this.applicationInstallationFolder))
				throw new DirectoryNotFoundException(String.Format("The licensing settings object cannot be constructed, because application installation folder [{0}] does not exist.", this.applicationInstallationFolder));

			if (String.IsNullOrEmpty(applicationDisplayName) || String.IsNullOrEmpty(applicationDisplayName.Trim()))
				throw new ArgumentNullException("The licensing settings object cannot be constructed, because the application display name is Nothing, empty, or consists only of white space.");

			if (String.IsNullOrEmpty(productLicenseVersion) || String.IsNullOrEmpty(productLicenseVersion.Trim()))
				throw new ArgumentNullException("The licensing settings object cannot be constructed, because the product license version is Nothing, empty, or consists only of white space.");

			// Computing the path can move or delete settings files in the licensing folder, so
			// this runs before the existence check below.
			this.settingsFilePath = GetSettingsFilePath(applicationDisplayName, productLicenseVersion);
			try
			{
				// A copy is made only when no settings file exists; the first legacy file name is
				// preferred, then the alternate, and a missing pair throws.
				if (!File.Exists(this.settingsFilePath))
				{
					string legacySettingsFilePath = Path.Combine(this.applicationInstallationFolder, Common.LegacySettingsFileName());
					if (!File.Exists(legacySettingsFilePath))
						legacySettingsFilePath = Path.Combine(this.applicationInstallationFolder, Common.AlternateLegacySettingsFileName());

					if (!File.Exists(legacySettingsFilePath))
						throw new FileNotFoundException(String.Format("The licensing settings object cannot be constructed, because legacy settings file [{0}] does not exist.", legacySettingsFilePath));

					try
					{
						// Overwrite is false, so if the destination file appears meanwhile the
						// copy throws instead of replacing it.
						File.Copy(legacySettingsFilePath, this.settingsFilePath, false);
					}
					catch(Exception ex)
					{
						throw new Exception(String.Format("The licensing settings object cannot be constructed, because an error occurred while copying legacy settings file to [{0}]{1}{2}", Path.GetDirectoryName(this.settingsFilePath), System.Environment.NewLine, ex.Message), ex);
					}
				}
			}
			catch(Exception ex)
			{
				// This outer handler also catches the wrapped copy error above, so its message
				// carries both layers of text.
				throw new Exception(String.Format("The licensing settings object cannot be constructed, because an error occurred while verifying whether settings file [{0}] exists, or while copying legacy settings to [{1}]{2}{3}", this.settingsFilePath, Path.GetDirectoryName(this.settingsFilePath), System.Environment.NewLine, ex.Message), ex);
			}
		}
		#endregion

		#region Public properties ...

		public LicenseType LicenseType
		{
			get
			{
				DeleteLegacySettingsLicenseServerPath();
				string value = GetSetting(Common.LicenseTypeSettingName());
				// The stored value is matched to enum names ignoring case and surrounding spaces;
				// a value matching no name throws below.
				foreach (string licenseTypeName in Enum.GetNames(typeof(LicenseType)))
				{
					LicenseType licenseType = (LicenseType)Enum.Parse(typeof(LicenseType), licenseTypeName);
					if (licenseTypeName.ToUpperInvariant().Trim() == value.ToUpperInvariant().Trim())
					{
						// A stored "nodelocked" or "Trial" is reported as Unknown, matching the
						// setter, which never writes those two values.
						if (licenseType == LicenseType.Trial || licenseType == LicenseType.NodeLocked)
							return LicenseType.Unknown;
						else
							return licenseType;
					}
				}
				throw new Exception(String.Format("The license settings file [{0}] contains an unknown license type [{1}].", this.settingsFilePath, value));
			}
			set
			{
				// Do not save an invalid, Trial, or NodeLocked license type in the settings file.
				if (value == LicenseType.Trial || value == LicenseType.NodeLocked)
					value = LicenseType.Unknown;

				// The enum name is stored, so the getter's name match can read it back.
				SetSetting(Common.LicenseTypeSettingName(), value.ToString());
			}
		}

		public string LicenseServerPaths
		{
			get
			{
				// Returns the raw stored text and throws if the file has no line for this setting.
				return GetSetting(Common.LicenseServerPathsSettingName());
			}
			set
			{
				SetSetting(Common.LicenseServerPathsSettingName(), value);
			}
		}

		#endregion

		#region Private methods ...
		//////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Sets the specified setting to the associated value.
		/// </summary>
		/// <param name="setting">The name of the setting to store.</param>
		/// <param name="value">The value of the setting to store.</param>
		//////////////////////////////////////////////////////////////////////////////
		private void SetSetting(string setting, string value)
		{
			if (String.IsNullOrEmpty(setting) || String.IsNullOrEmpty(setting.Trim()))
				throw new ArgumentNullException("Not possible to set the value of a setting, because the setting name is null, empty, or consists only of white space.");

			// Null becomes empty so the Trim call below cannot fail, which lets LicenseServerPaths
			// be cleared by assigning null.
			if (value == null) // to fix this problem: Exception: [Object reference not set to an instance of an object.]
				value = string.Empty; // to fix this problem: Exception: [Object reference not set to an instance of an object.]

			string[] settings = File.ReadAllLines(this.settingsFilePath);

			// Only the value is trimmed; the name is written as passed in.
			string newSettingLine = setting + Common.SettingSeparator() + value.Trim();
			bool foundMatchingSetting = false;

			for (int i = 0; i <= settings.Length - 1; i++)
			{
				// Lines are trimmed and upper-cased before the prefix test, and only the first
				// matching line is replaced; later duplicates stay unchanged.
				if (settings[i].Trim().ToUpperInvariant().StartsWith(setting.Trim().ToUpperInvariant() + Common.SettingSeparator()))
				{
					settings[i] = newSettingLine;
					foundMatchingSetting = true;
					break;
				}
			}
			// A setting not yet in the file is added as a new last line.
			if (!foundMatchingSetting)
			{
				// Setting was not found, so add it to end of existing array ...
				settings = new List<string>(settings) { newSettingLine }.ToArray();
			}

			// Clearing a read-only flag lets the write below succeed; if clearing fails the error
			// is ignored and the write may throw instead.
			try
			{
				// Remove ReadOnly attribute from settings file ...
				File.SetAttributes(this.settingsFilePath, FileAttributes.Normal);
			}
			catch { }

			File.WriteAllLines(this.settingsFilePath, settings);
		}

		//////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Deletes the legacy settings for the LicenseServerPaths setting, if it exists.
		/// </summary>
		//////////////////////////////////////////////////////////////////////////////
		private void DeleteLegacySettingsLicenseServerPath()
		{
			// Every error here is swallowed, so a locked or unreadable file leaves the settings
			// unchanged without notice.
			try
			{
				if (!File.Exists(this.settingsFilePath))
					return;

				string[] settings = File.ReadAllLines(this.settingsFilePath);
				System.Text.StringBuilder settingsSB = new System.Text.StringBuilder();
				bool removedOldSetting = false;
				for (int i = 0; i <= settings.Length - 1; i++)
				{
					// A line is dropped only when its trimmed text equals a legacy line exactly,
					// with case taken into account.
					if (settings[i].Trim() != Common.LegacyLicenseServerPathSettingLine() && settings[i].Trim() != Common.LegacyLicenseServerPathsSettingLine())
					{
						settingsSB.AppendLine(settings[i]);
					}
					else
					{
						removedOldSetting = true;
					}
				}
				// The file is rewritten only when a line was dropped; kept lines are written back
				// with their original spacing.
				if (removedOldSetting)
					File.WriteAllText(this.settingsFilePath, settingsSB.ToString());
			}
			catch { }
		}

		//////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Gets the value for the specified setting from the settings file.
		/// </summary>
		/// <param name="setting">The name of the setting to get from the settings file.</param>
		/// <returns>The value of the specified setting from the settings file.</returns>
		//////////////////////////////////////////////////////////////////////////////
		private string GetSetting(string setting)
		{
			string value = string.Empty;

			if (String.IsNullOrEmpty(setting) || String.IsNullOrEmpty(setting.Trim()))
				throw new ArgumentNullException("Not possible to retrieve the value of a setting, because the setting name is null, empty, or consists only of white space.");

			string[] settings = File.ReadAllLines(this.settingsFilePath);
			foreach (string settingLine in settings)
			{
				// Lines starting with "//" are skipped as comments. Lines are not trimmed here, so
				// a line with leading spaces never matches, and the first match wins.
				if (!settingLine.StartsWith("//") && settingLine.ToUpperInvariant().StartsWith(setting.Trim().ToUpperInvariant() + Common.SettingSeparator()))
				{
					// Found setting ...
					return settingLine.Substring(setting.Trim().Length).TrimStart(new char[] { '=' });
				}
			}
			// A missing setting is an error, not an empty result, so callers need the file to hold
			// every setting they read.
			throw new Exception(String.Format("The license settings file [{0}] does not have a setting for [{1}].", this.settingsFilePath, setting));
		}

		private string GetSettingsFilePath(string applicationDisplayName, string productLicenseVersion)
		{
			try
			{
				// The current settings file is named after the display name alone, with no version
				// number.
				string settingsFileName = applicationDisplayName + Common.SettingsFileExtension();
				string licensingFolder = Common.GetLicensingFolder();
				string settingsFilePath = Path.Combine(licensingFolder, settingsFileName);
				if (!File.Exists(settingsFilePath))
				{
					string oldSettingsFilePath = string.Empty;
					bool settingsFileMoved = false;
					// The version is parsed only when the current file is missing, and a
					// non-numeric version throws, which the handler below wraps.
					int ver = int.Parse(productLicenseVersion);
					// This checks three versions, from the current one down; for version 5 it
					// tries 5, 4 and then 3.
					for (int i = ver; i >= ver - 2; i--)
					{
						oldSettingsFilePath = Path.Combine(licensingFolder, applicationDisplayName + Common.VersionSeparator() + i.ToString() + Common.SettingsFileExtension());
						// Display names containing RIGSCANNER in any case use the scanner prefix
						// instead of the display name.
						if (applicationDisplayName.ToUpperInvariant().Contains("RIGSCANNER"))
						{
							oldSettingsFilePath = Path.Combine(licensingFolder, Common.LegacyScannerSettingsFilePrefix() + i.ToString() + Common.SettingsFileExtension());
						}

						if (File.Exists(oldSettingsFilePath))
						{
							// The first file found, which has the highest version, is moved into
							// place and later ones are deleted. If a move fails it is ignored and
							// the next file found is tried.
							if (!settingsFileMoved)
							{
								try
								{
									System.IO.File.Move(oldSettingsFilePath, settingsFilePath);
									settingsFileMoved = true;
								}
								catch { }
							}
							else
							{
								try
								{
									System.IO.File.Delete(oldSettingsFilePath);
								}
								catch { }
							}
						}
					}
				}
				// The path is returned even when no file exists there; the constructor handles
				// that case.
				return settingsFilePath;
			}
			catch(Exception ex)
			{
				throw new Exception(String.Format("An error occurred while calculating the location of the license settings file for the license registry key.{0}{1}", System.Environment.NewLine, ex.Message), ex);
			}
		}
		#endregion
	}
	#endregion
}
