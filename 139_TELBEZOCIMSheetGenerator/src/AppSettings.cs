/*
 * Keeps one lazily loaded settings instance in a static field, stored as XML in the app folder.
 * GetCurrentSettings calls Load on first use. Load reads the file, falls back to defaults when
 * reading throws, or creates and writes a default file when none exists. It then raises a stored
 * version of 0 to 1 and saves.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.CIM.SheetGenerator
{
    [Serializable]
    public partial class AppSettings
    {
        private static AppSettings CurrentSettings;
        private int m_version;

        public AppSettings()
        {
            m_version = 1;
        }

        public int Version { get => m_version; set => m_version = value; }

        internal static AppSettings GetCurrentSettings()
        {
            if (CurrentSettings == null)
            {
                Load();
            }

            return CurrentSettings;
        }

        internal void SaveCurrentSettings()
        {
            string filePath = GetSavePath();

            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
            TextWriter writer = new StreamWriter(filePath);
            serializer.Serialize(writer, this);
            writer.Close();
        }

        private static void Load()
        {
            string path = GetSavePath();

            if (File.Exists(path))
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
                    using (TextReader sw = new StreamReader(path))
                    {
                        CurrentSettings = (AppSettings)serializer.Deserialize(sw);
                    }
                }
                catch (Exception ex)
                {
                    string msg = ex.Message;

                    // A file that fails to deserialize is replaced in memory only; it is not
                    // rewritten here, so the unreadable file stays on disk until the next save.
                    CurrentSettings = new AppSettings();
                }
            }
            else
            {
                CurrentSettings = new AppSettings();
                CurrentSettings.SaveCurrentSettings();
            }

            // Deserialization runs the constructor (version 1) and then applies the stored
            // Version, so a 0 here comes from the file itself.
            if (CurrentSettings.Version == 0)
            {
                CurrentSettings.m_version = 1;
                CurrentSettings.SaveCurrentSettings();
            }
        }

        private static string GetSavePath()
        {
            return Path.Combine(Common.GetAppFolder(), Common.GetAppName() + CurrentSettingsFileNameSuffix);
        }
    }
}
