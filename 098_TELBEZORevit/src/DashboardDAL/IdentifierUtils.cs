/*
 * Turns an identifier string into a Guid: the hex text after position 37 is XORed into the eight
 * hex characters at positions 28 to 35, and the result replaces them in the first 36 characters.
 * Blank, too short or unparsable input yields a new random Guid instead.
 */
using System;
using TELBEZO.Revit.DashboardData;

using Autodesk.Revit.DB;

using System.Globalization;

namespace TELBEZO.Revit.DashboardDAL
{
    internal static class IdentifierUtils
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Guid CreateGuid(string identifier)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(identifier))
                {
                    int long_suffix = int.Parse(identifier.Substring(37), System.Globalization.NumberStyles.AllowHexSpecifier);
                    int short_suffix = int.Parse(identifier.Substring(28, 8), System.Globalization.NumberStyles.AllowHexSpecifier) ^ long_suffix;
                    return Guid.Parse(identifier.Substring(0, 28) + short_suffix.ToString("x8"));
                }
            }
            catch
            {
            }
            return Guid.NewGuid();
        }
    }
}
