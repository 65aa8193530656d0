using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.RET.ProductStartup
{
    /// <summary>
    /// This class is used to monitor settings that the Sign In / Sign Out tool needs to consume so that it can
    /// remove the tool since there are two locations that it can be being shown.
    /// 
    /// The purpose for this is that the tool has the ability to be injected into either the RET ribbon tab / panel,
    /// or it can be injected into the RMD ribbon tab / panel.  This is necessary since at the startup user login 
    /// displayed on the popup window we do not no what tool they clicked to sign in...
    /// </summary>
    public class SignInSignOutRibbonSettings
    {
        private static SignInSignOutRibbonSettings m_appSettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="SignInSignOutRibbonSettings" /> class.
        /// </summary>
        public SignInSignOutRibbonSettings()
        {
            // Any file read back with Version 0 is raised to 1 in LoadSettings and saved again.
            Version = 1;
            // Default placement is the shared tab and panel, so one sign-in button serves all
            // products until a saved file says otherwise.
            RibbonTabName = "XtremeRevitTools";
            RibbonTabPanelName = "Startup";
            //That's the most common place that this is used.  And it's the default that we start this new tool in since we want one SignIn/SignOut button 
            //used for all of our products... so that's where it is at for now...
        }

        /// <summary>
        /// Gets the current settings file.
        /// </summary>
        /// <value>The settings.</value>
        public static SignInSignOutRibbonSettings Default
        {
            get
            {
                // Loaded once and cached for the process; changes made to the file afterwards are
                // not picked up through Default.
                if (m_appSettings == null)
                {
                    LoadSettings();
                }
                return m_appSettings;
            }
        }

        /// <summary>
        /// Gets the application settings filepath.
        /// </summary>
        /// <returns>System.String.</returns>
        public static string GetAppSettingsFileName()
        {
            // Lives in the user's temp folder, so the file can be cleared by temp cleanup; loading
            // then recreates it with defaults.
            return System.IO.Path.Combine(System.IO.Path.GetTempPath(), "SignInSignOutRibbon.xml");
        }

        /// <summary>
        /// Determines whether [the settings file exists].
        /// </summary>
        /// <returns>System.Boolean.</returns>
        public static bool SettingsFileExists()
        {
            if (File.Exists(GetAppSettingsFileName()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes the settings file.
        /// </summary>
        public void DeleteSettingsFile()
        {
            // Any failure while deleting, such as a locked file, is ignored silently.
            try
            {
                string appSettingsFile = GetAppSettingsFileName();
                File.Delete(appSettingsFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public void Save()
        {
            try
            {
                string appSettingsFile = GetAppSettingsFileName();
                // The old file is removed before writing; if serialization then fails the file
                // stays missing and the error is swallowed.
                if (File.Exists(appSettingsFile))
                {
                    File.Delete(appSettingsFile);
                }
                XmlSerializer serializer = new XmlSerializer(typeof(SignInSignOutRibbonSettings));
                // If Serialize throws, Close is skipped and the writer stays open until collected.
                TextWriter wtr = new StreamWriter(appSettingsFile);
                serializer.Serialize(wtr, this);
                wtr.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads the settings, will create them if they do not yet exist.
        /// </summary>
        private static void LoadSettings()
        {
            try
            {
                string appSettingsFile = GetAppSettingsFileName();
                if (File.Exists(appSettingsFile))
                {
                    try
                    {
                        // A file that cannot be deserialized falls back to defaults in memory but
                        // is not overwritten here, so the bad file stays until the next Save.
                        XmlSerializer deserializer = new XmlSerializer(typeof(SignInSignOutRibbonSettings));
                        using (TextReader rdr = new StreamReader(appSettingsFile))
                        {
                            m_appSettings = (SignInSignOutRibbonSettings)deserializer.Deserialize(rdr);
                        }
                    }
                    catch (Exception ex)
                    {
                        string msg = ex.Message;
                        m_appSettings = new SignInSignOutRibbonSettings();
                    }
                }
                else
                {
                    // First run with no file writes the defaults out right away so other readers
                    // find the same placement.
                    m_appSettings = new SignInSignOutRibbonSettings();
                    m_appSettings.Save();
                }
                // Covers files written without a Version element, which deserialize as 0.
                if (m_appSettings.Version == 0)
                {
                    m_appSettings.Version = 1;
                    //In case any personalization fields are added in the future...
                    m_appSettings.Save();
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Gets or sets the settings file version.
        /// </summary>
        /// <value>The settings file version.</value>
        public int Version { get; set; }

        /// <summary>
        /// Gets or sets the name of the Ribbon Tab.
        /// </summary>
        /// <value>The Ribbon Tab Name.</value>
        public string RibbonTabName { get; set; }

        /// <summary>
        /// Gets or sets the Ribbon Panel.
        /// </summary>
        /// <value>The the name of the Ribbon Tab Panel.</value>
        public string RibbonTabPanelName { get; set; }
    }
}
