/*
 * Keeps per-user window placement settings for four forms and stores them as XML in the local
 * application data folder. The static Instance property loads the settings lazily on first access
 * through LoadOldPrefs. LoadOldPrefs reads the file if it exists, creates and saves defaults if it
 * does not, and falls back to defaults if it cannot be read. It then raises a stored Version of 0
 * to 1 and saves again. SavePrefsFile writes the current object back to the same path that
 * GetUserSettingsFilePathName computes.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;

namespace TELBEZO.CIM.SurveyTemplateManager
{
    [Serializable]
    public class UserSettings
    {
        /// <summary>
        /// Shared object returned by Instance; stays null until the first Instance access fills it.
        /// </summary>
        private static UserSettings _instance;

        /// <summary>
        /// XmlSerializer builds the object through the parameterless constructor, then assigns only
        /// the elements found in the file. Any element missing from the file keeps the default set
        /// here.
        /// </summary>
        private int _version = 1;

        /// <summary>
        /// Each form has a flag that defaults to true and a position and size that default to zero.
        /// </summary>
        private bool _rememberLastDescriptionKeySetExportFormWindowSizeAndPosition = true;
        private Point _descriptionKeySetExportFormWindowPosition = new Point (0, 0);
        private Size _descriptionKeySetExportFormWindowSize = new Size (0, 0);

        private bool _rememberLastDesKeySetCreatorFormWindowSizeAndPosition = true;
        private Point _desKeySetCreatorFormWindowPosition = new Point (0, 0);
        private Size _desKeySetCreatorFormWindowSize = new Size (0, 0);

        private bool _rememberLastFigurePrefixDatabaseExtractorFormWindowSizeAndPosition = true;
        private Point _figurePrefixDatabaseExtractorFormWindowPosition = new Point (0, 0);
        private Size _figurePrefixDatabaseExtractorFormWindowSize = new Size (0, 0);

        private bool _rememberLastFigurePrefixDatabaseCreatorFormWindowSizeAndPosition = true;
        private Point _figurePrefixDatabaseCreatorFormWindowPosition = new Point (0, 0);
        private Size _figurePrefixDatabaseCreatorFormWindowSize = new Size (0, 0);

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object during
        /// deserialization. This constructor sets the same defaults as the field initializers.
        /// </summary>
        public UserSettings ()
        {
            _version = 1;

            _rememberLastDescriptionKeySetExportFormWindowSizeAndPosition = true;
            _descriptionKeySetExportFormWindowPosition = new Point (0, 0);
            _descriptionKeySetExportFormWindowSize = new Size (0, 0);

            _rememberLastDesKeySetCreatorFormWindowSizeAndPosition = true;
            _desKeySetCreatorFormWindowPosition = new Point (0, 0);
            _desKeySetCreatorFormWindowSize = new Size (0, 0);

            _rememberLastFigurePrefixDatabaseExtractorFormWindowSizeAndPosition = true;
            _figurePrefixDatabaseExtractorFormWindowPosition = new Point (0, 0);
            _figurePrefixDatabaseExtractorFormWindowSize = new Size (0, 0);

            _rememberLastFigurePrefixDatabaseCreatorFormWindowSizeAndPosition = true;
            _figurePrefixDatabaseCreatorFormWindowPosition = new Point (0, 0);
            _figurePrefixDatabaseCreatorFormWindowSize = new Size (0, 0);

            return;
        }

        /// <summary>
        /// The first read triggers loading from disk, so callers can use Instance without any setup
        /// call.
        /// </summary>
        internal static UserSettings Instance
        {
            get
            {
                if (_instance == null) LoadOldPrefs ();

                return _instance;
            }
        }

        /// <summary>
        /// Saves the current property values to the settings file.
        /// </summary>
        internal void SavePrefsFile ()
        {
            string strPreferencesFilePath = GetUserSettingsFilePathName ();

            // Removes any existing file first, so the written file holds only this serialization.
            if (File.Exists (strPreferencesFilePath))
                File.Delete (strPreferencesFilePath);

            // XmlSerializer writes the public read/write properties below. Point and Size are
            // written as their X/Y and Width/Height values.
            XmlSerializer xmlSerializer = new XmlSerializer (typeof (UserSettings));

            TextWriter textWriter = new StreamWriter (strPreferencesFilePath);
            xmlSerializer.Serialize (textWriter, this);
            textWriter.Close ();

            return;
        }

        /// <summary>
        /// Sets _instance in one of three ways: by reading the file, by falling back to defaults
        /// after a read error, or by creating and saving defaults when no file exists.
        /// </summary>
        private static void LoadOldPrefs()
        {
            string strPreferencesFilePath = GetUserSettingsFilePathName ();

            if (File.Exists (strPreferencesFilePath))
            {
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer (typeof (UserSettings));

                    using (TextReader textReader = new StreamReader (strPreferencesFilePath))
                    {
                        _instance = (UserSettings)xmlSerializer.Deserialize (textReader);
                    }
                }
                catch (Exception ex)
                {
                    string strErrorMessage = ex.Message;

                    // On any read or parse error the defaults are used in memory. The unreadable
                    // file stays on disk until the next SavePrefsFile replaces it.
                    _instance = new UserSettings ();
                }
            }                
            else
            {
                // On the first run, with no file yet, the defaults are written immediately so a
                // file exists afterwards.
                _instance = new UserSettings ();
                _instance.SavePrefsFile ();
            }

            //If any values were not loaded properly by deserialization then re-initialize them and re-save the preferences file

            switch (_instance.Version)
            {
                // Runs only when the file explicitly stored 0. The loaded values are kept, and
                // only Version is raised and saved.
                case 0: _instance.Version = 1; _instance.SavePrefsFile (); break;
            }

            return;
        }

        /// <summary>
        /// The path is built from Common's local application data path plus the app name with
        /// ".UserSettings.config" appended. For an app name "X" the file is
        /// "X.UserSettings.config".
        /// </summary>
        private static string GetUserSettingsFilePathName()
        {
            string strAppDataPath = Common.GetAppDataLocalPath ();

            string strPreferencesFilePathName = Path.Combine (strAppDataPath, Common.GetAppName () + ".UserSettings.config");

            return strPreferencesFilePathName;
        }

        /// <summary>
        /// These property names become the XML element names. Renaming one means a value saved
        /// under the old name is no longer read and falls back to its default.
        /// </summary>
        public int Version { get => _version; set => _version = value; }

        public bool RememberLastDescriptionKeySetExportFormWindowSizeAndPosition { get => _rememberLastDescriptionKeySetExportFormWindowSizeAndPosition; set => _rememberLastDescriptionKeySetExportFormWindowSizeAndPosition = value; }

        /// <summary>
        /// Holds the saved window location, which starts at (0, 0) until it is set.
        /// </summary>
        public Point DescriptionKeySetExportFormWindowPosition { get => _descriptionKeySetExportFormWindowPosition; set => _descriptionKeySetExportFormWindowPosition = value; }

        /// <summary>
        /// Holds the saved window size, which starts as 0 by 0 until it is set.
        /// </summary>
        public Size DescriptionKeySetExportFormWindowSize { get => _descriptionKeySetExportFormWindowSize; set => _descriptionKeySetExportFormWindowSize = value; }

        public bool RememberLastDesKeySetCreatorFormWindowSizeAndPosition { get => _rememberLastDesKeySetCreatorFormWindowSizeAndPosition; set => _rememberLastDesKeySetCreatorFormWindowSizeAndPosition = value; }

        public Point DesKeySetCreatorFormWindowPosition { get => _desKeySetCreatorFormWindowPosition; set => _desKeySetCreatorFormWindowPosition = value; }

        public Size DesKeySetCreatorFormWindowSize { get => _desKeySetCreatorFormWindowSize; set => _desKeySetCreatorFormWindowSize = value; }

        public bool RememberLastFigurePrefixDatabaseExtractorFormWindowSizeAndPosition { get => _rememberLastFigurePrefixDatabaseExtractorFormWindowSizeAndPosition; set => _rememberLastFigurePrefixDatabaseExtractorFormWindowSizeAndPosition = value; }

        public Point FigurePrefixDatabaseExtractorFormWindowPosition { get => _figurePrefixDatabaseExtractorFormWindowPosition; set => _figurePrefixDatabaseExtractorFormWindowPosition = value; }

        public Size FigurePrefixDatabaseExtractorFormWindowSize { get => _figurePrefixDatabaseExtractorFormWindowSize; set => _figurePrefixDatabaseExtractorFormWindowSize = value; }

        public bool RememberLastFigurePrefixDatabaseCreatorFormWindowSizeAndPosition { get => _rememberLastFigurePrefixDatabaseCreatorFormWindowSizeAndPosition; set => _rememberLastFigurePrefixDatabaseCreatorFormWindowSizeAndPosition = value; }

        public Point FigurePrefixDatabaseCreatorFormWindowPosition { get => _figurePrefixDatabaseCreatorFormWindowPosition; set => _figurePrefixDatabaseCreatorFormWindowPosition = value; }

        /// <summary>
        /// This is the last persisted property. Adding a new public read/write property here also
        /// adds it to the saved file.
        /// </summary>
        public Size FigurePrefixDatabaseCreatorFormWindowSize { get => _figurePrefixDatabaseCreatorFormWindowSize; set => _figurePrefixDatabaseCreatorFormWindowSize = value; }
    }
}
