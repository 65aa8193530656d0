/*
 * Answers permission questions for a suite of tools: which license actions and which ribbon
 * buttons the current user may use, based on Active Directory group lists read from a suite
 * settings text file. The constructor validates its arguments, then LoadSuiteSettings loads the
 * file once per suite name into the shared SettingsCache. The constructor also creates a
 * user-settings row whose permission fields start null. Each CurrentUserIsAllowed method fills its
 * field on the first call via IsUserInGroup and returns the stored value afterwards. Button
 * decisions are stored the same way in allowed and denied row sets, and the finalizer saves the
 * group-membership cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.DirectoryServices.AccountManagement;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Xml.Serialization;
using TELBEZO.Products.Data;
using TELBEZO.Util;
using TELBEZO.Util.EncryptionTools;


namespace TELBEZO.RET.SuiteSettingsDAL
{
    public partial class SuiteSettingsDAL
    {
        /// <summary>
        /// Requires an authorization key accepted by Common.ValidateKeyValue and an existing,
        /// non-blank suite folder, and throws otherwise; SuiteName is cleared first so
        /// LoadSuiteSettings derives it from the folder's Suite.pdd.
        /// </summary>
        public SuiteSettingsDAL(string authorizationKey, string suiteFolder)
        {
            SuiteName = string.Empty;

            Common.ValidateKeyValue(authorizationKey);

            // A folder made only of spaces is rejected too, since its trimmed form is empty.
            if (string.IsNullOrEmpty(suiteFolder) || string.IsNullOrEmpty(suiteFolder.Trim()))
            {
                throw new ArgumentNullException("Suite folder can't be empty.");
            }

            if (!Directory.Exists(suiteFolder))
            {
                throw new DirectoryNotFoundException(string.Format("The suite folder {0} does not exist.", suiteFolder));
            }

            //-------------------------------------------
            // Initialize the Active Directory functions
            //-------------------------------------------

            HasPendingChanges = false;

            // Must run before the user-settings lookup below, because it sets SuiteName, which
            // that lookup keys on.
            LoadSuiteSettings(suiteFolder);

            SuiteFamilyUserSettingsDS.SuiteFamilyRow suiteFamily = GetSuiteFamilyUserSettings();

            // Only the first instance for a suite name creates this row; later instances reuse the
            // shared UserSettings row and the answers already stored in it.
            if (suiteFamily == null)
            {
                suiteFamily = UserSettings.SuiteFamily.AddSuiteFamilyRow(SuiteName);
                SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserPermissionRow permRow =
                    UserSettings.SuiteFamilyCurrentUserPermission
                    .AddSuiteFamilyCurrentUserPermissionRow(suiteFamily, true, true, true, true, true, true);
                // The row is created with all six permissions true and then each is set to null;
                // null means not decided yet, which makes each CurrentUserIsAllowed method consult
                // the group lists on its first call.
                permRow.SetAllowedToBorrowAFloatingLicenseNull();
                permRow.SetAllowedToChangeLicenseSettingsNull();
                permRow.SetAllowedToUseUnspecifiedRibbonButtonsNull();
                permRow.SetAllowedToDownloadLatestInstallerNull();
                permRow.SetAllowedToChangeSuiteEditionNull();
                permRow.SetAllowedToBuyNowNull();

                // Accepting changes marks the new rows as unchanged in the DataSet.
                UserSettings.AcceptChanges();
            }
        }

        // Destructor
        ~SuiteSettingsDAL()
        {
            try
            {
                // Runs when the garbage collector finalizes the instance; because
                // HasPendingChanges is static, a group check made through any instance makes any
                // finalizer save the cache, and the try/catch keeps exceptions out of the
                // finalizer.
                if (HasPendingChanges)
                {
                    SaveUserCredentialsCache();
                }
                return;
            }
            catch
            {
                return;
            }
        }
        /// <summary>
        /// Is the user allowed to change license settings
        /// </summary>
        /// <returns></returns>
        public bool CurrentUserIsAllowedToChangeLicenseSettings()
        {
            // Throws if the suite has no permission row; see GetCurrentUserRights.
            SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserPermissionRow permRow = GetCurrentUserRights();

            // On the first call the groups listed for this permission are checked in order, and
            // the first one containing the user makes it true; an empty list, such as one cleared
            // by an empty settings line, gives false. The answer is stored in the row, so later
            // calls return it without any group lookup.
            if (permRow.IsAllowedToChangeLicenseSettingsNull())
            {
                foreach (SuiteFamilySettingsDS.AllowChangingLicensingSettingsRow row in GetSuiteFamilySettings().AllowChangingLicensingSettings)
                {
                    if (IsUserInGroup(row.ActiveDirectoryGroupName))
                    {
                        permRow.AllowedToChangeLicenseSettings = true;
                        permRow.AcceptChanges();
                        return permRow.AllowedToChangeLicenseSettings;
                    }
                }
                permRow.AllowedToChangeLicenseSettings = false;
                permRow.AcceptChanges();
                return permRow.AllowedToChangeLicenseSettings;
            }
            else
            {
                return permRow.AllowedToChangeLicenseSettings;
            }
        }
        /// <summary>
        /// Is the user allowed to borrow a floating license
        /// </summary>
        /// <returns></returns>
        public bool CurrentUserIsAllowedToBorrowAFloatingLicense()
        {
            // Same pattern as the license-settings check: decided once from the borrowing group
            // list, then served from the permission row.
            SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserPermissionRow permRow = GetCurrentUserRights();

            if (permRow.IsAllowedToBorrowAFloatingLicenseNull())
            {
                foreach (SuiteFamilySettingsDS.AllowBorrowingAFloatingLicenseRow row in GetSuiteFamilySettings().AllowBorrowingAFloatingLicense)
                {
                    if (IsUserInGroup(row.ActiveDirectoryGroupName))
                    {
                        permRow.AllowedToBorrowAFloatingLicense = true;
                        permRow.AcceptChanges();
                        return permRow.AllowedToBorrowAFloatingLicense;
                    }
                }
                permRow.AllowedToBorrowAFloatingLicense = false;
                permRow.AcceptChanges();
                return permRow.AllowedToBorrowAFloatingLicense;
            }
            else
            {
                return permRow.AllowedToBorrowAFloatingLicense;
            }
        }
        /// <summary>
        /// Is the user allowed to use unspecified ribbon buttons
        /// </summary>
        /// <returns></returns>
        public bool CurrentUserIsAllowedToUseUnspecifiedRibbonButtons()
        {
            // Same decide-once pattern; the ShowUnspecifiedRibbonButtons groups decide this flag,
            // and the same list also decides unlisted buttons in
            // CurrentUserIsAllowedToUseRibbonButton, though the two answers are stored separately.
            SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserPermissionRow permRow = GetCurrentUserRights();

            if (permRow.IsAllowedToUseUnspecifiedRibbonButtonsNull())
            {
                foreach (SuiteFamilySettingsDS.ShowUnspecifiedRibbonButtonsRow row in GetSuiteFamilySettings().ShowUnspecifiedRibbonButtons)
                {
                    if (IsUserInGroup(row.ActiveDirectoryGroupName))
                    {
                        permRow.AllowedToUseUnspecifiedRibbonButtons = true;
                        permRow.AcceptChanges();
                        return permRow.AllowedToUseUnspecifiedRibbonButtons;
                    }
                }
                permRow.AllowedToUseUnspecifiedRibbonButtons = false;
                permRow.AcceptChanges();
                return permRow.AllowedToUseUnspecifiedRibbonButtons;
            }
            else
            {
                return permRow.AllowedToUseUnspecifiedRibbonButtons;
            }
        }
        /// <summary>
        /// Is the user allowed to download the latest installer
        /// </summary>
        /// <returns></returns>
        public bool CurrentUserIsAllowedToDownloadLatestInstaller()
        {
            // Same decide-once pattern; the rows of this list and the two below carry the group
            // name in ActiveDirectoryUserGroupName rather than ActiveDirectoryGroupName.
            SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserPermissionRow permRow = GetCurrentUserRights();

            if (permRow.IsAllowedToDownloadLatestInstallerNull())
            {
                foreach (SuiteFamilySettingsDS.AllowDownloadingLatestInstallerRow row in GetSuiteFamilySettings().AllowDownloadingLatestInstaller)
                {
                    if (IsUserInGroup(row.ActiveDirectoryUserGroupName))
                    {
                        permRow.AllowedToDownloadLatestInstaller = true;
                        permRow.AcceptChanges();
                        return permRow.AllowedToDownloadLatestInstaller;
                    }
                }
                permRow.AllowedToDownloadLatestInstaller = false;
                permRow.AcceptChanges();
                return permRow.AllowedToDownloadLatestInstaller;
            }
            else
            {
                return permRow.AllowedToDownloadLatestInstaller;
            }
        }
        /// <summary>
        /// Is the user allowed to purchase the suite
        /// </summary>
        /// <returns></returns>
        public bool CurrentUserIsAllowedToBuyNow()
        {
            SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserPermissionRow permRow = GetCurrentUserRights();

            if (permRow.IsAllowedToBuyNowNull())
            {
                foreach (SuiteFamilySettingsDS.AllowBuyNowRow row in GetSuiteFamilySettings().AllowBuyNow)
                {
                    if (IsUserInGroup(row.ActiveDirectoryUserGroupName))
                    {
                        permRow.AllowedToBuyNow = true;
                        permRow.AcceptChanges();
                        // Returns the literal it has just stored, the same value the other checks
                        // read back from the row.
                        return true;
                    }
                }
                permRow.AllowedToBuyNow = false;
                permRow.AcceptChanges();
                return false;
            }
            else
            {
                return permRow.AllowedToBuyNow;
            }
        }
        /// <summary>
        /// Is the user allowed to change the suite edition
        /// </summary>
        /// <returns></returns>
        public bool CurrentUserIsAllowedToChangeTheSuiteEdition()
        {
            // Same decide-once pattern, driven by the suite-edition group list.
            SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserPermissionRow permRow = GetCurrentUserRights();

            if (permRow.IsAllowedToChangeSuiteEditionNull())
            {
                foreach (SuiteFamilySettingsDS.AllowChangingTheSuiteEditionRow row in GetSuiteFamilySettings().AllowChangingTheSuiteEdition)
                {
                    if (IsUserInGroup(row.ActiveDirectoryUserGroupName))
                    {
                        permRow.AllowedToChangeSuiteEdition = true;
                        permRow.AcceptChanges();
                        return permRow.AllowedToChangeSuiteEdition;
                    }
                }
                permRow.AllowedToChangeSuiteEdition = false;
                permRow.AcceptChanges();
                return permRow.AllowedToChangeSuiteEdition;
            }
            else
            {
                return permRow.AllowedToChangeSuiteEdition;
            }
        }
        /// <summary>
        /// Is manual ribbon button visibility changing allowed
        /// </summary>
        /// <returns></returns>
        public bool AllowManualRibbonButtonVisibilityChanging()
        {
            // Reads the first global settings row, which LoadSuiteSettings adds with defaults
            // before any file line can change it.
            return GetSuiteFamilySettings().GlobalSetting[0].AllowManualRibbonButtonVisibilityChanging;
        }
        /// <summary>
        /// Is the Active Directory to be used for the ribbon button visibility
        /// </summary>
        /// <returns></returns>
        public bool UseActiveDirectoryForRibbonButtonVisiblity()
        {
            // Same global row as above; the value comes from the settings file line for this name,
            // or else from the default given to AddGlobalSettingRow.
            return GetSuiteFamilySettings().GlobalSetting[0].UseActiveDirectoryForRibbonButtonVisiblity;
        }
        /// <summary>
        /// Does the current user have access to a ribbon button
        /// </summary>
        /// <param name="buttonName"></param>
        /// <returns></returns>
        public bool CurrentUserIsAllowedToUseRibbonButton(string buttonName)
        {
            // The decision order is a stored allow, a stored deny, the groups listed for this
            // exact button, and finally the groups for unspecified buttons. Every fresh decision
            // is stored, so later calls for the same name return from the first two loops.
            SuiteFamilyUserSettingsDS.SuiteFamilyRow suiteFamily = GetSuiteFamilyUserSettings();

            //-------------------------------------------
            // Check buttons that we already have decided
            //-------------------------------------------

            foreach (SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserButtonsAllowedRow row in suiteFamily.GetSuiteFamilyCurrentUserButtonsAllowedRows())
            {
                // Names are compared with ==, so case must match exactly: "Line" and "line" are
                // separate entries.
                if (row.ButtonName == buttonName)
                {
                    return true;
                }
            }

            foreach (SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserButtonsDeniedRow row in suiteFamily.GetSuiteFamilyCurrentUserButtonsDeniedRows())
            {
                if (row.ButtonName == buttonName)
                {
                    return false;
                }
            }

            //-------------------------------------
            // Has this button been specified
            //-------------------------------------

            SuiteFamilySettingsDS suiteSettings = GetSuiteFamilySettings();

            // Stored decisions go into the DataSet that owns the suite row, which is the shared
            // UserSettings.
            SuiteFamilyUserSettingsDS parentDS = (SuiteFamilyUserSettingsDS)suiteFamily.Table.DataSet;

            foreach (SuiteFamilySettingsDS.RibbonButtonRow row in suiteSettings.RibbonButton)
            {
                // A button listed in the settings file is decided only by its own groups; if none
                // of them contains the user it is denied, even when the unspecified-button groups
                // would allow it.
                if (row.Name == buttonName)
                {
                    foreach (SuiteFamilySettingsDS.RibbonButtonActiveDirectoryGroupRow child in row.GetRibbonButtonActiveDirectoryGroupRows())
                    {
                        if (IsUserInGroup(child.ActiveDirectoryGroupName))
                        {
                            parentDS.SuiteFamilyCurrentUserButtonsAllowed.AddSuiteFamilyCurrentUserButtonsAllowedRow(suiteFamily, buttonName);
                            parentDS.SuiteFamilyCurrentUserButtonsAllowed.AcceptChanges();
                            return true;
                        }
                    }
                    parentDS.SuiteFamilyCurrentUserButtonsDenied.AddSuiteFamilyCurrentUserButtonsDeniedRow(suiteFamily, buttonName);
                    parentDS.SuiteFamilyCurrentUserButtonsDenied.AcceptChanges();
                    return false;
                }
            }

            ////-------------------------------------------------
            //// If the user has access to unspecified ribbon buttons
            ////-------------------------------------------------

            foreach (SuiteFamilySettingsDS.ShowUnspecifiedRibbonButtonsRow child in suiteSettings.ShowUnspecifiedRibbonButtons)
            {
                if (IsUserInGroup(child.ActiveDirectoryGroupName))
                {
                    parentDS.SuiteFamilyCurrentUserButtonsAllowed.AddSuiteFamilyCurrentUserButtonsAllowedRow(suiteFamily, buttonName);
                    parentDS.SuiteFamilyCurrentUserButtonsAllowed.AcceptChanges();
                    return true;
                }
            }

            // An empty unspecified-button list, or one with no group containing the user, denies
            // the button.
            parentDS.SuiteFamilyCurrentUserButtonsDenied.AddSuiteFamilyCurrentUserButtonsDeniedRow(suiteFamily, buttonName);
            parentDS.SuiteFamilyCurrentUserButtonsDenied.AcceptChanges();

            return false;
        }
        /// <summary>
        /// List the button names
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllButtonNames(string suiteFolder)
        {
            List<string> result = new List<string>();

            // There is no try/catch here, so any exception from loading Suite.pdd reaches the
            // caller.
            ProductDeploymentData pdd = ProductDeploymentData.LoadFromProductFolder("Suite.pdd", suiteFolder);

            foreach (ToolData TD in pdd.Tools)
            {
                // A tool with exactly one command is one button named after the tool; a tool with
                // none or several commands gives one button per command. For example, commands
                // "Drawing -Line" and "Drawing -Arc" yield "Line" and "Arc".
                if (TD.Commands.Count == 1)
                {
                    if (!result.Contains(TD.Name))
                    {
                        result.Add(TD.Name);
                    }
                }
                else
                {
                    foreach (CommandData CD in TD.Commands)
                    {
                        string buttonName = CD.Name.Replace("Drawing -", "").Replace("Charting -", "");
                        // Names already in the result are skipped, so each name appears once, in
                        // first-seen order.
                        if (!result.Contains(buttonName))
                        {
                            result.Add(buttonName);
                        }
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Get the names of the buttons that have Active Directory groups in the settings file
        /// </summary>
        /// <param name="suiteFolder"></param>
        /// <returns></returns>
        public List<string> GetActiveDirectoryControlledButtonNames(string suiteFolder)
        {
            List<string> result = new List<string>();

            // Getting the path may move or copy the settings file from the local folder and
            // rewrite it, as GetSuiteSettingsFilePathShortName does.
            string shortFilePath = GetSuiteSettingsFilePathShortName(suiteFolder);
            string[] lines = null;
            int startIndex = 0;
            int newLineIndex = -1;

            try
            {
                // A missing or unreadable file is caught below and gives an empty list.
                lines = File.ReadAllLines(shortFilePath);
    
                // Scans backwards for the last comment line that lacks the token. Only the lines
                // after it are examined. Line 0 is also a candidate.
                for (int i = lines.Length - 1; i >= 0; i--)
                {
                    if ((lines[i].StartsWith("#") && !lines[i].Contains(ActiveDirectoryToken)))
                    {
                        // Found the last instance
                        startIndex = i + 1;
                        break;
                    }
                }

                // If no such comment is found, startIndex stays 0 and every line is examined.
                for (int i = startIndex; i < lines.Length; i++)
                {
                    if ((!lines[i].StartsWith("#") && lines[i].Contains(ActiveDirectoryToken)))
                    {
                        newLineIndex = lines[i].IndexOf(ActiveDirectoryToken);
                        // A token at position 0 would give an empty name, so such lines are
                        // skipped; the name is the trimmed text before the first token.
                        if (newLineIndex > 0)
                        {
                            result.Add(lines[i].Substring(0, newLineIndex).Trim());
                        }
                    }
                }
            }
            catch
            {
                 
            }

            return result;
        }

        #region Private
        /// <summary>
        /// Get the path for the suite settings file in the common documents folder.
        /// A settings file found only in the local settings folder is moved there.
        /// </summary>
        /// <param name="suitePath">Suite folder</param>
        /// <returns>Full path</returns>
        private string GetSuiteSettingsFilePathShortName(string suitePath)
        {
            // SuiteName is filled lazily from the folder's Suite.pdd, so this method also works
            // before LoadSuiteSettings has set it.
            if (string.IsNullOrWhiteSpace(SuiteName))
            {
                if (string.IsNullOrWhiteSpace(suitePath))
                {
                    throw new Exception("Unable to initialize properly. Suite name and suite folder are required.");
                }
                SuiteName = GetSuiteName(suitePath);
            }

            // The older location: a LocalSettings folder under the shared application data folder.
            string defaultPath = Path.Combine(GetApplicationLocalSettingsSuiteFolderPath(), SuiteName + ".settings");

            string commonDocsPath = GetCommonDocumentsFolder();

            // The returned path is always inside the folder GetCommonDocumentsFolder gives,
            // whether or not the file exists yet.
            string result = Path.Combine(commonDocsPath, SuiteName + ".settings");

            // Migration happens only when the new file is missing and the old one exists; moving
            // is tried first, copying is the fallback, and failures of both are ignored.
            if (!File.Exists(result) && File.Exists(defaultPath))
            {
                try
                {
                    File.Move(defaultPath, result);
                }
                catch
                {
                    try
                    {
                        File.Copy(defaultPath, result);
                    }
                    catch
                    {
                    }
                }

                if (File.Exists(result))
                {
                    string settingsText = File.ReadAllText(result);
                    // After migration, each literal %AppData%\TELBEZOSoftware\RoamingSettings in
                    // the file is replaced with the real common-documents folder path, which is
                    // where the file now lives.
                    settingsText = settingsText.Replace(@"%AppData%\TELBEZOSoftware\RoamingSettings", commonDocsPath);
                    try
                    {
                        File.WriteAllText(result, settingsText);
                    }
                    catch
                    {
                        // continue to attempt to read this file to get settings regardless of inability to save a predeployed settings edit
                     }
                }
              
            }

            return result;
        }
        /// <summary>
        /// Initialize suite settings
        /// </summary>
        private void LoadSuiteSettings(string suitePath)
        {
            try
            {
                //-------------------------------
                // load the suite name and path
                //-------------------------------
                if (string.IsNullOrWhiteSpace(SuiteName))
                {
                    // SuiteName comes from Suite.pdd and is cached per folder in ProductNameCache.
                    SuiteName = GetSuiteName(suitePath);
                }

                //-------------------------------
                // Load the settings for a suite
                //-------------------------------

                SuiteFamilySettingsDS suiteSettings = GetSuiteFamilySettings();

                // Settings are cached statically by upper-cased suite name, so the file is read
                // only for the first instance per suite in the process, and later instances reuse
                // the result.
                if (suiteSettings != null)
                {
                    return;
                }

                suiteSettings = new SuiteFamilySettingsDS();
                // These are the defaults when no file line overrides them: one global row, and
                // each permission list holding the single group AllUsers.
                suiteSettings.GlobalSetting.AddGlobalSettingRow(true, false);

                suiteSettings.AllowBorrowingAFloatingLicense.AddAllowBorrowingAFloatingLicenseRow("AllUsers");
                suiteSettings.AllowChangingLicensingSettings.AddAllowChangingLicensingSettingsRow("AllUsers");
                suiteSettings.ShowUnspecifiedRibbonButtons.AddShowUnspecifiedRibbonButtonsRow("AllUsers");
                suiteSettings.AllowDownloadingLatestInstaller.AddAllowDownloadingLatestInstallerRow("AllUsers");
                suiteSettings.AllowBuyNow.AddAllowBuyNowRow("AllUsers");
                suiteSettings.AllowChangingTheSuiteEdition.AddAllowChangingTheSuiteEditionRow("AllUsers");
                suiteSettings.AcceptChanges();
                // The defaults are cached before the file is read, so if parsing fails part-way
                // the cache keeps the defaults plus the lines applied before the failure, because
                // the whole method swallows exceptions.
                SettingsCache.Add(SuiteName.ToUpperInvariant(), suiteSettings);

                //-------------------------------------
                // Try to load the settings if they exist
                //-------------------------------------

                string shortFilePath = GetSuiteSettingsFilePathShortName(suitePath);
                // With no file, the defaults stand.
                if (File.Exists(shortFilePath))
                {
                    //------------------------------
                    // Load the shared settings file
                    //------------------------------

                    string[] lines = File.ReadAllLines(shortFilePath);
                    ProductDeploymentData pdd = null;

                    pdd = ProductDeploymentData.LoadFromProductFolder("Suite.pdd", suitePath);

                    foreach (string currentLine in lines)
                    {
                        // Blank lines and lines starting with # are comments and are skipped.
                        if (string.IsNullOrEmpty(currentLine) ||
                            string.IsNullOrEmpty(currentLine.Trim()) ||
                            currentLine.StartsWith("#"))
                        {
                            continue;
                        }

                        string name;
                        string values;
                        // A line without the token yields an empty name and empty values.
                        GetButtonsWithActiveDirectorySettings(currentLine, out name, out values);

                        // The name is upper-cased before it is compared with the ButtonNames
                        // constants.
                        switch (name.ToUpperInvariant())
                        {
                            case ButtonNames.AllowChangingLicensingSettings:
                                // Each list line replaces the list instead of adding to it, so the
                                // AllUsers default is dropped, and if a name appears twice the
                                // last line wins. An empty value leaves the list empty, which
                                // denies that permission to everyone.
                                suiteSettings.AllowChangingLicensingSettings.Clear();
                                foreach (string groupName in ParseList(values))
                                {
                                    suiteSettings.AllowChangingLicensingSettings.AddAllowChangingLicensingSettingsRow(groupName);
                                }
                                break;
                            case ButtonNames.AllowBorrowingAFloatingLicense:
                                suiteSettings.AllowBorrowingAFloatingLicense.Clear();
                                foreach (string groupName in ParseList(values))
                                {
                                    suiteSettings.AllowBorrowingAFloatingLicense.AddAllowBorrowingAFloatingLicenseRow(groupName);
                                }
                                break;
                            case ButtonNames.AllowDownloadingLatestInstaller:
                                suiteSettings.AllowDownloadingLatestInstaller.Clear();
                                foreach (string groupName in ParseList(values))
                                {
                                    suiteSettings.AllowDownloadingLatestInstaller.AddAllowDownloadingLatestInstallerRow(groupName);
                                }
                                break;
                            case ButtonNames.AllowBuyNow:
                                suiteSettings.AllowBuyNow.Clear();
                                foreach (string groupName in ParseList(values))
                                {
                                    suiteSettings.AllowBuyNow.AddAllowBuyNowRow(groupName);
                                }
                                break;
                            case ButtonNames.AllowChangingTheSuiteEdition:
                                suiteSettings.AllowChangingTheSuiteEdition.Clear();
                                foreach (string groupName in ParseList(values))
                                {
                                    suiteSettings.AllowChangingTheSuiteEdition.AddAllowChangingTheSuiteEditionRow(groupName);
                                }
                                break;
                            case ButtonNames.AllowManualRibbonButtonVisibilityChanging:
                                // A boolean line sets the global flag through IsInputTrue;
                                // anything it doesn't recognise, including an empty value, gives
                                // false.
                                suiteSettings.GlobalSetting[0].AllowManualRibbonButtonVisibilityChanging = IsInputTrue(values);
                                break;
                            case ButtonNames.UseActiveDirectoryForRibbonButtonVisiblity:
                                suiteSettings.GlobalSetting[0].UseActiveDirectoryForRibbonButtonVisiblity = IsInputTrue(values);
                                break;
                            case ButtonNames.ShowUnspecifiedRibbonButtons:
                                suiteSettings.ShowUnspecifiedRibbonButtons.Clear();
                                foreach (string groupName in ParseList(values))
                                {
                                    suiteSettings.ShowUnspecifiedRibbonButtons.AddShowUnspecifiedRibbonButtonsRow(groupName);
                                }
                                break;
                            default:
                                // Any other name is treated as a button and matched
                                // case-insensitively against tool names for single-command tools,
                                // or against command names with the Drawing/Charting prefixes
                                // removed, as in GetAllButtonNames. The stored button name is the
                                // spelling from Suite.pdd, not the one in the file.
                                foreach (ToolData tool in pdd.Tools)
                                {
                                    if (tool.Commands.Count == 1)
                                    {
                                        if (tool.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            SuiteFamilySettingsDS.RibbonButtonRow buttonRow =
                                                suiteSettings.RibbonButton.AddRibbonButtonRow(tool.Name);
                                            foreach (string groupName in ParseList(values))
                                            {
                                                suiteSettings.RibbonButtonActiveDirectoryGroup.
                                                    AddRibbonButtonActiveDirectoryGroupRow(buttonRow, groupName);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        foreach (CommandData cmd in tool.Commands)
                                        {
                                            string buttonName = cmd.Name.Replace("Drawing -", "").Replace("Charting -", "");

                                            if (buttonName.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                SuiteFamilySettingsDS.RibbonButtonRow buttonRow =
                                                    suiteSettings.RibbonButton.AddRibbonButtonRow(buttonName);
                                                foreach (string groupName in ParseList(values))
                                                {
                                                    suiteSettings.RibbonButtonActiveDirectoryGroup.
                                                    AddRibbonButtonActiveDirectoryGroupRow(buttonRow, groupName);
                                                }
                                                // Stops at the first matching command in this tool;
                                                // the remaining tools are still checked.
                                                break;
                                            }
                                        }
                                    }
                                } 
                                break;
                        }
                    }

                    // Marks all rows loaded from the file as unchanged.
                    suiteSettings.AcceptChanges();
                }
            }
            catch
            {
            }
         }
        /// <summary>
        /// Get the Suite settings that are loaded from the settings file
        /// </summary>
        /// <returns></returns>
        private SuiteFamilySettingsDS GetSuiteFamilySettings()
        {
            // Keys are upper-cased suite names, so suites whose names differ only in case share
            // one settings set; null means nothing has been loaded for this suite.
            if (SettingsCache.ContainsKey(SuiteName.ToUpperInvariant()))
            {
                return SettingsCache[SuiteName.ToUpperInvariant()];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Get the user's permissions
        /// </summary>
        /// <returns></returns>
        private SuiteFamilyUserSettingsDS.SuiteFamilyRow GetSuiteFamilyUserSettings()
        {
            // Looks up the shared UserSettings row by the exact suite name and returns null until
            // the constructor has added one.
            return UserSettings.SuiteFamily.FindBySuiteFamilyName(SuiteName);
        }
        /// <summary>
        /// Get the Current User Permissions
        /// </summary>
        /// <returns></returns>
        private SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserPermissionRow GetCurrentUserRights()
        {
            SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserPermissionRow[] permRows = GetSuiteFamilyUserSettings().GetSuiteFamilyCurrentUserPermissionRows();
            // Only the first permission row is used; the constructor creates exactly one when it
            // creates the suite row.
            if (permRows.Length == 0)
            {
                throw new Exception(string.Format("There is not a current user rights record for suite {0}.\nPlease delete this suite user settings file and restart the application.", SuiteName));
            }
            return permRows[0];
        }
        /// <summary>
        /// Get the name of the suite
        /// </summary>
        /// <param name="suiteFolder"></param>
        /// <returns></returns>
        private string GetSuiteName(string suiteFolder)
        {
            // Names are cached by the exact folder string, so the same folder spelled differently
            // loads Suite.pdd again.
            if (ProductNameCache.ContainsKey(suiteFolder))
            {
                return ProductNameCache[suiteFolder];
            }

            string result = "Suite";

            // The Name of the loaded deployment data becomes the suite name; load errors aren't
            // caught here.
            result = ProductDeploymentData.LoadFromProductFolder("Suite.pdd", suiteFolder).Name;

            ProductNameCache.Add(suiteFolder, result);

            return result;
        }
        /// <summary>
        /// Get the name and values props from the text of the enumeration line
        /// </summary>
        /// <param name="textToParse"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private void GetButtonsWithActiveDirectorySettings(string textToParse, out string name, out string value)
        {
            name = string.Empty;
            value = string.Empty;

            // Blank lines, # comments and lines without the token leave both outputs empty.
            if (!string.IsNullOrEmpty(textToParse) && !string.IsNullOrEmpty(textToParse.Trim()) &&
                !textToParse.StartsWith("#") && textToParse.Contains(ActiveDirectoryToken))
            {
                int newLineIndex = textToParse.IndexOf(ActiveDirectoryToken);
                // Only the first occurrence of the token splits the line; the name is everything
                // before it, trimmed.
                name = textToParse.Substring(0, newLineIndex).Trim() ;
                // The value starts one character after the token's position and is trimmed, so any
                // later occurrences of the token stay in the value.
                value = textToParse.Substring(newLineIndex + 1).Trim();
            }
        }
        /// <summary>
        /// Split a comma separated list of strings
        /// </summary>
        /// <param name="valuesToParse"></param>
        /// <returns></returns>
        private List<string> ParseList(string valuesToParse)
        {
            List<string> result = new List<string>();

            // Null, empty or all-space input gives an empty list, which clears a permission list
            // entirely.
            if (string.IsNullOrEmpty(valuesToParse) || string.IsNullOrEmpty(valuesToParse.Trim()))
            {
                return result;
            }

            // Empty items are kept: "A,,B" gives "A", "" and "B", and the empty item is stored as
            // a group name like any other.
            string[] values = valuesToParse.Split(',');

            foreach (string eachValue in values)
            {
                result.Add(eachValue.Trim());
            }

            return result;
        }
        /// <summary>
        /// Parse a boolean value
        /// </summary>
        /// <param name="parameterValue"></param>
        /// <returns></returns>
        private bool IsInputTrue(string parameterValue)
        {
            bool X = false;
            // bool.TryParse accepts true or false in any case, ignoring surrounding spaces, so
            // "TRUE" gives true and "False" gives false.
            if (bool.TryParse(parameterValue, out X))
            {
                return X;
            }

            // Otherwise only 1, T and Y, in either case, count as true; for example "yes" or "0"
            // gives false.
            string value = parameterValue.ToUpperInvariant();
            if (value == "1" ||
                value == "T" ||
                value == "Y")
            {
                return true;
            }
            return false;
        }
        #endregion
    }//End class
}//End namespace
