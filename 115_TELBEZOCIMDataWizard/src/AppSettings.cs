/*
 * Keeps one process-wide settings object that is read from and written to an XML file through
 * XmlSerializer. The first read of Instance loads the file, or creates and writes a default one
 * when none exists, then raises a stored Version of 0 to 1 and writes it back. Save replaces the
 * file with the current state. The file sits in the host environment's settings folder, named
 * after its display name.
 */
using TELBEZO.Wpf.Shared;
using System.IO;

using System.Xml.Serialization;

namespace TELBEZO.CIM.DataWizard
{
    [System.Serializable]
    public class AppSettings
    {
        private static AppSettings instance;

        internal static AppSettings Instance
        {
            get
            {
                if (instance == null)
                {
                    SaveLoad();
                }

                return instance;
            }
        }

        #region Private Methods

        /// <summary>
        /// Deletes any existing file before writing, so the new file holds only the current state,
        /// which here is the public Version property.
        /// </summary>
        internal void Save()
        {
            string path = GetInstanceFilename();

            //If the file doesn't exist, create it, or overwrite it.
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            XmlSerializer mySerializer = new XmlSerializer(typeof(AppSettings));

            TextWriter reader = new StreamWriter(path);

            mySerializer.Serialize(reader, this);

            reader.Close();
        }

        /// <summary>
        /// When reading fails, a default object is kept in memory only and the file is left as it
        /// was; because the constructor sets Version to 1, the Version check below does not write
        /// in that case.
        /// </summary>
        private static void SaveLoad()
        {
            string path = GetInstanceFilename();

            if (File.Exists(path))
            {
                try
                {
                    XmlSerializer mySerializer = new XmlSerializer(typeof(AppSettings));

                    using (TextReader reader = new StreamReader(path))
                    {
                        instance = (AppSettings)mySerializer.Deserialize(reader);
                    }
                }
                catch (System.Exception ex)
                {
                    var message = ex.Message;
                    instance = new AppSettings();
                }
            }
            else
            {
                instance = new AppSettings();
                instance.Save();
            }
            // XmlSerializer runs the constructor before reading, so a file without a Version
            // element still yields 1; only a file that explicitly stores 0 reaches this branch.
            if (instance.Version == 0 )
            {
                instance.Version = 1;
                instance.Save();
            }
        }

        private static string GetInstanceFilename()
        {
            return Path.Combine(Commands.TheAddIn.Environment.ApplicationSettingsFolder, Commands.TheAddIn.Environment.ApplicationDisplayName + ".xml");
        }
        #endregion

        private int _version;

        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public AppSettings()
        {
            _version = 1;
        }

    }
}
