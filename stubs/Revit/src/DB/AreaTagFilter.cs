// Stand-in for Revit's Autodesk.Revit.DB.AreaTagFilter: passes the area tags.
namespace Autodesk.Revit.DB
{
    public class AreaTagFilter : ElementFilter
    {
        protected override bool Passes(Element element) => element is AreaTag;
    }
}
