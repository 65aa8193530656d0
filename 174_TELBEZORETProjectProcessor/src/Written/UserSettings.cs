using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.RET.ProjectProcessor
{
    /// <summary>
    /// The user's settings: the window's size and place, the folder last browsed and the batch settings file last
    /// opened or saved; kept as XML in the user's settings folder. Written from their callers (MainWindow,
    /// OptionsWindow, FolderWindow, ViewModelMain).
    /// </summary>
    [Serializable]
    public class UserSettings
    {
        private static UserSettings _default;

        public bool RememberLastWindowSizeAndPosition { get; set; } = true;

        public double Left { get; set; }

        public double Top { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public string LastFolderLocation { get; set; } = string.Empty;

        public string LastSettingsFile { get; set; } = string.Empty;

        /// <summary>The settings read from the user's file (defaults when there is none or it can't be read).</summary>
        internal static UserSettings Default
        {
            get
            {
                if (_default == null)
                {
                    _default = new UserSettings();
                    try
                    {
                        if (File.Exists(FilePath))
                        {
                            using (StreamReader reader = new StreamReader(FilePath))
                            {
                                _default = (UserSettings)new XmlSerializer(typeof(UserSettings)).Deserialize(reader);
                            }
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // A damaged file: the defaults stand and the next save replaces it.
                    }
                }
                return _default;
            }
        }

        internal static string FilePath => Path.Combine(Common.GetSettingsFolder(), "UserSettings.xml");

        internal void SaveSettings()
        {
            using (StreamWriter writer = new StreamWriter(FilePath))
            {
                new XmlSerializer(typeof(UserSettings)).Serialize(writer, this);
            }
        }
    }
}
