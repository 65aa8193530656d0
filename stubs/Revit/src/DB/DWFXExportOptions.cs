// Stand-in for Revit's Autodesk.Revit.DB.DWFXExportOptions: the options of a DWFx export.
namespace Autodesk.Revit.DB
{
    public class DWFXExportOptions : DWFExportOptions
    {
    }
}
