namespace TELBEZO.RET.PlotterAndExporterData.Startup
{
    // The hook the generated constructors call first; nothing is registered to it. (The callers named it
    // global::Startup, a namespace that clashes with the suite's own Startup types; pointed here.)
    internal static class Bootstrapper
    {
        internal static void ReservedHook() { }
    }
}
