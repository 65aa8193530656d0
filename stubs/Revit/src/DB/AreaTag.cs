// Stand-in for Revit's Autodesk.Revit.DB.AreaTag: an area tag.
namespace Autodesk.Revit.DB
{
    public class AreaTag : SpatialElementTag
    {
        public Area Area => TaggedElement as Area;
    }
}
