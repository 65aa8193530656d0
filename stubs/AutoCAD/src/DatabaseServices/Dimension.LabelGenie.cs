// Stand-in for Autodesk.AutoCAD.DatabaseServices.Dimension: its text override, text place and rotation (LabelGenie).
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Dimension
    {
        public string DimensionText { get; set; } = "<>";
        public Point3d TextPosition { get; set; }
        public double TextRotation { get; set; }

        protected internal override IEnumerable<Point3d> ExtentsPoints() => new[] { TextPosition };
    }
}
