// Stand-in for Autodesk.Civil.DatabaseServices.Alignment: its ends, the point at a station and offset, the parameter
// at a distance (the distance itself, as for its other parameters) and its labels (LabelGenie).
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Alignment
    {
        [JsonIgnore] public override Point3d StartPoint { get => Vertices.Count == 0 ? Point3d.Origin : Vertices[0]; set { } }
        [JsonIgnore] public override Point3d EndPoint { get => Vertices.Count == 0 ? Point3d.Origin : Vertices[Vertices.Count - 1]; set { } }

        public double GetParameterAtDistance(double distance) => distance;

        /// <summary>The point at the station, the offset to the right of the direction of travel (left when negative).</summary>
        public void PointLocation(double station, double offset, ref double easting, ref double northing)
        {
            double along = station - StartingStation;
            for (int i = 1; i < Vertices.Count; i++)
            {
                Point3d a = Vertices[i - 1], b = Vertices[i];
                double length = a.DistanceTo(b);
                if (along <= length + 1e-9 || i == Vertices.Count - 1)
                {
                    double dx = length == 0 ? 0 : (b.X - a.X) / length, dy = length == 0 ? 0 : (b.Y - a.Y) / length;
                    easting = a.X + dx * along + dy * offset;
                    northing = a.Y + dy * along - dx * offset;
                    return;
                }
                along -= length;
            }
            throw new CivilException("The alignment has no length.");
        }

        public ObjectIdCollection GetAlignmentLabelIds() =>
            new ObjectIdCollection(CivilData.Objects<Label>(Database).Where(l => !l.IsErased && l.FeatureId == ObjectId).Select(l => l.ObjectId).ToArray());
    }
}
