// Stand-in for Revit's Autodesk.Revit.DB.PrintSetting: saved print settings.
namespace Autodesk.Revit.DB
{
    public class PrintSetting : Element
    {
    }
}
