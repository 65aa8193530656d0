// Stand-in for Revit's Autodesk.Revit.DB.Mechanical.SpaceTagFilter: passes the space tags.
namespace Autodesk.Revit.DB.Mechanical
{
    public class SpaceTagFilter : ElementFilter
    {
        protected override bool Passes(Element element) => element is SpaceTag;
    }
}
