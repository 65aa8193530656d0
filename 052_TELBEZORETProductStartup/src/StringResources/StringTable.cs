namespace TELBEZO.RET.ProductStartup.StringResources
{
    /// <summary>
    /// Accessor of the hidden strings Startup reads. The texts are not in the tree; each id gives a
    /// stand-in text made from the id alone, so different ids stay different.
    /// </summary>
    internal static class StringTable
    {
        internal static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
