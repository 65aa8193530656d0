/*
 * Detects whether a printer uses a PDFCreator driver, and finds PDFCreator's install folder and
 * its auto-save ini file. GetAutoSaveConfigIniFilePath builds on the install-folder lookup.
 * FixForFolderSelectIssueWithPDF995 builds on that path and writes the ini file back with its own
 * contents.
 */
using System;
using System.IO;
using System.Security.Principal;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class PDF995Utils
    {
        internal static bool IsPrinterOfPdf995Type(string printerName)
        {

            // The registry value found for the printer name is used as the driver name. A null or
            // blank result gives false.
            var driverName = RegistryUtils.FindRegistryValue(printerName);

            // Only the driver name is upper-cased, so a match requires Resource.PDFCreator to be
            // stored in upper case.
            if (!string.IsNullOrWhiteSpace(driverName)
                && driverName.ToUpperInvariant().Contains(Resource.PDFCreator))
            { return true; }

            return false;
        }
        static string GetPDFCreatorInstallationDir()
        {
            var appName = Resource.PdfCreatorAppName;

            var programFilesx86 = System.Environment.GetFolderPath(
                                    System.Environment.SpecialFolder.ProgramFilesX86);

            var possibleDirPath = Path.Combine(programFilesx86, appName);

            // The x86 Program Files folder is tried first. The plain Program Files folder is tried
            // only if that one is absent, and an empty string is returned if neither exists.
            if (Directory.Exists(possibleDirPath))
            {
                return possibleDirPath;
            }

            var programFiles =
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);

            possibleDirPath = Path.Combine(programFiles, appName);

            return Directory.Exists(possibleDirPath) ? possibleDirPath : string.Empty;
        }
        internal static string GetAutoSaveConfigIniFilePath()
        {
            var configFileStr = string.Empty;

            var installDir = GetPDFCreatorInstallationDir();

            // The ini file itself is not checked for existence here. An empty result means only
            // that no install folder was found.
            if (!string.IsNullOrWhiteSpace(installDir))
            {
                configFileStr = Path.Combine(installDir, Resource.AutoSaveConfigIni);
            }

            return configFileStr;
        }
        /// <summary>
        /// Need to do this when you are logged in as non-Administrator.
        /// https://sourceforge.net/p/pdfcreator/discussion/general/thread/19a5cea0/
        /// </summary>
        internal static void FixForFolderSelectIssueWithPDF995()
        {
            var iniFilePathStr = GetAutoSaveConfigIniFilePath();
            var iniFileContent = string.Empty;
            // With no install folder, nothing is read or written.
            if (!string.IsNullOrWhiteSpace(iniFilePathStr))
            {
                try
                {
                    iniFileContent = File.ReadAllText(iniFilePathStr);
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format(Resource.PDFCreatorAutoSaveConfigIniFileReadErrorMesg,
                       iniFilePathStr, ex.Message));
                }

                try
                {
                    // The content read above is written back unchanged. This runs only after a
                    // successful read, and a failure in either step is rethrown with the ini path
                    // and the inner message.
                    File.WriteAllText(iniFilePathStr, iniFileContent);
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format(Resource.PDFCreatorAutoSaveConfigIniFileWriteErrorMesg,
                       iniFilePathStr, ex.Message));
                }
            }
        }
    }
}
