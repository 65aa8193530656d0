namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    // The hidden-string accessors the files call: each returns a stand-in text made from the id alone.
    internal static class StringTable
    {
        internal static string Get(int id) => id.ToString();
    }

    internal static class EncryptedStrings
    {
        internal static string Get(int id) => id.ToString();
    }
}
