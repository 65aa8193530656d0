using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.CIM.AutoGrader
{
    [Serializable]
    public class AppSettings
    {

        #region Singleton
        // cache the settings so we do not have to load them from the settings file time and time again.
        static AppSettings _instance;

        /// <summary>
        /// Loads the instance for AppSetting that can be passed to other module.
        /// </summary>
        internal static AppSettings Instance
        {
            get
            {
                if (_instance == null)
                {
                    Load();
                }

                return _instance;
            }
        }


        /// <summary>
        /// Save the AppSettings class to disk.
        /// </summary>
        internal void Save()
        {
            string filePath = GetFilePath();

            // The old file is removed first, so a failed write leaves no settings file.
            if (File.Exists(filePath))
                File.Delete(filePath);

            XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));

            TextWriter textWriter = new StreamWriter(filePath);
            serializer.Serialize(textWriter, this);
            textWriter.Close();
        }
        /// <summary>
        /// Loads the User Settings from disk.
        /// </summary>
        static void Load()
        {
            string filePath = GetFilePath();

            if (File.Exists(filePath))
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));

                    using (TextReader textReader = new StreamReader(filePath))
                    {
                        //will overwrite the value of the static 'singleton' contained in the class with the one that is saved
                        _instance = (AppSettings)serializer.Deserialize(textReader);
                    }
                }
                catch (Exception ex)
                {
                    string message = ex.Message;
                    // An unreadable file falls back to defaults in memory and is not rewritten
                    // here.
                    _instance = new AppSettings();
                }


            }
            else
            {
                // A missing file is created with defaults right away.
                _instance = new AppSettings();
                _instance.Save();
            }

            // A stored version of 0 is raised to 1 and saved back.
            if (_instance.Version == 0)
            {
                _instance.Version = 1;
                _instance.Save();
            }
        }


        private static string GetFilePath()
        {
            // The file name is the application display name plus ".config" in the application
            // settings folder.
            return Path.Combine(Commands.SPCTapplication.Environment.ApplicationSettingsFolder, Commands.SPCTapplication.Environment.ApplicationDisplayName + ".config");
        }
        #endregion

        /// <summary>
        /// New instances, and files that omit the element, start at version 1.
        /// </summary>
        private int _Version = 1;
        /// <summary>
        /// The settings file version.
        /// </summary>
        public int Version
        {
            get { return _Version; }
            set { _Version = value; }
        }
    }
}
