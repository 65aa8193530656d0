/*
 * Keeps per-user preferences such as window placement, link inclusion, cloud visibility retrieval
 * mode and checked/unchecked marker strings in an XML file in the application data folder.
 * GetInstance loads the file once and caches the object in a static field, so later calls share
 * it, and callers persist changes with Save. When no file exists, values are copied from the
 * application settings store and written out, so later loads read the XML file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using IO = System.IO;

namespace TELBEZO.RET.RevisionManager
{
    [Serializable]
    public class UserSettings
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSettings()
        {
            // XmlSerializer builds the object through this constructor, so any element missing
            // from the file keeps the default set here.
            this.version = 1;

            this.rememberLastWindowSizeAndPosition = true;
            this.mainFormWindowPosition = new Point(0, 0);
            this.mainFormWindowSize = new Size(0, 0);

            this.includeLinks = true;
            this.startupCloudVisibilityRetrieval = StartupCloudVisibilityRetrieval.Automatic;

            this.checkedString = ResourceStrings.StringTable.GetString(2516);
            this.uncheckedString = string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UserSettings GetInstance()
        {
            // Every path through LoadSettings that completes assigns userSettings, so the result
            // is not null.
            if (userSettings == null) LoadSettings();
            return userSettings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Save()
        {
            string filePath = GetSettingsFilePath();

            // The serializer then writes the eight public read/write properties declared at the
            // end of the class.
            if (IO.File.Exists(filePath)) IO.File.Delete(filePath);

            XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
            TextWriter tw = new StreamWriter(filePath);
            serializer.Serialize(tw, this);
            tw.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void LoadSettings()
        {
            string filePath = GetSettingsFilePath();

            if (IO.File.Exists(filePath))
            {
                // A file that cannot be read or parsed falls back to defaults; that fallback is
                // not saved, so the file stays as it was until the next Save.
                try
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(UserSettings));
                    using (TextReader tr = new StreamReader(filePath))
                    {
                        userSettings = (UserSettings)deserializer.Deserialize(tr);
                    }
                }
                catch (Exception)
                {
                    userSettings = new UserSettings();
                }
            }
            else
            {
                userSettings = new UserSettings();

                // migrate existing settings

                if (Properties.Settings.Default.UpdateRequired)
                {
                    // Upgrade runs only when UpdateRequired is set, and the flag is then cleared.
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.UpdateRequired = false;
                }

                // IncludeLinks and StartupCloudVisibilityRetrieval are not copied and keep their
                // constructor defaults.
                userSettings.RememberLastWindowSizeAndPosition = Properties.Settings.Default.RememberLastWindowSizeAndPosition;
                userSettings.MainFormWindowPosition = Properties.Settings.Default.MainFormWindowPosition;
                userSettings.MainFormWindowSize = Properties.Settings.Default.MainFormWindowSize;

                userSettings.CheckedString = Properties.Settings.Default.CheckedString;
                userSettings.UncheckedString = Properties.Settings.Default.UncheckedString;

                // Saving right away means the next load takes the file branch instead of reading
                // the application settings again.
                userSettings.Save();
            }

            // Only a file whose Version element holds 0 reaches this; a file without the element
            // already gets 1 from the constructor.
            if (userSettings.Version == 0)
            {
                userSettings.Version = 1;
                userSettings.Save();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetSettingsFilePath()
        {
            return Path.Combine(Common.GetAppDataFolder(), Common.GetProductFolderName() + "UserSettings.xml");
        }

        static UserSettings userSettings;

        int version;
        bool rememberLastWindowSizeAndPosition;
        Point mainFormWindowPosition;
        Size mainFormWindowSize;
        bool includeLinks;
        StartupCloudVisibilityRetrieval startupCloudVisibilityRetrieval;
        string checkedString;
        string uncheckedString;

        public int Version { get => this.version; set => this.version = value; }
        public bool RememberLastWindowSizeAndPosition { get => this.rememberLastWindowSizeAndPosition; set => this.rememberLastWindowSizeAndPosition = value; }
        public Point MainFormWindowPosition { get => this.mainFormWindowPosition; set => this.mainFormWindowPosition = value; }
        public Size MainFormWindowSize { get => this.mainFormWindowSize; set => this.mainFormWindowSize = value; }
        public bool IncludeLinks { get => this.includeLinks; set => this.includeLinks = value; }
        public StartupCloudVisibilityRetrieval StartupCloudVisibilityRetrieval { get => this.startupCloudVisibilityRetrieval; set => this.startupCloudVisibilityRetrieval = value; }
        public string CheckedString { get => this.checkedString; set => this.checkedString = value; }
        public string UncheckedString { get => this.uncheckedString; set => this.uncheckedString = value; }
    }
}
