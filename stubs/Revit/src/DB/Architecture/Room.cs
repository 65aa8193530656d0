// Stand-in for Revit's Autodesk.Revit.DB.Architecture.Room: a room.
using System;

namespace Autodesk.Revit.DB.Architecture
{
    public partial class Room : SpatialElement
    {
    }
}
