using System;
using System.IO;
using System.Drawing;
using System.Xml.Serialization;
using TELBEZO.RET.ModelCompare.Properties;


namespace TELBEZO.RET.ModelCompare
{
    /// <summary>
    /// Serialized with XmlSerializer, which writes only public read/write properties. New settings
    /// therefore need a public getter and setter and a default set in the constructor to
    /// round-trip.
    /// </summary>
    [Serializable]
    public class UserSettings
    {

        /// <summary>
        /// Singleton implementation
        /// </summary>
        static UserSettings _default = null;

        /// <summary>
        /// Stamped into every new instance and into files read back with Version 0. Raise it when
        /// the stored layout changes so older files can be recognized.
        /// </summary>
        const int SETTINGS_CURRENT_VERSION = 1;

        #region Settings

        /// <summary>
        /// IMPORTANT
        /// Default settings values *must* be initialized in constructor
        /// </summary>
        public UserSettings()
        {
            // Deserialized objects start from these values as well, so they act as the defaults
            // for any property a saved file does not contain.
            _version = SETTINGS_CURRENT_VERSION;

            // main window
            _rememberLastWindowSizeAndPosition = true;

            // A zero size and origin position mean no placement has been stored yet.
            _mainFormWindowPosition = new Point(0, 0);
            _mainFormWindowSize = new Size(0, 0);

            _autoSelect = true;
            _autoZoom = true;
            _autoCopy = true;

            // show
            _showIdentifiers = true;

            // colors
            _comparisonEqual = true;
            _comparisonDifferent = true;
            _comparisonNonExisting = true;
            _parametersEqual = true;
            _parametersDifferent = true;
            _parametersNonExisting = true;

            _coloredNodeBackgroundBasedOnLevel = true;
            _coloredComparisonSymbolsAndTextOnInterface = true;
            _coloredComparisonSymbolsAndTextInReport = true;

            // highlight
            _displayElementsAffectedBySelectedMaterials = true;
            _displayElementsInSelectedLevels = true;
            _navigateToView = true;
            _showBottomPane = true;

            // additional display
            _coloredNodeBackgroundBasedOnComparison = true;
            _showComparisonSymbolsOnInterface = true;
            _showComparisonSymbolsInReport = true;

            // additional
            _coloredCellBackgroundBasedOnLevel = true;
            _coloredCellBackgroundBasedOnComparison = true;

            // snapshot options
            _takeSnapshotShowFilterSettings = true;

            // current filter settings warning
            _warnRestrictiveFilter = true;

            // snapshot engine changes warning
            _warnIfUnreliableDueToSnapshotEngineChanges = true;
        }

        /// <summary>
        /// Singleton instance of application settings
        /// </summary>
        internal static UserSettings Default
        {
            get
            {
                // The first access loads or creates the settings and later accesses reuse the same
                // instance. Nothing here guards against two threads both seeing null and loading
                // twice.
                if (_default == null)
                {
                    // Load always assigns _default on every path, so the returned instance is
                    // never null.
                    Load();
                }
                return _default;
            }
        }

        /// <summary>
        /// This method saves application settings to file
        /// </summary>
        internal void Save()
        {
            // if file exists, delete it
            string saveFilePath = GetSettingsFilePath();

            // Deleting first makes sure no stale content survives. If serialization then fails, no
            // settings file remains and the next load falls back to the legacy migration path.
            if (File.Exists(saveFilePath))
                File.Delete(saveFilePath);

            // serialize settings and write to file
            XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
            // StreamWriter writes UTF-8 by default. If Serialize throws, the writer is not closed
            // and the file may be left partly written; the next Load then falls back to defaults.
            TextWriter textWriter = new StreamWriter(saveFilePath);
            serializer.Serialize(textWriter, this);
            textWriter.Close();
        }

        /// <summary>
        /// Load application settings
        /// </summary>
        static private void Load()
        {
            var saveFilePath = GetSettingsFilePath();

            if (File.Exists(saveFilePath))
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
                    // The reader is closed even if Deserialize throws.
                    using (TextReader textReader = new StreamReader(saveFilePath))
                    {
                        // XmlSerializer runs the public parameterless constructor before applying
                        // elements, so any property missing from an older file keeps its
                        // constructor default rather than the type's zero value.
                        _default = (UserSettings)serializer.Deserialize(textReader);
                    }
                }
                catch (Exception)
                {
                    // Any read or parse failure, including a locked file or malformed XML, yields
                    // constructor defaults. The bad file is left on disk and is replaced only when
                    // Save is next called.
                    _default = new UserSettings();
                }
            }
            else // settings file not found
            {
                // instantiate application settings
                _default = new UserSettings();

                // check whether application settings file needs updating
                if (Settings.Default.UpdateRequired)
                {
                    Settings.Default.Upgrade();
                    Settings.Default.UpdateRequired = false;
                }

                // revert to legacy implementation
                _default.RememberLastWindowSizeAndPosition = Settings.Default.RememberLastWindowSizeAndPosition;
                _default.MainFormWindowPosition = Settings.Default.MainFormWindowPosition;
                _default.MainFormWindowSize = Settings.Default.MainFormWindowSize;
                _default.AutoZoom = Settings.Default.AutoZoom;
                _default.AutoSelect = Settings.Default.AutoSelect;
                _default.AutoCopy = Settings.Default.AutoCopy;
                _default.ShowIdentifiers = Settings.Default.ShowIdentifiers;
                _default.ComparisonEqual = Settings.Default.ComparisonEqual;
                _default.ComparisonDifferent = Settings.Default.ComparisonDifferent;
                _default.ComparisonNonExisting = Settings.Default.ComparisonNonExisting;
                _default.ParametersEqual = Settings.Default.ParametersEqual;
                _default.ParametersDifferent = Settings.Default.ParametersDifferent;
                _default.ParametersNonExisting = Settings.Default.ParametersNonExisting;
                _default.ColoredCellBackgroundBasedOnLevel = Settings.Default.ColoredCellBackgroundBasedOnLevel;
                _default.ColoredComparisonSymbolsAndTextOnInterface = Settings.Default.ColoredComparisonSymbolsAndTextOnInterface;
                _default.ColoredComparisonSymbolsAndTextInReport = Settings.Default.ColoredComparisonSymbolsAndTextInReport;
                _default.DisplayElementsAffectedBySelectedMaterials = Settings.Default.DisplayElementsAffectedBySelectedMaterials;
                _default.DisplayElementsInSelectedLevels = Settings.Default.DisplayElementsInSelectedLevels;
                _default.NavigateToView = Settings.Default.NavigateToView;
                _default.ShowBottomPane = Settings.Default.ShowBottomPane;
                _default.ColoredNodeBackgroundBasedOnComparison = Settings.Default.ColoredNodeBackgroundBasedOnComparison;
                _default.ShowComparisonSymbolsOnInterface = Settings.Default.ShowComparisonSymbolsOnInterface;
                _default.ShowComparisonSymbolsInReport = Settings.Default.ShowComparisonSymbolsInReport;
                // ColoredCellBackgroundBasedOnLevel is also assigned above; both assignments copy
                // the same value.
                _default.ColoredCellBackgroundBasedOnLevel = Settings.Default.ColoredCellBackgroundBasedOnLevel;
                _default.ColoredCellBackgroundBasedOnComparison = Settings.Default.ColoredCellBackgroundBasedOnComparison;
                _default.TakeSnapshotShowFilterSettings = Settings.Default.TakeSnapshotShowFilterSettings;
                _default.WarnRestrictiveFilter = Settings.Default.WarnRestrictiveFilter;

                // Writing the migrated values creates the per-user file, so the legacy application
                // settings are read only on the first load after the file is missing.
                _default.Save();
            }

            // A file written before the version field existed deserializes with Version 0, because
            // the element is absent and the parameterless constructor's value is then overwritten
            // only for elements present. Wait, XmlSerializer calls the constructor first, so a
            // missing Version element keeps SETTINGS_CURRENT_VERSION; Version is 0 only when the
            // file holds an explicit 0. Such a file is stamped and rewritten once, so the check
            // does not run again on later loads.
            if (_default.Version == 0)
            {
                _default.Version = SETTINGS_CURRENT_VERSION;
                _default.Save();
            }
        }

        /// <summary>
        /// This method builds file path where Application Settings are saved
        /// </summary>
        /// <returns></returns>
        static string GetSettingsFilePath()
        {
            // The name is the assembly name plus a resource-defined extension, so each build with
            // a different assembly name keeps its own settings file in the user settings
            // directory.
            return Path.Combine(Common.GetUserSettingsDirectoryPath(), Common.GetAssemblyName() + ModelCompare2019.Resources.manifestValues.SETTINGS_FILE_EXTENSION);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Current version of user settings file
        /// </summary>
        int _version;
        /// <summary>
        /// Serialized like the other settings. A value of 0 after loading causes Load to restamp
        /// the file with the current version and save it.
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

        /// <summary>
        /// Store the last window size if checked
        /// </summary>
        bool _rememberLastWindowSizeAndPosition;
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

        /// <summary>
        /// Last main form position
        /// </summary>
        Point _mainFormWindowPosition;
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

        /// <summary>
        /// Last main form size
        /// </summary>
        Size _mainFormWindowSize;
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

        /// <summary>
        /// automatically zoom to fit elements in active view when navigating
        /// </summary>
        bool _autoZoom;
        public bool AutoZoom
        {
            get
            {
                return _autoZoom;
            }
            set
            {
                _autoZoom = value;
            }
        }

        /// <summary>
        /// automatically select elements in active view when navigating
        /// </summary>
        bool _autoSelect;
        public bool AutoSelect
        {
            get
            {
                return _autoSelect;
            }
            set
            {
                _autoSelect = value;
            }
        }

        /// <summary>
        /// automatically copy to clipboard when clicking on child element name or instance count
        /// </summary>
        bool _autoCopy;
        public bool AutoCopy
        {
            get
            {
                return _autoCopy;
            }
            set
            {
                _autoCopy = value;
            }
        }

        /// <summary>
        /// to show or not to show identifiers under children categories
        /// </summary>
        bool _showIdentifiers;
        public bool ShowIdentifiers
        {
            get
            {
                return _showIdentifiers;
            }
            set
            {
                _showIdentifiers = value;
            }
        }

        /// <summary>
        /// Color for Equal comparisons
        /// </summary>
        bool _comparisonEqual;
        public bool ComparisonEqual
        {
            get
            {
                return _comparisonEqual;
            }
            set
            {
                _comparisonEqual = value;
            }
        }

        /// <summary>
        /// Color for Different comparisons
        /// </summary>
        bool _comparisonDifferent;
        public bool ComparisonDifferent
        {
            get
            {
                return _comparisonDifferent;
            }
            set
            {
                _comparisonDifferent = value;
            }
        }

        /// <summary>
        /// Color for Non Existing comparisons
        /// </summary>
        bool _comparisonNonExisting;
        public bool ComparisonNonExisting
        {
            get
            {
                return _comparisonNonExisting;
            }
            set
            {
                _comparisonNonExisting = value;
            }
        }

        /// <summary>
        /// Color for Equal parameters
        /// </summary>
        bool _parametersEqual;
        public bool ParametersEqual
        {
            get
            {
                return _parametersEqual;
            }
            set
            {
                _parametersEqual = value;
            }
        }

        /// <summary>
        /// Color for Different parameters
        /// </summary>
        bool _parametersDifferent;
        public bool ParametersDifferent
        {
            get
            {
                return _parametersDifferent;
            }
            set
            {
                _parametersDifferent = value;
            }
        }

        /// <summary>
        /// Color for Not Existing parameters
        /// </summary>
        bool _parametersNonExisting;
        public bool ParametersNonExisting
        {
            get
            {
                return _parametersNonExisting;
            }
            set
            {
                _parametersNonExisting = value;
            }
        }

        /// <summary>
        /// color node background based on level
        /// </summary>
        bool _coloredNodeBackgroundBasedOnLevel;
        public bool ColoredNodeBackgroundBasedOnLevel
        {
            get
            {
                return _coloredNodeBackgroundBasedOnLevel;
            }
            set
            {
                _coloredNodeBackgroundBasedOnLevel = value;
            }
        }

        /// <summary>
        /// color comparison symbols and text
        /// </summary>
        bool _coloredComparisonSymbolsAndTextOnInterface;
        public bool ColoredComparisonSymbolsAndTextOnInterface
        {
            get
            {
                return _coloredComparisonSymbolsAndTextOnInterface;
            }
            set
            {
                _coloredComparisonSymbolsAndTextOnInterface = value;
            }
        }

        /// <summary>
        /// color comparison symbols and text
        /// </summary>
        bool _coloredComparisonSymbolsAndTextInReport;
        public bool ColoredComparisonSymbolsAndTextInReport
        {
            get
            {
                return _coloredComparisonSymbolsAndTextInReport;
            }
            set
            {
                _coloredComparisonSymbolsAndTextInReport = value;
            }
        }

        /// <summary>
        /// display elements affected by selected materials
        /// </summary>
        bool _displayElementsAffectedBySelectedMaterials;
        public bool DisplayElementsAffectedBySelectedMaterials
        {
            get
            {
                return _displayElementsAffectedBySelectedMaterials;
            }
            set
            {
                _displayElementsAffectedBySelectedMaterials = value;
            }
        }

        /// <summary>
        /// display elements in selected levels
        /// </summary>
        bool _displayElementsInSelectedLevels;
        public bool DisplayElementsInSelectedLevels
        {
            get
            {
                return _displayElementsInSelectedLevels;
            }
            set
            {
                _displayElementsInSelectedLevels = value;
            }
        }

        /// <summary>
        /// navigate to view when clicking on single elements
        /// </summary>
        bool _navigateToView;
        public bool NavigateToView
        {
            get
            {
                return _navigateToView;
            }
            set
            {
                _navigateToView = value;
            }
        }

        /// <summary>
        /// display elements last visited and issue tracker views in buttom pan
        /// </summary>
        bool _showBottomPane;
        public bool ShowBottomPane
        {
            get
            {
                return _showBottomPane;
            }
            set
            {
                _showBottomPane = value;
            }
        }

        /// <summary>
        /// color node background based on comparison
        /// </summary>
        bool _coloredNodeBackgroundBasedOnComparison;
        public bool ColoredNodeBackgroundBasedOnComparison
        {
            get
            {
                return _coloredNodeBackgroundBasedOnComparison;
            }
            set
            {
                _coloredNodeBackgroundBasedOnComparison = value;
            }
        }

        /// <summary>
        /// show comparison symbols and text on the interface
        /// </summary>
        bool _showComparisonSymbolsOnInterface;
        public bool ShowComparisonSymbolsOnInterface
        {
            get
            {
                return _showComparisonSymbolsOnInterface;
            }
            set
            {
                _showComparisonSymbolsOnInterface = value;
            }
        }
        /// <summary>
        /// show comparison symbols and text in the report
        /// </summary>
        bool _showComparisonSymbolsInReport;
        public bool ShowComparisonSymbolsInReport
        {
            get
            {
                return _showComparisonSymbolsInReport;
            }
            set
            {
                _showComparisonSymbolsInReport = value;
            }
        }


        /// <summary>
        /// color cell background based on level
        /// </summary>
        bool _coloredCellBackgroundBasedOnLevel;
        public bool ColoredCellBackgroundBasedOnLevel
        {
            get
            {
                return _coloredCellBackgroundBasedOnLevel;
            }
            set
            {
                _coloredCellBackgroundBasedOnLevel = value;
            }
        }

        /// <summary>
        /// color cell background based on comparison
        /// </summary>
        bool _coloredCellBackgroundBasedOnComparison;
        public bool ColoredCellBackgroundBasedOnComparison
        {
            get
            {
                return _coloredCellBackgroundBasedOnComparison;
            }
            set
            {
                _coloredCellBackgroundBasedOnComparison = value;
            }
        }

        /// <summary>
        /// show filter settings before taking snapshot(s)
        /// </summary>
        bool _takeSnapshotShowFilterSettings;
        public bool TakeSnapshotShowFilterSettings
        {
            get
            {
                return _takeSnapshotShowFilterSettings;
            }
            set
            {
                _takeSnapshotShowFilterSettings = value;
            }
        }

        /// <summary>
        /// warn if current model database filter is restrictive
        /// </summary>
        bool _warnRestrictiveFilter;
        public bool WarnRestrictiveFilter
        {
            get
            {
                return _warnRestrictiveFilter;
            }
            set
            {
                _warnRestrictiveFilter = value;
            }
        }

        /// <summary>
        /// warn if snapshot engine changes will produce unreliable results when taking snapshot
        /// </summary>
        bool _warnIfUnreliableDueToSnapshotEngineChanges;
        /// <summary>
        /// Initialized to true by the constructor. This setting is not taken from the legacy
        /// settings, so it stays true after migration until the user changes it.
        /// </summary>
        public bool WarnIfUnreliableDueToSnapshotEngineChanges
        {
            get
            {
                return _warnIfUnreliableDueToSnapshotEngineChanges;
            }
            set
            {
                _warnIfUnreliableDueToSnapshotEngineChanges = value;
            }
        }

        # endregion
    }
}
