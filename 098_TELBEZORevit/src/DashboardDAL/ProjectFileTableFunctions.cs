/*
 * Finds or creates the dashboard's ProjectFile row for an open Revit project document, and keeps
 * that row's root path, preview image, saved version and server name in step with the file.
 * GetProjectFileRow first asks GetWorksharingCentralModelPathAndUserVisiblePath for the central
 * model path, which in turn calls GetUserVisiblePathForTeamModelFile to replace a mapped network
 * drive with its share path. From either the document path or the central path it splits out a
 * root, a root-relative path and a file name. Where it can, it reads the preview and version from
 * the file on disk, then looks up the row by the relative path alone.
 */
using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.Extensions;
using TELBEZO.Util.DataSetTools;
using TELBEZO.Revit.FileReader;

namespace TELBEZO.Revit.DashboardDAL
{
    internal class ProjectFileTableFunctions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectFileRow GetProjectFileRow(Document document, DashboardDS dashboardDS, bool throwIfPathIsEmpty)
        {
            // Only the dataset is checked here; ValidateProjectDocument decides whether the
            // document is acceptable.
            if(dashboardDS == null)
                throw new ArgumentNullException(nameof(dashboardDS));

            Common.GetDocumentFunctions().ValidateProjectDocument(document);

            // Stays empty if reading PathName throws, which the catch below swallows.
            string path = string.Empty;

            bool isRevitServerFile = false;
            bool isTeamFile = false;
            string teamFilePath = null;
            string revitServerName = null;
            bool isTeamModel = false;
            string rootPath = string.Empty;
            string relativePath = @"\";
            byte[] previewImage = null;
            // -1 marks "version unknown" and is kept unless a version is read from the file or the
            // application.
            decimal revitVersion = -1M;
            string fileName = null;

            try
            {
                path = document.PathName;
            }
            catch
            {
            }

            // When throwIfPathIsEmpty is false, an unsaved document carries on with an empty path
            // and yields an empty key.
            if(string.IsNullOrWhiteSpace(path))
            {
                if(throwIfPathIsEmpty)
                    throw new Exception(@"path is empty");
            }

            ModelPath centralModelPath;
            string centralUserVisiblePath = ProjectFileTableFunctions.GetWorksharingCentralModelPathAndUserVisiblePath(document, out centralModelPath);

            // With no central model, or if the lookup failed, the document's own path is split;
            // for example "C:\Jobs\A.rvt" gives root "C:\", relative "Jobs\A.rvt" and file name
            // "A.rvt".
            if(centralModelPath == null)
            {
                //not a team model, and not a BIM360 Team file, so, just use revit path
                if(string.IsNullOrWhiteSpace(path))
                {
                    //modelpath empty an revit path empty; so, nothing else to do.
                    rootPath = String.Empty;
                    // With both paths empty, the row is looked up and created under an empty
                    // relative path.
                    relativePath = String.Empty;
                    fileName = string.Empty;
                }
                else
                {
                    rootPath = Path.GetPathRoot(path);
                    relativePath = path.Substring(rootPath.Length);
                    fileName = Path.GetFileName(path);
                }
            }
            else
            {
                // Recomputed from the model path rather than taken from the drive-resolved value,
                // so it still carries any mapped drive letter and can match path exactly.
                string centralPath = ModelPathUtils.ConvertModelPathToUserVisiblePath(centralModelPath);
                isTeamModel = true;

                // The open document is the central model itself, so its own path is split as for a
                // standalone file.
                if(centralPath == path)
                {
                    rootPath = Path.GetPathRoot(path);
                    relativePath = path.Substring(rootPath.Length);
                    fileName = Path.GetFileName(path);
                }
                else if(centralPath.ToUpperInvariant().StartsWith(@"RSN://"))
                {
                    isRevitServerFile = true;
                    revitServerName = centralPath.Substring(@"RSN://".Length);
                    int slashIndex = revitServerName.IndexOf('/');
                    revitServerName = revitServerName.Substring(0, slashIndex);
                    rootPath = @"RSN://" + revitServerName + @"/";
                    relativePath = centralPath.Substring(rootPath.Length);
                    fileName = Path.GetFileName(relativePath);
                }
                else
                {
                    // The document is a local copy, so the central file's path is the one split
                    // and read for preview and version.
                    isTeamFile = true;
                    teamFilePath = centralPath;

                    rootPath = Path.GetPathRoot(centralPath);
                    relativePath = centralPath.Substring(rootPath.Length);
                    fileName = Path.GetFileName(relativePath);
                }
            }

            // Any failure reading the file leaves previewImage null and revitVersion at -1 instead
            // of stopping the row update.
            try
            {
                RevitFileDS.RevitFileRow revitFileRow = null;
                if(isTeamFile)
                {
                    revitFileRow = Common.GetRevitFileRow(teamFilePath, false);
                }
                else if(!string.IsNullOrWhiteSpace(path))
                {
                    revitFileRow = Common.GetRevitFileRow(path, false);
                }

                if(revitFileRow != null)
                {
                    if(!revitFileRow.IsPreviewImageNull())
                        previewImage = revitFileRow.PreviewImage;

                    revitVersion = revitFileRow.RevitVersionAsDecimal;
                }
            }
            catch
            {
            }

            // For Revit Server models the running application's version number replaces any value
            // read from disk; if parsing fails, the earlier value is kept.
            if(isRevitServerFile)
            {
                decimal applicationVersion = -1M;
                if(decimal.TryParse(document.Application.VersionNumber, out applicationVersion))
                    revitVersion = applicationVersion;
            }

            // The key ignores the root, so the same file opened under another drive letter or
            // share maps to the same row, and only its LastFilePathRoot is refreshed below.
            DashboardDS.ProjectFileRow projectFileRow = dashboardDS.ProjectFile.FindByRootlessPathToFile(relativePath);
            if(projectFileRow == null)
            {
                string fullPath = string.Empty;
                // Team models record the drive-resolved central path; other files record the
                // document path.
                if(isTeamModel)
                    fullPath = centralUserVisiblePath;
                else
                    fullPath = path;

                // Each newly created row gets a fresh Guid; revitServerName is null unless the
                // model is on Revit Server.
                projectFileRow = dashboardDS.ProjectFile.AddProjectFileRow(System.Guid.NewGuid(), relativePath, rootPath, previewImage, revitVersion, fileName, isTeamModel, revitServerName, null, fullPath);

                if(!isRevitServerFile)
                    projectFileRow.SetRevitServerNameNull();

                if(previewImage == null)
                    projectFileRow.SetLastPreviewImagePNGBytesNull();
            }
            else
            {
                // The comparison ignores case and surrounding spaces, so "c:\" against "C:\" does
                // not rewrite the root.
                if(String.Compare(projectFileRow.LastFilePathRoot.Trim(), rootPath.Trim(), true) != 0)
                    projectFileRow.LastFilePathRoot = rootPath;


                // The stored preview is added when missing, cleared when the file has none, and
                // replaced only when the bytes differ.
                if(projectFileRow.IsLastPreviewImagePNGBytesNull() && previewImage != null)
                    projectFileRow.LastPreviewImagePNGBytes = previewImage;
                else if(!projectFileRow.IsLastPreviewImagePNGBytesNull() && previewImage == null)
                    projectFileRow.SetLastPreviewImagePNGBytesNull();
                else if(!projectFileRow.IsLastPreviewImagePNGBytesNull() && previewImage != null && !projectFileRow.LastPreviewImagePNGBytes.SequenceEqual(previewImage))
                    projectFileRow.LastPreviewImagePNGBytes = previewImage;

                // The saved version is updated for Revit Server files, and for other files whenever
                // a version was read from the file.
                if((isRevitServerFile || revitVersion != -1M) && projectFileRow.LastSavedWithRevitVersion != revitVersion)
                    projectFileRow.LastSavedWithRevitVersion = revitVersion;

                // The server name is cleared again on existing rows, so a file no longer on Revit
                // Server loses its old value.
                if(!isRevitServerFile)
                    projectFileRow.SetRevitServerNameNull();
            }

            return projectFileRow;
        }

        /// <summary>
        /// Returns the central path with any mapped drive resolved, or an empty string on failure;
        /// the out parameter gives the raw ModelPath for callers that need it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetWorksharingCentralModelPathAndUserVisiblePath(Document document, out ModelPath modelPath)
        {
            modelPath = null;

            string userVisiblePath = string.Empty;
            string resolvedPath = string.Empty;

            // Any exception leaves the result empty; modelPath then holds null, or the value
            // fetched before the conversion failed.
            try
            {
                modelPath = document.GetWorksharingCentralModelPath();
                userVisiblePath = ModelPathUtils.ConvertModelPathToUserVisiblePath(modelPath);
                try
                {
                    resolvedPath = ProjectFileTableFunctions.GetUserVisiblePathForTeamModelFile(userVisiblePath);
                }
                catch
                {
                    // If resolving the drive fails, the unresolved user-visible path is returned
                    // instead.
                    resolvedPath = userVisiblePath;
                }
            }
            catch
            {
            }

            return resolvedPath;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetUserVisiblePathForTeamModelFile(string path)
        {
            // Revit Server paths have no drive letter to resolve, so they are returned unchanged.
            if(path.StartsWith(@"RSN://"))
                return path;

            DriveInfo driveInfo = new DriveInfo(Path.GetPathRoot(path));
            // Only network drives are rewritten; local and removable drives return the path as
            // given.
            if(driveInfo.DriveType != DriveType.Network)
                return path;

            // Takes the drive designator, e.g. "Z:" from "Z:\Projects\A.rvt".
            string driveLetter = Path.GetPathRoot(path).Substring(0, 2);
            string sRemotePath;
            // Queries WMI's Win32_LogicalDisk for that drive; its ProviderName is the share the
            // drive is mapped to.
            using(ManagementObject managementObject = new ManagementObject())
            {
                string objectPath = string.Format("Win32_LogicalDisk=\'{0}\'", driveLetter);
                managementObject.Path = new ManagementPath(objectPath);
                sRemotePath = (string)(managementObject["ProviderName"]);
            }

            // With Z: mapped to "\\server\share", "Z:\Projects\A.rvt" becomes
            // "\\server\share\Projects\A.rvt".
            return path.Replace(driveLetter, sRemotePath);
        }
    }
}
