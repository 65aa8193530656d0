// Stand-in for Revit's Autodesk.Revit.DB.WorksharingDisplaySettings: the document's worksharing display settings element.
namespace Autodesk.Revit.DB
{
    public class WorksharingDisplaySettings : Element
    {
    }
}
