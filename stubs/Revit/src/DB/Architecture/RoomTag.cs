// Stand-in for Revit's Autodesk.Revit.DB.Architecture.RoomTag: a room tag.
namespace Autodesk.Revit.DB.Architecture
{
    public class RoomTag : SpatialElementTag
    {
        public Room Room => TaggedElement as Room;

        public LinkElementId TaggedRoomId => TaggedLinkId;
    }
}
