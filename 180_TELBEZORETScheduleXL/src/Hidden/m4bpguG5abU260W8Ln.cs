// Accessor of the hidden strings the callers read by id; the real texts are not in the tree.
// Each id gives a stand-in text made from the id alone.
namespace fSxStKlmqHyEdGRUYu
{
    internal static class m4bpguG5abU260W8Ln
    {
        internal static string KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(int id) { return id.ToString(); }
    }
}
