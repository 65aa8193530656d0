// Stand-in for Revit's Autodesk.Revit.DB.OptionalFunctionalityUtils: which optional exporters are installed. The
// stand-in's exports are all built in (see Document.PlotterAndExporter.cs).
namespace Autodesk.Revit.DB
{
    public static class OptionalFunctionalityUtils
    {
        public static bool IsDGNExportAvailable() => true;
        public static bool IsDWFExportAvailable() => true;
        public static bool IsDWGExportAvailable() => true;
        public static bool IsDXFExportAvailable() => true;
        public static bool IsFBXExportAvailable() => true;
        public static bool IsIFCAvailable() => true;
        public static bool IsNavisworksExporterAvailable() => true;
    }
}
