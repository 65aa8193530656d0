using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.FileReader;
using System;
using System.IO;
using System.Linq;
using System.Management;
using STATICFUNCS = TELBEZO.Revit.DashboardData.DashboardDS.ProjectFileDataTable;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// This class is responsible on encapsulating the code involving accessing the
    /// <see cref="DashboardDS.ProjectFileDataTable"/> table
    /// </summary>
    internal class ProjectFileTableFunctions
    {
        /// <summary>
        /// Gets or Creates the <see cref="DashboardDS.ProjectFileRow"/> 
        /// </summary>
        /// <param name="doc">The revit file</param>
        /// <param name="dashboardDS">The dashboardDS</param>
        /// <param name="throwIfProjectFileRowCannotBeCreated">Throws an exception if the <see cref="DashboardDS.ProjectFileRow"/> cannot be created</param>
        /// <returns>The <see cref="DashboardDS.ProjectFileRow"/></returns>
        internal static DashboardDS.ProjectFileRow GetCreateProjectFileRow(
            Document doc,
            DashboardDS dashboardDS,
            bool throwIfProjectFileRowCannotBeCreated)
        {
            if (dashboardDS == null)
            {
                throw new ArgumentNullException("dashboardDS");
            }
            // Rejects anything that is not a project document before any path or worksharing data
            // is read from it.
            Common.Get(Common.ConstructorKey.ExitWithoutConstructing).ValidateProjectDocument(doc);
            string docPath = string.Empty;
            bool isRevitServerFile = false;
            bool isWorkingInLocalModeOfWorkshared = false;
            string localCentralModelPath = null;
            // try/catch this as per WH-410972-6
            try
            {
                // Reading PathName can throw, so a failed read is treated the same as an unsaved
                // document and leaves docPath empty.
                docPath = doc.PathName;
            }
            catch
            {
                // do nothing on purpose
            }
            if (string.IsNullOrWhiteSpace(docPath))
            {
                // When the caller does not ask for a throw, an unsaved document still gets a row,
                // keyed by an empty rootless path.
                if (throwIfProjectFileRowCannotBeCreated)
                {
                    throw new Exception("The document's path is null, because the document has not been saved");
                }
            }
            // See if it is workshared and get the centralModelPathString
            ModelPath centralModelPath = null;
            // Returns an empty string and leaves centralModelPath null when the document is not
            // workshared or the lookup fails, so a null centralModelPath is taken to mean not
            // workshared.
            string centralModelPathString = GetCentralModelPathAndModelPath(doc, out centralModelPath);
            string projectFileRootPath = string.Empty;
            string projectFileStateID = string.Empty;
            string revitServerName = null;
            string projectFileName = null;
            bool isLastSaveAsCentral = false;
            // adjust for workshared
            if (centralModelPath == null)
            {
                // this is not workshared
                if (string.IsNullOrWhiteSpace(docPath))
                {
                    projectFileRootPath = string.Empty;
                    projectFileStateID = string.Empty;
                    projectFileName = string.Empty;
                }
                else
                {
                    projectFileRootPath = Path.GetPathRoot(docPath);
                    // The row key is the path with its root removed, so the same file reached
                    // through a different drive root maps to the same row; for example,
                    // "C:\Jobs\A.rvt" gives the root "C:\" and the key "Jobs\A.rvt".
                    projectFileStateID = docPath.Substring(projectFileRootPath.Length);
                    projectFileName = Path.GetFileName(docPath);
                }
            }
            else
            {
                // this is workshared
                string userVisibleCentralModelPath = ModelPathUtils.ConvertModelPathToUserVisiblePath(centralModelPath);
                // Every workshared document is flagged this way, whichever of the three branches
                // below applies.
                isLastSaveAsCentral = true;
                // we check if the current local file is also the central file. This will happen if the central file has no local files
                if (userVisibleCentralModelPath == docPath)
                {
                    // the local file path is actually the same as the central path, meaning there are no local files for this file
                    projectFileRootPath = Path.GetPathRoot(docPath);
                    // The document is its own central model, so the key is built from the document
                    // path, as for a non-workshared file.
                    projectFileStateID = docPath.Substring(projectFileRootPath.Length);
                    projectFileName = Path.GetFileName(projectFileStateID);
                }
                else if (userVisibleCentralModelPath.ToUpperInvariant().StartsWith(CommonEA.REVIT_SERVER_WORKSHARED_PATH_NAME))
                {
                    isRevitServerFile = true;
                    // This takes the text after the server prefix; the server name runs up to the
                    // first backslash. If there is no backslash, IndexOf returns -1 and the
                    // Substring call below throws.
                    revitServerName = userVisibleCentralModelPath.Substring(CommonEA.REVIT_SERVER_WORKSHARED_PATH_NAME.Length);
                    int pFirstSlash = revitServerName.IndexOf("\\");
                    revitServerName = revitServerName.Substring(0, pFirstSlash);
                    // The root is made up of the prefix, the server name and a trailing backslash,
                    // so the key becomes the model path on that server.
                    projectFileRootPath = CommonEA.REVIT_SERVER_WORKSHARED_PATH_NAME + revitServerName + "\\";
                    projectFileStateID = userVisibleCentralModelPath.Substring(projectFileRootPath.Length);
                    projectFileName = Path.GetFileName(projectFileStateID);
                }
                else
                {
                    // The document is a local copy, so the key, name and cached file details are
                    // taken from the central model path instead of the local one.
                    isWorkingInLocalModeOfWorkshared = true;
                    localCentralModelPath = userVisibleCentralModelPath;
                    projectFileRootPath = Path.GetPathRoot(localCentralModelPath);
                    projectFileStateID = localCentralModelPath.Substring(projectFileRootPath.Length);
                    projectFileName = Path.GetFileName(projectFileStateID);
                }
            }
            // try to obtain the preview image
            byte[] projectFilePreviewImage = null;
            // -1 is kept as the version when no cached file details are found.
            decimal projectRevitVersion = -1;
            try
            {
                RevitFileDS.RevitFileRow revitFileRow = null;
                // get the revit file
                if (isWorkingInLocalModeOfWorkshared)
                {
                    // With false as the second argument, a file that cannot be resolved is
                    // expected to give back null rather than a new entry.
                    revitFileRow = Common.GetRevitFileRowByFilePath(localCentralModelPath, false);
                }
                else if (!string.IsNullOrWhiteSpace(docPath))
                {
                    revitFileRow = Common.GetRevitFileRowByFilePath(docPath, false);
                }
                if (revitFileRow != null)
                {
                    if (!revitFileRow.IsPreviewImageNull())
                    {
                        projectFilePreviewImage = revitFileRow.PreviewImage;
                    }
                    projectRevitVersion = revitFileRow.RevitVersionAsDecimal;
                }
            }
            catch
            {
                // for now we do nothing
            }
            if (isRevitServerFile)
            {
                decimal revitVersionDecimal = decimal.MinusOne;
                // A server-hosted model has no local file to read, so the version of the running
                // application is used instead, and only when it parses as a decimal.
                if (decimal.TryParse(doc.Application.VersionNumber, out revitVersionDecimal))
                {
                    projectRevitVersion = revitVersionDecimal;
                }
            }
            // see if the project file row exists
            DashboardDS.ProjectFileRow revitFileRow2 = dashboardDS.ProjectFile.FindByRootlessPathToFile(projectFileStateID);
            // if this is null, then create it
            if (revitFileRow2 == null)
            {
                // construct the empty ProjectFileRow
                string localModelPath = string.Empty;
                if (isLastSaveAsCentral)
                {
                    // For workshared files the stored model path is the central path, already
                    // converted to a universal path where possible; for other files it is the
                    // document's own path.
                    localModelPath = centralModelPathString;
                }
                else
                {
                    localModelPath = docPath;
                }

                revitFileRow2 = dashboardDS.ProjectFile.AddProjectFileRow(
                    Guid.NewGuid(),
                    projectFileStateID,
                    projectFileRootPath,
                    projectFilePreviewImage,
                    projectRevitVersion,
                    projectFileName,
                    isLastSaveAsCentral,
                    revitServerName,
                    (DashboardDS.ProjectRow)null,
                    localModelPath);
                // The generated add method cannot take a null here, so the column is nulled after
                // the row is added.
                if (!isRevitServerFile)
                {
                    revitFileRow2.SetRevitServerNameNull();
                }
                if (projectFilePreviewImage == null)
                {
                    revitFileRow2.SetLastPreviewImagePNGBytesNull();
                }
            }
            else
            {
                // update the existing project file row as needed
                // filter for differences to perform an update, but only when needed
                if (string.Compare(revitFileRow2.LastFilePathRoot.Trim(), projectFileRootPath.Trim(), true) != 0)
                {
                    revitFileRow2.LastFilePathRoot = projectFileRootPath;
                }
                // These three branches bring the stored preview into line with the current one,
                // and write only when presence or the bytes differ, so an unchanged image leaves
                // the row unmodified.
                if (revitFileRow2.IsLastPreviewImagePNGBytesNull() && projectFilePreviewImage != null)
                {
                    revitFileRow2.LastPreviewImagePNGBytes = projectFilePreviewImage;
                }
                else if (!revitFileRow2.IsLastPreviewImagePNGBytesNull() && projectFilePreviewImage == null)
                {
                    revitFileRow2.SetLastPreviewImagePNGBytesNull();
                }
                else if (!revitFileRow2.IsLastPreviewImagePNGBytesNull() && projectFilePreviewImage != null && !revitFileRow2.LastPreviewImagePNGBytes.SequenceEqual(projectFilePreviewImage))
                {
                    revitFileRow2.LastPreviewImagePNGBytes = projectFilePreviewImage;
                }
                // The saved version is refreshed for server-hosted files, and for other files
                // whenever a version was read from the cached file details.
                if ((isRevitServerFile || projectRevitVersion != -1) && revitFileRow2.LastSavedWithRevitVersion != projectRevitVersion)
                {
                    revitFileRow2.LastSavedWithRevitVersion = projectRevitVersion;
                }
                // An existing row always has its server name cleared when the file is not
                // server-hosted, including rows that were server-hosted before.
                if (!isRevitServerFile)
                {
                    revitFileRow2.SetRevitServerNameNull();
                }
            }
            return revitFileRow2;
        }// GetCreateProjectFileRow

        /// <summary>
        /// Gets the central model path of a workshared document, converted to a universal path where possible
        /// </summary>
        /// <param name="doc">The revit file</param>
        /// <param name="centralModelPath">The central model path, or null if the document is not workshared</param>
        /// <returns>The central model path as a string, or an empty string</returns>
        internal static string GetCentralModelPathAndModelPath(Document doc, out ModelPath centralModelPath)
        {
            centralModelPath = null;
            string userVisiblePath = string.Empty;
            string centralModelPathString = string.Empty;
            try
            {
                // Throws for documents that are not workshared; the outer catch then returns an
                // empty string with the out value still null.
                centralModelPath = doc.GetWorksharingCentralModelPath();
                userVisiblePath = ModelPathUtils.ConvertModelPathToUserVisiblePath(centralModelPath);
                try
                {
                    // If converting to a universal path fails, the user-visible path is kept
                    // instead.
                    centralModelPathString = GetUniversalPath(userVisiblePath);
                }
                catch
                {
                    centralModelPathString = userVisiblePath;
                }
            }
            catch
            {
                // do nothing on purpose
            }
            return centralModelPathString;
        }// GetCentralModelPathAndModelPath

        /// <summary>
        /// Replaces the mapped network drive of the path with its network share name
        /// </summary>
        /// <param name="path">The path</param>
        /// <returns>The universal path, or the path unchanged if it is not on a mapped network drive</returns>
        internal static string GetUniversalPath(string path)
        {
            // A path that is already a network share path is returned unchanged.
            if (path.StartsWith("\\\\"))
            {
                return path;
            }
            // Local and removable drives are returned unchanged, so WMI is queried only for mapped
            // network drives.
            if (new DriveInfo(Path.GetPathRoot(path)).DriveType != DriveType.Network)
            {
                return path;
            }
            // Takes the drive letter and colon, for example "Z:", which is the key format WMI uses
            // for Win32_LogicalDisk.
            string driveName = Path.GetPathRoot(path).Substring(0, 2);
            string providerName;
            using (ManagementObject managementObject = new ManagementObject())
            {
                string managementPath = string.Format("Win32_LogicalDisk='{0}'", driveName);
                managementObject.Path = new ManagementPath(managementPath);
                providerName = (string)managementObject["ProviderName"];
            }
            // Swaps the drive for its share name, for example "Z:\Jobs\A.rvt" becomes
            // "\\server\share\Jobs\A.rvt" when Z: maps to "\\server\share". Replace swaps every
            // occurrence, not only the leading one.
            return path.Replace(driveName, providerName);
        }// GetUniversalPath
    }// STATICFUNCS
}// namespace
