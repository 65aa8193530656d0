using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.CIM.DataWizard
{
    // These are settings for the add-in that need to persist from one run to another.
    [Serializable]
    public class UserSettings
    {
        /// <summary>
        /// Holds the one shared copy for the session; it stays null until GetInstance first reads
        /// the file.
        /// </summary>
        static UserSettings m_Instance;

        public DataWizardSettings DataWizardSettings;

        /// <summary>
        /// The defaults are used for a new file and when the file cannot be read, so window
        /// positions start at zero.
        /// </summary>
        public UserSettings() { Version = 1; RememberLastWindowSizeAndPosition = true; DataWizardSettings = new DataWizardSettings(true); }

        #region Properties

        // This is the "Version" of the settings class. 0 = not set, 1 = original settings class.
        // Used to distinquish whether an existing settings file is old or new.
        public int Version { get; set; }

        // Let the main Data Wizard window remember last size and position and restore that on next run.
        public bool RememberLastWindowSizeAndPosition { get; set; }

        // Main Data Wizard Window properties.
        public double MainWindowLeft { get; set; }
        public double MainWindowTop { get; set; }
        public double MainWindowWidth { get; set; }
        public double MainWindowHeight { get; set; }

        // From a template window properties.
        public double FromTemplateWindowLeft { get; set; }
        public double FromTemplateWindowTop { get; set; }
        public double FromTemplateWindowWidth { get; set; }
        public double FromTemplateWindowHeight { get; set; }

        // Update window properties.
        public double UpdateWindowLeft { get; set; }
        public double UpdateWindowTop { get; set; }
        public double UpdateWindowWidth { get; set; }
        public double UpdateWindowHeight { get; set; }

        #endregion

        #region get and set config

        /// <summary>
        /// This is not thread-safe, and it is expected to be called only from the AutoCAD main
        /// thread.
        /// </summary>
        internal static UserSettings GetInstance()
        {
            // We only need to read the settings once per session.
            if (m_Instance == null)
                // Read the user setting from a file so that we can keep working with any existing installed version.
                ReadXmlSettings();

            return m_Instance;
        }

        internal void SaveSettings()
        {
            // The file is deleted and then rewritten, so a failure during Serialize can leave no
            // settings file at all.
            string dwSettingsPath = GetDataWizardSettingsFilePath();

            // save the new settings.
            // delete the existing file
            if (File.Exists(dwSettingsPath))
                File.Delete(dwSettingsPath);

            // store xml data into a file
            XmlSerializer writer = new XmlSerializer(typeof(UserSettings));
            // The writer is not in a using block, so an exception before Close leaves the file
            // handle open.
            TextWriter textWriter = new StreamWriter(dwSettingsPath);
            writer.Serialize(textWriter, this);
            textWriter.Close();
        }

        private static void ReadXmlSettings()
        {
            string settingsFilePath = GetDataWizardSettingsFilePath();

            if (File.Exists(settingsFilePath))
            {
                try
                {
                    // open xml data from file
                    XmlSerializer reader = new XmlSerializer(typeof(UserSettings));
                    using (TextReader textReader = new StreamReader(settingsFilePath))
                    {
                        // Properties missing from an older file keep the values the constructor
                        // set, because the serializer calls the parameterless constructor first.
                        m_Instance = (UserSettings)reader.Deserialize(textReader);
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.Message);
                    // A corrupt file is replaced in memory only; it is not overwritten until the
                    // next SaveSettings.
                    m_Instance = new UserSettings();
                }
            }
            else
            {
                m_Instance = new UserSettings();
                // Writing the defaults right away creates the file, so later runs find it.
                m_Instance.SaveSettings();
            }

            // If you add or remove properties in the data file, be sure to update this to a new version number.
            if (m_Instance.Version == 0)
            {
                m_Instance.Version = 1;
                m_Instance.SaveSettings();
            }
        }

        private static string GetDataWizardSettingsFilePath()
        {
            return Path.Combine(Common.UserApplicationDataPath(), Common.AppName + ".settings.xml");
        }

        #endregion
    }
}
