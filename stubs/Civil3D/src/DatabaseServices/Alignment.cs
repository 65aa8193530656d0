// Stand-in for Autodesk.Civil.DatabaseServices.Alignment (kept as its plan vertices).
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_ALIGNMENT")]
    public partial class Alignment : Feature
    {
        [JsonProperty] internal List<Point3d> Vertices = new List<Point3d>();

        public double StartingStation { get; set; }

        [JsonIgnore]
        public double Length
        {
            get
            {
                double l = 0;
                for (int i = 1; i < Vertices.Count; i++) l += Vertices[i - 1].DistanceTo(Vertices[i]);
                return l;
            }
        }

        /// <summary>The alignment flattened onto the plane, as a polyline (not added to the drawing).</summary>
        public Autodesk.AutoCAD.DatabaseServices.Curve GetOrthoProjectedCurve(Plane plane)
        {
            var polyline = new Autodesk.AutoCAD.DatabaseServices.Polyline();
            for (int i = 0; i < Vertices.Count; i++) polyline.AddVertexAt(i, Vertices[i].Convert2d(), 0, 0, 0);
            return polyline;
        }

        [JsonIgnore] public double EndingStation => StartingStation + Length;

        protected internal override IEnumerable<Point3d> ExtentsPoints() => Vertices;
    }
}
