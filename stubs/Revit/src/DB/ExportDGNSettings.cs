// Stand-in for Revit's Autodesk.Revit.DB.ExportDGNSettings: saved DGN export settings.
namespace Autodesk.Revit.DB
{
    public class ExportDGNSettings : Element
    {
    }
}
