/*
 * Supplies fixed strings; the text from WriteBail is passed to Authenticator.Authentication during
 * command setup.
 */
namespace TELBEZO.CIM.AutoGrader
{
    internal static class Common
    {
        internal static string WriteyDonkey() => "WRITEY-DONKEY  ";
        internal static string WriteyDonkeyBail() => "WRITEY-DONKEY-BAIL  \n";
        internal static string WriteBail() => " WBAIL  \n";
    }
}
