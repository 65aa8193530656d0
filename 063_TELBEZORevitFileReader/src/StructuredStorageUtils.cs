/*
 * Uses the Windows OLE API to test whether a file on disk is a compound (structured storage) file.
 */
using System.IO;
using System.Runtime.InteropServices;

namespace TELBEZO.Revit.FileReader
{
    internal class StructuredStorageUtils
    {
        [DllImport("ole32.dll", CharSet = CharSet.Unicode)]
        private static extern int StgIsStorageFile(string pwcsName);

        internal static bool IsStorageFile(string filename)
        {
            // StgIsStorageFile returns S_OK (0) for a compound file and S_FALSE (1) for any other
            // file; every other HRESULT, such as a missing or unreadable file, becomes a
            // FileNotFoundException.
            switch (StgIsStorageFile(filename))
            {
                case 0:
                    return true;
                case 1:
                    return false;
                default:
                    throw new FileNotFoundException("Could not read the file", filename);
            }
        }
    }
}
