// Stand-in for Revit's Autodesk.Revit.DB.CeilingType: a type of host element with a compound structure.
namespace Autodesk.Revit.DB
{
    public class CeilingType : HostObjAttributes
    {
    }
}
