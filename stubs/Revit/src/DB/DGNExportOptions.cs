// Stand-in for Revit's Autodesk.Revit.DB.DGNExportOptions: the options of a DGN export.
namespace Autodesk.Revit.DB
{
    public class DGNExportOptions : BaseExportOptions
    {
        public DGNFileFormat FileVersion { get; set; } = DGNFileFormat.V8;
        public string SeedName { get; set; } = string.Empty;
        public bool MasterUnits { get; set; }
    }
}
