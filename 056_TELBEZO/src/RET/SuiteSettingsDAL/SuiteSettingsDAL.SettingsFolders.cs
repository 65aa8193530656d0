using System;
using System.Collections.Generic;
using System.IO;
using System.DirectoryServices.AccountManagement;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Xml.Serialization;
using TELBEZO.Products.Data;
using TELBEZO.Util.EncryptionTools;


namespace TELBEZO.RET.SuiteSettingsDAL
{
    public partial class SuiteSettingsDAL
    {
        /// <summary>
        /// Gets the Suite Folder Path for the local settings files.
        /// This ensures that the local folder is created if it does not
        /// exist. This is last resort code for the default flows. If
        /// the local folder can't be created then use the user's temp
        /// folder. That is better than crashing the application.
        /// 
        /// This folder should be used only for local (not roaming) data
        /// that is shared by all users.
        /// </summary>
        /// <returns>Full folder path</returns>
        internal static string GetApplicationLocalSettingsSuiteFolderPath()
        {
            // Folder under CommonApplicationData for machine-wide local settings; if it cannot be
            // created, the temp folder is used instead.
            string result = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELBEZOSoftware"), "LocalSettings");
            if (!Directory.Exists(result))
            {
                try
                {
                    Directory.CreateDirectory(result);
                }
                catch
                {
                    // Last resort
                    result = Path.GetTempPath();
                }
            }
            return result;
        }
        /// <summary>
        /// Gets the Suite Folder Path for the settings files under the common documents parent folder.
        /// This ensures that the folder is created if it does not
        /// exist. This is last resort code for the default flows. If
        /// the folder can't be created then use the user's temp
        /// folder. That is better than crashing the application.
        /// 
        /// This folder holds data that is shared by all users.
        /// </summary>
        /// <returns>Full folder path</returns>
        internal static string GetCommonDocumentsFolder()
        {
            string result = string.Empty;
            // Uses the parent of CommonDocuments, so the folder sits next to the common Documents
            // folder, not inside it. Where the machine gives no common documents folder, the shared
            // application data folder is used.
            string commonDocumentsFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            result = Path.Combine(Path.Combine(commonDocumentsFolder.Length > 0 ? Path.GetDirectoryName(commonDocumentsFolder) : Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELBEZOSoftware"), "RoamingSettings");
            if (!Directory.Exists(result))
            {
                try
                {
                    Directory.CreateDirectory(result);
                }
                catch
                {
                    // Last resort
                    result = Path.GetTempPath();
                }
            }
            return result;
        }
        /// <summary>
        /// Get the settings folder for an application that has shared settings
        /// </summary>
        /// <param name="applicationDisplayName"></param>
        /// <param name="legacyApplicationSettingsFolderOverride"></param>
        /// <returns></returns>
        public static string GetApplicationSettingsFolder(string applicationDisplayName, string legacyApplicationSettingsFolderOverride = "")
        {
            string result = string.Empty;
            result = Path.Combine(Path.Combine(Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)), "TELBEZOSoftware"), applicationDisplayName);
            if (!Directory.Exists(result))
            {
                // The old location is under CommonApplicationData unless an override is given. It
                // is moved, or copied if the move fails, only when the new folder is missing.
                string oldFolder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELBEZOSoftware"), applicationDisplayName);

                if (!string.IsNullOrWhiteSpace(legacyApplicationSettingsFolderOverride))
                {
                    oldFolder = legacyApplicationSettingsFolderOverride;
                }

                if (Directory.Exists(oldFolder))
                {
                    try
                    {
                        Directory.Move(oldFolder, result);
                    }
                    catch
                    {
                        try
                        {
                            CopyDirectory(oldFolder, result, true);
                        }
                        catch
                        {
                        }
                    }
                }

                // If the migration did not produce the folder, it is created empty. If even that
                // fails, the temp folder is returned.
                if (!Directory.Exists(result))
                {
                    try
                    {
                        Directory.CreateDirectory(result);
                    }
                    catch
                    {
                        // Last resort
                        result = Path.GetTempPath();
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Get the user settings folder for an application
        /// </summary>
        /// <param name="applicationDisplayName"></param>
        /// <returns></returns>
        public static string GetUserSettingsFolder(string applicationDisplayName, string legacyUserSettingsFolderOverride = "")
        {
            string result = string.Empty;
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            result = Path.Combine(Path.Combine(appData, "TELBEZOSoftware"), applicationDisplayName);
            if (!Directory.Exists(result))
            {
                // This is the same path as result, and this block runs only when result does not
                // exist. So the migration can only happen when an override is given.
                string oldFolder = Path.Combine(Path.Combine(appData, "TELBEZOSoftware"), applicationDisplayName);

                if (!string.IsNullOrWhiteSpace(legacyUserSettingsFolderOverride))
                {
                    oldFolder = legacyUserSettingsFolderOverride;
                }

                if (Directory.Exists(oldFolder))
                {
                    try
                    {
                        Directory.Move(oldFolder, result);
                    }
                    catch
                    {
                        try
                        {
                            CopyDirectory(oldFolder, result, true);
                        }
                        catch
                        {
                        }
                    }
                }

                if (!Directory.Exists(result))
                {
                    try
                    {
                        Directory.CreateDirectory(result);
                    }
                    catch
                    {
                        // Last resort
                        result = Path.GetTempPath();
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Get the settings file path name for an application that has shared settings
        /// </summary>
        /// <param name="applicationDisplayName"></param>
        /// <param name="settingsShortFileName"></param>
        /// <returns></returns>
        public static string GetApplicationSettingsFileName(string applicationDisplayName, string settingsShortFileName)
        {
            return Path.Combine(GetApplicationSettingsFolder(applicationDisplayName), settingsShortFileName);
        }
        /// <summary>
        /// Get the user settings file path name for an application
        /// </summary>
        /// <param name="applicationDisplayName"></param>
        /// <returns></returns>
        public static string GetUserSettingsFileName(string applicationDisplayName)
        {
            // The user settings file is named after the application, with an .xml extension.
            return Path.Combine(GetUserSettingsFolder(applicationDisplayName), applicationDisplayName + ".xml");
        }
        /// <summary>
        /// Copy the files of a folder, and optionally its sub folders, to another folder
        /// </summary>
        /// <param name="sourceFolder"></param>
        /// <param name="destinationFolder"></param>
        /// <param name="copySubFolders"></param>
        private static void CopyDirectory(string sourceFolder, string destinationFolder, bool copySubFolders)
        {
            try
            {
                DirectoryInfo source = new DirectoryInfo(sourceFolder);
                if (!source.Exists)
                {
                    throw new DirectoryNotFoundException("Source folder not found: " + source.FullName);
                }

                DirectoryInfo[] subFolders = source.GetDirectories();
                Directory.CreateDirectory(destinationFolder);

                foreach (FileInfo file in source.GetFiles())
                {
                    string targetFilePath = Path.Combine(destinationFolder, file.Name);
                    // CopyTo does not overwrite existing files. The first clash ends the copy, and
                    // the error is swallowed, leaving a partial copy.
                    file.CopyTo(targetFilePath);
                }

                if (copySubFolders)
                {
                    foreach (DirectoryInfo subFolder in subFolders)
                    {
                        string targetFolderPath = Path.Combine(destinationFolder, subFolder.Name);
                        CopyDirectory(subFolder.FullName, targetFolderPath, true);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }//End class
}//End namespace
