// Accessor of the hidden strings FeatureLine2Alignment reads by number (under the names its callers use). The table
// itself is not in the tree: each returns a stand-in text made from the id alone, so different ids differ.
namespace StringTable
{
    internal static class StringTable
    {
        internal static string Get(int id) => id.ToString(System.Globalization.CultureInfo.InvariantCulture);

        internal static string GetString(int id) => Get(id);

        internal static string GetStringFromIndex(int id) => Get(id);

        internal static string KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(int id) => Get(id);
    }
}
