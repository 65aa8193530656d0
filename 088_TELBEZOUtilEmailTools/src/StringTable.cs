namespace TELBEZO.Util.EmailTools
{
    /// <summary>
    /// Accessor of the hidden strings: returns a stand-in text made from the id alone.
    /// </summary>
    internal static class StringTable
    {
        internal static class Strings
        {
            internal static string Get(int id)
            {
                return id.ToString();
            }
        }
    }

    /// <summary>
    /// Accessor of the hidden strings: returns a stand-in text made from the id alone.
    /// </summary>
    internal static class StringResources
    {
        internal static class StringDecoder
        {
            internal static string GetString(int id)
            {
                return id.ToString();
            }
        }
    }
}
