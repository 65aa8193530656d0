// Stand-in for Revit's Autodesk.Revit.DB.Mechanical.SpaceTag: a space tag.
namespace Autodesk.Revit.DB.Mechanical
{
    public class SpaceTag : SpatialElementTag
    {
        public Space Space => TaggedElement as Space;
    }
}
