// Stand-in for Revit's Autodesk.Revit.DB.Extrusion: a family solid or void made by sweeping closed profile loops,
// drawn on a sketch plane, along the plane's normal from StartOffset to EndOffset. Its geometry is one solid whose
// planar faces are the two end caps and one side per straight profile edge (round sides are not planar faces).
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public class Extrusion : CombinableElement
    {
        public bool IsSolid { get; set; } = true;

        public double StartOffset { get; set; }

        public double EndOffset { get; set; }

        public ElementId SketchPlaneId { get; set; } = ElementId.InvalidElementId;

        [JsonIgnore]
        internal CurveArrArray Profile { get; set; }

        [JsonIgnore]
        public SketchPlane SketchPlane => Document?.GetElement(SketchPlaneId) as SketchPlane;

        internal override GeometryElement BuildGeometry(Options options)
        {
            Plane plane = SketchPlane?.GetPlane();
            List<GeometryObject> objects = new List<GeometryObject>();
            if (plane == null || Profile == null) return new GeometryElement(objects);
            XYZ normal = plane.Normal;
            FaceArray faces = new FaceArray();
            bool reference = options != null && options.ComputeReferences;
            bool forward = EndOffset >= StartOffset;
            faces.Append(Referenced(new PlanarFace(plane.Origin.Add(normal.Multiply(EndOffset)), forward ? normal : normal.Negate(), plane.XVec), reference));
            faces.Append(Referenced(new PlanarFace(plane.Origin.Add(normal.Multiply(StartOffset)), forward ? normal.Negate() : normal, plane.XVec), reference));
            foreach (CurveArray loop in Profile)
            {
                // Outward side normals: edge direction cross the normal for a loop turning counterclockwise about it.
                double turn = SignedArea(loop, plane) >= 0 ? 1.0 : -1.0;
                foreach (Curve curve in loop)
                {
                    if (!(curve is Line line)) continue;
                    XYZ side = line.Direction.CrossProduct(normal).Normalize().Multiply(turn);
                    faces.Append(Referenced(new PlanarFace(line.GetEndPoint(0).Add(normal.Multiply(StartOffset)), side, line.Direction), reference));
                }
            }
            objects.Add(new Solid(faces) { Volume = Math.Abs(EndOffset - StartOffset) * Math.Abs(Profile.Cast<CurveArray>().Sum(loop => SignedArea(loop, plane))) });
            return new GeometryElement(objects);
        }

        private PlanarFace Referenced(PlanarFace face, bool reference)
        {
            if (reference) face.Reference = new Reference(this) { Face = face };
            return face;
        }

        /// <summary>The loop's area in the plane's axes, positive when it turns counterclockwise about the normal.</summary>
        private static double SignedArea(CurveArray loop, Plane plane)
        {
            List<XYZ> points = new List<XYZ>();
            foreach (Curve curve in loop)
            {
                if (curve is Arc arc)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        double angle = arc.StartAngle + (arc.EndAngle - arc.StartAngle) * i / 16.0;
                        points.Add(arc.Center.Add(arc.XDirection.Multiply(arc.Radius * Math.Cos(angle))).Add(arc.YDirection.Multiply(arc.Radius * Math.Sin(angle))));
                    }
                }
                else points.Add(curve.GetEndPoint(0));
            }
            double area = 0;
            for (int i = 0; i < points.Count; i++)
            {
                XYZ a = points[i].Subtract(plane.Origin), b = points[(i + 1) % points.Count].Subtract(plane.Origin);
                area += a.DotProduct(plane.XVec) * b.DotProduct(plane.YVec) - b.DotProduct(plane.XVec) * a.DotProduct(plane.YVec);
            }
            return area / 2.0;
        }
    }
}
