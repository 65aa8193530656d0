/*
 * Holds per-user preferences for the add-in, such as window placement and default options, and
 * keeps them in an XML file in the application settings folder. The static Settings property loads
 * one shared instance on first access through Reload. Reload either deserializes the existing file
 * or builds a new instance from Properties.Settings.Default and writes it out. Callers change
 * properties on that instance and then call Save to write the whole object back. XmlSerializer
 * handles both directions, which is why the class has a public parameterless constructor and
 * public read-write properties.
 */
using TELBEZO.RET.ScheduleXL.Properties;
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using Point = System.Drawing.Point;

namespace TELBEZO.RET.ScheduleXL {
    [System.Reflection.Obfuscation( Feature = "renaming", Exclude = true )]
    [Serializable]
    public partial class UserSettings {
        /// <summary>
        /// Cached shared instance, null until Settings is first read; Reload is the only place that
        /// assigns it.
        /// </summary>
        private static UserSettings _Settings;

        internal static UserSettings Settings {
            get {
                if( _Settings == null ) {
                    Reload();
                }

                return _Settings;
            }
        }

        /// <summary>
        /// These field initializers supply the values for anything the XML file or the Properties
        /// seed leaves out; window positions and sizes start at zero.
        /// </summary>
        private int _version = 1;

        private bool _rememberLastWindowSizeAndPosition = true;

        private System.Drawing.Point _mainFormWindowPosition = new System.Drawing.Point( 0, 0 );

        private System.Drawing.Size _mainFormWindowSize = new System.Drawing.Size( 0, 0 );

        private System.Drawing.Point _spreadsheetFormWindowPosition = new System.Drawing.Point( 0, 0 );

        private System.Drawing.Size _spreadsheetFormWindowSize = new System.Drawing.Size( 0, 0 );

        private bool _autoUpdateByDefault = true;

        private bool _usePrintAreaByDefault = true;

        private bool _useScheduleByDefault = true;

        private bool _maintainScheduleCellSizesInUpdates;

        private bool _keepTrackOfViewChanges = true;

        private bool _warnTableChanged = true;

        public UserSettings() {
        }

        public int Version {
            get { return _version; }
            set { _version = value; }
        }

        public bool RememberLastWindowSizeAndPosition {
            get { return _rememberLastWindowSizeAndPosition; }
            set { _rememberLastWindowSizeAndPosition = value; }
        }

        public Point MainFormWindowPosition {
            get { return _mainFormWindowPosition; }
            set { _mainFormWindowPosition = value; }
        }

        public Size MainFormWindowSize {
            get { return _mainFormWindowSize; }
            set { _mainFormWindowSize = value; }
        }

        public Point SpreadsheetFormWindowPosition {
            get { return _spreadsheetFormWindowPosition; }
            set { _spreadsheetFormWindowPosition = value; }
        }

        public Size SpreadsheetFormWindowSize {
            get { return _spreadsheetFormWindowSize; }
            set { _spreadsheetFormWindowSize = value; }
        }

        public bool AutoUpdateByDefault {
            get { return _autoUpdateByDefault; }
            set { _autoUpdateByDefault = value; }
        }

        public bool UsePrintAreaByDefault {
            get { return _usePrintAreaByDefault; }
            set { _usePrintAreaByDefault = value; }
        }

        public bool UseScheduleByDefault {
            get { return _useScheduleByDefault; }
            set { _useScheduleByDefault = value; }
        }

        public bool MaintainScheduleCellSizesInUpdates {
            get { return _maintainScheduleCellSizesInUpdates; }
            set { _maintainScheduleCellSizesInUpdates = value; }
        }

        public bool KeepTrackOfViewChanges {
            get { return _keepTrackOfViewChanges; }
            set { _keepTrackOfViewChanges = value; }
        }

        public bool WarnTableChanged {
            get { return _warnTableChanged; }
            set { _warnTableChanged = value; }
        }

        /// <summary>
        /// Any existing file is deleted first, and then the full object is written, so the file
        /// holds every public property as it was at the time of the call.
        /// </summary>
        internal void Save() {
            string settingsFileName = SettingsFileName();

            if( File.Exists( settingsFileName ) ) {
                File.Delete( settingsFileName );
            }

            // now save the user settings as XML
            XmlSerializer serializer = new XmlSerializer( typeof( UserSettings ) );
            TextWriter textWriter = new StreamWriter( settingsFileName );
            serializer.Serialize( textWriter, this );
            textWriter.Close();
        }

        private static void Reload() {
            string settingsFileName = SettingsFileName();

            // A file that exists but cannot be opened or parsed is replaced in memory by a default
            // instance, while the unreadable file stays on disk until Save is next called.
            if( File.Exists( settingsFileName ) ) {
                try {
                    // the user settings file already exists
                    XmlSerializer deserializer = new XmlSerializer( typeof( UserSettings ) );
                    using( TextReader textReader = new StreamReader( settingsFileName ) ) {
                        _Settings = (UserSettings)deserializer.Deserialize( textReader );
                    }
                } catch( Exception e ) {
                    var m = e.Message;

                    _Settings = new UserSettings();
                }
            } else {
                // the user settings file does not exist, so create it, and initialize it 
                // from the Settings.Default values (not using Properties.Settings.Default.Upgrade(),
                // as this appears to be a known issue of not always working)
                _Settings = new UserSettings();

                // Upgrade carries Properties.Settings values over from a previous version's
                // configuration, and clearing UpdateRequired keeps this from being repeated.
                if( Properties.Settings.Default.UpdateRequired ) {
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.UpdateRequired = false;
                }

                // Only these six values are seeded; the spreadsheet window placement and the
                // remaining options keep their field defaults.
                _Settings.RememberLastWindowSizeAndPosition = Properties.Settings.Default.RememberLastWindowSizeAndPosition;
                _Settings.MainFormWindowPosition = Properties.Settings.Default.MainFormWindowPosition;
                _Settings.MainFormWindowSize = Properties.Settings.Default.MainFormWindowSize;
                _Settings.AutoUpdateByDefault = Properties.Settings.Default.AutoUpdateByDefault;
                _Settings.UsePrintAreaByDefault = Properties.Settings.Default.UsePrintAreaByDefault;
                _Settings.UseScheduleByDefault = Properties.Settings.Default.UseScheduleByDefault;

                _Settings.Save();
            }

            // if the settings are new, they won't have this set
            if( _Settings.Version == 0 ) {
                _Settings.Version = 1;

                _Settings.Save();
            }
        }

        // Return the name with full path
        private static string SettingsFileName() {
            // The file name is the add-in's display name with its version, as given by Common,
            // followed by ".UserSettings.xml", inside the folder from Common.GetPathToAppSettings.
            return Path.Combine( Common.GetPathToAppSettings(), Common.GetAddInDisplayNameWithCleanedUpVersion() + ".UserSettings.xml" );
        }
    }
}
