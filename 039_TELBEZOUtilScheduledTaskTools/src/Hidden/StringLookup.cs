// Accessor of the hidden strings the callers read by id; the real texts are not in the tree.
// Each id gives a stand-in text made from the id alone.
namespace StringResources
{
    internal static class StringLookup
    {
        internal static string GetString(int id) { return id.ToString(); }

        internal static string KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(int id) { return id.ToString(); }
    }
}
