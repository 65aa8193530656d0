namespace StringLookup
{
    /// <summary>
    /// Accessor of the hidden strings FileReader reads. The texts are not in the tree; each id gives a
    /// stand-in text made from the id alone, so different ids stay different.
    /// </summary>
    internal static class StringTable
    {
        internal static string Get(int id)
        {
            return id.ToString();
        }

        internal static string KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(int id)
        {
            return id.ToString();
        }
    }
}
