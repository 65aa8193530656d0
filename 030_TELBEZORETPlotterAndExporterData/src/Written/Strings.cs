namespace TELBEZO.RET.PlotterAndExporterData.Resources
{
    // Accessor of the hidden strings: each id gives a stand-in text made from the id alone.
    internal static class Strings
    {
        internal static string Get(int id) { return id.ToString(); }
        internal static string GetString(int id) { return id.ToString(); }
        internal static string KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(int id) { return id.ToString(); }
    }
}
