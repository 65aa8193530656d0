/*
 * Keeps the machine-wide settings of the admin tool as an object that XmlSerializer writes to and
 * reads from a config file under the common application data folder. The constructor fills
 * defaults: a log folder inside the settings folder, a root folder and a 14-day log retention.
 * Load then copies the saved values over those defaults, first moving a config file from the older
 * location next to the settings folder if the new one is missing. Save writes the public
 * read/write properties back through a temporary file. Common supplies the folder paths both
 * settings classes resolve, plus helpers that build default log settings and a request package
 * tagged with a new GUID, user name and machine name.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using TELBEZO.PAL.Utils;

namespace TELBEZO.PAL.Utils
{
    /// <summary>
    /// XmlSerializer creates instances through the public parameterless constructor, so
    /// deserializing in Load runs the same defaults before the values from the file are read into
    /// that second instance.
    /// </summary>
    public class BIMDataAdminSettings
    {
        /// <summary>
        /// Readonly and private, so only the constructor assigns it and XmlSerializer neither
        /// writes nor reads it.
        /// </summary>
        private readonly string _mFileName;

        #region Constructor(s)

        public BIMDataAdminSettings()
        {
            _mFileName = string.Empty;
            LocalServiceVer = string.Empty;
            CloudServiceURL = string.Empty;

            // Reading SettingsFolderFullFilePath creates the settings folder if it is missing, so
            // constructing this object already touches the disk.
            _mFileName = SettingsFolderFullFilePath;

            Version = 1;
            LoggingPath = GetDefaultLogFilePath();
            RootFolder = GetDefaultRootFolder();
            DeleteLogFilesOlderThanDays = GetDefaultDeleteLogFilesOlderThanDays();

            // Both values are empty strings after construction, and Load also turns null values
            // from the file into empty strings.
            LocalServiceVer = "";
            CloudServiceURL = "";
        }

        #endregion

        /// <summary>
        /// Load overwrites this with whatever number the file holds, including zero or a negative
        /// value.
        /// </summary>
        private int GetDefaultDeleteLogFilesOlderThanDays()
        {
            return 14;
        }

        private string GetDefaultLogFilePath()
        {
            // The log folder sits inside the settings folder, e.g. ...\BIM Data Admin\TELBEZO
            // PAL\Logs.
            return Path.Combine(SettingsFolderFullFilePath, @"TELBEZO PAL\Logs");
        }

        /// <summary>
        /// Used until Load reads a saved RootFolder from the file.
        /// </summary>
        private string GetDefaultRootFolder()
        {
            return @"C:\TELBEZO PAL Service";
        }

        #region Property: SettingsFolderFullFilePath

        /// <summary>
        /// Each read calls Common.GetApplicationSettingsFolder again, repeating its existence check
        /// and possible folder creation.
        /// </summary>
        private string SettingsFolderFullFilePath
        {
            get { return Common.GetApplicationSettingsFolder("BIM Data Admin"); }
        }

        #endregion

        #region Method: GetSettingsFilePath

        /// <summary>
        /// Returns the full path of BIMDataAdmin.config inside the settings folder, creating the
        /// folder if needed. Any exception is swallowed, and the result then stays the empty
        /// string.
        /// </summary>
        internal string GetSettingsFilePath()
        {
            string result = string.Empty;

            try
            {
                string defFolder = SettingsFolderFullFilePath;

                if (!Directory.Exists(defFolder))
                {
                    try
                    {
                        Directory.CreateDirectory(defFolder);
                    }
                    catch
                    {
                    }
                }

                // Path.Combine inserts the separator between the folder and the file name, unlike
                // the string concatenation that builds the older location in Load.
                result = Path.Combine(defFolder, @"BIMDataAdmin.config");
            }
            catch
            {
            }

            return result;
        }

        #endregion

        #region Property: SettingsFilePath

        /// <summary>
        /// Returns the folder captured at construction, not the config file path that
        /// GetSettingsFilePath builds.
        /// </summary>
        public string SettingsFilePath
        {
            get { return _mFileName; }
        }

        #endregion

        #region Property: LogFile

        /// <summary>
        /// Builds one log file name per local day, so the name changes at local midnight:
        /// LoggingPath plus \BIMDataAdmin_yyyy-MM-dd.log. The backslash is literal, so a
        /// LoggingPath that already ends in one yields a doubled separator. The property is
        /// get-only, so it is not part of the saved file.
        /// </summary>
        public string LogFile
        {
            get
            {
                var sToday = DateTime.Now.ToString("yyyy-MM-dd");

                var result = string.Format(@"{0}\BIMDataAdmin_{1}.log", LoggingPath, sToday, "BIMDataAdmin");

                return result;
            }
        }

        #endregion

        #region Methods: Save / Load

        /// <summary>
        /// Returns false when the settings could not be written; the existing file is then kept.
        /// </summary>
        public bool Save()
        {
            try
            {
                // GetSettingsFilePath also makes sure the settings folder exists before the
                // temporary file is written next to the target.
                string fileName = GetSettingsFilePath();
                string tempFileName = fileName + ".tmp";

                // The settings are written to a temporary file first, so a failure leaves the
                // existing settings file in place.
                var writer = new XmlSerializer(typeof(BIMDataAdminSettings));

                // The using block closes the temporary file before File.Replace or File.Move runs,
                // and both of those need the file released.
                using (TextWriter Filestream = new StreamWriter(tempFileName))
                {
                    writer.Serialize(Filestream, this);
                }

                // File.Replace needs an existing destination and is given no backup file (null).
                // File.Move handles the first save, when there is nothing yet to replace.
                if (File.Exists(fileName))
                {
                    File.Replace(tempFileName, fileName, null);
                }
                else
                {
                    File.Move(tempFileName, fileName);
                }
            }
            catch
            {
                // Any exception, whether from serializing or from the swap, is reported only as
                // false. A failure before the swap can leave the .tmp file on disk.
                return false;
            }

            return true;
        }

        #region Property: IsBehindFirewall

        /// <summary>
        /// False by default. Load sets it to true after it reads a file, and because the property
        /// is public read/write it is also written by Save.
        /// </summary>
        private bool _mIsBehindFirewall;

        public bool IsBehindFirewall
        {
            get { return _mIsBehindFirewall; }
            set { _mIsBehindFirewall = value; }
        }

        #endregion

        #region Property: Version

        /// <summary>
        /// The constructor sets this to 1. Load never copies the stored Version into this instance.
        /// </summary>
        private int _mVersion;

        public int Version
        {
            get { return _mVersion; }
            set { _mVersion = value; }
        }

        #endregion

        #region Property: DeleteLogFilesOlderThanDays

        private int _mDeleteLogFilesOlderThanDays;

        public int DeleteLogFilesOlderThanDays
        {
            get { return _mDeleteLogFilesOlderThanDays; }
            set { _mDeleteLogFilesOlderThanDays = value; }
        }

        #endregion

        #region Property: CompanyId

        /// <summary>
        /// Get-only, so XmlSerializer neither writes nor reads it. Common.BehindFirewallCompanyId
        /// returns the same constant.
        /// </summary>
        public string CompanyId
        {
            get { return "TELBEZO"; }
        }

        #region Property: CloudServiceDomain

        /// <summary>
        /// Fixed host name; being get-only, it is not part of the saved file.
        /// </summary>
        public string CloudServiceDomain
        {
            get { return "api.redbeam.us"; }
        }

        #endregion

        #endregion

        #region Property: ServiceHostMachine

        /// <summary>
        /// The constructor leaves this null, and Load treats null after loading as its sign that no
        /// value was obtained.
        /// </summary>
        private string _mServiceHostComputerName;

        public string ServiceHostComputerName
        {
            get { return _mServiceHostComputerName; }
            set { _mServiceHostComputerName = value; }
        }

        #endregion

        #region Property: LoggingPath

        /// <summary>
        /// Forms the folder part of LogFile, and Load creates this folder if it is missing.
        /// </summary>
        private string _mLoggingPath;

        public string LoggingPath
        {
            get { return _mLoggingPath; }
            set { _mLoggingPath = value; }
        }

        #endregion

        #region Property: RootFolder

        private string _mRootFolder;

        public string RootFolder
        {
            get { return _mRootFolder; }
            set { _mRootFolder = value; }
        }

        #endregion

        #region Property: LocalServiceVer

        private string _mLocalServiceVer;

        /// <summary>
        /// Version of PALService instance appCompany is currently targeting.
        /// </summary>
        /// <value>
        /// The local service ver.
        /// </value>
        public string LocalServiceVer
        {
            get { return _mLocalServiceVer; }
            set { _mLocalServiceVer = value; }
        }

        #endregion

        #region Property: CloudServiceURL

        private string _mCloudServiceURL;

        /// <summary>
        /// REST API webservice URL to use for cloud-based connections.
        /// </summary>
        /// <value>
        /// The cloud service URL.
        /// </value>
        public string CloudServiceURL
        {
            get { return _mCloudServiceURL; }
            set { _mCloudServiceURL = value; }
        }

        #endregion

        #region Method: Load

        /// <summary>
        /// Fills this instance from the config file. It deserializes the file into a second
        /// instance and copies RootFolder, DeleteLogFilesOlderThanDays, ServiceHostComputerName,
        /// CloudServiceURL, LocalServiceVer and LoggingPath across. It returns false when
        /// ServiceHostComputerName is still null afterwards, for example when no file existed, the
        /// read threw, or the file lacked that element. Errors while reading are swallowed.
        /// </summary>
        public bool Load()
        {
            XmlSerializer reader = null;
            FileStream fileIn = null;

            // move licensing file if possible...
            string newLicFileFolder = GetSettingsFilePath();
            // Migration runs only when no file exists at the new location. Copy, Sleep and Delete
            // sit outside the try, so an exception from them reaches the caller.
            if (!File.Exists(newLicFileFolder))
            {
                string oldLicFileFolder = SettingsFolderFullFilePath;
                // No separator is added, so this names a file next to the settings folder, e.g.
                // "...\TELBEZO PAL\BIM Data AdminBIMDataAdmin.config"; that is the older location
                // moved into the folder.
                oldLicFileFolder = oldLicFileFolder + "BIMDataAdmin.config";

                if (File.Exists(oldLicFileFolder))
                {
                    File.Copy(oldLicFileFolder, newLicFileFolder);

                    // wait briefly for the file lock to be released
                    System.Threading.Thread.Sleep(1000);

                    // if the file systems says it's been moved then delete source
                    if (File.Exists(newLicFileFolder))
                        File.Delete(oldLicFileFolder);
                }
            }

            try
            {
                reader = new XmlSerializer(typeof(BIMDataAdminSettings));

                FileInfo fInfo = new FileInfo(newLicFileFolder);

                // With no file, the constructor defaults stay in place and ServiceHostComputerName
                // stays null, so Load returns false.
                if (fInfo.Exists)
                {
                    fileIn = fInfo.OpenRead();

                    // The deserialized instance starts from the parameterless constructor, so any
                    // element missing from the file keeps that constructor's default; for
                    // ServiceHostComputerName that default is null.
                    var settings = (BIMDataAdminSettings)reader.Deserialize(fileIn);

                    RootFolder = settings.RootFolder;
                    DeleteLogFilesOlderThanDays = settings.DeleteLogFilesOlderThanDays;
                    ServiceHostComputerName = settings.ServiceHostComputerName;
                    // A null from the file becomes an empty string for these two properties,
                    // whereas RootFolder and LoggingPath are copied exactly as read.
                    CloudServiceURL = settings.CloudServiceURL ?? "";
                    LocalServiceVer = settings.LocalServiceVer ?? "";
                    LoggingPath = settings.LoggingPath;

                    if (!Directory.Exists(LoggingPath))
                    {
                        try
                        {
                            Directory.CreateDirectory(LoggingPath);
                        }
                        catch
                        {
                        }
                    }

                    // A stored Version below 1 only sets this instance's Version to 1; otherwise
                    // this instance's current Version is left as it is.
                    if (settings.Version < 1)
                    {
                        Version = 1;
                    }

                    // Successful load...
                    _mIsBehindFirewall = true;
                }
            }
            catch
            {
            }
            finally
            {
                // Runs whether or not deserializing threw, so the file handle is released on both
                // paths.
                if (fileIn != null)
                {
                    fileIn.Close();
                }
            }

            // The null is replaced so later reads see an empty string, while the false result
            // still reports that no host name was loaded.
            if (ServiceHostComputerName == null)
            {
                ServiceHostComputerName = "";
                return false;
            }
            return true;
        }

        #endregion

        #endregion
    }

    #region public class Common

    /// <summary>
    /// Static helpers for shared folder paths and request data; the public constructor holds no
    /// state.
    /// </summary>
    public class Common
    {
        public Common()
        {
            
        }

        public const int MIN_REVIT_VERSION = 2015;
        public const int MIN_SCHEMA_VERSION = 4;

        #region Methods: Common Folders

        /// <summary>
        /// <para>Shared by all Users on this machine.</para>
        /// <para>Typically, C:\ProgramData\TELBEZO PAL ...</para>
        /// </summary>
        /// <param name="appName">Name of sub folder to use for the App name</param>
        /// <returns></returns>
        public static string GetApplicationSettingsFolder(string appName)
        {
            // All BIM Data Admin settings resolve under CommonApplicationData\TELBEZO
            // PAL\<appName>, created on first use; a failed create is ignored and the path is
            // still returned.
            string result = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"TELBEZO PAL\" + appName);

            if (!Directory.Exists(result))
            {
                try
                {
                    Directory.CreateDirectory(result);
                }
                catch
                {
                }
            }

            return result;
        }

        /// <summary>
        /// Creates the licensing folder under CommonApplicationData on first use; a failed create
        /// is ignored and the path is still returned.
        /// </summary>
        public static string GetApplicationLicenseFolder()
        {
            string result = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"TELBEZO PAL\Licensing\");

            if (!Directory.Exists(result))
            {
                try
                {
                    Directory.CreateDirectory(result);
                }
                catch
                {
                }
            }

            return result;
        }

        #endregion

        public static TELBEZO.PAL.Models.LogSettingDTO DefaultCompanySettings()
        {
            var result = new TELBEZO.PAL.Models.LogSettingDTO()
            {
                LogAddIns = true,
                LogAuditFlag = false,
                LogDetailedElementChanges = false,
                LogDetailedWarnings = true,
                LogPrinting = true,
                LogViewChange = true,
                LogWarningsForPre2018 = false,
                LogNonWorkshared = false,
                AddedByUserID = 0,
                AddedDate = DateTime.UtcNow,
                UpdatedByUserID = 0                
            };

            // Copying AddedDate makes both stamps the identical UTC instant instead of two
            // separate UtcNow reads.
            result.UpdatedDate = result.AddedDate;
            return result;
        }

        /// <summary>
        /// Returns a two-item list in which the request info, carrying a fresh GUID plus the
        /// current user and machine, always comes first, followed by logs as passed in.
        /// </summary>
        public static System.Collections.Generic.List<object> MakePackage(object logs)
        {
            Guid entryGuid = Guid.NewGuid();

            System.Collections.Generic.List<object> package = new System.Collections.Generic.List<object>()
            {
                CreateRequestInfo(entryGuid),
                logs
            };
            return package;
        }

        internal static TELBEZO.PAL.Models.RequestInfoDTO CreateRequestInfo(Guid guid)
        {
            var result = new TELBEZO.PAL.Models.RequestInfoDTO()
            {
                GUID = guid,
                UserName = Common.UserName,
                MachineName = Common.MachineName
            };

            return result;
        }

        /// <summary>
        /// Lower-cased, while MachineName is upper-cased; for example, a user "Admin" on host
        /// "pc01" yields "admin" and "PC01".
        /// </summary>
        public static string UserName
        {
            get { return Environment.UserName.ToLower() ?? "unknown"; }
        }

        public static string MachineName
        {
            get { return Environment.MachineName.ToUpper() ?? "unknown"; }
        }

        #region Property: BehindFirewallCompanyId

        /// <summary>
        /// Same constant as BIMDataAdminSettings.CompanyId; HiveConfig.LoadSettings falls back to
        /// it when its config file is absent.
        /// </summary>
        public static string BehindFirewallCompanyId
        {
            get { return "TELBEZO"; }
        }

        #endregion
    }

    #endregion
}
