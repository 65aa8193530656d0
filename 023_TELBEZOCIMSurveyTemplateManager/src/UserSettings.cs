/*
 * Keeps the per-user window preferences of the tool's four forms (description key set export and
 * creator, figure prefix database extractor and creator) in one XML file. The Default property
 * loads that file once, on first access, and hands out the same instance after that. Each form has
 * a remember flag, a position and a size. Changes stay in memory until Save rewrites the whole
 * file. Load also upgrades an older stored Version number.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.CIM.SurveyTemplateManager
{
    /// <summary>
    /// XmlSerializer writes each public read/write property of this public class as an element, and
    /// rebuilds the object through the public parameterless constructor. A value must therefore be
    /// a public property with both getter and setter to be persisted.
    /// </summary>
    [Serializable()]
    public class UserSettings
    {
        /// <summary>
        /// Increment this number whenever the schema changes.
        /// </summary>
        const int LATEST_SETTINGS_VERSION = 1;

        #region Singleton Pattern Code
        static UserSettings? m_Default;

        /// <summary>
        /// The first read calls Load, which assigns m_Default on every path: deserialized, fresh
        /// defaults after a read error, or fresh defaults saved to a new file. Later reads return
        /// that same instance without touching the disk.
        /// </summary>
        internal static UserSettings Default
        {
            get
            {
                if (m_Default == null)
                    Load();

                return m_Default;
            }
        }

        /// <summary>
        /// Replaces the file with the current state of this instance. Edits made through the
        /// properties are lost at exit unless this runs.
        /// </summary>
        internal void Save()
        {
            string fileName = GetUserSettingsFileName();
            if (File.Exists(fileName))
                File.Delete(fileName);

            XmlSerializer reader = new XmlSerializer(typeof(UserSettings));
            TextWriter writer = new StreamWriter(fileName);
            reader.Serialize(writer, this);
            writer.Close();
        }

        static void Load()
        {
            string fileName = GetUserSettingsFileName();

            if (File.Exists(fileName))
            {
                try
                {
                    // The deserializer starts from the constructor and field initializers, then
                    // sets only the elements present in the file. A property added later therefore
                    // keeps its initializer default when an older file is read.
                    XmlSerializer writer = new XmlSerializer(typeof(UserSettings));
                    using TextReader reader = new StreamReader(fileName);
                    m_Default = (UserSettings)writer.Deserialize(reader)!;
                    reader.Close();
                }
                catch (Exception ex)
                {
                    string s = ex.Message;
                    // An unreadable file yields default settings in memory only. The bad file
                    // stays on disk until the next Save overwrites it.
                    m_Default = new UserSettings();
                }
            }
            else
            {
                // With no file yet, the defaults are written at once, so the settings file exists
                // after the first run.
                m_Default = new UserSettings();
                m_Default!.Save();
            }

            // A stored Version of 0 is raised to 1 and saved back in place; any other value passes
            // through unchanged. A future schema change needs both a higher
            // LATEST_SETTINGS_VERSION and its own case here.
            switch (m_Default.Version)
            {
                case 0:
                    // Version 0 didn't have a saved version number.  Version number needs to be set to 1 because we're converting to it.
                    m_Default.Version = 1;
                    m_Default.Save(); // save the file in the new format
                    break;
            }
        }
        #endregion

        /// <summary>
        /// New instances start at LATEST_SETTINGS_VERSION, so default objects and newly created
        /// files carry the current schema number.
        /// </summary>
        int m_Version = LATEST_SETTINGS_VERSION;

        public int Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }

        /// <summary>
        /// Each form's remember flag starts as true, while its position and size start at 0,0. They
        /// keep those values until a form assigns new ones and Save is called.
        /// </summary>
        bool m_RememberLastDescriptionKeySetExportFormWindowSizeAndPosition = true;

        public bool RememberLastDescriptionKeySetExportFormWindowSizeAndPosition
        {
            get { return m_RememberLastDescriptionKeySetExportFormWindowSizeAndPosition; }
            set { m_RememberLastDescriptionKeySetExportFormWindowSizeAndPosition = value; }
        }

        private Point m_DescriptionKeySetExportFormWindowPosition = new Point(0, 0);

        public Point DescriptionKeySetExportFormWindowPosition
        {
            get
            {
                return m_DescriptionKeySetExportFormWindowPosition;
            }
            set
            {
                m_DescriptionKeySetExportFormWindowPosition = value;
            }
        }

        private Size m_DescriptionKeySetExportFormWindowSize = new Size(0, 0);

        public Size DescriptionKeySetExportFormWindowSize
        {
            get
            {
                return m_DescriptionKeySetExportFormWindowSize;
            }
            set
            {
                m_DescriptionKeySetExportFormWindowSize = value;
            }
        }

        bool m_RememberLastDesKeySetCreatorFormWindowSizeAndPosition = true;

        public bool RememberLastDesKeySetCreatorFormWindowSizeAndPosition
        {
            get { return m_RememberLastDesKeySetCreatorFormWindowSizeAndPosition; }
            set { m_RememberLastDesKeySetCreatorFormWindowSizeAndPosition = value; }
        }

        private Point m_DesKeySetCreatorFormWindowPosition = new Point(0, 0);

        public Point DesKeySetCreatorFormWindowPosition
        {
            get
            {
                return m_DesKeySetCreatorFormWindowPosition;
            }
            set
            {
                m_DesKeySetCreatorFormWindowPosition = value;
            }
        }

        private Size m_DesKeySetCreatorFormWindowSize = new Size(0, 0);

        public Size DesKeySetCreatorFormWindowSize
        {
            get
            {
                return m_DesKeySetCreatorFormWindowSize;
            }
            set
            {
                m_DesKeySetCreatorFormWindowSize = value;
            }
        }


        bool m_RememberLastFigurePrefixDatabaseExtractorFormWindowSizeAndPosition = true;

        public bool RememberLastFigurePrefixDatabaseExtractorFormWindowSizeAndPosition
        {
            get { return m_RememberLastFigurePrefixDatabaseExtractorFormWindowSizeAndPosition; }
            set { m_RememberLastFigurePrefixDatabaseExtractorFormWindowSizeAndPosition = value; }
        }

        private Point m_FigurePrefixDatabaseExtractorFormWindowPosition = new Point(0, 0);

        public Point FigurePrefixDatabaseExtractorFormWindowPosition
        {
            get
            {
                return m_FigurePrefixDatabaseExtractorFormWindowPosition;
            }
            set
            {
                m_FigurePrefixDatabaseExtractorFormWindowPosition = value;
            }
        }

        private Size m_FigurePrefixDatabaseExtractorFormWindowSize = new Size(0, 0);

        public Size FigurePrefixDatabaseExtractorFormWindowSize
        {
            get
            {
                return m_FigurePrefixDatabaseExtractorFormWindowSize;
            }
            set
            {
                m_FigurePrefixDatabaseExtractorFormWindowSize = value;
            }
        }


        bool m_RememberLastFigurePrefixDatabaseCreatorFormWindowSizeAndPosition = true;

        public bool RememberLastFigurePrefixDatabaseCreatorFormWindowSizeAndPosition
        {
            get { return m_RememberLastFigurePrefixDatabaseCreatorFormWindowSizeAndPosition; }
            set { m_RememberLastFigurePrefixDatabaseCreatorFormWindowSizeAndPosition = value; }
        }

        private Point m_FigurePrefixDatabaseCreatorFormWindowPosition = new Point(0, 0);

        public Point FigurePrefixDatabaseCreatorFormWindowPosition
        {
            get
            {
                return m_FigurePrefixDatabaseCreatorFormWindowPosition;
            }
            set
            {
                m_FigurePrefixDatabaseCreatorFormWindowPosition = value;
            }
        }

        private Size m_FigurePrefixDatabaseCreatorFormWindowSize = new Size(0, 0);

        public Size FigurePrefixDatabaseCreatorFormWindowSize
        {
            get
            {
                return m_FigurePrefixDatabaseCreatorFormWindowSize;
            }
            set
            {
                m_FigurePrefixDatabaseCreatorFormWindowSize = value;
            }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public UserSettings() { }

        /// <summary>
        /// Stores the path to the XML file where we store our settings.
        /// </summary>
        /// <returns></returns>
        private static string GetUserSettingsFileName()
        {
            // The name is the display name plus " User Settings.xml", giving "Survey Template
            // Manager User Settings.xml". The file sits in the roaming AppData folder under
            // "TELBEZO Software\Survey Template Manager". The folder call may first move or copy
            // an older "TELBEZO\Survey Template Manager" folder there, and falls back to the temp
            // folder if it cannot create the directory.
            string retval = Path.Combine(Common.GetUserSettingsFolder(), Common.GetApplicationDisplayName() + " User Settings.xml");
            return retval;
        }
    }
}
