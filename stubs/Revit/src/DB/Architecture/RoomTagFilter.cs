// Stand-in for Revit's Autodesk.Revit.DB.Architecture.RoomTagFilter: passes the room tags.
namespace Autodesk.Revit.DB.Architecture
{
    public class RoomTagFilter : ElementFilter
    {
        protected override bool Passes(Element element) => element is RoomTag;
    }
}
