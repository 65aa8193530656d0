/*
 * Keeps one lazily created set of user preferences (window position and size, remember flag,
 * schedule names, format version) and stores it as XML in a data directory. Get creates the shared
 * instance on first use by reading the file, and falls back to defaults if reading fails. When no
 * file exists, it builds the settings from the application's Settings, migrating older settings
 * first, and writes them out. A stored Version of 0 is then raised to 1 and saved.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using System.Xml.Serialization;
using System.IO;
using Autodesk.Revit.UI;
using TELBEZO.RET.ParameterJammer.Properties;

namespace TELBEZO.RET.ParameterJammer
{
    [Serializable]
    public partial class UserSettings
    {
        #region Private Variables
        /// <summary>
        /// Shared instance returned by Get; null until the first call.
        /// </summary>
        private static UserSettings _instance = null;
        private Point _mainFormWindowPosition;
        private Size _mainFormWindowSize;
        private bool _rememberLastWindowSizeAndPosition;
        private int _version;
        private string _schedules;
        #endregion Private Variables

        #region Constructor
        public UserSettings()
            : base()
        {
            // These defaults apply to a new object and also to any element missing from a file,
            // since XmlSerializer runs this constructor before filling in what it reads.
            _version = 1;
            _rememberLastWindowSizeAndPosition = true;
            _mainFormWindowPosition = new Point(0, 0);
            _mainFormWindowSize = new Size(0, 0);
            _schedules = string.Empty;
        }
        #endregion Constructor

        #region Public Properties
        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public bool RememberLastWindowSizeAndPosition
        {
            get { return _rememberLastWindowSizeAndPosition; }
            set { _rememberLastWindowSizeAndPosition = value; }
        }

        public Point MainFormWindowPosition
        {
            get { return _mainFormWindowPosition; }
            set { _mainFormWindowPosition = value; }
        }

        public Size MainFormWindowSize
        {
            get { return _mainFormWindowSize; }
            set { _mainFormWindowSize = value; }
        }

        public string ScheduleNames
        {
            get { return _schedules; }
            set { _schedules = value; }
        }
        #endregion Public Properties

        #region Internal methods

        /// <summary>
        /// Initialize assigns _instance on every path, so the result is set after the first call
        /// and later calls return the same object.
        /// </summary>
        internal static UserSettings Get()
        {
            {
                if (_instance == null)
                {
                    Initialize();
                }
                return _instance;
            }
        }

        internal void Save()
        {
            string fileName = FileName();

            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            // XmlSerializer writes the public read/write properties, so the private fields reach
            // the file only through them.
            XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
            TextWriter writer = new StreamWriter(fileName);
            serializer.Serialize(writer, this);
            writer.Close();
        }
        #endregion Internal methods

        #region Private static methods

        private static void Initialize()
        {
            string userSettingsFileName = FileName();
            if (File.Exists(userSettingsFileName))
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
                    using (TextReader reader = new StreamReader(userSettingsFileName))
                    {
                        _instance = (UserSettings)serializer.Deserialize(reader);
                    }
                }
                catch (Exception)
                {
                    // A corrupt or unreadable file yields defaults in memory only; the file on
                    // disk stays as it was until Save is called.
                    _instance = new UserSettings();
                }
            }
            else
            {
                _instance = new UserSettings();
                // Migrate user settings from previous version of the plug-in, if any exist.
                if (Settings.Default.UpdateRequired)
                {
                    // Upgrade copies values from the previous version's application settings, so
                    // the lines below read the migrated values.
                    Settings.Default.Upgrade();
                    Settings.Default.UpdateRequired = false;
                }
                _instance.RememberLastWindowSizeAndPosition = Settings.Default.RememberLastWindowSizeAndPosition;
                _instance.MainFormWindowPosition = Settings.Default.MainFormWindowPosition;
                _instance.MainFormWindowSize = Settings.Default.MainFormWindowSize;
                _instance.ScheduleNames = Settings.Default.ScheduleNames;
                // Save the settings.
                _instance.Save();
            }

            // Upgrade the settings file from the previous version of the plug-in.
            if (_instance.Version == 0)
            {
                // Version 0 only comes from a file that stored 0, since the constructor sets 1 and
                // a missing element keeps that value.
                _instance.Version = 1;
                _instance.Save();
            }
        }

        private static string FileName()
        {
            string directoryPath = Common.GetTELBEZODataDirectory();
            // The file sits in the directory given by Common, named by SafeFileNamePrefix followed
            // by the resource file name.
            string fileName = Path.Combine(directoryPath,
                                           Common.SafeFileNamePrefix + Properties.Resources.DefaltSchedulesFileName);
            return fileName;
        }

        #endregion Private static methods
    }
}
