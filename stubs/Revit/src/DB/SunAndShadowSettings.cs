// Stand-in for Revit's Autodesk.Revit.DB.SunAndShadowSettings: sun and shadow settings.
namespace Autodesk.Revit.DB
{
    public class SunAndShadowSettings : Element
    {
    }
}
