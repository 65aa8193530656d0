// Stand-in for System.IO.Packaging.StreamInfo of WindowsBase (a stream of a compound-file storage),
// which Mono does not implement; read with the OpenMcdf package.
namespace System.IO.Packaging
{
    public class StreamInfo
    {
        private readonly OpenMcdf.Storage m_Storage;

        internal StreamInfo(OpenMcdf.Storage storage, string name)
        {
            m_Storage = storage;
            Name = name;
        }

        public string Name { get; }

        // The storages are opened for reading only
        public Stream GetStream(FileMode mode, FileAccess access)
        {
            if (access != FileAccess.Read)
            {
                throw new NotSupportedException("Compound-file streams are opened for reading only.");
            }
            return m_Storage.OpenStream(Name);
        }
    }
}
