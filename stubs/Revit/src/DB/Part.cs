// Stand-in for Revit's Autodesk.Revit.DB.Part: a part divided from an element.
namespace Autodesk.Revit.DB
{
    public class Part : Element
    {
    }
}
