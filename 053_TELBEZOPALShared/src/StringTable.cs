namespace TELBEZO.PAL.Shared
{
    // Stands in for the hidden-string accessor: gives a stand-in text made from the id alone.
    internal static class StringTable
    {
        internal static string Get(int id)
        {
            return id.ToString();
        }
    }
}
