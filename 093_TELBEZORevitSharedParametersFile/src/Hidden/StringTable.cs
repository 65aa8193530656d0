// Accessor of the hidden strings the callers read by id; the real texts are not in the tree.
// Each id gives a stand-in text made from the id alone.
namespace ResourceHost
{
    internal static class StringTable
    {
        internal static string GetString(int id) { return id.ToString(); }
    }
}
