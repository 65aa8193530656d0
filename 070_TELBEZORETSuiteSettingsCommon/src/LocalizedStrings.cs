namespace LocalizedStrings
{
    /// <summary>
    /// Accessor of the hidden strings: returns a stand-in text made from the id alone.
    /// </summary>
    internal static class StringLookup
    {
        internal static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
