/*
 * Creates a new directory under the system temp path, named by a fresh GUID, and deletes it with
 * all its contents on Dispose, so it fits a using block. ToString yields the path.
 */
using System;
using System.IO;

namespace TELBEZO.CIM.LinetypeManager
{
    class DisposableFolder : IDisposable
    {
        private string tmpFolder;

        internal DisposableFolder()
        {
            TemporaryFolder = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString());
            if (!Directory.Exists(TemporaryFolder))
            {
                Directory.CreateDirectory(TemporaryFolder);
            }
        }

        internal string TemporaryFolder
        {
            get
            {
                return tmpFolder;
            }
            private set
            {
                tmpFolder = value;
            }
        }

        public void Dispose()
        {
            // Any failure to delete, such as a file still open inside, is swallowed so disposal
            // doesn't throw.
            try
            {
                Directory.Delete(TemporaryFolder, true);
            }
            catch
            {
                // no-op
            }
        }

        public override string ToString()
        {
            return TemporaryFolder;
        }
    }
}
