// Accessor of the hidden strings the main form reads by id; the real texts are not in the tree.
// Each id gives a stand-in text made from the id alone.
namespace TELBEZO.RET.ProjectFileUpgrader
{
    internal static class EncodedStrings
    {
        internal static string Get(int id) { return id.ToString(); }
    }
}
