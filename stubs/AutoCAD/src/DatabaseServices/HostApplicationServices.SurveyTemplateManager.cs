// Stand-in for Autodesk.AutoCAD.DatabaseServices.HostApplicationServices: the current services and finding a file.
using System.IO;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class HostApplicationServices
    {
        public static HostApplicationServices Current { get; } = new StandInServices();

        /// <summary>The full path of a file: as given when it exists, else beside the database's drawing file.</summary>
        public string FindFile(string fileName, Database database, FindFileHint hint)
        {
            if (File.Exists(fileName)) return Path.GetFullPath(fileName);
            string folder = database == null || string.IsNullOrEmpty(database.Filename) ? null : Path.GetDirectoryName(database.Filename);
            if (folder != null && File.Exists(Path.Combine(folder, Path.GetFileName(fileName)))) return Path.Combine(folder, Path.GetFileName(fileName));
            throw new Runtime.Exception(Runtime.ErrorStatus.FilerError, "File not found: " + fileName);
        }

        private sealed class StandInServices : HostApplicationServices { }
    }
}
