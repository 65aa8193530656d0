/*
 * Strips the last segment from a path string using two separators in turn.
 */
using System.Runtime.CompilerServices;
using System;
namespace TELBEZO.PAL.Models
{
    internal class Common
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string RemoveLastSegment(string path)
        {
            // Cuts before the last occurrence of the first separator; if it is absent or at index
            // 0, the second separator is used, and if that one is also absent Substring(0, -1)
            // throws ArgumentOutOfRangeException.
            int index = path.LastIndexOf(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0));
            string result = string.Empty;
            if (index > 0)
            {
                result = path.Substring(0, index);
            }
            else
            {
                index = path.LastIndexOf(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6));
                result = path.Substring(0, index);
            }

            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Common()
        {
        }
    }
}
