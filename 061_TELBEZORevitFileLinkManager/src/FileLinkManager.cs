using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

using TELBEZO.Revit.Configuration;
using TELBEZO.Revit.FileReader;

using TELBEZO.Licensing.Client;
using TELBEZO.Util.DebugTools;
using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared;

using TELBEZO.Client.Shared;

namespace TELBEZO.Revit.FileLinkManager
{
    /// <summary>
    /// Receives the path only after Program has checked its presence, extension and existence.
    /// </summary>
    class FileLinkManager
    {
        /// <summary>
        /// Typed as object, so any value compiles here; the only caller passes a string path. The
        /// .filelink file names the Revit file it opens.
        /// </summary>
        internal static void ManageFileLinks(object filePath)
        {
            // A file link is an XML file naming one Revit file: <FileLink><FilePath>...</FilePath></FileLink>,
            // the path absolute or relative to the folder of the file link.
            string linkFilePath = Path.GetFullPath((string)filePath);
            string revitFile = (string)XDocument.Load(linkFilePath).Root?.Element("FilePath");
            if (string.IsNullOrWhiteSpace(revitFile))
            {
                MessageBox.Show(string.Format("\"{0}\" does not name a Revit file", linkFilePath), Common.GetApplicationDisplayName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            revitFile = Path.Combine(Path.GetDirectoryName(linkFilePath), revitFile.Trim());
            if (!File.Exists(revitFile))
            {
                MessageBox.Show(string.Format("The linked file \"{0}\" does not exist", revitFile), Common.GetApplicationDisplayName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The Revit version the file was saved in picks the licence and the Revit to open it with.
            RevitFileReadingFunctions reader = new RevitFileReadingFunctions(Common.GetRevitFileReaderAuthorizationKey());
            RevitFileDS.RevitFileRow fileInfo = reader.GetRevitProjectFileInfo(revitFile, out _, out bool isCentralFile, out _, out _);
            string revitVersion = fileInfo.RevitVersion;

            if (!Common.AmIFree)
            {
                LicenseManager licenseManager = null;
                bool licenseAcquired = false;
                Common.InitializeLicensing(ref licenseManager, revitVersion, ref licenseAcquired);
                if (!licenseAcquired)
                    return;
            }

            RevitConfigurationFunctions configuration = new RevitConfigurationFunctions(Common.GetRevitConfigurationAuthorizationKey());
            if (string.IsNullOrEmpty(configuration.GetRevitExeLocation(revitVersion)))
            {
                MessageBox.Show(string.Format("\"{0}\" was saved with Revit {1}, which is not installed", revitFile, revitVersion), Common.GetApplicationDisplayName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A central file is never opened itself: a new local copy of it is made and opened.
            string fileToOpen = revitFile;
            if (isCentralFile)
            {
                configuration.CreateNewLocal(revitFile, revitVersion, Path.GetExtension(revitFile), true, null, out fileToOpen, out bool canceled);
                if (canceled)
                    return;
            }
            configuration.LaunchRevit(false, revitVersion, null, "\"" + fileToOpen + "\"", false);
        }

    }
}
