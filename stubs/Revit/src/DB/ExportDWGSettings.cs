// Stand-in for Revit's Autodesk.Revit.DB.ExportDWGSettings: saved DWG export settings.
namespace Autodesk.Revit.DB
{
    public class ExportDWGSettings : Element
    {
    }
}
