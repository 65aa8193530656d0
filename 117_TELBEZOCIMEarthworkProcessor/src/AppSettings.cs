/*
 * Keeps one shared settings object that is read from, or first created as, an XML file in the
 * add-in's settings folder. GetAppSettings loads it lazily on the first call, and WriteAppSettings
 * saves the current object over that file. The path comes from the add-in built in
 * Commands.Initialize, so that must run before any settings call.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.CIM.EarthworkProcessor
{
    [Serializable]
    public class AppSettings
    {
        /// <summary>
        /// Cached settings object, null until the first GetAppSettings call fills it.
        /// </summary>
        private static AppSettings instance;

        private int version;

        public AppSettings()
        {
            Version = 1;
        }

        public int Version { get => version; set => version = value; }

        #region Behavior
        private static void LoadAppSettings()
        {
            var xmlPath = GetXmlPath();
            if (File.Exists(xmlPath))
            {
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(AppSettings));
                    using (TextReader textWrite = new StreamReader(xmlPath))
                    {
                        instance = (AppSettings)xmlSerializer.Deserialize(textWrite);
                    }
                }
                catch (Exception e)
                {
                    String t = e.Message;
                    // An unreadable or malformed file falls back to defaults in memory only; the
                    // file on disk is left as it was.
                    instance = new AppSettings();
                }

            }
            else
            {
                // A missing file is created at once, holding the default values.
                instance = new AppSettings();
                instance.WriteAppSettings();
            }
            // new fields, reset to default values
            if (instance.version == 0)
            {
                // A stored Version of 0 is raised to 1 and the file is saved again.
                instance.version = 1;
                instance.WriteAppSettings();
            }
        }

        internal static AppSettings GetAppSettings()
        {
            if (instance == null)
                LoadAppSettings();
            return instance;
        }

        internal void WriteAppSettings()
        {
            var xmlPath = GetXmlPath();
            // The old file is deleted first, so the new serialization replaces it completely.
            if (File.Exists(xmlPath))
                File.Delete(xmlPath);
            XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
            TextWriter textWriter = new StreamWriter(xmlPath);
            serializer.Serialize(textWriter, this);
            textWriter.Close();
        }

        private static String GetXmlPath()
        {
            // A display name of EarthworkProcessor, for example, gives EarthworkProcessor.xml
            // inside the ApplicationSettingsFolder.
            return Path.Combine(Commands.GetAddIn().Environment.ApplicationSettingsFolder, Commands.GetAddIn().Environment.ApplicationDisplayName + ".xml");
        }

        #endregion
    }
}
