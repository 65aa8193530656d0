// Stand-in for Revit's Autodesk.Revit.DB.Architecture.Stairs: a stair between a base and a top level.
namespace Autodesk.Revit.DB.Architecture
{
    public class Stairs : Element
    {
    }
}
