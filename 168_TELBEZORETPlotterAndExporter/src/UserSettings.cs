using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.RET.PlotterAndExporter
{
    /// <summary>
    /// This class stores all Settings by serializing into actual User data directory,
    /// and gives strongly typed access to them in code.
    /// 
    /// Revit Environment : 
    ///     - Static Class can NOT be used as serializer will fail at run-time.
    /// </summary>
    [Serializable]
    public partial class UserSettings
    {
        #region Static Member

        /// <summary>
        /// Return Singleton instance of the Revit AddIn UserSettings class.
        /// </summary>
        internal static UserSettings Default
        {
            // The first read loads the file, or creates and saves defaults, so merely reading
            // Default can write to disk. Nothing locks this check, so two threads could both load.
            get
            {
                if (instance == null)
                { LoadSettings(); }

                return instance;
            }
        }
        static UserSettings instance;
        #endregion

        /// <summary>
        /// Constructor for the Revit AddIn UserSettings class.
        /// DO NOT REMOVE
        /// </summary>
        public UserSettings()
        {
            // This is needed for the Xml serialization
            version = 1;
            // A zero Size together with Point.Empty acts as "no saved window yet". A caller
            // restoring the window must treat 0x0 as unset.
            rememberLastWindowSizeAndPosition = true;
            mainFormWindowPosition = Point.Empty;
            mainFormWindowSize = new Size(0, 0);
        }

        /// <summary>
        /// Saves the current instance of UserSettings to the settings file.
        /// </summary>
        internal void SaveSettings()
        {
            // The file name is the base application name plus the XML extension, inside the
            // persisted data folder.
            var appSettingsDestinationPath = GetUserSettingsFile();

            // Delete the existing settings data file
            if (File.Exists(appSettingsDestinationPath))
            {
                // The old file is deleted before writing, so the new file never holds leftover
                // content from a longer earlier file.
                File.Delete(appSettingsDestinationPath);   // otherwise the xmlserializer will actually try to 
                // append the elements!                  
            }

            XmlSerializer writer =
                new XmlSerializer(typeof(UserSettings));
            TextWriter writeFileStream =
                new StreamWriter(appSettingsDestinationPath);

            // If Serialize throws, the stream is never closed and the file stays locked and
            // half-written until the writer is finalized.
            writer.Serialize(writeFileStream, this);
            writeFileStream.Close();
        }

        /// <summary>
        /// Loads the settings file into this instance of the UserSettings singleton.
        /// </summary>
        private static void LoadSettings()
        {
            var appSettingsDestinationPath = GetUserSettingsFile();

            //--> If the user settings file is available, overwrite the UserSettings singleton with it.
            if (File.Exists(appSettingsDestinationPath))
            {
                // Any failure while reading, such as a malformed file or a mismatched schema,
                // falls back to defaults. The bad file is left on disk until the next SaveSettings
                // call replaces it.
                try
                {
                    XmlSerializer reader =
                        new XmlSerializer(typeof(UserSettings));
                    using (TextReader readFileStream =
                        new StreamReader(appSettingsDestinationPath))
                    {
                        instance = (UserSettings)reader.Deserialize(readFileStream);
                        readFileStream.Close();
                    }
                }
                catch (Exception ex)
                {
                    string msg = ex.Message;
                    // If there is an issue with deserializing the users settings,
                    // simply load the defaults class.
                    instance = new UserSettings();
                }
            }
            else
            {
                // On a first run the defaults are written out at once, so later loads find a file.
                instance = new UserSettings();
                instance.SaveSettings();
            }

            // Do the settings upgrade if its necessary
            if (instance.version == 0)
            {
                // A file with no Version element deserializes with version 0. It is upgraded to 1
                // and saved again, so this step runs only once per file.
                instance.version = 1;
                instance.SaveSettings();
            }
        }

        /// <summary>
        /// Returns the path to the user settings XML file.
        /// </summary>
        /// <returns>The path to the user settings XML file.</returns>
        static string GetUserSettingsFile()
        {
            return Path.Combine(Common.GetPersistedDataPath(), Common.GetProductName() + Identification.XmlFileExtension);
        }

        #region Public Properties

        //--> Local variables for properites that will be serialized.
        int version;
        bool rememberLastWindowSizeAndPosition;
        Point mainFormWindowPosition;
        Size mainFormWindowSize;

        /// <summary>
        /// This property stores the settings version on the disk.
        /// </summary>
        public int Version
        {
            get { return version; }
            set { version = value; }
        }
        /// <summary>
        /// This property stores whether the last window size and position should be remembered.
        /// </summary>
        public bool RememberLastWindowSizeAndPosition
        {
            get { return rememberLastWindowSizeAndPosition; }
            set { rememberLastWindowSizeAndPosition = value; }
        }
        /// <summary>
        /// This property stores the main form window position info.
        /// </summary>
        public Point MainFormWindowPosition
        {
            get { return mainFormWindowPosition; }
            set { mainFormWindowPosition = value; }
        }
        /// <summary>
        /// This property stores the main form window size info.
        /// </summary>
        public Size MainFormWindowSize
        {
            get { return mainFormWindowSize; }
            set { mainFormWindowSize = value; }
        }

        #endregion
    }
}
