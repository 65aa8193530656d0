/*
 * Keeps one shared settings object, stored as XML in the add-in's settings folder. GetInstance
 * loads it on first use. Load reads an existing file, or uses defaults if reading fails, or
 * creates and saves a default file when none exists. A stored Version of 0 is raised to 1 and
 * written back. The path comes from Commands.GetAddIn(), so the add-in must be set up before any
 * settings call.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using BM = Autodesk.AutoCAD.ApplicationServices.Application;

namespace TELBEZO.CIM.LabelGenie {
    [Serializable]
    public class AppSettings {
        private static AppSettings instance;

        private int version;

        public int Version {
            get => version;
            set => version = value;
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; if the XML has no Version
        /// element, the value stays 1.
        /// </summary>
        public AppSettings() => version = 1;

        internal static AppSettings GetInstance() {
            if (instance == null) {
                Load();
            }
            return instance;
        }

        internal void Save() {
            string path = GetSettingsFilePath();
            if (File.Exists(path)) {
                File.Delete(path);
            }
            XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
            TextWriter writer = new StreamWriter(path);
            serializer.Serialize(writer, this);
            writer.Close();
        }

        private static void Load() {
            string path = GetSettingsFilePath();

            if (File.Exists(path)) {
                try {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
                    using (TextReader reader = new StreamReader(path)) {
                        instance = (AppSettings)serializer.Deserialize(reader);
                    }
                } catch (Exception) {
                    // Any read or parse error falls back to defaults in memory only, and the file
                    // on disk stays as it is.
                    instance = new AppSettings();
                }
            } else {
                instance = new AppSettings();
                instance.Save();
            }

            if (instance.Version == 0) {
                instance.Version = 1;
                instance.Save();
            }
        }

        private static string GetSettingsFilePath() {
            var settingsPath = Path.Combine(
                (Commands.GetAddIn()).Environment.ApplicationSettingsFolder,
                (Commands.GetAddIn()).Environment.ApplicationDisplayName + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(646));
            return settingsPath;
        }
    }
}
