/*
 * Reports whether a file is strictly smaller than the free space on the drive that holds the temp
 * folder. It finds the drive by matching the temp path's root to a ready drive's name. Any failure
 * yields false.
 */
using System;
using System.IO;

namespace TELBEZO.Revit.FileReader
{
    internal static class LockedFileHandlerLogic
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsFileSmallerThanTempDriveSpace(string e)
        {
            bool o = false;
            try
            {
                string s = Path.GetPathRoot(Path.GetTempPath());
                long ag = -1;
                // When the root lacks table entry 132, ag stays -1, and no file length is below
                // -1, so the result is false.
                if (s.Contains(StringLookup.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(132)))
                {
                    ag = GetDriveFreeSpace(s);
                }
                FileInfo ai = new FileInfo(e);
                // The comparison is strict: a 100-byte file with exactly 100 bytes free gives
                // false.
                if (ai.Length < ag)
                {
                    o = true;
                }
            }
            catch
            {
                // A missing file, a bad path or a drive error all end here, so callers get false
                // instead of an exception.
                o = false;
            }
            return o;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static long GetDriveFreeSpace(string e)
        {
            foreach (DriveInfo ag in DriveInfo.GetDrives())
            {
                // IsReady skips drives that are not available; otherwise the root must equal the
                // drive name exactly.
                if (ag.IsReady && ag.Name == e)
                {
                    return ag.TotalFreeSpace;
                }
            }
            return -1;
        }
    }
}
