// Accessors of the hidden strings the product reads (by id or by encoded text); the real texts are not in the tree.
// Each gives a stand-in text made from the id alone (an encoded text is its own id).
namespace fSxStKlmqHyEdGRUYu
{
    internal static class m4bpguG5abU260W8Ln
    {
        internal static string KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(int id) => id.ToString();
    }
}

namespace TELBEZO.RET.SpreadsheetLink
{
    internal static partial class Strings
    {
        internal static string Decode(string id) => id;
        internal static string DecodeText(string id) => id;
    }

    internal static class EncryptedStrings
    {
        internal static string Get(int id) => id.ToString();
    }

    internal static class ProtectedStrings
    {
        internal static class Decoder
        {
            internal static string Get(int id) => id.ToString();
        }
    }
}
namespace EncodedText
{
    internal static class StringTable
    {
        internal static string GetString(int id) => id.ToString();
    }
}
