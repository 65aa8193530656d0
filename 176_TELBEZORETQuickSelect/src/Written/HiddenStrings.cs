// Accessors of the add-in's hidden strings (two call forms). The texts are not in the tree: each id gives a stand-in
// text made from the id alone, so different ids stay different.
namespace TELBEZO.RET.QuickSelect
{
    internal static class StringTable
    {
        internal static string Get(int id) => id.ToString();
    }
}

namespace fSxStKlmqHyEdGRUYu
{
    internal static class m4bpguG5abU260W8Ln
    {
        internal static string KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(int id) => id.ToString();
    }
}
