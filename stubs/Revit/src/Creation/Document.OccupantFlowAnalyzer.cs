// Stand-in for Revit's Autodesk.Revit.Creation.Document (members OccupantFlowAnalyzer calls): model lines, room
// separation lines and a room placed at a point (bounded by the room separation lines around it, in the order drawn).
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace Autodesk.Revit.Creation
{
    public partial class Document
    {
        public ModelCurve NewModelCurve(Curve geometryCurve, SketchPlane sketchPlane)
        {
            if (geometryCurve == null || sketchPlane == null) throw new Autodesk.Revit.Exceptions.ArgumentNullException(geometryCurve == null ? "geometryCurve" : "sketchPlane");
            return document.Add(new ModelCurve { Name = "Model Lines", BuiltInCategory = BuiltInCategory.OST_Lines, GeometryCurve = geometryCurve, SketchPlaneId = sketchPlane.Id });
        }

        public ModelCurveArray NewRoomBoundaryLines(SketchPlane sketchPlane, CurveArray curves, View view)
        {
            ModelCurveArray made = new ModelCurveArray();
            foreach (Curve curve in curves)
                made.Append(document.Add(new ModelCurve { Name = "Room Separation", BuiltInCategory = BuiltInCategory.OST_RoomSeparationLines, GeometryCurve = curve, SketchPlaneId = sketchPlane.Id, OwnerViewId = view?.Id ?? ElementId.InvalidElementId }));
            return made;
        }

        /// <summary>A room on the level at the point; its boundary is the loop of the level's room separation lines, when they close.</summary>
        public Room NewRoom(Level level, UV point)
        {
            Room room = document.Add(new Room { Name = "Room", BuiltInCategory = BuiltInCategory.OST_Rooms, LevelId = level.Id });
            List<XYZ> loop = document.Elements.OfType<ModelCurve>().Where(c => c.BuiltInCategory == BuiltInCategory.OST_RoomSeparationLines && c.GeometryCurve != null)
                .Select(c => c.GeometryCurve.GetEndPoint(0)).ToList();
            if (loop.Count > 2) room.BoundaryLoops = new List<List<XYZ>> { loop };
            room.Location = new LocationPoint { Point = new XYZ(point.U, point.V, level.Elevation) };
            return room;
        }
    }
}
