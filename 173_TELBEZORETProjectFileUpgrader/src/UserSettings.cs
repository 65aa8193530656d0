/*
 * Keeps one shared set of user preferences for the upgrader and persists it as an XML file in the
 * application's settings folder. The first call to GetInstance runs Load, which reads that file if
 * it exists and falls back to constructor defaults if reading fails. When no file exists yet, Load
 * fills a fresh instance from the Settings.Default store and saves it right away, so later runs
 * read only the XML file. Callers change properties on the shared instance and must call Save for
 * the changes to outlast the process. Every persisted value is a public read/write property over a
 * private field, because XmlSerializer writes only public settable members.
 */
using TELBEZO.RET.ProjectFileUpgrader.Properties;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace TELBEZO.RET.ProjectFileUpgrader
{
    /// <summary>
    /// XmlSerializer needs the public parameterless constructor below. During deserialization that
    /// constructor runs first and then each element found in the file overwrites its property, so
    /// any element missing from the file keeps the constructor's default.
    /// </summary>
    [Serializable]
    public class UserSettings
    {

        /// <summary>
        /// Stays null until the first GetInstance call triggers Load. Every branch of Load assigns
        /// it, so afterwards it is non-null unless Load itself threw.
        /// </summary>
        private static UserSettings instance;
        private int version;
        private bool rememberLastWindowSizeAndPosition;
        private Point mainFormWindowPosition;
        private Size mainFormWindowSize;
        private bool ignoreBackups;
        private bool suppressRevitWarnings;
        private bool displayConfirmation;
        private bool audit;
        private bool showLog;
        private string targetFolder;
        private string sourceFolder;
        private bool copyToNewLocation;
        private bool includeLinks;
        private bool remakeCentral;
        private bool createSubdirectories;
        private bool copyLinks;
        private bool includeSubfolders;
        private string lastPath;
        private string lastFamilyFolderPath;
        private string copyFamilyPathLocation;
        private bool includeTypeCatalog;
        private bool deleteBackupFamilyFiles;
        private bool updatePreviewImages;
        private bool includeFamilySubfolders;
        private bool createRelativeFamilySubfolders;
        private bool auditFamilyFiles;
        private bool deleteBackupProjectFiles;
        private bool copyCADLinks;
        private string prefix;
        private string suffix;
        private string searchFor;
        private string replaceWith;
        private int worksetConfiguration;
        private bool includeCADLinks;
        private bool projectsOverridePreviewImage;
        private string projectsOverridePreviewImageViewName;
        private bool familiesOverridePreviewImage;
        private string familiesOverridePreviewImageViewName;
        /// <summary>
        /// Fields not assigned here, such as audit, includeLinks, copyLinks and the preview-image
        /// flags, start as false. Only the lines below set non-false defaults.
        /// </summary>
        public UserSettings()
        {
            // Because Version starts at 1, a file with no Version element also reads as 1. Only a
            // file that explicitly stores 0 triggers the stamping step at the end of Load.
            this.version = 1;
            this.rememberLastWindowSizeAndPosition = true;
            this.mainFormWindowPosition = new Point(0, 0);
            this.mainFormWindowSize = new Size(0, 0);
            this.ignoreBackups = true;
            this.suppressRevitWarnings = true;
            this.displayConfirmation = true;
            this.showLog = true;
            this.targetFolder = string.Empty;
            this.sourceFolder = string.Empty;
            this.copyToNewLocation = true;
            this.remakeCentral = true;
            this.createSubdirectories = true;
            this.lastPath = string.Empty;
            this.lastFamilyFolderPath = string.Empty;
            this.copyFamilyPathLocation = string.Empty;
            this.includeTypeCatalog = true;
            this.prefix = string.Empty;
            this.suffix = string.Empty;
            this.searchFor = string.Empty;
            this.replaceWith = string.Empty;
            // Defaults to 2. No range is checked anywhere in this class, so the meaning of each
            // number rests with whatever reads WorksetConfiguration.
            this.worksetConfiguration = 2;
            this.projectsOverridePreviewImageViewName = string.Empty;
            this.familiesOverridePreviewImageViewName = string.Empty;
        }
        /// <summary>
        /// Loads lazily on first access only. Later calls return the same object even if the file
        /// on disk changes, because Load never runs again after the field is set.
        /// </summary>
        internal static UserSettings GetInstance()
        {
            if (UserSettings.instance == null)
            {
                UserSettings.Load();
            }
            return UserSettings.instance;
        }
        // The same single copy under the names the other files call it by.
        internal static UserSettings Current => GetInstance();
        internal static UserSettings Default => GetInstance();
        internal static UserSettings Instance() => GetInstance();
        /// <summary>
        /// Writes the whole current state of this instance, not just changed values. Both Save and
        /// Load resolve the file through GetSettingsFilePath, so they always agree on its location.
        /// </summary>
        internal void Save()
        {
            string text = UserSettings.GetSettingsFilePath();
            if (File.Exists(text))
            {
                File.Delete(text);
            }
            // Each public read/write property becomes an element. Point and Size are written as
            // nested elements for X/Y and Width/Height.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(UserSettings));
            TextWriter textWriter = new StreamWriter(text);
            xmlSerializer.Serialize(textWriter, this);
            textWriter.Close();
        }
        /// <summary>
        /// Assigns the shared instance from one of three sources: the XML file, defaults after a
        /// read error, or values migrated from Settings.Default when no file exists.
        /// </summary>
        private static void Load()
        {
            string text = UserSettings.GetSettingsFilePath();
            if (File.Exists(text))
            {
                // Any read or parse error, such as a truncated or hand-edited file, is caught and
                // replaced by constructor defaults. That fallback has Version 1, so the check at
                // the end does not save it, and the unreadable file stays on disk until the next
                // Save.
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(UserSettings));
                    using (TextReader textReader = new StreamReader(text))
                    {
                        UserSettings.instance = (UserSettings)xmlSerializer.Deserialize(textReader);
                    }
                }
                catch (Exception)
                {
                    UserSettings.instance = new UserSettings();
                }
            }
            else
            {
                // No XML file yet, so this branch migrates from the application settings store and
                // then saves. After that save, later runs take the deserialize branch instead.
                UserSettings.instance = new UserSettings();
                // Upgrade is called before any values are copied, so the copies read whatever the
                // store holds after it returns. The flag is then cleared on the in-memory
                // Settings.Default only.
                if (Settings.Default.UpdateRequired)
                {
                    Settings.Default.Upgrade();
                    Settings.Default.UpdateRequired = false;
                }
                // Each property is copied individually. A property added to this class needs a
                // matching line here, or users migrating from the settings store get the
                // constructor default instead.
                UserSettings.instance.RememberLastWindowSizeAndPosition = Settings.Default.RememberLastWindowSizeAndPosition;
                UserSettings.instance.MainFormWindowPosition = Settings.Default.MainFormWindowPosition;
                UserSettings.instance.MainFormWindowSize = Settings.Default.MainFormWindowSize;
                UserSettings.instance.IgnoreBackups = Settings.Default.IgnoreBackups;
                UserSettings.instance.SuppressRevitWarnings = Settings.Default.SuppressRevitWarnings;
                UserSettings.instance.DisplayConfirmation = Settings.Default.DisplayConfirmation;
                UserSettings.instance.Audit = Settings.Default.Audit;
                UserSettings.instance.ShowLog = Settings.Default.ShowLog;
                UserSettings.instance.TargetFolder = Settings.Default.TargetFolder;
                UserSettings.instance.SourceFolder = Settings.Default.SourceFolder;
                UserSettings.instance.CopyToNewLocation = Settings.Default.CopyToNewLocation;
                UserSettings.instance.IncludeLinks = Settings.Default.IncludeLinks;
                UserSettings.instance.RemakeCentral = Settings.Default.RemakeCentral;
                UserSettings.instance.CreateSubdirectories = Settings.Default.CreateSubdirectories;
                UserSettings.instance.CopyLinks = Settings.Default.CopyLinks;
                UserSettings.instance.IncludeSubfolders = Settings.Default.IncludeSubfolders;
                UserSettings.instance.LastPath = Settings.Default.LastPath;
                UserSettings.instance.LastFamilyFolderPath = Settings.Default.LastFamilyFolderPath;
                UserSettings.instance.CopyFamilyPathLocation = Settings.Default.CopyFamilyPathLocation;
                UserSettings.instance.IncludeTypeCatalog = Settings.Default.IncludeTypeCatalog;
                UserSettings.instance.DeleteBackupFamilyFiles = Settings.Default.DeleteBackupFamilyFiles;
                UserSettings.instance.UpdatePreviewImages = Settings.Default.UpdatePreviewImages;
                UserSettings.instance.IncludeFamilySubfolders = Settings.Default.IncludeFamilySubfolders;
                UserSettings.instance.CreateRelativeFamilySubfolders = Settings.Default.CreateRelativeFamilySubfolders;
                UserSettings.instance.AuditFamilyFiles = Settings.Default.AuditFamilyFiles;
                UserSettings.instance.DeleteBackupProjectFiles = Settings.Default.DeleteBackupProjectFiles;
                UserSettings.instance.CopyCADLinks = Settings.Default.CopyCADLinks;
                UserSettings.instance.Prefix = Settings.Default.Prefix;
                UserSettings.instance.Suffix = Settings.Default.Suffix;
                UserSettings.instance.SearchFor = Settings.Default.SearchFor;
                UserSettings.instance.ReplaceWith = Settings.Default.ReplaceWith;
                // The migrated workset value replaces the constructor's 2 with whatever the
                // settings store holds, again without a range check.
                UserSettings.instance.WorksetConfiguration = Settings.Default.WorksetConfiguration;
                UserSettings.instance.IncludeCADLinks = Settings.Default.IncludeCADLinks;
                UserSettings.instance.ProjectsOverridePreviewImage = Settings.Default.ProjectsOverridePreviewImage;
                UserSettings.instance.ProjectsOverridePreviewImageViewName = Settings.Default.ProjectsOverridePreviewImageViewName;
                UserSettings.instance.FamiliesOverridePreviewImage = Settings.Default.FamiliesOverridePreviewImage;
                UserSettings.instance.FamiliesOverridePreviewImageViewName = Settings.Default.FamiliesOverridePreviewImageViewName;
                // Creating the file here is what keeps this migration branch from running again on
                // the next launch.
                UserSettings.instance.Save();
            }
            // This runs after either branch. A fresh, fallback or migrated instance already has
            // Version 1, so in practice it fires only for a loaded file that stored 0. It then
            // stamps 1 and rewrites the file.
            if (UserSettings.instance.Version == 0)
            {
                UserSettings.instance.Version = 1;
                UserSettings.instance.Save();
            }
        }
        /// <summary>
        /// Joins the settings folder with the application name followed by a fixed suffix obtained
        /// from a string lookup call.
        /// </summary>
        private static string GetSettingsFilePath()
        {
            return Path.Combine(Common.GetSettingsFolder(), Common.GetApplicationName() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8684));
        }
        /// <summary>
        /// Load reads this to detect files stored with 0. Nothing else in this class changes it.
        /// </summary>
        public int Version
        {
            get
            {
                return this.version;
            }
            set
            {
                this.version = value;
            }
        }
        /// <summary>
        /// Only stored and restored here; nothing in this class consults this flag before
        /// MainFormWindowPosition or MainFormWindowSize are read or written.
        /// </summary>
        public bool RememberLastWindowSizeAndPosition
        {
            get
            {
                return this.rememberLastWindowSizeAndPosition;
            }
            set
            {
                this.rememberLastWindowSizeAndPosition = value;
            }
        }
        /// <summary>
        /// Starts at the origin and is overwritten by migration or a saved file. The setter accepts
        /// any point without checking it against screen bounds.
        /// </summary>
        public Point MainFormWindowPosition
        {
            get
            {
                return this.mainFormWindowPosition;
            }
            set
            {
                this.mainFormWindowPosition = value;
            }
        }
        /// <summary>
        /// Starts as 0 by 0 until migration or a saved file supplies a size. The setter does not
        /// validate the value.
        /// </summary>
        public Size MainFormWindowSize
        {
            get
            {
                return this.mainFormWindowSize;
            }
            set
            {
                this.mainFormWindowSize = value;
            }
        }
        public bool IgnoreBackups
        {
            get
            {
                return this.ignoreBackups;
            }
            set
            {
                this.ignoreBackups = value;
            }
        }
        public bool SuppressRevitWarnings
        {
            get
            {
                return this.suppressRevitWarnings;
            }
            set
            {
                this.suppressRevitWarnings = value;
            }
        }
        public bool DisplayConfirmation
        {
            get
            {
                return this.displayConfirmation;
            }
            set
            {
                this.displayConfirmation = value;
            }
        }
        public bool Audit
        {
            get
            {
                return this.audit;
            }
            set
            {
                this.audit = value;
            }
        }
        public bool ShowLog
        {
            get
            {
                return this.showLog;
            }
            set
            {
                this.showLog = value;
            }
        }
        /// <summary>
        /// String properties accept null. XmlSerializer omits a null string element, so on the next
        /// load the constructor's empty string comes back instead of null.
        /// </summary>
        public string TargetFolder
        {
            get
            {
                return this.targetFolder;
            }
            set
            {
                this.targetFolder = value;
            }
        }
        /// <summary>
        /// Paired with TargetFolder and stored separately from it. Nothing here checks that either
        /// path exists or that the two differ.
        /// </summary>
        public string SourceFolder
        {
            get
            {
                return this.sourceFolder;
            }
            set
            {
                this.sourceFolder = value;
            }
        }
        public bool CopyToNewLocation
        {
            get
            {
                return this.copyToNewLocation;
            }
            set
            {
                this.copyToNewLocation = value;
            }
        }
        public bool IncludeLinks
        {
            get
            {
                return this.includeLinks;
            }
            set
            {
                this.includeLinks = value;
            }
        }
        public bool RemakeCentral
        {
            get
            {
                return this.remakeCentral;
            }
            set
            {
                this.remakeCentral = value;
            }
        }
        public bool CreateSubdirectories
        {
            get
            {
                return this.createSubdirectories;
            }
            set
            {
                this.createSubdirectories = value;
            }
        }
        public bool CopyLinks
        {
            get
            {
                return this.copyLinks;
            }
            set
            {
                this.copyLinks = value;
            }
        }
        public bool IncludeSubfolders
        {
            get
            {
                return this.includeSubfolders;
            }
            set
            {
                this.includeSubfolders = value;
            }
        }
        /// <summary>
        /// LastPath and LastFamilyFolderPath are kept as separate values, so setting one leaves the
        /// other unchanged.
        /// </summary>
        public string LastPath
        {
            get
            {
                return this.lastPath;
            }
            set
            {
                this.lastPath = value;
            }
        }
        public string LastFamilyFolderPath
        {
            get
            {
                return this.lastFamilyFolderPath;
            }
            set
            {
                this.lastFamilyFolderPath = value;
            }
        }
        public string CopyFamilyPathLocation
        {
            get
            {
                return this.copyFamilyPathLocation;
            }
            set
            {
                this.copyFamilyPathLocation = value;
            }
        }
        public bool IncludeTypeCatalog
        {
            get
            {
                return this.includeTypeCatalog;
            }
            set
            {
                this.includeTypeCatalog = value;
            }
        }
        public bool DeleteBackupFamilyFiles
        {
            get
            {
                return this.deleteBackupFamilyFiles;
            }
            set
            {
                this.deleteBackupFamilyFiles = value;
            }
        }
        public bool UpdatePreviewImages
        {
            get
            {
                return this.updatePreviewImages;
            }
            set
            {
                this.updatePreviewImages = value;
            }
        }
        public bool IncludeFamilySubfolders
        {
            get
            {
                return this.includeFamilySubfolders;
            }
            set
            {
                this.includeFamilySubfolders = value;
            }
        }
        public bool CreateRelativeFamilySubfolders
        {
            get
            {
                return this.createRelativeFamilySubfolders;
            }
            set
            {
                this.createRelativeFamilySubfolders = value;
            }
        }
        public bool AuditFamilyFiles
        {
            get
            {
                return this.auditFamilyFiles;
            }
            set
            {
                this.auditFamilyFiles = value;
            }
        }
        public bool DeleteBackupProjectFiles
        {
            get
            {
                return this.deleteBackupProjectFiles;
            }
            set
            {
                this.deleteBackupProjectFiles = value;
            }
        }
        public bool CopyCADLinks
        {
            get
            {
                return this.copyCADLinks;
            }
            set
            {
                this.copyCADLinks = value;
            }
        }
        /// <summary>
        /// Prefix, Suffix, SearchFor and ReplaceWith are plain strings with no validation. An empty
        /// string, which is the default for all four, is a valid stored value.
        /// </summary>
        public string Prefix
        {
            get
            {
                return this.prefix;
            }
            set
            {
                this.prefix = value;
            }
        }
        public string Suffix
        {
            get
            {
                return this.suffix;
            }
            set
            {
                this.suffix = value;
            }
        }
        public string SearchFor
        {
            get
            {
                return this.searchFor;
            }
            set
            {
                this.searchFor = value;
            }
        }
        public string ReplaceWith
        {
            get
            {
                return this.replaceWith;
            }
            set
            {
                this.replaceWith = value;
            }
        }
        /// <summary>
        /// Any int is accepted and persisted as is. With no file and no migration, the value is 2.
        /// </summary>
        public int WorksetConfiguration
        {
            get
            {
                return this.worksetConfiguration;
            }
            set
            {
                this.worksetConfiguration = value;
            }
        }
        public bool IncludeCADLinks
        {
            get
            {
                return this.includeCADLinks;
            }
            set
            {
                this.includeCADLinks = value;
            }
        }
        /// <summary>
        /// Each override flag has a paired view-name string. The two are stored independently, so a
        /// flag can be true while its view name is empty.
        /// </summary>
        public bool ProjectsOverridePreviewImage
        {
            get
            {
                return this.projectsOverridePreviewImage;
            }
            set
            {
                this.projectsOverridePreviewImage = value;
            }
        }
        public string ProjectsOverridePreviewImageViewName
        {
            get
            {
                return this.projectsOverridePreviewImageViewName;
            }
            set
            {
                this.projectsOverridePreviewImageViewName = value;
            }
        }
        public bool FamiliesOverridePreviewImage
        {
            get
            {
                return this.familiesOverridePreviewImage;
            }
            set
            {
                this.familiesOverridePreviewImage = value;
            }
        }
        /// <summary>
        /// The last persisted property. Like every other one, it needs both a getter and a setter,
        /// or XmlSerializer would skip it and its value would be lost on the next Save and Load.
        /// </summary>
        public string FamiliesOverridePreviewImageViewName
        {
            get
            {
                return this.familiesOverridePreviewImageViewName;
            }
            set
            {
                this.familiesOverridePreviewImageViewName = value;
            }
        }
    }
}
