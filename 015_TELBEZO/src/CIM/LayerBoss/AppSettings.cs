/*
 * Keeps one shared settings object in an XML file in the application settings folder. The Default
 * property loads it on first access. Load deserializes an existing file, falls back to a fresh
 * instance if reading fails, or creates and saves a new file when none exists. Afterwards a stored
 * Version of zero is set to the latest value and written back.
 */
namespace TELBEZO.CIM.LayerBoss
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    [Serializable()]
    public class AppSettings
    {
        /// <summary>
        /// XmlSerializer runs the constructor, so this initializer sets Version to 1 before
        /// reading. A file without a Version element therefore stays at 1, and only an explicit 0
        /// triggers the upgrade step in Load.
        /// </summary>
        public int Version { get; set; } = LATEST_SETTINGS_VERSION;
        private const int LATEST_SETTINGS_VERSION = 1;

        public AppSettings()
        {
            // Constructor requirement for XmlSerializer
        }
        static AppSettings m_Default;
        /// <summary>
        /// The first read calls Load, which always leaves m_Default non-null. Later reads return
        /// the cached instance.
        /// </summary>
        internal static AppSettings Default
        {
            get
            {
                if (m_Default == null)
                {
                    Load();
                }
                return m_Default;
            }
        }

        /// <summary>
        /// Writes every public read/write property of this instance as XML to the settings path,
        /// replacing whatever file was there.
        /// </summary>
        internal void Save()
        {
            var settingsFile = GetAppSettingsFileName();

            // Delete the existing settings file (if exists).
            if (File.Exists(settingsFile))
            {
                File.Delete(settingsFile);
            }

            XmlSerializer xs = new XmlSerializer(typeof(AppSettings));
            TextWriter tw = new StreamWriter(settingsFile);
            xs.Serialize(tw, this);
            tw.Close();
        }

        /// <summary>
        /// Fills m_Default from disk or with defaults; it does not return a value.
        /// </summary>
        static void Load()
        {
            var settingsFile = GetAppSettingsFileName();
            if (File.Exists(settingsFile))
            {
                try
                {
                    XmlSerializer xs = new XmlSerializer(typeof(AppSettings));
                    using TextReader tr = new StreamReader(settingsFile);
                    m_Default = (AppSettings)xs.Deserialize(tr);
                    tr.Close();
                }
                catch (Exception ex)
                {
                    var msg = ex.Message;
                    // The unreadable file is left on disk, and defaults are used for this session
                    // without being saved.
                    m_Default = new AppSettings();
                }
            }
            else
            {
                m_Default = new AppSettings();
                m_Default.Save();
            }

            var version = m_Default.Version;
            // Zero can only come from a file that explicitly stores 0. It is upgraded in place and
            // saved so the next load reads the latest version.
            if (version == 0)
            {
                m_Default.Version = LATEST_SETTINGS_VERSION;
                m_Default.Save();
            }

        }

        static string GetAppSettingsFileName()
        {
            // For example, this resolves to "<CommonApplicationData>\TELBEZO\Layer Boss\Layer Boss
            // App Settings.xml".
            return Path.Combine(Common.GetApplicationSettingsFolder(), Common.GetApplicationDisplayName() + " App Settings.xml");
        }
    }
}
