/*
 * Keeps one per-user settings object that is read from an XML file on first use and written back
 * on demand. AppSettingsImpl calls GetConfig lazily. GetConfig deserializes the file at the path
 * from GetConfigLocation. If that file is missing, it creates a default instance and saves it.
 * CommitSettings replaces the file with the serialized current instance. A loaded Version of 0 is
 * raised to 1 and saved at once.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// A persistent xml config to hold settings and file selections.
    /// </summary>
    [Serializable]
    public class AppSettings
    {
        /// <summary>
        /// Current version of the application.
        /// </summary>
        public int Version { get; set; } = 1;
        /// <summary>
        /// Internal static app settings
        /// </summary>
        private static AppSettings _AppSettings;

        /// <summary>
        /// Constructor
        /// </summary>
        public AppSettings() { }

        /// <summary>
        /// Returns the AppSettings
        /// </summary>
        internal static AppSettings AppSettingsImpl
        {
            get
            {
                // The first access loads or creates the settings, and every later access returns
                // the same cached instance.
                if (_AppSettings == null)
                {
                    GetConfig();
                }
                return _AppSettings;
            }
        }

        internal void CommitSettings()
        {
            string path = GetConfigLocation();
            // Any old file is removed before the new one is written, so only the current
            // instance's state remains on disk.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
            TextWriter tw = new StreamWriter(path);
            serializer.Serialize(tw, this);
            tw.Close();
        }

        private static void GetConfig()
        {
            string path = GetConfigLocation();
            if (File.Exists(path))   // Deserialize if exists
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
                    using (TextReader tr = new StreamReader(path))
                    {
                        _AppSettings = (AppSettings)serializer.Deserialize(tr);
                    }
                }
                catch (Exception)
                {
                    _AppSettings = new AppSettings();
                }
            }
            else   // Create if doesn't exists
            {
                _AppSettings = new AppSettings();
                // Saving here means later loads find a file instead of taking the create branch
                // again.
                _AppSettings.CommitSettings();
            }
            if(_AppSettings.Version == 0)
            {
                _AppSettings.Version = 1;
                _AppSettings.CommitSettings();
            }
        }

        private static string GetConfigLocation()
        {
            // The file name is the user name followed by a fixed suffix in the local application
            // data folder, so each user has a separate file.
            return Path.Combine(Common.LocalApplicationDataPath(), Common.GetUserName() + Constants.PropertyExtractorSettingsFileName);
        }
    }

}
