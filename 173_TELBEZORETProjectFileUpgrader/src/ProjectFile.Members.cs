using System.Collections.Generic;
using System.IO;

namespace TELBEZO.RET.ProjectFileUpgrader
{
    /// <summary>
    /// ProjectFile's members under the names the upgrader and the main form call them by; written from
    /// those callers.
    /// </summary>
    internal partial class ProjectFile
    {
        internal string FileNamePathMath => FullName;

        internal string FileNameSortableLong => FullName;

        internal string ParentFolderName => Directory;

        internal TELBEZO.Revit.FileReader.WorkSharingMode WorkSharingMode => WorkSharingModeEnum;

        /// <summary>A file found through another file's links rather than chosen (IgnoreFileType).</summary>
        internal bool IsOnDetachedWorkset => IgnoreFileType;

        internal bool DoesFileNamePathMathMatch(string path) => FullNameEquals(path);

        internal string GetName() => FileName;

        internal string GetFolderPath() => Directory;

        internal System.DateTime GetModifiedDate() => File.GetLastWriteTime(FullName);

        internal static List<ProjectFile> GetProjectFiles(string folderPath, bool includeSubFolders) => CreateProjectFilesFomFolder(folderPath, includeSubFolders);
    }
}
