// Accessor of the hidden strings the callers read by id; the real texts are not in the tree.
// Each id gives a stand-in text made from the id alone.
namespace EncodedStrings
{
    internal static class StringStore
    {
        internal static string Get(int id) { return id.ToString(); }
    }
}
