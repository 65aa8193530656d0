using System.IO;

namespace TELBEZO.Client.Shared.Utils
{
    /// <summary>
    /// Folder helpers (written from their callers, 104).
    /// </summary>
    public static class DirectoryUtils
    {
        /// <summary>
        /// Creates the folder; errors are thrown only when asked for.
        /// </summary>
        public static bool CreateDirectory(string path, bool throwOnError)
        {
            try
            {
                Directory.CreateDirectory(path);
                return true;
            }
            catch
            {
                if (throwOnError)
                {
                    throw;
                }
                return false;
            }
        }
    }
}
