// Accessor of the hidden strings the callers read by id; the real texts are not in the tree.
// Each id gives a stand-in text made from the id alone.
namespace TELBEZO.Revit.FamilyUtils
{
    internal static class StringEncryptor
    {
        internal static string Decrypted(int id) { return id.ToString(); }
    }

    internal static class EncryptedStrings
    {
        internal static string Get(int id) { return id.ToString(); }
    }
}
