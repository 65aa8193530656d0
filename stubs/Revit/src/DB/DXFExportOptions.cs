// Stand-in for Revit's Autodesk.Revit.DB.DXFExportOptions: the options of a DXF export.
namespace Autodesk.Revit.DB
{
    public class DXFExportOptions : ACADExportOptions
    {
    }
}
