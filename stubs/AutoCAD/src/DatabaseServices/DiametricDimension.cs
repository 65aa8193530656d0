// Stand-in for Autodesk.AutoCAD.DatabaseServices.DiametricDimension: a diameter dimension across a circle or arc.
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("DIMENSION")]
    public class DiametricDimension : Dimension
    {
        public DiametricDimension() { }

        public DiametricDimension(Point3d chordPoint, Point3d farChordPoint, double leaderLength, string dimText, ObjectId dimStyle)
        {
            ChordPoint = chordPoint; FarChordPoint = farChordPoint; LeaderLength = leaderLength;
            DimensionText = dimText; DimensionStyle = dimStyle;
        }

        public Point3d ChordPoint { get; set; }
        public Point3d FarChordPoint { get; set; }
        public double LeaderLength { get; set; }
    }
}
