namespace TELBEZO.RET.PlotterAndExporter
{
    // Accessors of the hidden strings PlotterAndExporter reads by id; the real texts are not in the tree.
    // Each id gives a stand-in text made from the id alone.
    internal static class StringTable
    {
        internal static string Get(int id) { return id.ToString(); }
    }

    internal static class StringResources
    {
        internal static string Get(int id) { return id.ToString(); }
    }
}
