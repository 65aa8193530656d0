/*
 * Settings stored as XML through XmlSerializer and exposed as a lazily created singleton. The
 * first access to Instance runs Load. Load reads the file if it exists, falls back to defaults if
 * reading fails, or creates and saves a default file if none exists. A stored Version of 0 is
 * raised to 1 and written back. Save replaces the file with the current object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.IO;

namespace TELBEZO.CIM.SheetGenerator
{
    [Serializable]
    public class AppSettings
    {
        /// <summary>
        /// Null until the first access to Instance, and never reset after that.
        /// </summary>
        private static AppSettings instance;

        private int version;

        public int Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return version;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                version = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppSettings()
        {
            // XmlSerializer runs this constructor before applying the stored values. A file
            // without a Version element therefore keeps 1, while an explicit 0 is handled in Load.
            version = 1;
        }

        internal static AppSettings Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (instance == null)
                {
                    Load();
                }
                return instance;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Save()
        {
            string fileName = GetSettingsPath();
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(AppSettings));
            TextWriter textWriter = new StreamWriter(fileName);
            xmlSerializer.Serialize(textWriter, this);
            textWriter.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Load()
        {
            string path = GetSettingsPath();
            if (File.Exists(path))
            {
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(AppSettings));
                    using (TextReader textReader = new StreamReader(path))
                    {
                        instance = (AppSettings)xmlSerializer.Deserialize(textReader);
                    }
                }
                catch (Exception ex)
                {
                    // An unreadable file is replaced only in memory. The defaults are not saved,
                    // so the bad file stays on disk until the next Save.
                    _ = ex.Message;
                    instance = new AppSettings();
                }
            }
            else
            {
                instance = new AppSettings();
                // First run: the defaults are written so the file exists on later loads.
                instance.Save();
            }
            if (instance.Version == 0)
            {
                instance.Version = 1;
                instance.Save();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetSettingsPath()
        {
            // Joins a base path from Common with a file name made of a Common value plus the
            // lookup string at index 22.
            return Path.Combine(Common.LIBADGHDBEMHPGFGOJBCFJMKNDOIBGGJIAIB(), Common.BEEMGJBABEEKNPLLACJJBIJPBPOGHEGPDGHE() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22));
        }
    }
}
