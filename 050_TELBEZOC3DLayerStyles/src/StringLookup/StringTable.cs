namespace StringLookup
{
    /// <summary>
    /// Accessor of the hidden strings LayerStyles reads (the names of display style sets, parts and band
    /// details). The texts are not in the tree; each id gives a stand-in text made from the id alone, so
    /// different ids stay different.
    /// </summary>
    internal static class StringTable
    {
        internal static string Get(int id)
        {
            return id.ToString();
        }
    }
}
