// Stand-in for Revit's Autodesk.Revit.DB.Architecture.RoomFilter: passes the rooms.
using System;

namespace Autodesk.Revit.DB.Architecture
{
    public class RoomFilter : ElementFilter
    {
        protected override bool Passes(Element element) => element is Room;
    }
}
