// Part of the stand-in for Autodesk.Civil.DatabaseServices.Alignment (members SheetGenerator calls): its profiles,
// its station equations (none unless the drawing gives some) and the ending station they give, and a polyline
// drawn along it in model space.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Alignment
    {
        public ObjectIdCollection GetProfileIds() =>
            new ObjectIdCollection(CivilData.Objects<Profile>(Database).Where(p => !p.IsErased && p.AlignmentId == ObjectId).Select(p => p.ObjectId).ToArray());

        public StationEquationCollection StationEquations { get; set; } = new StationEquationCollection();

        [Newtonsoft.Json.JsonIgnore]
        public double EndingStationWithEquations
        {
            get
            {
                var last = StationEquations.OrderBy(e => e.RawStationBack).LastOrDefault();
                return last == null ? EndingStation : last.StationAhead + (StartingStation + Length - last.RawStationBack);
            }
        }

        /// <summary>Draws a polyline along the alignment in model space and gives its id.</summary>
        public ObjectId GetPolyline()
        {
            var polyline = new Polyline();
            for (int i = 0; i < Vertices.Count; i++) polyline.AddVertexAt(i, new Autodesk.AutoCAD.Geometry.Point2d(Vertices[i].X, Vertices[i].Y), 0, 0, 0);
            var db = Database;
            var blocks = (BlockTable)db.BlockTableId.GetObject(OpenMode.ForRead);
            var space = (BlockTableRecord)blocks[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForWrite);
            polyline.Layer = Layer;
            return space.AppendEntity(polyline);
        }
    }

    public class StationEquation
    {
        public double RawStationBack { get; set; }
        public double StationBack { get; set; }
        public double StationAhead { get; set; }
        public StationEquationType EquationType { get; set; } = StationEquationType.Increasing;
    }

    public enum StationEquationType { Increasing = 0, Decreasing = 1 }

    public class StationEquationCollection : List<StationEquation> { }
}
