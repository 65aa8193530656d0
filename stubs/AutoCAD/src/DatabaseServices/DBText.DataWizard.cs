// Stand-in for Autodesk.AutoCAD.DatabaseServices.DBText: its position, height, justification and normal. The stand-in
// has no fonts: a line of text is taken as long as its characters, each 0.9 of the height wide.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class DBText
    {
        public Point3d Position { get; set; }
        public double Height { get; set; } = 0.2;
        public double Rotation { get; set; }
        public AttachmentPoint Justify { get; set; } = AttachmentPoint.BottomLeft;
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;

        public override void TransformBy(Matrix3d m) => Position = Position.TransformBy(m);

        protected internal override IEnumerable<Point3d> ExtentsPoints()
        {
            if (string.IsNullOrEmpty(TextString)) yield break;
            double width = TextString.Length * Height * 0.9;
            int column = ((int)Justify - 1) % 3, row = ((int)Justify - 1) / 3;
            double left = -width * column / 2;
            double bottom = -Height * (2 - row) / 2;
            yield return new Point3d(Position.X + left, Position.Y + bottom, Position.Z);
            yield return new Point3d(Position.X + left + width, Position.Y + bottom + Height, Position.Z);
        }
    }
}
