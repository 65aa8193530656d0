/*
 * Works out an export output folder from a configured folder and a document's location, optionally
 * adds a subfolder named from a timestamp, then makes sure the folder exists and can be written
 * to. PrepareOutputFolder checks its inputs, gets the path from BuildOutputFolderPath, creates the
 * directory unless told to skip, and tests it by writing and deleting a throwaway file. Failures
 * surface as exceptions whose messages carry the folder path and the underlying error text.
 */
using System;
using System.IO;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class PathFunctions
    {
        internal static string BuildOutputFolderPath(
          string folder,
          string documentPath,
          bool appendDate,
          bool appendTime,
          DateTime timestamp,
          string dateFormat)
        {
            string path1 = string.Empty;
            if (string.IsNullOrWhiteSpace(folder))
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(62034));
            // A rooted folder is used as given; a relative one is resolved against the document's
            // directory, so folder "Exports" with document "C:\Work\plan.doc" gives
            // "C:\Work\Exports", and GetFullPath also collapses segments such as "..".
            if (Path.IsPathRooted(folder))
            {
                path1 = folder;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(documentPath))
                    throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(62082));
                string directoryName = Path.GetDirectoryName(documentPath);
                // A bare file name such as "plan.doc" yields an empty directory name, leaving no
                // base to resolve the relative folder against.
                if (string.IsNullOrWhiteSpace(directoryName))
                    throw new Exception(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(62120));
                path1 = Path.GetFullPath(Path.Combine(directoryName, folder));
            }
            // Date and time share one subfolder name: the date uses the caller's dateFormat, and
            // with both flags set a joining text sits between the date and the time.
            if (appendDate || appendTime)
            {
                string path2 = string.Empty;
                if (appendDate)
                    path2 = timestamp.ToString(dateFormat);
                if (appendDate && appendTime)
                    path2 += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13308);
                if (appendTime)
                    path2 += timestamp.ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4592));
                path1 = Path.Combine(path1, path2);
            }
            return path1;
        }

        internal static void PrepareOutputFolder(
          string folder,
          string documentPath,
          bool appendDate,
          bool appendTime,
          DateTime timestamp,
          string dateFormat,
          bool skipCreate,
          out string outputFolder)
        {
            outputFolder = string.Empty;
            // documentPath is required here even when folder is rooted, although
            // BuildOutputFolderPath would not read it in that case.
            if (string.IsNullOrWhiteSpace(folder))
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(62034));
            if (string.IsNullOrWhiteSpace(documentPath))
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(62082));
            outputFolder = PathFunctions.BuildOutputFolderPath(folder, documentPath, appendDate, appendTime, timestamp, dateFormat);
            // With skipCreate set, nothing is created, and if the folder is absent the method
            // returns the path without the write test below.
            if (!skipCreate && !Directory.Exists(outputFolder))
            {
                try
                {
                    Directory.CreateDirectory(outputFolder);
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(62326), (object)outputFolder, (object)ex.Message));
                }
            }
            if (!Directory.Exists(outputFolder))
                return;
            try
            {
                // A GUID file name avoids touching existing files, and writing then deleting it
                // confirms the folder accepts both operations before export starts.
                string path = Path.Combine(outputFolder, Guid.NewGuid().ToString() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(62410));
                File.WriteAllText(path, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(59554));
                File.Delete(path);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(62422), (object)outputFolder, (object)ex.Message));
            }
        }
    }
}
