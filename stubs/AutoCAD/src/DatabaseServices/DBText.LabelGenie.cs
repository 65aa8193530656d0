// Stand-in for Autodesk.AutoCAD.DatabaseServices.DBText: the alignment point, obliquing and width factor (LabelGenie).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class DBText
    {
        public Point3d AlignmentPoint { get; set; }
        public double Oblique { get; set; }
        public double WidthFactor { get; set; } = 1;
    }
}
