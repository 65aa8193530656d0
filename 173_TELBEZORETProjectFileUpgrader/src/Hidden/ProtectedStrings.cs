// Accessor of the hidden strings the trial file and the window handle read by id; the real texts are not in
// the tree. Each id gives a stand-in text made from the id alone.
namespace TELBEZO.RET.ProjectFileUpgrader
{
    internal static class ProtectedStrings
    {
        internal static string Get(int id) { return id.ToString(); }
    }
}
