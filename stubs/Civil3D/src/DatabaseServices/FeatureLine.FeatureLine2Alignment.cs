// Part of the stand-in for Autodesk.Civil.DatabaseServices.FeatureLine: which of its points are elevation points
// (by index; the others are its PIs), its points of a kind, the 3D polyline it runs along and its COM object.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AECC.Interop.Land;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class FeatureLine
    {
        [JsonProperty] internal List<int> ElevationPoints = new List<int>();

        // PI points are the points that are not elevation points; elevation points, as AutoGrader reads them (it projects
        // them and leaves them out of new crossings), are every point, each carrying an elevation.
        internal IEnumerable<Point3d> PointsOf(FeatureLinePointType type) =>
            Points.Where((p, i) => type != FeatureLinePointType.PIPoint || !ElevationPoints.Contains(i));

        /// <summary>The 3D polyline through its points (not in the drawing).</summary>
        [JsonIgnore]
        public Curve BaseCurve => new Polyline3d(Poly3dType.SimplePoly, new Point3dCollection(Points.ToArray()), false);

        [JsonIgnore]
        public override object AcadObject => new AeccLandFeatureLine(this);
    }
}
