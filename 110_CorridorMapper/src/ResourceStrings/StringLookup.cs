namespace ResourceStrings
{
    /// <summary>
    /// Accessor of the add-in's hidden strings: gives a stand-in text made from the id alone.
    /// </summary>
    internal static class StringLookup
    {
        internal static string GetString(int id)
        {
            return id.ToString();
        }

        internal static string Get(int id)
        {
            return GetString(id);
        }
    }
}
