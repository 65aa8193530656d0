using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.ViewCreator;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// This class is used to handle settings file management.
    /// </summary>
    internal static class SettingsFunctions
    {
        /// <summary>
        /// This is a function used to get the save path for the settings data for this RUM.
        /// </summary>
        /// <returns>Save Path</returns>
        private static string SaveSettingsFilePath()
        {
            // The file sits in CommonApplicationData, so all users of the machine share the same
            // settings file.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                            @"TELBEZO\RUM\Revit_ViewCreator2019",
                                            @"ViewSetSettings.xml");
        } //End SettingsFilePath

        /// <summary>
        /// This is a function to determine if the settings file is marked read only.
        /// </summary>
        /// <returns>True - file is read only</returns>
        internal static bool IsSettingsFileReadOnly()
        {
            string settingsFilePath = SaveSettingsFilePath();
            // This check throws when the file is missing rather than returning false, so callers
            // must confirm the file exists first.
            if (File.Exists(settingsFilePath) == false)
            { //Thro an exception if the file does not exist
                throw new System.IO.FileNotFoundException(
                                    string.Format(Common_Revit.lnSettingsSave_MissingFileToCheckException, settingsFilePath)); }
            FileInfo fileInfo = new FileInfo(settingsFilePath);
            return fileInfo.IsReadOnly;
        } //End IsSettingsFileReadOnly

        /// <summary>
        /// This is a function to validate the settings file and create a new one if it is missing.
        /// </summary>
        internal static void ValidateSettingsFile()
        {
            //if file exists and is read only, do nothing. - quit method
            if (File.Exists(SaveSettingsFilePath()) == false || IsSettingsFileReadOnly() == false)
            {
                // The folder must exist before writing. A missing file gets created, and a
                // writable file gets overwritten with the in-memory table. A read-only existing
                // file is left alone.
                CreateDirectoryPath();
                //will create or overwrite the file here
                try
                {
                    Common.ViewCreatorDS.ViewCreatorSettings.WriteXml(SaveSettingsFilePath());
                }
                catch (Exception e)
                {
                    string message = string.Format(Common_Revit.lnNoStorageAccess_ExceptionMessage_ViewSetSettings,
                               new string[] { Common.CompareVersion(), SaveSettingsFilePath(), Environment.NewLine, e.Message });
                    throw new Exception(message);
                }
            } //End if
        } //End method ValidateSettingsFile

        /// <summary>
        /// This methods is used to clear out the existing settings in files.
        /// </summary>
        internal static void ResetSettingsFile()
        {
            //is the file missing or writable?
            if (File.Exists(SaveSettingsFilePath()) == false || IsSettingsFileReadOnly() == false)
            {
                //clear out
                Common.ViewCreatorDS.ViewCreatorSettings.Clear(); //clear settings
                //get settings
                ViewCreatorDS.ViewCreatorSettingsRow settingRow = CreateDefaultSettingsRow();
                //clear memeory
                settingRow.SetPrefixNull();
                // Both Prefix and Suffix are stored as null rather than empty. The table is
                // committed and then written to disk by ValidateSettingsFile.
                settingRow.SetSuffixNull();
                //save
                Common.ViewCreatorDS.ViewCreatorSettings.AcceptChanges();
                //validate xml
                ValidateSettingsFile();
            }
        } //End Method 

        /// <summary>
        /// This is a function to read the settings row from the settings file.
        /// </summary>
        /// <returns>Settings Row</returns>
        internal static ViewCreatorDS.ViewCreatorSettingsRow ReadSettingsFileRow()
        {
            // A missing file throws here. Nothing after this line runs without the file.
            if (File.Exists(SaveSettingsFilePath()) == false)
            { //ignore
                throw new System.IO.FileNotFoundException(
                                    string.Format(Common_Revit.lnSettingsReadMissingFile_Error, 
                                                SaveSettingsFilePath())); }

            ViewCreatorDS.ViewCreatorSettingsRow tempReturn = null;
            //if the file exists - read the setting table from the file
            if (File.Exists(SaveSettingsFilePath()) == true)
            {
                //clear settings memory
                Common.ViewCreatorDS.ViewCreatorSettings.Clear();

                //Read memSettings from disk
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // DTDs are prohibited and external resolution is disabled, so the shared file
                // can't pull in outside content while it is read.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(SaveSettingsFilePath(), readerSettings))
                {
                    // The table was cleared just before this read, so only rows from the file
                    // remain. The first row is taken as the settings, or null if the file holds no
                    // rows.
                    Common.ViewCreatorDS.ViewCreatorSettings.ReadXml(reader);
                }

                //grab first row as it is the only row we have
                tempReturn = Common.ViewCreatorDS.ViewCreatorSettings.FirstOrDefault();
            }//end if

            return tempReturn;
        } //End Method ReadSettingsFile

        /// <summary>
        /// This is a function to load the current settings row, creating a default one if there is none.
        /// </summary>
        /// <returns>Current or Default ViewCreatorSettingsRow</returns>
        internal static ViewCreatorDS.ViewCreatorSettingsRow LoadCurrentSettingsFile()
        {
            // Uses whatever is already in memory. If the table is empty, a default row is added to
            // it rather than read from disk.
            ViewCreatorDS.ViewCreatorSettingsRow settingRow = Common.ViewCreatorDS.ViewCreatorSettings.FirstOrDefault();

            if (settingRow == null)
            {
                settingRow = CreateDefaultSettingsRow();
            } //end if row valid

            return settingRow;
        } //End Method LoadCurrentSettingsFile

        #region Create Settings File
        /// <summary>
        /// This is a function to create folder before saving
        /// </summary>
        /// <returns>Settings Folder Path</returns>
        private static string CreateDirectoryPath()
        {
            string path = SaveSettingsFilePath();
            string folderPath = Path.GetDirectoryName(path);

            //is the directory null or empty
            if (string.IsNullOrWhiteSpace(folderPath) == false && Directory.Exists(folderPath) == false)
            {
                try
                {
                    Directory.CreateDirectory(folderPath);
                }
                catch (Exception e)
                {
                    string message =  string.Format(Common_Revit.lnNoStorageAccess_ExceptionMessage_CreateDirectory,
                        new string[] { Common.CompareVersion(),  
                                        folderPath, Environment.NewLine, e.Message }); 
                    throw new Exception(message);
                }
            }
            return folderPath;
        } //End Method CreateDirectoryPath

        /// <summary>
        /// Creates the Settings Row and adds it to the table.
        /// </summary>
        /// <returns>ViewCreatorSettingsRow to Populate</returns>
        private static ViewCreatorDS.ViewCreatorSettingsRow CreateDefaultSettingsRow()
        {
            // Adds the row straight to the shared table, so each call adds one more row. Callers
            // rely on a single row, picked up by FirstOrDefault.
            return Common.ViewCreatorDS.ViewCreatorSettings.AddViewCreatorSettingsRow(string.Empty, 0,
                                                    1, 2, string.Empty, "Scope Box 01", false);
        } //End Method CreateDefaultSettingsRow
        #endregion Create Settings File
    } //End of Class SettingsFunctions Delegate
}//End of Namespace TELBEZO.RET.ViewCreator
