// Stand-in for Revit's Autodesk.Revit.DB.BuildingPadType: a type of host element with a compound structure.
namespace Autodesk.Revit.DB
{
    public class BuildingPadType : HostObjAttributes
    {
    }
}
