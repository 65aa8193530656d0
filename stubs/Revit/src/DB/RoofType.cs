// Stand-in for Revit's Autodesk.Revit.DB.RoofType: a type of host element with a compound structure.
namespace Autodesk.Revit.DB
{
    public class RoofType : HostObjAttributes
    {
    }
}
