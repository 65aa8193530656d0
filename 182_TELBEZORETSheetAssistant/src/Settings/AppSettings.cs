/*
 * Loads one shared settings object from an XML file in the add-in's settings folder and saves it
 * back with XmlSerializer. Reading Default triggers LoadSettings on first access. LoadSettings
 * deserializes an existing file, or creates defaults and writes them when no file exists. A stored
 * Version of 0 is raised to 1 and saved.
 */
using TELBEZO.RET.SheetAssistant.Utility;
using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.RET.SheetAssistant.Settings
{   
    [Serializable]
    public class AppSettings
    {
        private static AppSettings defaultInstance;

        #region Constructors
        public AppSettings()
        {
            // XmlSerializer calls this parameterless constructor before reading, so a file without
            // a Version element still yields 1.
            this.versionField = 1;
        }

        internal static AppSettings Default
        {
            get
            {
                // The file is read only on first access; later reads return the same instance,
                // including any unsaved changes.
                if ((defaultInstance == null))
                {
                    LoadSettings();
                }
                return defaultInstance;
            }
        }
        #endregion

        internal void Save()
        {
            string filepath = GetSettingsPath();
            // Save replaces the file with the full serialized state of this object.
            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }

            XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
            TextWriter writer = new StreamWriter(filepath);
            serializer.Serialize(writer, this);
            writer.Close();
        }

        #region Private methods
        private static void LoadSettings()
        {
            string filepath = GetSettingsPath();
            if (File.Exists(filepath))
            {
                try
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(AppSettings));
                    using (TextReader reader = new StreamReader(filepath))
                    {
                        defaultInstance = (AppSettings)deserializer.Deserialize(reader);
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    String msg = ex.Message;
                    // If the file cannot be read or parsed, defaults are used in memory only and
                    // the file is left as it was.
                    defaultInstance = new AppSettings();
                }
            }
            else
            {
                // When no file exists, defaults are written at once so the next load finds one.
                defaultInstance = new AppSettings();
                defaultInstance.Save();
            }

            // Only a file that stores Version 0 reaches this branch.
            if (defaultInstance.Version == 0)
            {
                defaultInstance.Version = 1;
                defaultInstance.Save();
            }
        }

        private static string GetSettingsPath()
        {
            // The file name is the application display name plus ".config"; for example "Sheets"
            // gives "Sheets.config" in the settings folder.
            string settingsPath = Path.Combine(App.GetAddIn().Environment.ApplicationSettingsFolder, App.GetAddIn().Environment.ApplicationDisplayName + ".config");
            return settingsPath;
        }
        #endregion

        #region Fields

        #region Version
        private int versionField;

        public int Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }
        #endregion

        #endregion
    }
}
