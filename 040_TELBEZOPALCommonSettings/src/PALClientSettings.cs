using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.PAL.CommonSettings
{
    /// <summary>
    /// PalClientSettings
    /// </summary>
    public class PALClientSettings
    {
        /// <summary>
        /// Public read/write properties are what XmlSerializer writes and reads; renaming one
        /// changes the XML element name and older files stop filling it.
        /// </summary>
        public string QueuePath { get; set; }
        public string LoggingPath { get; set; }
        public string HostName { get; set; }
        public string LocalServiceVer { get; set; }
        public string CloudServiceURL { get; set; }
        public int DeleteLogFilesOlderThanDays { get; set; }
        public string PostMode { get; set; }
        public bool LogWarningsForPre2018 { get; set; }
        public int SettingsVersion { get; set; }

        /// <summary>
        /// Set once in the constructor and has no setter, so XmlSerializer neither saves nor
        /// restores it.
        /// </summary>
        private readonly string settingsFilePath;
        public string SettingsFilePath
        {
            get { return settingsFilePath; }
        }

        public bool SettingsFileExists
        {
            get { return File.Exists(this.SettingsFullFileName); }
        }

        public string SettingsFullFileName
        {
            get
            {
                return SettingsFilePath + "\\PALClientSettings.xml";
            }
        }
        /// <summary>
        /// XmlSerializer calls this parameterless constructor during load too, so every default
        /// here also applies to elements missing from the file.
        /// </summary>
        public PALClientSettings()
        {
            settingsFilePath = Common.GetSettingsFolder();

            this.SettingsVersion = 1;

            // The value of this.QueuePath is defined as a function as it is called somewhere else. Don't replace with a value like above.
            this.QueuePath = this.GetDefaultQueueFolder();
            this.LoggingPath = this.GetDefaultLogFolder();
            this.DeleteLogFilesOlderThanDays = this.GetDefaultDeleteLogFilesOlderThanDays();
            this.LogWarningsForPre2018 = false;
            this.LocalServiceVer = "v2018.5";
            this.CloudServiceURL = "/api/v3/creator/submitjob";
            this.PostMode = PostModeEnum.Local.ToString();
        }

        /// <summary>
        /// Read-only property without a setter, so it is never written to the XML file.
        /// </summary>
        public string BehindFirewallCompanyId
        {
            get { return @"8CD56F4D-7691-4CF5-82BB-153E08CF7212"; }
        }

        /// The name of the Folder which holds the queue of files that are pending to be sent to the TML service
        public string CloudQueueFolder
        {
            get { return SettingsConstants.SecondSettingValue; }
        }

        /// <summary>
        /// Name of the current log file.
        /// </summary>
        public string LogFile
        {
            get
            {
                // The name of the log file is stored like so LoggingPath.\filelog_2014-02-03.txt where 2014-02-03 is the
                // current date.

                string currentLoggingSuffix = DateTime.Now.ToString("yyyy-MM-dd");
                // For a LoggingPath of C:\Logs on 2014-02-03 this gives
                // C:\Logs\filelog_2014-02-03.txt; the name changes at local midnight.
                return string.Format("{0}\\filelog_{1}{2}", this.LoggingPath, currentLoggingSuffix, ".txt");
            }
        }

        /// <summary>
        /// Save settings to XML.
        /// </summary>
        /// <returns>Returns true when succesfull</returns>
        public bool SaveSettings()
        {
            // Every failure, including serializer construction or an unwritable file, is caught
            // and false is returned, so callers can tell a save failed.
            StreamWriter sw = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(PALClientSettings));
                sw = new StreamWriter(this.SettingsFullFileName, false);
                serializer.Serialize(sw, this);
                // After writing, QueuePath is reset to the default queue folder, so any custom
                // value only lives in the file and in memory until the next save.
                this.QueuePath = this.GetDefaultQueueFolder();
            }
            catch
            {
                return false;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Load settings from XML
        /// </summary>
        /// <returns>Returns true when successfull</returns>
        public bool LoadAppSettings()
        {
            XmlSerializer serializer = null;
            FileStream fs = null;

            // A missing file returns false without touching the current values, leaving the
            // constructor defaults in place.
            bool newMode = !File.Exists(this.SettingsFullFileName);
            if (newMode == true)
            {
                // No settings, need to return false.
                return false;
            }
            try
            {
                serializer = new XmlSerializer(typeof(PALClientSettings));
                FileInfo fi;
                fi = new FileInfo(this.SettingsFullFileName);
                if (fi.Exists == true)
                {
                    fs = fi.OpenRead();
                    // Only selected fields are copied from the loaded instance; any property not
                    // listed keeps its constructor default.
                    PALClientSettings cs = (PALClientSettings)serializer.Deserialize(fs);
                    this.HostName = cs.HostName;
                    this.LoggingPath = cs.LoggingPath;
                    // The saved QueuePath is ignored and the default folder is used on every load.
                    this.QueuePath = this.GetDefaultQueueFolder();
                    this.DeleteLogFilesOlderThanDays = cs.DeleteLogFilesOlderThanDays;
                    this.LogWarningsForPre2018 = cs.LogWarningsForPre2018;
                    // TML Service Settings 
                    this.CloudServiceURL = "/api/v3/creator/submitjob";

                    // Null only happens when the element is absent from the file, for example in a
                    // file written before this field existed.
                    this.LocalServiceVer = cs.LocalServiceVer == null ? "v2018.5" : cs.LocalServiceVer;
                    this.PostMode = cs.PostMode == null ? "Local" : cs.PostMode;

                    // Folder creation failures are ignored, so LoggingPath may still not exist
                    // after loading.
                    if (Directory.Exists(this.LoggingPath) == false)
                    {
                        // Create log folder
                        try
                        {
                            Directory.CreateDirectory(this.LoggingPath);
                        }

                        catch
                        {
                        }
                    }

                    if (Directory.Exists(this.QueuePath) == false)
                    {
                        // Create queue folder
                        try
                        {
                            Directory.CreateDirectory(this.QueuePath);
                        }
                        catch
                        {
                        }
                    }

                    // Files with a version of zero or below, including ones with no version
                    // element, are raised to version 1.
                    if (cs.SettingsVersion < 1)  // Update to version 1 because of when version was cut off
                    {
                        this.SettingsVersion = 1;
                    }
                    else
                    {
                        this.SettingsVersion = cs.SettingsVersion;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
            
            // Result depends only on HostName; a load that threw partway can still return true
            // because HostName keeps its constructor value or a value read before the failure.
            if (this.HostName == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Get the user actual folder
        /// </summary>
        /// <param name="origPath">Original Folder</param>
        /// <returns>Actual Folder Path</returns>
        public string GetActualFolder(string origPath)
        {
            // Upper-casing makes placeholder matching case-insensitive, but the returned path is
            // upper-cased too, including the part outside the placeholder.
            origPath = origPath.ToUpper();
            string userFolder = string.Empty;
            string searchFor;
            // LOCALAPPDATA is tested before APPDATA so it is found first, and only one kind of
            // placeholder is replaced per call.
            if (origPath.Contains(@"%LOCALAPPDATA%") == true)
            {
                searchFor = @"%LOCALAPPDATA%";
                userFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            }
            else
            {
                if (origPath.Contains(@"%APPDATA%") == true)
                {
                    searchFor = @"%APPDATA%";
                    userFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                }
                else
                {
                    if (origPath.Contains(@"%PROGRAMDATA%") == true)
                    {
                        searchFor = @"%PROGRAMDATA%";
                        userFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    }
                    else
                    {
                        searchFor = "";
                    }
                }
            }

            string newPath;
            if (searchFor == "")
            {
                newPath = origPath;
            }
            else
            {
                // Example: %APPDATA%\X becomes the roaming application data folder followed by \X.
                newPath = origPath.Replace(searchFor, userFolder);
            }
            return newPath;
        }

        /// <summary>
        /// Returns the default Queue Folder
        /// </summary>
        public string GetDefaultQueueFolder()
        {
            // The folder is created here as a side effect, so merely reading the default can
            // create it on disk; creation errors are ignored.
            string defaultQueueFolder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Torlalor\PAL\Queue");
            if (Directory.Exists(defaultQueueFolder) == false)
            {
                // Create queue folder
                try
                {
                    Directory.CreateDirectory(defaultQueueFolder);
                }
                catch
                {
                }
            }
            return defaultQueueFolder;
        }

        /// <summary>
        /// Returns the default Log Folder
        /// </summary>
        public string GetDefaultLogFolder()
        {
            return Path.Combine(Common.GetSettingsFolder(), @"Logs");
        }

        /// <summary>
        /// Returns the default Post Mode : Local or Cloud
        /// </summary>
        public string GetDefaultPostMode()
        {
            return "Local";
        }

        /// <summary>
        /// Returns the default Tool Root Folder
        /// </summary>
        public string GetDefaultRootFolder()
        {
            return @"D:\PAL\Tools";
        }

        /// <summary>
        /// Get Default Delete Log Files Older Than Days
        /// </summary>
        public int GetDefaultDeleteLogFilesOlderThanDays()
        {
            return 14;
        }
    }
}
