/*
 * Keeps per-user window layout and schedule-name preferences in one lazily created shared
 * instance, persisted as XML in a .config file under the user data directory. The first read of
 * Instance loads that file. If the file is missing, values are migrated from the application's
 * Properties.Settings store and written out; if it cannot be read, defaults are used. Save writes
 * the instance back through XmlSerializer, which relies on the public parameterless constructor
 * and public properties.
 */
using TELBEZO.RET.ParameterJammer;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing;

namespace TELBEZO.RET.ParameterJammer
{
    [Serializable]
    public class UserSettings
    {
        #region Class Members

        // The one instance of that class
        private static UserSettings _Settings = null;
        /// <summary>
        /// Backing fields for the public properties at the end of the class; XmlSerializer reads
        /// and writes those properties, not these fields.
        /// </summary>
        private int _Version;
        private bool _RememberLastWindowSizeAndPosition;
        private Point _MainFormWindowPosition;
        private Size _MainFormWindowSize;
        private string _ScheduleNames;

        #endregion

        #region Construction

        /// <summary>
        /// Needed for Serialization
        /// </summary>
        public UserSettings()
        {
            // XmlSerializer starts from these defaults, so any element absent from the file keeps
            // version 1, remembering enabled, and a zero position and size.
            Version = 1;
            _RememberLastWindowSizeAndPosition = true;
            _MainFormWindowPosition = new Point(0, 0);
            _MainFormWindowSize = new Size(0, 0);
            _ScheduleNames = string.Empty;
        }

        #endregion

        #region methods


    

        /// <summary>
        /// Loads the settings on first access and returns the same object afterwards; changes reach
        /// disk only when Save is called.
        /// </summary>
        static internal UserSettings Instance
        {
            get
            {
                if (_Settings == null)
                {
                    LoadSettings();
                }
                return _Settings;
            }
        }

     
          

        internal void Save()
        {
            // Delete the file if it exists.
            string filename = SettingsPathName;
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }

            //
            // Create the serializer and save the data
            //
            var xmlSerializer = new XmlSerializer(typeof(UserSettings));
            // The writer is closed after serializing, which flushes the XML into the recreated
            // file.
            TextWriter textWriter = new StreamWriter(filename);
            xmlSerializer.Serialize(textWriter, this);
            textWriter.Close();
        }

        #endregion

        static void LoadSettings()
        {
            // Check if the file exists.
            string filename = SettingsPathName;
            if (File.Exists(filename))
            {
                //
                // Create the deserializer and load the data.
                //
                try
                {
                    var xmlSerializer = new XmlSerializer(typeof(UserSettings));
                    using (TextReader textReader = new StreamReader(filename))
                    {
                        // Any failure to open or parse the file lands in the catch and yields
                        // defaults in memory only; the unreadable file stays on disk until the
                        // next Save.
                        _Settings = (UserSettings)xmlSerializer.Deserialize(textReader);
                    }
                } 
                catch (Exception)
                {
                    //any error on deserialize and just initialize a new file.
                    _Settings = new UserSettings();
                }
            }
            else
            {
                // With no file yet, start from defaults, copy in the values held in the
                // application settings store, and save so later loads read the XML file.
                _Settings = new UserSettings();
                // Handle upgrade
                if (Properties.Settings.Default.UpdateRequired)
                {
                    // Upgrade copies settings forward from a previous application version's store;
                    // the flag is then cleared in memory.
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.UpdateRequired = false;
                }


                //
                // Copy in the User Prefs that are stored the old way
                //
                _Settings.RememberLastWindowSizeAndPosition = Properties.Settings.Default.RememberLastWindowSizeAndPosition;
                _Settings.MainFormWindowPosition = Properties.Settings.Default.MainFormWindowPosition;
                _Settings.MainFormWindowSize = Properties.Settings.Default.MainFormWindowSize;
                _Settings.ScheduleNames = Properties.Settings.Default.ScheduleNames;
                _Settings.Save();
            }

            // Because the constructor sets Version to 1, this branch runs only when a loaded file
            // explicitly stores 0; it bumps the value and rewrites the file.
            if (_Settings.Version == 0)
            {
                _Settings.Version = 1;
                _Settings.Save();
            }
        }

        /// <summary>
        /// Path of the user settings file
        /// </summary>
        static string SettingsPathName
        {
            get
            {
                return Path.Combine(Common.GetUserDataDirectory(), Common.GetAppName() + ".config");
            }
        }

        public int Version { get => _Version; set => _Version = value; }

        public bool RememberLastWindowSizeAndPosition { get => _RememberLastWindowSizeAndPosition; set => _RememberLastWindowSizeAndPosition = value; }

        public Point MainFormWindowPosition { get => _MainFormWindowPosition; set => _MainFormWindowPosition = value; }

        public Size MainFormWindowSize { get => _MainFormWindowSize; set => _MainFormWindowSize = value; }

        public string ScheduleNames { get => _ScheduleNames; set => _ScheduleNames = value; }
    }
}
