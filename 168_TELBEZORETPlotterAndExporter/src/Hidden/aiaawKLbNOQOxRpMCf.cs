// The obfuscator's runtime class, as ExportDXF names it (through an alias) to reach the hidden strings; the real texts are
// not in the tree. Each id gives a stand-in text made from the id alone.
namespace XI7o9RRkw1I6Plj98o
{
    internal static class aiaawKLbNOQOxRpMCf
    {
        internal static class m4bpguG5abU260W8Ln
        {
            internal static string KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(int id) { return id.ToString(); }
        }
    }
}
