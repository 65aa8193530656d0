// The hidden-string accessors the forms read by id (EncryptedStrings.Get, StringDecoder.Decode, MiscHelpers.GetText); the real texts are
// not in the tree. Each id gives a stand-in text made from the id alone.
namespace TELBEZO.CIM.SheetGenerator
{
    internal static class EncryptedStrings
    {
        internal static string Get(int id) => id.ToString();
    }

    internal static class StringDecoder
    {
        internal static string Decode(int id) => id.ToString();
    }

    internal static class MiscHelpers
    {
        internal static string GetText(int id) => id.ToString();
    }
}
