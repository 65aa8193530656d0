// Stand-in for Revit's Autodesk.Revit.DB.FloorType: a type of host element with a compound structure.
namespace Autodesk.Revit.DB
{
    public class FloorType : HostObjAttributes
    {
    }
}
