// Stands in for the obfuscator's hidden-string accessor: gives a stand-in text made from the id alone.
namespace fSxStKlmqHyEdGRUYu
{
    internal static class m4bpguG5abU260W8Ln
    {
        internal static string KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(int id)
        {
            return id.ToString();
        }
    }
}

namespace XI7o9Rrkw1I6Plj98o
{
    // Stands in for a second hidden-string accessor of the same kind.
    internal static class m4bpguG5abU260W8Ln
    {
        internal static string IAINEKCBINEOCMEPKBPPHBJPHJDGIMIOJIKO(int id)
        {
            return id.ToString();
        }
    }
}
