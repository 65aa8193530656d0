// Stand-in for System.IO.Packaging.StorageInfo of WindowsBase (compound-file storages), which Mono
// does not implement; the compound file is read with the OpenMcdf package.
using System.Linq;

namespace System.IO.Packaging
{
    public class StorageInfo
    {
        private readonly OpenMcdf.Storage m_Storage;

        internal StorageInfo(OpenMcdf.Storage storage)
        {
            m_Storage = storage;
        }

        public string Name => m_Storage.EntryInfo.Name;

        public StreamInfo[] GetStreams()
        {
            return m_Storage.EnumerateEntries().Where(e => e.Type == OpenMcdf.EntryType.Stream)
                .Select(e => new StreamInfo(m_Storage, e.Name)).ToArray();
        }

        public bool StreamExists(string name)
        {
            OpenMcdf.EntryInfo entry;
            return m_Storage.TryGetEntryInfo(name, out entry) && entry.Type == OpenMcdf.EntryType.Stream;
        }

        public StreamInfo GetStreamInfo(string name)
        {
            if (!StreamExists(name))
            {
                throw new IOException(string.Format("The stream '{0}' does not exist.", name));
            }
            return new StreamInfo(m_Storage, name);
        }
    }
}
