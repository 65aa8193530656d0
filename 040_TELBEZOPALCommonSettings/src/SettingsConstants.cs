/*
 * Holds the local settings and project file names that CompanySettings picks between, three
 * setting values, and a shared-data folder lookup with its own copy helper. GetSharedDataFolder
 * builds the same Temp path as Common.GetSettingsFolder and follows the same move, copy, create
 * and temp-folder fallback steps. When the folder can be created, both lookups therefore end in
 * one folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.CommonSettings
{
    internal class SettingsConstants
    {
        /// <summary>
        /// CompanySettings.GetCompanyProjectsFileName combines PROJECT_FILE and PROJECT_FILE_CLOUD
        /// with the settings folder, and the company settings methods do the same with
        /// PRIVATE_FILE.
        /// </summary>
        internal const string PRIVATE_FILE = "CompanySettings.json";
        internal const string PROJECT_FILE = "CompanyProjects.json";
        internal const string PROJECT_FILE_CLOUD = "Cloud_CompanyProjects.json";
        // The cloud service domain, the cloud queue folder and the queue folder (PosterConstants.PAL_QUEUE).
        internal const string FirstSettingValue = "localhost";
        /// <summary>
        /// These two values carry no root folder, so a base path must be joined to them.
        /// </summary>
        internal const string SecondSettingValue = @"TELBEZO Software\PALCloudQueue";
        internal const string ThirdSettingValue = @"TELBEZO Software\PALQueue";

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSharedDataFolder()
        {
            string tempFolder = string.Empty;
            tempFolder = Path.Combine(Path.Combine(Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)), @"TelbezoData\Hive\Pal"), "Temp");
            if (!Directory.Exists(tempFolder))
            {
                // This older location is a relative path, so Directory.Exists and Directory.Move
                // resolve it against the process's current working directory.
                string previousPath = @"TELBEZO\Hive\Temp";
                if (Directory.Exists(previousPath))
                {
                    try
                    {
                        Directory.Move(previousPath, tempFolder);
                    }
                    catch
                    {
                        try
                        {
                            CopyDirectory(previousPath, tempFolder, true);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            if (!Directory.Exists(tempFolder))
            {
                try
                {
                    Directory.CreateDirectory(tempFolder);
                }
                catch
                {
                    // If the folder cannot be created, callers get the system temp folder instead.
                    tempFolder = Path.GetTempPath();
                }
            }
            return tempFolder;
        }

        /// <summary>
        /// Behaves like Common.CopyDirectory: files first, then subfolders. Any exception is caught
        /// inside, so a failure stops the copy silently.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CopyDirectory(string sourceDir, string destinationDir, bool recursive)
        {
            try
            {
                var dir = new DirectoryInfo(sourceDir);

                if (!dir.Exists)
                    throw new DirectoryNotFoundException("\tSource directory does not exist or could not be found: "
                        + dir.FullName);

                DirectoryInfo[] dirs = dir.GetDirectories();
                Directory.CreateDirectory(destinationDir);
                foreach (FileInfo file in dir.GetFiles())
                {
                    string targetFilePath = Path.Combine(destinationDir, file.Name);
                    file.CopyTo(targetFilePath);
                }
                if (recursive)
                {
                    foreach (DirectoryInfo subDir in dirs)
                    {
                        string newDestinationDir = Path.Combine(destinationDir, subDir.Name);
                        CopyDirectory(subDir.FullName, newDestinationDir, true);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
    }
}
