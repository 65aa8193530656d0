// Stand-in for the internal root storage of WindowsBase that TELBEZO.Revit.FileReader reaches by
// reflection (type System.IO.Packaging.StorageRoot, static Open, instance Dispose). The root storage
// of an open compound file, read with the OpenMcdf package.
namespace System.IO.Packaging
{
    internal class StorageRoot : StorageInfo
    {
        private readonly OpenMcdf.RootStorage m_Root;

        private StorageRoot(OpenMcdf.RootStorage root) : base(root)
        {
            m_Root = root;
        }

        internal static StorageRoot Open(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return Open(new FileStream(path, mode, access, share));
        }

        internal static StorageRoot Open(Stream stream)
        {
            try
            {
                return new StorageRoot(OpenMcdf.RootStorage.Open(stream));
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
