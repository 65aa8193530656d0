// Accessor of the hidden strings this library reads by id; the real texts are not in the tree.
// Each id gives a stand-in text made from the id alone.
namespace TELBEZO.Revit.FamilyUtilsData.ResourceStrings
{
    internal static class Messages
    {
        internal static string GetString(int id) { return id.ToString(); }
    }
}
