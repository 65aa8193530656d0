// Stand-in for Autodesk.Civil.DatabaseServices.FeatureLine (kept as its points).
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_FEATURE_LINE")]
    public partial class FeatureLine : Feature
    {
        [JsonProperty] internal List<Point3d> Points = new List<Point3d>();

        /// <summary>Closed when the last point lies on the first.</summary>
        [JsonIgnore] public bool Closed => Points.Count > 2 && Points[0].IsEqualTo(Points[Points.Count - 1]);

        [JsonIgnore]
        public double Length2D
        {
            get
            {
                double l = 0;
                for (int i = 1; i < Points.Count; i++) l += Points[i - 1].Convert2d().DistanceTo(Points[i].Convert2d());
                return l;
            }
        }

        /// <summary>Segments of the stand-in are straight.</summary>
        public double GetBulge(int index) => index >= 0 && index < Points.Count ? 0.0 : throw new System.ArgumentOutOfRangeException(nameof(index));

        public Point3dCollection GetPoints(FeatureLinePointType type) => new Point3dCollection(PointsOf(type).ToArray());

        protected internal override IEnumerable<Point3d> ExtentsPoints() => Points;

        public override void TransformBy(Matrix3d m) => Points = Points.Select(p => p.TransformBy(m)).ToList();
    }
}
