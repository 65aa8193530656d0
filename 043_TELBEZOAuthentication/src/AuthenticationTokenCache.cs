/*
 * Persists one authentication result per environment as an encrypted JSON file in the local
 * application-data folder. WriteCache serializes the object with Newtonsoft.Json, encrypts the
 * text with StringCipher and a fixed passphrase, and overwrites the file. ReadCache reverses those
 * steps with the same passphrase, so the two must stay in step. ClearCache deletes the file, and
 * all three locate it through GetCacheFile, which first moves or creates the folder and then picks
 * a file name from the environment.
 */
using TELBEZO.Authentication.Enumerations;
using System;
using System.IO;
using System.Security.Authentication;

namespace TELBEZO.Authentication
{
    internal class AuthenticationTokenCache
    {
        #region [ Internal Methods ]

        internal static AuthenticationResultCache ReadCache(AuthenticationEnvironment env)
        {
            string cacheFile = GetCacheFile(env);
            // A missing file means nothing is cached and callers get null, while decryption or
            // JSON errors are not caught here and reach the caller.
            if (!File.Exists(cacheFile))
            {
                return null;
            }
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AuthenticationResultCache>(StringCipher.Decrypt(File.ReadAllText(cacheFile), "vfJgNIvRODqGX"));
        }

        internal static void WriteCache(AuthenticationEnvironment env, AuthenticationResultCache itemToMakePersistent)
        {
            // Null is rejected here, so removing a cached result goes through ClearCache.
            if (itemToMakePersistent == null)
            {
                throw new ArgumentNullException(nameof(itemToMakePersistent));
            }
            string cFile = GetCacheFile(env);
            string ciphertext = StringCipher.Encrypt(Newtonsoft.Json.JsonConvert.SerializeObject(itemToMakePersistent), "vfJgNIvRODqGX");
            // WriteAllText replaces any existing file for that environment.
            File.WriteAllText(cFile, ciphertext);
        }

        public static void ClearCache(AuthenticationEnvironment env)
        {
            string cacheFile = GetCacheFile(env);
            if (File.Exists(cacheFile))
            {
                // Deletion errors, such as a locked file, are ignored, so the file may still exist
                // afterwards.
                try
                {
                    File.Delete(cacheFile);
                }
                catch
                {
                    //we tried...
                }
            }
        }

        #endregion [ Internal Methods ]

        #region [ Private Methods ]

        private static string GetCacheFile(AuthenticationEnvironment env)
        {
            string settingsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Authentication");
            if (!Directory.Exists(settingsFolder))
            {
                // The folder is moved from this location only when the current one is missing, and
                // a failed move is ignored.
                string oldSettingsFolder = Environment.ExpandEnvironmentVariables("%USERPROFILE%\\AppData\\Local\\Authentication");
                if (Directory.Exists(oldSettingsFolder))
                {
                    try
                    {
                        Directory.Move(oldSettingsFolder, settingsFolder);
                    }
                    catch
                    {
                    }
                }
            }

            if (!Directory.Exists(settingsFolder))
            {
                // Unlike the settings manager, a failure to create the folder here is not caught
                // and propagates to the caller.
                Directory.CreateDirectory(settingsFolder);
            }

            string cacheFileName = string.Empty;
            // Each environment maps to its own file, so Staging reads and writes "tokencachetest"
            // and never sees the Production token, and any other value throws
            // AuthenticationException.
            switch (env)
            {
                case AuthenticationEnvironment.Development:
                    cacheFileName = "tokencachedev";
                    break;

                case AuthenticationEnvironment.Staging:
                    cacheFileName = "tokencachetest";
                    break;

                case AuthenticationEnvironment.Production:
                    cacheFileName = "tokencacheprod";
                    break;

                default:
                    throw new AuthenticationException("Invalid environment");
            }

            return Path.Combine(settingsFolder, cacheFileName);
        }

        #endregion [ Private Methods ]
    }
}
