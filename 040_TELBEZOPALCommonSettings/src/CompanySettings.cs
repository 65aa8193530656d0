/*
 * Reads and writes company log settings and the project path list as JSON files in the shared
 * settings folder, with isCloud choosing between the local and cloud file names. Every path is
 * built through Common.GetSettingsFolder, so each file access may migrate or create that folder.
 * Reads return defaults or an empty list instead of throwing and report what happened through out
 * flags. Writes replace the whole file and ignore write failures. IsProjectListStale uses the
 * project file's last write time to judge the list's age.
 */
using TELBEZO.PAL.Shared;
using TELBEZO.PAL.Shared.Projects;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.CommonSettings
{
    public class CompanySettings
    {
        /// <summary>
        /// Picks the same file name that WriteCompanySettings and ReadCompanySettings build inline,
        /// so the three must change together.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCompanySettingsFileName(bool isCloud)
        {
            string tempFolder = GetSettingsFolder();
            string fileName = Path.Combine(tempFolder, SettingsConstants.PRIVATE_FILE);
            if (isCloud)
            {
                fileName = Path.Combine(tempFolder, PosterConstants.COMPANY_SETTINGS_CLOUD_FILE);
            }
            return fileName;
        }

        /// <summary>
        /// Used by WriteProjectPaths, ReadProjectPaths and IsProjectListStale, so all three agree
        /// on the project file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCompanyProjectsFileName(bool isCloud)
        {
            string tempFolder = GetSettingsFolder();
            string fileName = Path.Combine(tempFolder, SettingsConstants.PROJECT_FILE);
            if (isCloud)
            {
                fileName = Path.Combine(tempFolder, SettingsConstants.PROJECT_FILE_CLOUD);
            }
            return fileName;
        }

        /// <summary>
        /// The new object's UpdatedDate equals its AddedDate, both in UTC, so a fresh default shows
        /// no edit after creation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LogSettingObj DefaultCompanySettings()
        {
            var settings = new LogSettingObj()
            {
                LogAddIns = true,
                LogAuditFlag = false,
                LogDetailedWarnings = true,
                LogPrinting = true,
                LogViewChange = true,
                LogWarningsForPre2018 = false,
                LogNonWorkshared = false,
            };
            settings.AddedDate = DateTime.UtcNow;
            settings.UpdatedDate = settings.AddedDate;
            return settings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCompanySettings(LogSettingObj settings, bool isCloud)
        {
            string fileName = string.Empty;
            string tempFolder = GetSettingsFolder();
            if (isCloud)
            {
                fileName = Path.Combine(tempFolder, PosterConstants.COMPANY_SETTINGS_CLOUD_FILE);
            }
            else
            {
                fileName = Path.Combine(tempFolder, SettingsConstants.PRIVATE_FILE);
            }
            // Serialization runs outside the try, so only file-write errors are swallowed; the
            // false flag replaces any earlier content.
            string settingsJson = JsonConvert.SerializeObject(settings);
            try
            {
                using (StreamWriter outputFile = new StreamWriter(fileName, false))
                {
                    outputFile.Write(settingsJson);
                }
            }
            catch
            {
                // Nothing to do if file cannot be written.
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LogSettingObj ReadCompanySettings(bool isCloudVersion, out bool usingDefaults, out bool fileExists)
        {
            // A missing file gives defaults with usingDefaults true and fileExists false. A blank
            // file, or a read or parse error, gives defaults with usingDefaults true and
            // fileExists left true. Otherwise the parsed object is returned with usingDefaults
            // false and fileExists true.
            usingDefaults = false;
            fileExists = true;
            string fileName = string.Empty;
            string tempFolder = GetSettingsFolder();
            if (isCloudVersion)
            {
                fileName = Path.Combine(tempFolder, PosterConstants.COMPANY_SETTINGS_CLOUD_FILE);
            }
            else
            {
                fileName = Path.Combine(tempFolder, SettingsConstants.PRIVATE_FILE);
            }
            string temp = string.Empty;
            LogSettingObj settings = new LogSettingObj();
            try
            {
                if (File.Exists(fileName))
                {
                    using (StreamReader sr = new StreamReader(fileName))
                    {
                        temp = sr.ReadToEnd();
                        sr.Close();
                    }

                    if (!string.IsNullOrWhiteSpace(temp))
                    {
                        settings = JsonConvert.DeserializeObject<LogSettingObj>(temp);
                    }
                    else
                    {
                        settings = DefaultCompanySettings();
                        usingDefaults = true;
                    }
                }
                else
                {
                    // Use defaults
                    settings = DefaultCompanySettings();
                    usingDefaults = true;
                    fileExists = false;
                }
            }
            catch
            {
                settings = DefaultCompanySettings();
                usingDefaults = true;
            }
            return settings;
        }

        /// <summary>
        /// This wrapper makes every path in this class share Common's folder resolution.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetSettingsFolder()
        {
            return Common.GetSettingsFolder();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteProjectPaths(List<QryProjectPathObj> list, bool isCloud)
        {
            string fileName = GetCompanyProjectsFileName(isCloud);
            // Follows the same write pattern as WriteCompanySettings: a serialization error
            // reaches the caller, while file errors are ignored.
            string fileContents = JsonConvert.SerializeObject(list);
            try
            {
                using (StreamWriter outputFile = new StreamWriter(fileName, false))
                {
                    outputFile.Write(fileContents);
                }
            }
            catch
            {
                // Nothing to do if file cannot be written.
            }
        }

        /// <summary>
        /// A missing file reports the earliest possible file time, so the list counts as stale for
        /// any ordinary maxAge.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsProjectListStale(bool isCloud, double maxAge)
        {
            DateTime creationTime = File.GetLastWriteTimeUtc(GetCompanyProjectsFileName(isCloud));
            // maxAge is in minutes and the test is strict. With maxAge 60, a file written 90
            // minutes ago gives 90 > 60 and is stale; one written exactly 60 minutes ago is not.
            if ((DateTime.UtcNow - creationTime).TotalMinutes > maxAge)
            {
                return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<QryProjectPathObj> ReadProjectPaths(bool isCloud, out bool fileExists)
        {
            // Unlike ReadCompanySettings, a read or parse failure also sets fileExists false. The
            // list stays empty both in that case and when the file is missing.
            fileExists = true;
            string fileName = GetCompanyProjectsFileName(isCloud);
            string temp = string.Empty;
            List<QryProjectPathObj> list = new List<QryProjectPathObj>();
            try
            {
                if (File.Exists(fileName))
                {
                    using (StreamReader sr = new StreamReader(fileName))
                    {
                        temp = sr.ReadToEnd();
                        sr.Close();
                    }

                    if (temp != null)
                    {
                        list = JsonConvert.DeserializeObject<List<QryProjectPathObj>>(temp);
                    }
                }
                else
                {
                    fileExists = false;
                }
            }
            catch
            {
                fileExists = false;
            }
            return list;
        }
    }
}
