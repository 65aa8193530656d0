/*
 * Keeps ribbon tab and panel names in an XML file in the temp folder and exposes one lazily loaded
 * shared instance through Default. The first read of Default calls Load, which deserializes the
 * file. If the file is missing, Load creates defaults and writes them. If the file fails to
 * deserialize, Load uses defaults in memory and leaves the file on disk. Save rewrites the whole
 * file from the current instance, and file errors in Load, Save and DeleteSettingsFile are
 * swallowed.
 */
namespace TELBEZO.RET.ProductStartup
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class SignInSignOutRibbonSettings
    {
        /// <summary>
        /// Null until Default first runs Load; if Load fails before assigning it, Default returns
        /// null.
        /// </summary>
        private static SignInSignOutRibbonSettings _instance;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SignInSignOutRibbonSettings()
        {
            this.Version = 1;
            this.RibbonTabName = "RET";
            this.RibbonTabPanelName = "User";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteSettingsFile()
        {
            try
            {
                // Deleting the file does not reset _instance, so Default keeps returning the
                // already loaded values.
                System.IO.File.Delete(GetAppSettingsFileName());
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Load()
        {
            try
            {
                string appSettingsFileName = GetAppSettingsFileName();
                if (System.IO.File.Exists(appSettingsFileName))
                {
                    try
                    {
                        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(SignInSignOutRibbonSettings));
                        using (System.IO.TextReader reader = new System.IO.StreamReader(appSettingsFileName))
                        {
                            _instance = (SignInSignOutRibbonSettings) serializer.Deserialize(reader);
                            reader.Close();
                        }
                    }
                    catch (Exception exception)
                    {
                        string message = exception.Message;
                        _instance = new SignInSignOutRibbonSettings();
                    }
                }
                else
                {
                    _instance = new SignInSignOutRibbonSettings();
                    // Writes the defaults so that a later Load in a new process finds a file.
                    _instance.Save();
                }
                // Runs for both loaded and new instances; a file with no Version element keeps the
                // constructor's 1 and is not rewritten, so only an explicit 0 triggers this
                // upgrade save.
                if (_instance.Version == 0)
                {
                    _instance.Version = 1;
                    _instance.Save();
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save()
        {
            try
            {
                string appSettingsFileName = GetAppSettingsFileName();
                // If writing fails after this delete, no file remains, and the next Load recreates
                // and saves defaults.
                if (System.IO.File.Exists(appSettingsFileName))
                {
                    System.IO.File.Delete(appSettingsFileName);
                }
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(SignInSignOutRibbonSettings));
                System.IO.TextWriter writer = new System.IO.StreamWriter(appSettingsFileName);
                serializer.Serialize(writer, this);
                writer.Close();
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SettingsFileExists()
        {
            if (System.IO.File.Exists(GetAppSettingsFileName()))
            {
                return true;
            }
            return false;
        }

        public static SignInSignOutRibbonSettings Default
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Only the first access loads; later accesses return the cached instance even if
                // the file has since changed.
                if (_instance == null)
                {
                    Load();
                }
                return _instance;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppSettingsFileName()
        {
            // Every caller uses the same path, for example a temp folder of C:\Temp\ gives
            // C:\Temp\SignInSignOut.XML.
            return System.IO.Path.Combine(System.IO.Path.GetTempPath(), "SignInSignOut.XML");
        }

        public int Version { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string RibbonTabName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string RibbonTabPanelName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
