// Stand-in for the internal root-storage factory of WindowsBase that TELBEZO.Revit.FileReader reaches
// by reflection (type MS.Internal.IO.Packaging.CompoundFile.Error, static GetStorageInfo, instance
// Dispose). The root storage of an open compound file, read with the OpenMcdf package.
using System.IO;
using System.IO.Packaging;

namespace MS.Internal.IO.Packaging.CompoundFile
{
    internal class Error : StorageInfo
    {
        private readonly OpenMcdf.RootStorage m_Root;

        private Error(OpenMcdf.RootStorage root) : base(root)
        {
            m_Root = root;
        }

        internal static StorageInfo GetStorageInfo(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return GetStorageInfo(new FileStream(path, mode, access, share));
        }

        internal static StorageInfo GetStorageInfo(Stream stream)
        {
            try
            {
                return new Error(OpenMcdf.RootStorage.Open(stream));
            }
            catch
            {
                stream.Dispose();
                throw;
            }
        }

        internal void Dispose()
        {
            m_Root.Dispose();
        }
    }
}
