// Accessor of the hidden strings 003's windows read by id; the real texts are not in the tree. Each id gives a
// stand-in text made from the id alone.
namespace TELBEZO.CIM.AutoGrader
{
    internal static class EncryptedStrings
    {
        internal static string Get(int id) { return id.ToString(); }
    }
}
