/*
 * Resolves the shared folder that holds settings files, moving or copying an older folder into
 * place first, and falls back to the system temp folder when the folder cannot be created.
 * GetSettingsFolder does the resolving, and CopyDirectory does the copy fallback and contains its
 * own failures.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.CommonSettings
{
    internal class Common
    {
        /// <summary>
        /// Builds the and validate directory structure for log settings and IDs
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSettingsFolder()
        {
            string tempFolder = string.Empty;
            // The parent of the public Documents folder is taken, so data lands beside it under
            // TelbezoData\Hive\Pal\Temp rather than inside Documents.
            tempFolder = Path.Combine(Path.Combine(Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)), @"TelbezoData\Hive\Pal"), "Temp");
            // Migration is tried only when the new folder is missing: a move first, then a copy if
            // the move throws, for example because the two folders are on different volumes.
            if (!Directory.Exists(tempFolder))
            {
                string previousPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"TELBEZO\Hive\Temp");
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
            // This check also runs after a failed or skipped migration. If creation fails, the
            // system temp folder is returned instead.
            if (!Directory.Exists(tempFolder))
            {
                try
                {
                    Directory.CreateDirectory(tempFolder);
                }
                catch
                {
                    tempFolder = Path.GetTempPath();
                }
            }
            return tempFolder;
        }

        /// <summary>
        /// Copies the files, then the subfolders when recursive is set. Any exception, including
        /// the missing-source throw below, is caught inside, so a failure stops the copy partway
        /// and the caller sees no error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyDirectory(string sourceDir, string destinationDir, bool recursive)
        {
            try
            {
                var dir = new DirectoryInfo(sourceDir);

                if (!dir.Exists)
                    throw new DirectoryNotFoundException("\tSource directory does not exist or could not be found: " + dir.FullName);

                // Subfolders are listed before the destination is created, which keeps a
                // destination nested inside the source out of the recursion.
                DirectoryInfo[] dirs = dir.GetDirectories();
                Directory.CreateDirectory(destinationDir);
                foreach (FileInfo file in dir.GetFiles())
                {
                    string targetFilePath = Path.Combine(destinationDir, file.Name);
                    // CopyTo does not overwrite, so an existing target file throws and ends the
                    // copy.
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
