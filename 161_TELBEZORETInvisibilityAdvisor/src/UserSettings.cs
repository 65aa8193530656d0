/*
 * Keeps the add-in's per-user preferences as one shared object that is stored as XML in the user's
 * settings folder. GetUserSettings loads that object on first use through Load, which reads the
 * file, falls back to defaults when the file is missing or unreadable, and normalises the stored
 * Version. Callers change values through the public properties and must call Save to write them
 * back. XmlSerializer writes and reads only the public read/write properties, so the private
 * fields reach the file only through them.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    [Serializable]
    public class UserSettings
    {
        /// <summary>
        /// Shared instance handed out by GetUserSettings; being static, it is never written to the
        /// XML file.
        /// </summary>
        private static UserSettings _singleInstance;

        private int _version;

        private bool _rememberLastWindowSizeAndPosition;
        private System.Drawing.Point _mainFormWindowPosition;
        private System.Drawing.Size _mainFormWindowSize;

        private string _selectedElement;

        private bool _showWarningForVisibilityChanges;
        private string _selectedView;

        private bool _alwaysSearchWithinLinks;
        private bool _includeUnknownResults;
        private bool _includeNonEvaluatableVisibility;

        private System.Drawing.Point _resultsFormWindowPosition;
        private System.Drawing.Size _resultsFormWindowSize;

        private bool _selectionOnly;

        private string _onlineHelpLinksFilePath;

        #region Constructors

        /// <summary>
        /// XmlSerializer calls this constructor before filling in values from the file, so any
        /// property missing from a saved file keeps the default set here.
        /// </summary>
        public UserSettings()
        {
            _version = 1;

            _rememberLastWindowSizeAndPosition = true;
            _mainFormWindowPosition = new System.Drawing.Point(0, 0);
            _mainFormWindowSize = new System.Drawing.Size(0, 0);

            _selectedElement = System.String.Empty;

            _showWarningForVisibilityChanges = true;
            _selectedView = System.String.Empty;

            _includeUnknownResults = true;
            _includeNonEvaluatableVisibility = true;

            _resultsFormWindowPosition = new System.Drawing.Point(0, 0);
            _resultsFormWindowSize = new System.Drawing.Size(0, 0);

            // Only the starting value; a value stored in a loaded file replaces it.
            _onlineHelpLinksFilePath = Common.GetUserGuideUrlPath();
        }

        #endregion Constructors

        #region Static Methods

        /// <summary>
        /// The first call loads or creates the settings, and every later call returns that same
        /// object, so changes made by one caller are seen by all of them until the process ends.
        /// </summary>
        internal static UserSettings GetUserSettings()
        {
            if (_singleInstance == null)
            {
                Load();
            }

            return _singleInstance;
        }

        #endregion Static Methods

        #region Methods

        /// <summary>
        /// Writes every public read/write property of this instance to the settings file, replacing
        /// any earlier file; settings are not persisted until this is called.
        /// </summary>
        internal void Save()
        {
            string fileName = GetFilePath();
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }

            XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
            TextWriter textWriter = new StreamWriter(fileName);
            serializer.Serialize(textWriter, this);
            textWriter.Close();
        }

        /// <summary>
        /// Sets _singleInstance in one of three ways: an existing file is deserialized, an
        /// unreadable existing file gives defaults, and a missing file gives defaults that are
        /// saved at once.
        /// </summary>
        private static void Load()
        {
            string fileName = GetFilePath();
            if (File.Exists(fileName))
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
                    using (TextReader textReader = new StreamReader(fileName))
                    {
                        _singleInstance = (UserSettings)serializer.Deserialize(textReader);
                    }
                }
                catch (Exception)
                {
                    // The faulty file is left on disk here and is only replaced by the next Save.
                    _singleInstance = new UserSettings();
                }
            }
            else
            {
                // Saving right away means the file exists after the first run, even if the user
                // never changes a setting.
                _singleInstance = new UserSettings();
                _singleInstance.Save();
            }

            // Incase we do need to implement version updates:
            if (_singleInstance.Version == 0)
            {
                // A stored Version of 0 is raised to 1 and written back, so later loads see 1.
                _singleInstance.Version = 1;
                _singleInstance.Save();
            }
        }

        /// <summary>
        /// The file name is the settings filename from Common followed by
        /// Constants.settingsConfigFilename, placed inside the settings folder.
        /// </summary>
        private static string GetFilePath()
        {
            return Path.Combine(Common.GetSettingsFolderPath(), Common.GetSettingsFilename() + Constants.settingsConfigFilename);
        }
		
		/// <summary>
		/// Every property below needs a public getter and setter for XmlSerializer to store it, and
		/// its XML element name follows the property name. Renaming a property makes an older
		/// file's value for it go unread, so that value falls back to the constructor default.
		/// </summary>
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

        public System.Drawing.Point MainFormWindowPosition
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

        public System.Drawing.Size MainFormWindowSize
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

        public string SelectedElement
        {
            get
            {
                return _selectedElement;
            }

            set
            {
                _selectedElement = value;
            }
        }

        public bool ShowWarningForVisibilityChanges
        {
            get
            {
                return _showWarningForVisibilityChanges;
            }

            set
            {
                _showWarningForVisibilityChanges = value;
            }
        }

        public string SelectedView
        {
            get
            {
                return _selectedView;
            }

            set
            {
                _selectedView = value;
            }
        }

        /// <summary>
        /// The spelling is kept in the XML element name. The backing field is not set in the
        /// constructor, so it starts as false.
        /// </summary>
        public bool AlwyasSearchWithinLinks
        {
            get
            {
                return _alwaysSearchWithinLinks;
            }

            set
            {
                _alwaysSearchWithinLinks = value;
            }
        }

        public bool IncludeUnknownResults
        {
            get
            {
                return _includeUnknownResults;
            }

            set
            {
                _includeUnknownResults = value;
            }
        }

        public bool IncludeNonEvaluatableVisibility
        {
            get
            {
                return _includeNonEvaluatableVisibility;
            }

            set
            {
                _includeNonEvaluatableVisibility = value;
            }
        }

        public System.Drawing.Point ResultsFormWindowPosition
        {
            get
            {
                return _resultsFormWindowPosition;
            }

            set
            {
                _resultsFormWindowPosition = value;
            }
        }

        public System.Drawing.Size ResultsFormWindowSize
        {
            get
            {
                return _resultsFormWindowSize;
            }

            set
            {
                _resultsFormWindowSize = value;
            }
        }

        /// <summary>
        /// Not set in the constructor, so it starts as false until a saved value is loaded.
        /// </summary>
        public bool SelectionOnly
        {
            get
            {
                return _selectionOnly;
            }

            set
            {
                _selectionOnly = value;
            }
        }

        public string OnlineHelpLinksFilePath
        {
            get
            {
                return _onlineHelpLinksFilePath;
            }

            set
            {
                _onlineHelpLinksFilePath = value;
            }
        }

        #endregion Methods
    }
}
