// Stand-in for Revit's Autodesk.Revit.DB.ExportDGNSettings: a named DGN export setup kept in the document.
namespace Autodesk.Revit.DB
{
    public class ExportDGNSettings : Element
    {
        public DGNExportOptions GetDGNExportOptions() => new DGNExportOptions();
    }
}
