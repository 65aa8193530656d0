// Stand-in for Revit's Autodesk.Revit.DB.AreaVolumeSettings: the document's area and volume settings element.
namespace Autodesk.Revit.DB
{
    public class AreaVolumeSettings : Element
    {
    }
}
