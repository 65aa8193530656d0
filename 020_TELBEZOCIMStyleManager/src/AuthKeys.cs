/*
 * Supplies fixed product, version and license-name strings through static methods; none of them
 * reads any state, so every call returns the same text.
 */
using System.Windows.Forms;

namespace TELBEZO.CIM.StyleManager
{
    internal static partial class AuthKeys
    {
        internal static string GetProductCode()
        {
            return "02-CIM-ACVPCSK";
        }

        internal static string GetVersionCode()
        {
            return "11-0.1Pr-STD";
        }

        public static string GetLicenseName()
        {
            return "20" + "11Of" + "lin" + "e S" + "ta" + "nd" + "ard" + " TELBEZO Li" + "ce" + "ns" + "e";
        }
    }
}
