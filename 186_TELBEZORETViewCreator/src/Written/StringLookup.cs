// Accessor of the hidden strings the callers read by id; the real texts are not in the tree.
// Each id gives a stand-in text made from the id alone.
namespace StringLookup
{
    internal static class StringLookup
    {
        internal static string GetString(int id) => id.ToString();
    }
}
