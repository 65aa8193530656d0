// Stand-in for Autodesk.AutoCAD.DatabaseServices.Hatch: its pattern's type, scale and angle, its island style, and
// boundary loops taken from curves of the drawing (their vertices), which give its area. Any pattern name is taken.
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Hatch
    {
        public HatchPatternType PatternType { get; set; } = HatchPatternType.PreDefined;
        public double PatternScale { get; set; } = 1;
        public double PatternAngle { get; set; }
        public HatchStyle HatchStyle { get; set; }
        public bool Associative { get; set; }
        public Point2d Origin { get; set; }

        public void SetHatchPattern(HatchPatternType patternType, string patternName)
        {
            if (string.IsNullOrWhiteSpace(patternName)) throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput, "No pattern name.");
            PatternType = patternType;
            PatternName = patternName;
        }

        public void AppendLoop(HatchLoopTypes loopType, ObjectIdCollection dbObjIds)
        {
            foreach (ObjectId id in dbObjIds)
            {
                var curve = (Entity)Db.Lookup(id.Handle.Value);
                if (curve is Polyline polyline)
                    Boundary.AddRange(Enumerable.Range(0, polyline.NumberOfVertices).Select(polyline.GetPoint3dAt));
                else
                    Boundary.AddRange(curve.ExtentsPoints());
            }
        }

        public void EvaluateHatch(bool underEstimateNumLines) { }

        /// <summary>The area inside the boundary points (shoelace rule).</summary>
        public double Area =>
            System.Math.Abs(Enumerable.Range(0, Boundary.Count).Sum(i =>
                Boundary[i].X * Boundary[(i + 1) % Boundary.Count].Y - Boundary[(i + 1) % Boundary.Count].X * Boundary[i].Y)) / 2;
    }
}
