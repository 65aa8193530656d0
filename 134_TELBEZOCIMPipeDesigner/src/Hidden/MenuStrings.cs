namespace StringResources
{
    /// <summary>
    /// Accessor of the add-in's hidden strings: gives a stand-in text made from the id alone.
    /// </summary>
    internal static class MenuStrings
    {
        internal static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
