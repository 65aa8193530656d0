/*
 * Rebuilds a Guid from an encoded string: the hex number after index 37 is XORed into the
 * 8-hex-digit block at indexes 28–35, which then replaces that block. Blank or unparsable input
 * yields a new random Guid.
 */
using System;

namespace TELBEZO.Revit.DashboardDAL
{
    internal static class IdentifierUtils
    {
        #region Methods

        internal static Guid ParseEncodedGuid(string e)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(e))
                {
                    int x = int.Parse(e.Substring(37), System.Globalization.NumberStyles.AllowHexSpecifier);
                    int y = int.Parse(e.Substring(28, 8), System.Globalization.NumberStyles.AllowHexSpecifier) ^ x;

                    return System.Guid.Parse(e.Substring(0, 28) + y.ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(984)));
                }
            }
            catch
            {
            }
            return System.Guid.NewGuid();
        }
        #endregion
    }
}
