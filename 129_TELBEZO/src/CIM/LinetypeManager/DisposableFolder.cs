using System;
using System.IO;

namespace TELBEZO.CIM.LinetypeManager
{
    /// <summary>
    /// Owns a scratch directory under the system temp path for the lifetime of a using block;
    /// Dispose removes it and everything inside.
    /// </summary>
    internal class DisposableFolder : IDisposable
    {
        private string FolderPath;

        internal DisposableFolder()
        {
            // The drawing is switched to model view before any folder work.
            PaperSpaceHandler.SetLayoutToModel();

            // Create random temporary folder
            FolderPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            
            // If it doesn't exist, create temporary directory
            if (!Directory.Exists(FolderPath))
            {
                Directory.CreateDirectory(FolderPath);
            }
        }

        // Returns folder path
        internal string GetFolderPath()
        {
            return FolderPath;
        }

        // Dispose folder and files with recursive delete
        public void Dispose()
        {
            try
            {
                // Recursive delete; failures such as locked files are swallowed, so the folder may
                // remain.
                Directory.Delete(GetFolderPath(), true);
            }
            catch
            {
            }
        }

        public override string ToString()
        {
            return GetFolderPath();
        }
    }
}
