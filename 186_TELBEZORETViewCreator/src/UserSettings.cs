/*
 * Holds per-user preferences for the main window and the refresh prompts, and persists them as an
 * XML file in the product's settings folder. Default lazily creates one shared instance through
 * Load. Load reads the XML file if it exists and falls back to constructor defaults if reading
 * throws. If the file is missing, Load copies values from the application settings store and
 * writes a new file. Save overwrites that file with the current instance.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// XmlSerializer works through the public parameterless constructor and the public read/write
    /// properties below. It does not use the Serializable attribute.
    /// </summary>
    [Serializable()]
    public class UserSettings
    {
        /// <summary>
        /// Shared instance behind Default. It is null until first access and is then assigned by
        /// Load.
        /// </summary>
        static UserSettings _default;
        private int _version;
        private bool _rememberLastWindowSizeAndPosition;
        private Point _mainFormWindowPosition;
        private Size _mainFormWindowSize;
        private bool _autoSaveProject;
        private bool _askBeforeRefreshingETDT;
        private bool _askBeforeRefreshingST;
        private bool _refreshETDT;
        private bool _refreshST;

        /// <summary>
        /// These values also act as defaults for any element missing from a loaded XML file,
        /// because XmlSerializer runs this constructor before applying elements. AutoSaveProject
        /// stays false, and the window position and size start at zero.
        /// </summary>
        public UserSettings()
        {
            _version = 1;
            _rememberLastWindowSizeAndPosition = true;
            _mainFormWindowPosition = new Point(0, 0);
            _mainFormWindowSize = new Size(0, 0);
            _askBeforeRefreshingETDT = true;
            _askBeforeRefreshingST = true;
            _refreshETDT = true;
            _refreshST = true;
        }

        public int Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }

        public bool RememberLastWindowSizeAndPosition
        {
            get
            {
                return _rememberLastWindowSizeAndPosition;
            }
            set
            {
                _rememberLastWindowSizeAndPosition = value;
            }
        }

        public Point MainFormWindowPosition
        {
            get
            {
                return _mainFormWindowPosition;
            }
            set
            {
                _mainFormWindowPosition = value;
            }
        }

        public Size MainFormWindowSize
        {
            get
            {
                return _mainFormWindowSize;
            }
            set
            {
                 _mainFormWindowSize = value;
            }
        }

        public bool AutoSaveProject
        {
            get
            {
                return _autoSaveProject;
            }
            set
            {
                _autoSaveProject = value;
            }
        }

        public bool AskBeforeRefreshingElevationSectionDetailTab
        {
            get
            {
                return _askBeforeRefreshingETDT;
            }
            set
            {
                _askBeforeRefreshingETDT = value;
            }
        }

        public bool AskBeforeRefreshingSheetTab
        {
            get
            {
                return _askBeforeRefreshingST;
            }
            set
            {
                _askBeforeRefreshingST = value;
            }
        }

        public bool RefreshElevationSectionDetailTab
        {
            get
            {
                return _refreshETDT;
            }
            set
            {
                _refreshETDT = value;
            }
        }

        public bool RefreshSheetTab
        {
            get
            {
                return _refreshST;
            }
            set
            {
                _refreshST = value;
            }
        }

        /// <summary>
        /// The first access triggers Load, and later accesses return the same object.
        /// </summary>
        internal static UserSettings Default
        {
            get
            {
                if (_default == null) Load();
                return _default;
            }
        }

        /// <summary>
        /// Deletes any existing file, then serializes the whole object to the same path.
        /// StreamWriter needs the settings directory to exist already.
        /// </summary>
        internal void Save()
        {
            var path = GetPath();
            if (File.Exists(path)) File.Delete(path);
            var serializer = new XmlSerializer(typeof(UserSettings));
            TextWriter textWriter = new StreamWriter(path);
            serializer.Serialize(textWriter, this);
            textWriter.Close();
        }

        private static void Load()
        {
            var path = GetPath();
            if (File.Exists(path))
            {
                // Any failure while opening or parsing the file is swallowed and defaults are used
                // instead. The unreadable file stays on disk, because the version check below does
                // not fire for a fresh instance.
                try
                {
                    var serializer = new XmlSerializer(typeof(UserSettings));
                    using (TextReader textReader = new StreamReader(path))
                    {
                        _default = (UserSettings)serializer.Deserialize(textReader);
                        textReader.Close();
                    }
                }
                catch (Exception ex)
                {
                    var err = ex.Message;
                    _default = new UserSettings();
                }
            }
            else
            {
                _default = new UserSettings();

                #region Migrate settings from settings.config

                // Migration from the application settings store. When UpdateRequired is set,
                // Upgrade brings values forward from a previous application version's settings,
                // and then the flag is cleared.
                if (TELBEZO.RET.ViewCreator.Properties.Settings.Default.UpdateRequired)
                {
                    TELBEZO.RET.ViewCreator.Properties.Settings.Default.Upgrade();
                    TELBEZO.RET.ViewCreator.Properties.Settings.Default.UpdateRequired = false;
                }

                _default.RememberLastWindowSizeAndPosition = TELBEZO.RET.ViewCreator.Properties.Settings.Default.RememberLastWindowSizeAndPosition;
                _default.MainFormWindowPosition = TELBEZO.RET.ViewCreator.Properties.Settings.Default.MainFormWindowPosition;
                _default.MainFormWindowSize = TELBEZO.RET.ViewCreator.Properties.Settings.Default.MainFormWindowSize;
                _default.AutoSaveProject = TELBEZO.RET.ViewCreator.Properties.Settings.Default.AutoSaveProject;
                _default.AskBeforeRefreshingElevationSectionDetailTab = TELBEZO.RET.ViewCreator.Properties.Settings.Default.AskBeforeRefreshingElevationSectionDetailTab;
                _default.AskBeforeRefreshingSheetTab = TELBEZO.RET.ViewCreator.Properties.Settings.Default.AskBeforeRefreshingSheetTab;
                _default.RefreshElevationSectionDetailTab = TELBEZO.RET.ViewCreator.Properties.Settings.Default.RefreshElevationSectionDetailTab;
                _default.RefreshSheetTab = TELBEZO.RET.ViewCreator.Properties.Settings.Default.RefreshSheetTab;
                // Writing the XML file here means later loads take the file branch and skip this
                // migration.
                _default.Save();

                #endregion
            }

            // The constructor sets Version to 1 before deserialization runs, so 0 appears only
            // when the file itself stores 0. It is then raised to 1 and saved.
            if (_default.Version == 0)
            {
                _default.Version = 1;
                _default.Save();
            }
        }

        /// <summary>
        /// The file name is the product assembly name with a .config extension, placed inside the
        /// folder returned by Common.GetSettingsPath.
        /// </summary>
        private static string GetPath()
        {
            return System.IO.Path.Combine(Common.GetSettingsPath(), Common.ProductAssemblyName + ".config");
        }
    }
}
