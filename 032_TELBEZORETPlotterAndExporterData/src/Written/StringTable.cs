namespace TELBEZO.RET.PlotterAndExporterDataFactory
{
    // Accessor of the hidden strings: each id gives a stand-in text made from the id alone.
    internal static class StringTable
    {
        internal static string Get(int id) { return id.ToString(); }
    }
}
