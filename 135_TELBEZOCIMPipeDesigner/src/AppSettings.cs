/*
 * Keeps one lazily loaded settings object that is stored as XML in the plugin's settings folder.
 * getInstance loads it on the first call. loadInstance reads the file if it exists, uses defaults
 * if reading throws, or creates and writes a default file if it is missing. A stored Version of 0
 * is raised to 1 and written back. save replaces the file with the current state.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.CIM.PipeDesigner
{
    [Serializable]
    public class AppSettings
    {
        #region Static Functions

        /// <summary>
        /// Shared cache for getInstance; it stays null until the first call loads it.
        /// </summary>
        private static AppSettings instance;
        private int version;

        #endregion

        #region Constructor

        public AppSettings()
        {
            // A fresh default gets Version 1, so the Version-0 upgrade in loadInstance does not
            // apply to it.
            Version = 1;
        }

        #endregion

        #region Properties

        public int Version
        {
            get { return version; }
            set { version = value; }
        }
        #endregion

        #region Public Functions
        internal static AppSettings getInstance()
        {
            if (instance == null)
            {
                loadInstance();
            }
            return instance;
        }
        internal void save()
        {
            String filePath = AppSettingsFilePath();
            // The old file is removed first, so the new XML is written to an empty file.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            XmlSerializer x = new XmlSerializer(typeof(AppSettings));
            TextWriter writer = new StreamWriter(filePath);
            x.Serialize(writer, this);
            writer.Close();
        }
        #endregion

        #region Private Functions

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void loadInstance()
        {
            String filePath = AppSettingsFilePath();
            if (File.Exists(filePath))
            {
                try
                {
                    XmlSerializer x = new XmlSerializer(typeof(AppSettings));
                    using (TextReader reader = new StreamReader(filePath))
                    {
                        instance = (AppSettings)x.Deserialize(reader);
                    }
                }
                catch (Exception ex)
                {
                    String error = ex.Message;
                    // After a failed read, the defaults are kept only in memory; no save follows
                    // because Version is already 1.
                    instance = new AppSettings();
                }
            }
            else
            {
                instance = new AppSettings();
                instance.save();
            }
            // XmlSerializer runs the constructor before it reads the fields, so 0 appears only
            // when the file itself stores 0.
            if (instance.Version == 0)
            {
                instance.Version = 1;
                instance.save();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string AppSettingsFilePath()
        {
            // For a plugin name "X", this gives "X_Settings.xml" inside the settings data folder.
            return Path.Combine(Common.getSettingDataFolder(), Common.getPluginName() + "_Settings.xml");
        }


        #endregion
    }
}
