/*
 * Keeps one shared AppSettings instance that is read from and written to an XML file in the
 * application data folder. GetCurrent loads it on first use through Load, which deserializes the
 * file, falls back to defaults when reading fails, and creates the file when none exists. After
 * loading, a stored Version of 0 is raised to 1 and written back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace TELBEZO.CIM.SurveyTemplateManager
{
    [Serializable]
    public class AppSettings
    {
        private static AppSettings _current;

        [SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AppSettings GetCurrent()
        {
            // Only the first call reads from disk; later calls return the same cached instance.
            if (object.ReferenceEquals(_current, null))
            {
                Load();
            }
            return _current;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Save()
        {
            string text = GetSettingsFilePath();
            if (File.Exists(text))
            {
                File.Delete(text);
            }
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(AppSettings));
            TextWriter textWriter = new StreamWriter(text);
            xmlSerializer.Serialize(textWriter, this);
            textWriter.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Load()
        {
            string text2 = GetSettingsFilePath();
            if (File.Exists(text2))
            {
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(AppSettings));
                    using TextReader textReader = new StreamReader(text2);
                    _current = (AppSettings)xmlSerializer.Deserialize(textReader);
                    textReader.Close();
                }
                catch (Exception)
                {
                    // An unreadable or malformed file yields default settings, and the file on
                    // disk stays as it is because this path does not call Save.
                    _current = new AppSettings();
                }
            }
            else
            {
                _current = new AppSettings();
                _current.Save();
            }
            // XmlSerializer runs the constructor, which sets Version to 1, before applying stored
            // values, so 0 appears only when the file holds 0. That value is upgraded to 1 and
            // saved; other values pass through unchanged.
            switch (_current.Version)
            {
                case 0:
                    _current.Version = 1;
                    _current.Save();
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetSettingsFilePath()
        {
            // The path is the application name plus a fixed suffix, inside the application data
            // folder.
            string settingsFilePath = Path.Combine(Common.GetAppDataFolder(), Common.GetAppName() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(64));
            return settingsFilePath;
        }

        public int Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _version;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _version = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _version;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppSettings()
        {
            // New instances start at version 1, so defaults never trigger the upgrade in Load.
            int version = 1;
            _version = version;
        }
    }
}
