namespace TELBEZO.RET.RevisionManager.ResourceStrings
{
    /// <summary>
    /// Accessor of the add-in's hidden strings (three call forms): gives a stand-in text made from the id alone.
    /// </summary>
    internal static class StringTable
    {
        internal static string GetString(int id) => id.ToString();

        internal static string Get(int id) => id.ToString();

        internal static string KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(int id) => id.ToString();
    }
}
