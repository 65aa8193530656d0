// Stand-in for Autodesk.Civil.DatabaseServices.Pipe: its length from start to end and the point at a parameter (the
// distance from the start) (LabelGenie).
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Pipe
    {
        [JsonIgnore] public override double Length => StartPoint.DistanceTo(EndPoint);

        public Point3d GetPointAtParam(double param) =>
            Length == 0 ? StartPoint : StartPoint + (EndPoint - StartPoint) * (param / Length);
    }
}
