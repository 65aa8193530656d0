/*
 * Holds one shared application settings object stored as XML in the application's settings folder.
 * Instance loads it on first read and writes a default file when none exists, and Save replaces
 * the file with the current values.
 */
using TELBEZO.Products.Data;
using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.CIM.StyleManager.Settings
{
    [Serializable]
    public class AppSettings
    {
        /// <summary>
        /// Stays null until the first read of Instance, which fills it through LoadAppSettings.
        /// </summary>
        static AppSettings _instance;

        public AppSettings()
        {
            Version = 1;
        }

        internal static AppSettings Instance
        {
            get
            {
                if (_instance == null) LoadAppSettings();
                return _instance;
            }
        }

        public int Version { get; set; }

        internal void Save()
        {
            var file = FilePathAppSettings();
            if (File.Exists(file)) File.Delete(file);
            var xsw = new XmlSerializer(typeof(AppSettings));
            TextWriter tw = new StreamWriter(file);
            xsw.Serialize(tw, this);
            tw.Close();
        }

        private static string FilePathAppSettings()
        {
            return Path.Combine(Commands.IDocCmdX.Environment.ApplicationSettingsFolder, Commands.IDocCmdX.Environment.ApplicationDisplayName + ".AppSettings.xml");
        }
        static void LoadAppSettings()
        {
            var path = FilePathAppSettings();
            if (File.Exists(path))
            {
                // A file that cannot be read or parsed is replaced in memory by defaults but not
                // written back, so the file on disk stays as it was.
                try
                {
                    var xsw = new XmlSerializer(typeof(AppSettings));
                    using (TextReader tw = new StreamReader(path))
                    {
                        _instance = (AppSettings)xsw.Deserialize(tw);
                    }
                }
                catch { _instance = new AppSettings(); }
            }
            else
            {
                _instance = new AppSettings();
                _instance.Save();
            }
            // A stored Version of 0 is raised to 1 and saved at once.
            if (_instance.Version == 0) { _instance.Version = 1; _instance.Save(); }
        }
    }
}
