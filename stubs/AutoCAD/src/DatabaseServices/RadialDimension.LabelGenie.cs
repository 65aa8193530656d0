// Stand-in for Autodesk.AutoCAD.DatabaseServices.RadialDimension: its centre and chord point (LabelGenie).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class RadialDimension
    {
        public RadialDimension() { }

        public RadialDimension(Point3d center, Point3d chordPoint, double leaderLength, string dimText, ObjectId dimStyle)
        {
            Center = center; ChordPoint = chordPoint; LeaderLength = leaderLength;
            DimensionText = dimText; DimensionStyle = dimStyle;
        }

        public Point3d Center { get; set; }
        public Point3d ChordPoint { get; set; }
        public double LeaderLength { get; set; }
    }
}
