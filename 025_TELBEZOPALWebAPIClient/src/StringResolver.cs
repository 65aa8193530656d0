namespace TELBEZO.PAL.WebAPIClient
{
    // Stands in for the hidden-string accessor: gives a stand-in text made from the id alone.
    internal static class StringResolver
    {
        internal static class Strings
        {
            internal static string GetString(int id)
            {
                return id.ToString();
            }
        }
    }
}
