// Part of the stand-in for Autodesk.AutoCAD.EditorInput.Editor: user interaction from a modeless window, the user
// coordinate system, asking for a point, and running a command with its answers. The commands the stand-in knows:
// OFFSET (distance, object, point on the side to offset to; a closed outline is offset to the inside or the outside of
// the point's side) and OFFSETFEATURE (Editor.AutoGrader.cs). Other commands are reported as unknown on the command line and change nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public partial class Editor
    {
        public EditorUserInteraction StartUserInteraction(System.Windows.Window window) => new EditorUserInteraction();

        /// <summary>The user coordinate system: the world's here.</summary>
        public Matrix3d CurrentUserCoordinateSystem { get; set; } = Matrix3d.Identity;

        /// <summary>Asks for a point, answered "x,y" or "x,y,z"; any other answer cancels.</summary>
        public PromptPointResult GetPoint(string message) => ParsePoint(Ask(message));

        internal static PromptPointResult ParsePoint(string answer)
        {
            var parts = (answer ?? string.Empty).Split(',');
            var values = new double[3];
            bool ok = parts.Length >= 2 && parts.Length <= 3;
            for (int i = 0; ok && i < parts.Length; i++)
                ok = double.TryParse(parts[i].Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out values[i]);
            return ok ? new PromptPointResult(PromptStatus.OK, new Point3d(values)) : new PromptPointResult(PromptStatus.Cancel, Point3d.Origin);
        }

        public void Command(params object[] parameters)
        {
            string name = (parameters.FirstOrDefault() as string ?? string.Empty).TrimStart('_', '.').ToUpperInvariant();
            WriteMessage("\nCommand: " + name);
            if (name == "OFFSET" && parameters.Length >= 4 && parameters[2] is ObjectId id && parameters[3] is Point3d side)
            {
                Offset(Convert.ToDouble(parameters[1]), id, side);
                return;
            }

            if (name == "OFFSETFEATURE" && parameters.Length >= 4 && parameters[2] is ObjectId && parameters[3] is Point3d)
            {
                OffsetFeature(parameters);
                return;
            }

            WriteMessage("\nUnknown command \"" + name + "\".");
        }

        private Entity Offset(double distance, ObjectId id, Point3d side)
        {
            var source = (Entity)id.GetObject(OpenMode.ForRead);
            var vertices = source.OffsetVertices();
            if (vertices == null || vertices.Count < 2 || distance <= 0) return null;

            bool closed = vertices.Count > 2 && vertices[0].Convert2d().IsEqualTo(vertices[vertices.Count - 1].Convert2d());
            if (closed) vertices.RemoveAt(vertices.Count - 1);
            closed |= source is Curve curve && curve.Closed;

            // Left of travel is +1; the side point picks the sign (for a closed outline: inside or outside).
            double sign;
            if (closed && vertices.Count > 2)
            {
                double area = 0;
                for (int i = 0; i < vertices.Count; i++) area += vertices[i].X * vertices[(i + 1) % vertices.Count].Y - vertices[(i + 1) % vertices.Count].X * vertices[i].Y;
                sign = (Inside(vertices, side) == area > 0) ? 1 : -1;
            }
            else
            {
                var a = vertices[0]; var b = vertices[1];
                sign = (b.X - a.X) * (side.Y - a.Y) - (b.Y - a.Y) * (side.X - a.X) >= 0 ? 1 : -1;
            }

            var offset = OffsetVertices(vertices, closed, sign * distance);
            var copy = (Entity)source.Clone();
            copy.SetOffsetVertices(closed ? offset.Concat(new[] { offset[0] }).ToList() : offset);
            var owner = (BlockTableRecord)source.OwnerId.GetObject(OpenMode.ForWrite);
            owner.AppendEntity(copy);
            return copy;
        }

        private static List<Point3d> OffsetVertices(List<Point3d> v, bool closed, double d)
        {
            int n = v.Count;
            Vector3d Normal(int i) { var d = v[(i + 1) % n] - v[i]; var e = new Vector3d(d.X, d.Y, 0).GetNormal(); return new Vector3d(-e.Y, e.X, 0); }
            var result = new List<Point3d>();
            for (int i = 0; i < n; i++)
            {
                bool first = i == 0 && !closed, last = i == n - 1 && !closed;
                if (first) { result.Add(v[i] + Normal(i) * d); continue; }
                if (last) { result.Add(v[i] + Normal(i - 1) * d); continue; }
                var n0 = Normal((i - 1 + n) % n); var n1 = Normal(i);
                var bisector = n0 + n1;
                double cos = bisector.DotProduct(n1);
                result.Add(Math.Abs(cos) < 1e-9 ? v[i] + n1 * d : v[i] + bisector * (d / cos));
            }
            return result;
        }

        private static bool Inside(List<Point3d> outline, Point3d p)
        {
            bool inside = false;
            for (int i = 0, j = outline.Count - 1; i < outline.Count; j = i++)
            {
                var a = outline[i]; var b = outline[j];
                if ((a.Y > p.Y) != (b.Y > p.Y) && p.X < (b.X - a.X) * (p.Y - a.Y) / (b.Y - a.Y) + a.X) inside = !inside;
            }
            return inside;
        }
    }
}
