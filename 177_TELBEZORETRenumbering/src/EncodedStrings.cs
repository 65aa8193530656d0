namespace TELBEZO.RET.Renumbering
{
    /// <summary>
    /// Accessor of hidden strings. The texts are not in the tree; each id gives a stand-in text made
    /// from the id alone, so different ids stay different.
    /// </summary>
    internal static class EncodedStrings
    {
        internal static string Get(int id) => id.ToString();
    }
}
