/*
 * Holds the add-in's deployable settings as public properties that XmlSerializer writes to and
 * reads from an .ini file in the plugins folder, and converts them to and from XML strings. The
 * constructor fills every property with a default, and several defaults are paths under the
 * plugins folder whose directories are created on the spot. LoadFromIniFile returns defaults when
 * no file exists and otherwise deserializes the file, while SaveToIniFile writes the current
 * instance. XmlSerializer builds objects through the parameterless constructor, so any element
 * missing from a file or string keeps its default, and loading also creates those folders.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.IO;
using System.Xml.Serialization;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Util.ScheduledTaskTools;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Util.DebugTools;
using TELBEZO.Revit.UserControls;

namespace TELBEZO.RET.ModelCompare
{
    public partial class DeployableModelCompareSettings
    {
        /// <summary>
        /// Serialized like the other properties, so on load the file's value replaces the one the
        /// constructor set, recording the version the file was written with.
        /// </summary>
        public int SettingsVersion { get; set; }
        public string DefaultSnapshotFilterSettingsFile { get; set; }
        public bool CreateScheduledSnapshotLogFiles { get; set; }
        public bool AutoDeleteOldLogFiles { get; set; }
        public int AutoDeleteLogFilesOlderThanDays { get; set; }
        public string ScheduledSnapshotLogFilesFolder { get; set; }
        public string WorkToDoFolder { get; set; }
        public bool ShowTakeSnapshotToolbarButton { get; set; }
        public bool ShowEditFiltersLibraryToolbarButton { get; set; }
        public bool ShowEditScheduleConfigsToolbarButton { get; set; }
        public bool ShowSchedulerToolbarButton { get; set; }
        public bool FolderBrowserShowsSavedUNCPaths { get; set; }
        public string SnapshotFiltersLibraryFolder { get; set; }
        public string SchedulerConfigurationsLibraryFolder { get; set; }
        public string DateFormat { get; set; }
        public string DefaultFileNameComponentSeparatorCharacter { get; set; }
        public string FileNameIllegalCharacterReplacementCharacter { get; set; }
        public bool ShowSchedulerInstructions { get; set; }

        /// <summary>
        /// Private, so XmlSerializer neither writes nor reads it; each instance gets 1 from the
        /// constructor.
        /// </summary>
        int kCurrentSettingsVersion;

        /// <summary>
        /// Besides setting defaults, this creates up to four directories under the plugins folder,
        /// and it runs on every deserialization as well as on direct construction.
        /// </summary>
        public DeployableModelCompareSettings()
        {
            kCurrentSettingsVersion = 1;
            this.SettingsVersion = this.kCurrentSettingsVersion;


            this.DefaultSnapshotFilterSettingsFile = GetDefaultSnapshotFilterSettingsFile();

            this.CreateScheduledSnapshotLogFiles = true;
            this.AutoDeleteOldLogFiles = true;
            // Static initializers run before the first instance is built, so this is 14 days
            // unless a loaded file says otherwise.
            this.AutoDeleteLogFilesOlderThanDays = kAutoDeleteLogFilesOlderThanDays;
            this.ScheduledSnapshotLogFilesFolder = GetScheduledSnapshotLogFilesFolder();
            this.WorkToDoFolder = GetWorkToDoFolder();
            this.ShowTakeSnapshotToolbarButton = true;
            this.ShowEditFiltersLibraryToolbarButton = true;
            this.ShowEditScheduleConfigsToolbarButton = true;
            this.ShowSchedulerToolbarButton = true;
            this.FolderBrowserShowsSavedUNCPaths = true;
            this.SnapshotFiltersLibraryFolder = GetSnapshotFiltersLibraryFolder();
            this.SchedulerConfigurationsLibraryFolder = GetSchedulerConfigurationsLibraryFolder();
            this.DateFormat = DateFormats.GetDefaultDateFormat();
            this.DefaultFileNameComponentSeparatorCharacter = "~";
            this.FileNameIllegalCharacterReplacementCharacter = "";
            this.ShowSchedulerInstructions = true;
        }

        /// <summary>
        /// Loads the settings from the ini file and writes that loaded object back; it returns
        /// false only when the write throws, while an exception from loading reaches the caller.
        /// </summary>
        internal bool TrySaveToIniFile()
        {
            bool result = true;
            DeployableModelCompareSettings existingSettings = DeployableModelCompareSettings.LoadFromIniFile();
            try
            {
                existingSettings.SaveToIniFile();
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Reads the default filter file and writes it back to the same path.
        /// </summary>
        internal bool TrySaveDefaultGetProjectDataFilterSettings()
        {
            bool result = true;
            TELBEZO.Revit.DashboardDAL.GetProjectDataFilters filterSettings = null;
            try
            {
                filterSettings = TELBEZO.Revit.DashboardDAL.GetProjectDataFilters.Load(this.DefaultSnapshotFilterSettingsFile);
            }
            catch (Exception)
            {

            }

            // A failed load is swallowed and leaves filterSettings null, so nothing is written and
            // the method still returns true; false comes only from a save that throws.
            if (filterSettings != null)
            {
                try
                {
                    filterSettings.Save(this.DefaultSnapshotFilterSettingsFile);
                }
                catch (Exception)
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// StringWriter reports UTF-16 as its encoding, so the XML declaration in the returned
        /// string names utf-16.
        /// </summary>
        internal string GetAsXmlString()
        {
            System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(DeployableModelCompareSettings));

            using (StringWriter sw = new StringWriter())
            {
                xmlSerializer.Serialize(sw, this);
                return sw.ToString();
            }
        }

        /// <summary>
        /// Null, empty or whitespace input yields fresh defaults instead of an error; malformed XML
        /// makes Deserialize throw InvalidOperationException to the caller.
        /// </summary>
        internal static DeployableModelCompareSettings GetFromXmlString(string xmlString)
        {
            if (string.IsNullOrWhiteSpace(xmlString))
            {
                return new DeployableModelCompareSettings();
            }

            DeployableModelCompareSettings settings = null;

            System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(DeployableModelCompareSettings));

            using (StringReader sr = new StringReader(xmlString))
            {
                settings = (DeployableModelCompareSettings)xmlSerializer.Deserialize(sr);
            }

            return settings;
        }

        /// <summary>
        /// Copies through an XML round trip, so only public read/write properties carry over and
        /// the copy shares no object with the source; a null argument throws when GetAsXmlString is
        /// called on it.
        /// </summary>
        internal static DeployableModelCompareSettings DeepClone(DeployableModelCompareSettings localSettings)
        {
            return GetFromXmlString(localSettings.GetAsXmlString());
        }

        /// <summary>
        /// StreamWriter replaces any existing file at the path from GetIniFileName.
        /// </summary>
        internal void SaveToIniFile()
        {
            string iniFileName = GetIniFileName();

            XmlSerializer ser = new XmlSerializer(typeof(DeployableModelCompareSettings));
            TextWriter textWriter = new StreamWriter(iniFileName);

            ser.Serialize(textWriter, this);

            textWriter.Close();
        }

        internal static DeployableModelCompareSettings LoadFromIniFile()
        {
            string iniFileName = GetIniFileName();
            DeployableModelCompareSettings result = null;

            TextReader textReader;

            // With no file yet, defaults are returned and also written so the next load finds a
            // file; a failed write is ignored and the defaults are still returned.
            if (!File.Exists(iniFileName))
            {
                DeployableModelCompareSettings newSettings = new DeployableModelCompareSettings();
                try
                {
                    newSettings.SaveToIniFile();
                }
                catch (Exception)
                {
                }
                return newSettings;
            }

            XmlSerializer ser = new XmlSerializer(typeof(DeployableModelCompareSettings));
            // A corrupt or unreadable file throws to the caller; the reader is closed all the
            // same.
            using (textReader = new StreamReader(iniFileName))
            {
                result = (DeployableModelCompareSettings)ser.Deserialize(textReader);
            }

            return result;
        }

        /// <summary>
        /// Appends ".ini" to the add-in name, then removes every occurrence of Constants.Revit from
        /// that whole string before placing it in the plugins folder; load and save both call this,
        /// so they always target the same file.
        /// </summary>
        internal static string GetIniFileName()
        {
            string iniFileName = (Common.GetModelCompareRevitAddInName() + ".ini").Replace(Constants.Revit, "");
            return Path.Combine(Common.GetPluginsFolder(), iniFileName);
        }

        static int kAutoDeleteLogFilesOlderThanDays = 14;

        /// <summary>
        /// Returns the path even when creating the directory fails, so callers cannot assume the
        /// folder exists.
        /// </summary>
        static string GetScheduledSnapshotLogFilesFolder()
        {
            string result = Path.Combine(Common.GetPluginsFolder(), "ScheduledSnapshotLogFiles");

            if (!Directory.Exists(result))
            {
                try
                {
                    Directory.CreateDirectory(result);
                }
                catch (Exception)
                {

                }
            }
            return result;
        }

        /// <summary>
        /// Same pattern as the log folder: create if missing, ignore failure, return the path
        /// regardless.
        /// </summary>
        static string GetWorkToDoFolder()
        {
            string result = Path.Combine(Common.GetPluginsFolder(), "WorkToDoFolder");

            if (!Directory.Exists(result))
            {
                try
                {
                    Directory.CreateDirectory(result);
                }
                catch (Exception)
                {

                }
            }
            return result;
        }

        /// <summary>
        /// Same create-if-missing pattern; a creation failure is swallowed and the path is still
        /// returned.
        /// </summary>
        static string GetSnapshotFiltersLibraryFolder()
        {
            string result = Path.Combine(Common.GetPluginsFolder(), "SnapshotFiltersLibrary");

            if (!Directory.Exists(result))
            {
                try
                {
                    Directory.CreateDirectory(result);
                }
                catch (Exception)
                {

                }
            }
            return result;
        }

        /// <summary>
        /// Same create-if-missing pattern as the other library folder.
        /// </summary>
        static string GetSchedulerConfigurationsLibraryFolder()
        {
            string result = Path.Combine(Common.GetPluginsFolder(), "SchedulerConfigurationsLibrary");

            if (!Directory.Exists(result))
            {
                try
                {
                    Directory.CreateDirectory(result);
                }
                catch (Exception)
                {

                }
            }
            return result;
        }

       

        /// <summary>
        /// Only builds the path; unlike the folder helpers it checks and creates nothing, so the
        /// file may not exist.
        /// </summary>
        static string GetDefaultSnapshotFilterSettingsFile()
        {
            return Path.Combine(Common.GetPluginsFolder(), "CompleteProjectSnap.rsf");
        }

       
    }
}
