namespace TELBEZO.Product.Data
{
    // The company folder name PlotterAndExporter's scheduled processing keeps its settings under (written from its caller).
    internal static class common
    {
        internal const string COMPANY_SERVICES_CANYON = "TELBEZO";
    }
}
