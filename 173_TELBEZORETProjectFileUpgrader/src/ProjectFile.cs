/*
 * Wraps a Revit project or family file path and reads its version and worksharing mode once, when
 * the object is constructed. All instances share one reader, which is created on the first
 * construction from Common.RevitVersion and reused after that. The folder scan collects .rvt and
 * .rfa files, drops backup files and builds one instance per remaining path, so each file is read
 * during the scan. Equality and hashing compare full paths without regard to case, so hash-based
 * collections treat differently cased paths as the same file.
 */
using System;
using System.IO;
using System.Linq;
using TELBEZO.Revit.FileOpener;
using TELBEZO.Revit.FileReader;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.RET.ProjectFileUpgrader
{
    internal partial class ProjectFile
    {
        /// <summary>
        /// Set on the first constructor call and not replaced afterwards, so Common.RevitVersion
        /// must already hold its value when the first ProjectFile is built.
        /// </summary>
        private static RevitFileReadingFunctions _fileReaderFunctions = null;
        private RevitFileDS.RevitFileRow _fileInfo;

        internal string FullName;
        internal bool IgnoreFileType;

        internal string Version => _fileInfo.RevitVersion;
        
        internal string FileName => Path.GetFileName(FullName);

        internal string Directory => Path.GetDirectoryName(FullName);

        internal WorkSharingMode WorkSharingModeEnum => _fileInfo.WorkSharingModeEnum;

        internal string WorkSharingModeStr
        {
            get
            {
                // Returned for any mode that the cases below do not match.
                string str = "ProjectSelectionNotBasedFrom";
                switch (_fileInfo.WorkSharingModeEnum)
                {
                    case WorkSharingMode.Central:
                        str = "Central";
                        break;
                    case WorkSharingMode.Local:
                        str = "Local";
                        break;
                    case WorkSharingMode.NotEnabled:
                        str = "NotWorkshared";
                        break;
                }
                return str;
            }
        }

        internal bool FullNameEquals(string fpath) => string.Equals(fpath, FullName, StringComparison.InvariantCultureIgnoreCase);
        
        private static readonly char[] STR_PERIOD = new[] { '.' };

        internal ProjectFile(string path, bool ignoreFileType)
        {
            // Rejects null, empty or nonexistent paths before the shared reader is touched.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                throw new FileNotFoundException();
            }

            FullName = path;
            IgnoreFileType = ignoreFileType;
            
            if (_fileReaderFunctions == null)
                _fileReaderFunctions = new RevitFileReadingFunctions(Common.RevitVersion);
            _fileInfo = _fileReaderFunctions.GetRevitFileInfo(FullName);
        }

        internal static System.Collections.Generic.List<ProjectFile> CreateProjectFilesFomFolder(string folderPath, bool includeSubFolders)
        {
            var files = new System.Collections.Generic.List<ProjectFile>();

            if (!string.IsNullOrWhiteSpace(folderPath) && System.IO.Directory.Exists(folderPath))
            {
                SearchOption searchOption =
                    includeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
                string[] files1 = System.IO.Directory.GetFiles(folderPath, "*.rvt", searchOption);
                string[] files2 = System.IO.Directory.GetFiles(folderPath, "*.rfa", searchOption);
                // Union drops duplicate paths. If any constructor throws, the exception leaves
                // this method and no list is returned.
                files = files1.Union(files2)
                    .Where(fn => !FileOpenerFunctions.IsRevitBackupFile(fn))
                    .Select(s => new ProjectFile(s, false))
                    .ToList();
            }
            return files;
        }
        static ProjectFile()
        {
            _fileReaderFunctions = null;
        }

        public override bool Equals(object obj)
        {
            return obj is ProjectFile && FullNameEquals(((ProjectFile)obj).FullName);
        }

        public override int GetHashCode()
        {
            // Uses the same case-insensitive comparison as Equals, so objects that are equal also
            // hash alike. A null FullName hashes like an empty string.
            return StringComparer.InvariantCultureIgnoreCase.GetHashCode(FullName ?? string.Empty);
        }

        public override string ToString()
        {
            return FileName;
        }
    }
}
