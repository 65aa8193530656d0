/*
 * Loads and saves one cached settings object as XML, in a file named after the brand product
 * inside the common settings folder. Get reads the file on its first call. It falls back to
 * defaults when the file is missing (and writes them out) or cannot be read, and it raises a
 * stored version of 0 to 1. Later calls return the cached instance. Save replaces the file with
 * the current object.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    [Serializable()]
    public class AppSettings
    {
        /// <summary>
        /// Filled once by the first Get call and never cleared, so changes made to the file
        /// afterwards are not read again.
        /// </summary>
        private static AppSettings setting;
        private int version;

        public AppSettings()
        {
            this.version = 1;
        }

        public int Version
        {
            get { return this.version; }
            set { this.version = value; }
        }

        static internal AppSettings Get()
        {
            if (setting == null)
            {
                string path = GetXmlFolder();
                if (File.Exists(path))
                {
                    try
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
                        // The reader is closed even if deserialization throws; the catch falls back
                        // to defaults.
                        using (TextReader reader = new StreamReader(path))
                        {
                            setting = (AppSettings)serializer.Deserialize(reader);
                        }
                    }
                    catch (Exception ex)
                    {
                        String m = ex.Message;
                        // Defaults from an unreadable file have version 1, so the version check
                        // below does not save them and the bad file stays on disk.
                        setting = new AppSettings();
                    }
                }
                else
                {
                    setting = new AppSettings();
                    setting.Save();
                }

                // Only a file that stores Version as 0 reaches this; when the element is absent,
                // the value 1 set by the constructor is kept.
                if (setting.Version == 0)
                {
                    setting.Version = 1;
                    setting.Save();
                }
            }

            return setting;
        }

        internal void Save()
        {
            string path = GetXmlFolder();
            // The file is rebuilt from scratch rather than written over in place.
            if (File.Exists(path))
                File.Delete(path);

            XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
            TextWriter writer = new StreamWriter(path);
            serializer.Serialize(writer, this);
            writer.Close();
        }

        private static string GetXmlFolder()
        {
            return Path.Combine(Common.CommonSettingsFolder(), Common.BrandProduct() + ".xml");
        }
    }
}
