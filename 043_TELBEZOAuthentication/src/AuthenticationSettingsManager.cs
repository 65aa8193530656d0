/*
 * Guards construction with a key check, then hands out AuthenticationSettings objects and holds
 * private logic to persist settings as XML in a per-user application-data folder. GetSettings
 * builds a fresh object with both sign-in/sign-out button flags off and stores it in a static
 * field that all instances share, so each call replaces whatever an earlier call or load left
 * there. LoadSettings reads Settings.xml into that same field and falls back to defaults when the
 * file is missing or unreadable. SaveSettings writes the field back out, and both resolve the path
 * through GetSettingsFile, which also creates or migrates the folder.
 */
using TELBEZO.Authentication.Data;
using System;
using System.IO;
namespace TELBEZO.Authentication
{
    public class AuthenticationSettingsManager
    {
        #region [ Constructors ]

        /// <summary>
        /// This constructor is used to create this object. This constructor requires an authentication key.
        /// </summary>
        /// <param name="authorizationKey">The authorization string provided.</param>
        public AuthenticationSettingsManager(string authorizationKey)
        {
            // The key must be non-blank and exactly equal, with case mattering, to the string
            // Common.GetConfigFolderName returns; otherwise no instance is created.
            if (string.IsNullOrWhiteSpace(authorizationKey) || authorizationKey != Common.GetConfigFolderName())
            {
                throw new Exception("Invalid authorization key");
            }
        }

        #endregion [ Constructors ]

        #region [ Private Variables ]

        /// <summary>
        /// Static, so it is shared by every instance, and GetSettings, LoadSettings and
        /// SaveSettings all read or overwrite it.
        /// </summary>
        private static AuthenticationSettings _authSettings;

        #endregion [ Private Variables ]

        #region [ Methods ]

        /// <summary>
        /// This method is used to return the current settings object.
        /// </summary>
        /// <returns>The current AuthenticationSettings.</returns>
        public AuthenticationSettings GetSettings()
        {
            // A new object is built on every call, so any earlier settings held in the field are
            // replaced, while earlier callers keep the object they were given.
            _authSettings = new AuthenticationSettings();
            _authSettings.SignInSignOutButtonVisible = false;
            _authSettings.SignInSignOutButtonShowsFirstName = false;
            return _authSettings;
        }

        private void SaveSettings()
        {
            string settingsFile = GetSettingsFile();
            if (File.Exists(settingsFile))
            {
                File.Delete(settingsFile);
            }

            System.Xml.Serialization.XmlSerializer writer = new System.Xml.Serialization.XmlSerializer(typeof(AuthenticationSettings));
            TextWriter wfile = new StreamWriter(settingsFile);
            writer.Serialize(wfile, _authSettings);
            wfile.Close();
        }

        private void LoadSettings()
        {
            string settingsFile = GetSettingsFile();
            if (File.Exists(settingsFile))
            {
                // Any failure to read or deserialize the file, such as a changed format, falls
                // back to default settings instead of throwing.
                try
                {
                    System.Xml.Serialization.XmlSerializer reader = new System.Xml.Serialization.XmlSerializer(typeof(AuthenticationSettings));
                    using (StreamReader file = new StreamReader(settingsFile))
                    {
                        _authSettings = (AuthenticationSettings)reader.Deserialize(file);
                    }
                }
                catch (Exception ex)
                {
                    _ = ex.Message;

                    //something went wrong, maybe someone changed the file format. Just regenerate new settings.
                    _authSettings = new AuthenticationSettings();
                }
            }
            else
            {
                // With no file present, defaults are written at once so the file exists for later
                // loads.
                _authSettings = new AuthenticationSettings();
                SaveSettings();
            }

            //see if this is a new version
            if (_authSettings.Version == 0)
            {
                // A Version of 0 is raised to 1 and saved straight away, so later loads skip this
                // step.
                _authSettings.Version = 1;
                SaveSettings();
            }
        }

        private string GetAppDataFolder()
        {
            string appDataFolder = string.Empty;
            //migrate from SelraNorData to TELBEZO Data
            string oldSettingsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SelraNorData");
            // The new location is the roaming per-user folder, while the old one sits under the
            // machine-wide CommonApplicationData folder.
            appDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELBEZOData");
            if (!Directory.Exists(appDataFolder))
            {
                try
                {
                    // Creation errors are swallowed here and below, and the path is returned even
                    // if the folder does not exist, so failures only show up later at file access.
                    Directory.CreateDirectory(appDataFolder);
                }
                catch
                {
                }
            }
            appDataFolder = Path.Combine(appDataFolder, "Authentication");
            // The move only happens when the new Authentication subfolder is absent, so an
            // existing new folder wins; if the move fails, the next step creates an empty folder
            // instead.
            if (Directory.Exists(oldSettingsPath) && !Directory.Exists(appDataFolder))
            {
                try
                {
                    Directory.Move(oldSettingsPath, appDataFolder);
                }
                catch
                {
                }
            }
            if (!Directory.Exists(appDataFolder))
            {
                try
                {
                    Directory.CreateDirectory(appDataFolder);
                }
                catch
                {
                }
            }
            return appDataFolder;
        }

        private string GetSettingsFile()
        {
            // Every call re-runs the folder checks and any migration in GetAppDataFolder.
            return Path.Combine(GetAppDataFolder(), "Settings.xml");
        }

        #endregion [ Methods ]
    }
}
