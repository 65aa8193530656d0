/*
 * Checks a caller-supplied string against the string-table entry at index 0, and throws
 * ArgumentOutOfRangeException (message from entry 76) when the input is null, blank or different.
 */
using System;

namespace TELBEZO.Revit.FileReader
{
    internal class Common
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetExpectedValue()
        {
            return StringLookup.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ValidateExpectedValue(string e)
        {
            // The order matters: the null and empty test runs first, so Trim is never called on
            // null, and whitespace-only input is rejected before the comparison.
            if (string.IsNullOrEmpty(e) || string.IsNullOrEmpty(e.Trim()) || e != GetExpectedValue())
            {
                throw new ArgumentOutOfRangeException(StringLookup.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(76));
            }
        }
    }
}
