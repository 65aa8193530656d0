// Stand-in for Revit's Autodesk.Revit.DB.ExportDWGSettings: a named DWG/DXF export setup kept in the document.
namespace Autodesk.Revit.DB
{
    public class ExportDWGSettings : Element
    {
        public DWGExportOptions GetDWGExportOptions() => new DWGExportOptions();

        public DXFExportOptions GetDXFExportOptions() => new DXFExportOptions();
    }
}
