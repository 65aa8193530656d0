/*
 * Keeps the client's settings and saves them to pal.config in the application settings folder as
 * XML, using XmlSerializer on the class itself. The constructor fills in defaults, LoadAppSettings
 * copies values from the file over them, and SaveSettings writes the current object back.
 * QueuePath is reset to the local queue folder on save and on a successful load, so the queue path
 * in the file is never used. LoadAppSettings uses HostName, which has no default, to tell the
 * caller whether the file was read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Security.Cryptography;
using TELBEZO.Util.LoggingTools;
using System.Threading;
using TELBEZO.PAL.Models;

namespace TELBEZO.PAL.Utils
{
    public class PALClientSettings
    {
        #region Data members

        string _queuePath;
        string _loggingPath;
        string _hostName;
        string _settingsFilePath;
        string _localServiceVer = string.Empty;
        string _cloudServiceURL = string.Empty;
        int _deleteLogFilesOlderThanDays;
        string _postMode = string.Empty;
        bool _logWarningsForPre2018 = false;
        int _settingsVersion = 0;
        #endregion

        #region Constructor

        public PALClientSettings()
        {
            // Set first, because SettingsFullFileName and every file operation build on this
            // folder.
            _settingsFilePath = GetApplicationSettingsFolder();

            // A loaded file with a version below 1 is also raised to 1, so 1 is the lowest version
            // this object holds.
            SettingsVersion = 1;
            
            // GetDefaultQueueFolder also creates the folder, so building an instance can touch the
            // disk.
            QueuePath = GetDefaultQueueFolder();
            LoggingPath = GetDefaultLogFolder();
            DeleteLogFilesOlderThanDays = GetDefaultDeleteLogFilesOlderThanDays();
            LogWarningsForPre2018 = false;
            LocalServiceVer = "";
            CloudServiceURL = "";
            // A loaded file with a null PostMode gets GetDefaultPostMode instead, which returns an
            // empty string, not this constant.
            PostMode = Constants.POST_MODE_DEFAULT;
        }

        #endregion

        #region Public Properties
  
        public string QueuePath
        {
            get { return _queuePath; }
            set
            {
                _queuePath = value;
            }
        }
        public string LoggingPath
        {
            get { return _loggingPath; }
            set { _loggingPath = value; }
        }
        public string HostName
        {
            get { return _hostName; }
            set
            {
                _hostName = value;
            }
        }
        public string LocalServiceVer
        {
            get { return _localServiceVer; }
            set { _localServiceVer = value; }
        }
        public string CloudServiceURL
        {
            get { return _cloudServiceURL; }
            set { _cloudServiceURL = value; }
        }
        public int DeleteLogFilesOlderThanDays
        {
            get { return _deleteLogFilesOlderThanDays; }
            set { _deleteLogFilesOlderThanDays = value; }
        }
        public string PostMode
        {
            get { return _postMode; }
            set { _postMode = value; }
        }
        public bool LogWarningsForPre2018
        {
            get { return _logWarningsForPre2018; }
            set { _logWarningsForPre2018 = value; }
        }
        public int SettingsVersion
        {
            get { return _settingsVersion; }
            set { _settingsVersion = value; }
        }

        /// <summary>
        /// XmlSerializer writes only public properties that have both a getter and a setter, so
        /// get-only properties such as this one are not stored in the file.
        /// </summary>
        public string SettingsFilePath
        {
            get { return _settingsFilePath; }
        }
        /// <summary>
        /// Checks the disk on every call, so the result follows any file created or deleted since
        /// this object was built.
        /// </summary>
        public bool SettingsFileExists
        {
            get
            {
                return File.Exists(this.SettingsFullFileName);
            }
        }

        #region client settings
        public string CloudServiceDomain
        {
            get { return "cloud.example";  }
        }

        /// <summary>
        /// Built by joining strings with a backslash, so the folder value should not end with a
        /// separator.
        /// </summary>
        public string SettingsFullFileName
        {
            get { return _settingsFilePath + @"\pal.config";  }
        }
        #endregion

        public string BehindFirewallCompanyId
        {
            get { return TELBEZO.PAL.Utils.Common.BehindFirewallCompanyId; }
        }
        public string CloudQueueFolder
        {
            get { return @"F:\Halo\PAL\queue\"; }
        }
        public string LogFile
        {
            get
            {
                // The name changes with the local date, so each day's messages go to a separate
                // file, for example "<LoggingPath>\MM_dd_yyyy_pal_service_messages.txt".
                string currentDate = System.DateTime.Now.ToString("MM_dd_yyyy");
                return string.Format(@"{0}\{1}_pal_service_messages.txt", LoggingPath, currentDate);
            }
        }
        #endregion

        #region Public Methods

        public bool SaveSettings()
        {
            StreamWriter writer = null;
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(PALClientSettings));
                // The false argument makes the writer replace any existing file instead of
                // appending to it.
                writer = new StreamWriter(this.SettingsFullFileName, false);

                ser.Serialize(writer, this);
                // Runs after Serialize, so the file keeps the QueuePath from before this reset.
                QueuePath = GetDefaultQueueFolder();
            }
            catch
            {
                // Any error while creating or writing the file returns false; the finally block
                // still closes the writer.
                return false;
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }

            return true;
        }
        public bool LoadAppSettings()
        {
            XmlSerializer serializer = null;
            FileStream fs = null;

            // If it doesn't exist, there's a chance we are doing an upgrade from 2017 and data is in the
            // old application data folder, so we will attempt to move that file to the new location, and then use it.
            if (!File.Exists(this.SettingsFullFileName))
            {
                // Copies pal.config from this folder, waits one second, and deletes the source
                // only if the target exists. This step is outside the try block, so an IO error
                // from Copy or Delete reaches the caller.
                string oldAppData = GetApplicationSettingsFolder();
                oldAppData += @"\pal.config";
                if (File.Exists(oldAppData))
                {
                    File.Copy(oldAppData, this.SettingsFullFileName);
                    Thread.Sleep(1000);
                    if (File.Exists(this.SettingsFullFileName))
                    {
                        File.Delete(oldAppData);
                    }
                }
            }

            // An exception here stops the copying partway, so fields set before the failure keep
            // their new values. The method then returns false only if HostName is still null.
            try
            {
                // The root folder should have already been created by the installer.

                serializer = new XmlSerializer(typeof(PALClientSettings));

                FileInfo fileInfo = new FileInfo(this.SettingsFullFileName);
                if (fileInfo.Exists)
                {
                    // Open the file and deserialize
                    fs = fileInfo.OpenRead();
                    // XmlSerializer builds temp with the parameterless constructor, so settings
                    // missing from the XML keep the constructor's defaults in temp.
                    PALClientSettings temp = (PALClientSettings)serializer.Deserialize(fs);

                    // HostName has no default, so it stays null unless the file supplies it. That
                    // null is what makes the method return false.
                    this.HostName = temp.HostName;
                    this.LoggingPath = temp.LoggingPath;
                    // The queue path stored in the file is ignored in favor of the fixed local
                    // folder.
                    this.QueuePath = GetDefaultQueueFolder();
                    this.DeleteLogFilesOlderThanDays = temp.DeleteLogFilesOlderThanDays;
                    this.LogWarningsForPre2018 = temp.LogWarningsForPre2018;
                    this.CloudServiceURL = (temp.CloudServiceURL == null) ? "" : temp.CloudServiceURL;
                    this.LocalServiceVer = (temp.LocalServiceVer == null) ? "" : temp.LocalServiceVer;
                    this.PostMode = (temp.PostMode == null) ? this.GetDefaultPostMode() : temp.PostMode;

                    // A failure to create the log folder is ignored, and the path is kept as
                    // loaded.
                    if (!Directory.Exists(this.LoggingPath))
                    {
                        try
                        {
                            Directory.CreateDirectory(this.LoggingPath);
                        }
                        catch
                        {
                        }
                    }

                    if (!Directory.Exists(this.QueuePath))
                    {
                        try
                        {
                            Directory.CreateDirectory(this.QueuePath);
                        }
                        catch
                        {
                        }
                    }

                    // Values below 1 become 1, for example 0 becomes 1, while 3 stays 3.
                    if (temp.SettingsVersion < 1)
                    {
                        this.SettingsVersion = 1;
                    }
                    else
                    {
                        this.SettingsVersion = temp.SettingsVersion;
                    }
                }
            }
            catch
            {
                // Unable to load settings, so the defaults are used.
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }

            // If host name is null, we did not successfully load the client settings file
            if (HostName == null)
                return false;
            else
                return true;
        }

        public string GetActualFolder(string origPath)
        {
            // The whole path is upper-cased first, so the result is upper case except for the
            // inserted folder prefix. For example, "%appdata%\pal" becomes "<roaming app data
            // folder>\PAL". A null argument throws here.
            origPath = origPath.ToUpper();

            string actualPathPrefix = string.Empty;
            string specialPathString = string.Empty;
            string actualPath = string.Empty;

            // Only the first token found in this order is replaced. Replace swaps every occurrence
            // of that token, but a second, different token is left as written.
            if (origPath.Contains(@"%LOCALAPPDATA%"))
            {
                specialPathString = @"%LOCALAPPDATA%";
                actualPathPrefix = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            }
            else if (origPath.Contains(@"%APPDATA%"))
            {
                specialPathString = @"%APPDATA%";
                actualPathPrefix = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            }
            else if (origPath.Contains(@"%COMMONDATA%"))
            {
                specialPathString = @"%COMMONDATA%";
                actualPathPrefix = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            }
            else
            {
                specialPathString = "";
            }

            // With no known token, the upper-cased path is returned unchanged.
            if (specialPathString == "")
                actualPath = origPath;
            else
                actualPath = origPath.Replace(specialPathString, actualPathPrefix);

            return actualPath;
        }

        public string GetDefaultQueueFolder()
        {
            // A fixed subfolder of the local application data folder. If creating it fails, the
            // error is ignored and the path is still returned.
            string specificFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), @"ObreNia\Queue");
            if (!Directory.Exists(specificFolder))
            {
                try
                {
                    Directory.CreateDirectory(specificFolder);
                }
                catch
                {

                }
            }
            return specificFolder;
        }
        public string GetDefaultLogFolder()
        {
            // Logs go in a subfolder of the same folder that holds pal.config.
            return Path.Combine(GetApplicationSettingsFolder(), "Logs");
        }
        public string GetDefaultPostMode()
        {
            // Always returns an empty string, which LoadAppSettings uses when the file's PostMode
            // is null.
            string psv = "";

            return psv;
        }
        public string GetDefaultRootFolder()
        {
            return TELBEZO.PAL.Utils.Constants.DEFAULT_APP_ROOT_FOLDER;
        }
        public int GetDefaultDeleteLogFilesOlderThanDays()
        {
            // Log files older than 14 days are the default age limit for deletion.
            return 14;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Supplies Constants.APP_NAME, so every call resolves to the same settings folder.
        /// </summary>
        private string GetApplicationSettingsFolder()
        {
            return Common.GetApplicationSettingsFolder(Constants.APP_NAME);
        }

        /// <summary>
        /// Returns the same constant that the constructor assigns directly to PostMode.
        /// </summary>
        private string GetDefaultPostModeOld()
        {
            return Constants.POST_MODE_DEFAULT;
        }

        #endregion

    }
}
