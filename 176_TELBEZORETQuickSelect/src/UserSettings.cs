/*
 * Holds per-user window and selection preferences plus a most-recent-files list, persisted as XML
 * in the add-in's application data directory. The static Settings property loads the file on first
 * access and returns the same cached instance afterwards. Callers change properties on that
 * instance and call SaveUserSettingsToXML to write it back. When no file exists yet, defaults are
 * seeded from the older Properties.Settings store and saved at once, so later loads read the XML
 * file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;
using TELBEZO.Util.DebugTools;
using System.Windows.Forms;

namespace TELBEZO.RET.QuickSelect
{
    [System.Serializable]
    public class UserSettings
    {
        /// <summary>
        /// This is the cached instance shared by every caller of Settings, and it stays null until
        /// the first load.
        /// </summary>
        static UserSettings _UserSettings;

        #region Properties
        /// <summary>
        /// XmlSerializer constructs the object before reading, so a file that omits Version keeps
        /// this 1; only a stored 0 triggers the rewrite during loading.
        /// </summary>
        int _Version = 1;
        public int Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        bool _RememberLastWindowSizeAndPosition = true;
        public bool RememberLastWindowSizeAndPosition
        {
            get { return _RememberLastWindowSizeAndPosition; }
            set { _RememberLastWindowSizeAndPosition = value; }
        }

        Point _MainFormWindowPosition = new Point(0, 0);
        public Point MainFormWindowPosition
        {
            get { return _MainFormWindowPosition; }
            set { _MainFormWindowPosition = value; }
        }

        Size _MainFormWindowSize = new Size(0,0);
        public Size MainFormWindowSize
        {
            get { return _MainFormWindowSize; }
            set { _MainFormWindowSize = value; }
        }

        bool _ZoomToFitSelectedElements;
        public bool ZoomToFitSelectedElements
        {
            get { return _ZoomToFitSelectedElements; }
            set { _ZoomToFitSelectedElements = value; }
        }

        SelectionBy _SelectionBy;
        public SelectionBy SelectionBy
        {
            get { return _SelectionBy; }
            set { _SelectionBy = value; }
        }



        /// <summary>
        /// This is a public read-write property, so XmlSerializer writes and reads it as part of
        /// the file.
        /// </summary>
        List<string> MostRecentLoadedFilesList_ = new List<string>();
        public List<string> MostRecentFiles
        {
            get { return MostRecentLoadedFilesList_; }
            set { MostRecentLoadedFilesList_ = value; }
        }
        #endregion
        #region Internal Methods

        internal static UserSettings Settings
        {
            get 
            { 
                // Loading happens once; after that the cached object is returned even if the file
                // on disk changes.
                if(_UserSettings == null) 
                {
                    loadUserSettingsFromXML();
                }
                return _UserSettings; 
            }
        }


        internal void SaveUserSettingsToXML()
        {
            string filePath = pathToXMLFileContainingSettings();
            // Any existing file is removed first, then StreamWriter creates a fresh one at the
            // same path.
            if(File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            var serializer = new XmlSerializer(typeof(UserSettings));
            System.IO.TextWriter textWriter = new System.IO.StreamWriter(filePath);
            serializer.Serialize(textWriter, this);
            textWriter.Close();
        }

        #endregion

        #region Private Methods

        private static void loadUserSettingsFromXML()
        {
            string filePath = pathToXMLFileContainingSettings();
            // A file that exists but cannot be deserialized is replaced in memory by defaults, and
            // those defaults are not written back here.
            if(File.Exists(filePath))
            {
                try
                {
                    var serializer = new XmlSerializer(typeof(UserSettings));
                    using (System.IO.TextReader textReader = new System.IO.StreamReader(filePath))
                    {
                        _UserSettings = (UserSettings)serializer.Deserialize(textReader);
                        textReader.Close();
                    }
                }
                catch (Exception)
                {
                    _UserSettings = new UserSettings();
                }
            }
            else
            {
                _UserSettings = new UserSettings();

                // Transportation from old versions of the settings.
                if (TELBEZO.RET.QuickSelect.Properties.Settings.Default.UpdateRequired)
                {
                    TELBEZO.RET.QuickSelect.Properties.Settings.Default.Upgrade();
                    TELBEZO.RET.QuickSelect.Properties.Settings.Default.UpdateRequired = false;
                }

                _UserSettings.RememberLastWindowSizeAndPosition = TELBEZO.RET.QuickSelect.Properties.Settings.Default.RememberLastWindowSizeAndPosition;
                _UserSettings.MainFormWindowPosition = TELBEZO.RET.QuickSelect.Properties.Settings.Default.MainFormWindowPosition;
                _UserSettings.MainFormWindowSize = TELBEZO.RET.QuickSelect.Properties.Settings.Default.MainFormWindowSize;
                _UserSettings.ZoomToFitSelectedElements = TELBEZO.RET.QuickSelect.Properties.Settings.Default.ZoomToFitSelectedElements;
                // Saving right away creates the file, so this migration branch runs only while the
                // file is missing.
                _UserSettings.SaveUserSettingsToXML();
            }

            // A file stored with Version 0 is bumped to 1 and saved; fresh or fallback defaults
            // already hold 1 and skip this step.
            if (_UserSettings.Version == 0)
            {
                _UserSettings.Version = 1;
                _UserSettings.SaveUserSettingsToXML();
            }
        }



        private static string pathToXMLFileContainingSettings()
        {
            string DirPathToProgramData =
                Common.AppDataDirectoryForStartupAssembly();

            // For example, an add-in named QS gives QS.quickSelectSettings.xml.
            string fileName = Common.AddInNameForStartupAssembly() + ".quickSelectSettings.xml";

            return Path.Combine(DirPathToProgramData, fileName);

        }
        #endregion

    }
}
