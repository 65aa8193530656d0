// Stand-in for Revit's Autodesk.Revit.DB.DWGExportOptions: the options of a DWG export.
namespace Autodesk.Revit.DB
{
    public class DWGExportOptions : ACADExportOptions
    {
    }
}
