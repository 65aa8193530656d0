// Stand-in for Autodesk.AutoCAD.DatabaseServices.Curve: a path with start and end points and a length.
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Curve : Entity
    {
        [JsonIgnore] public virtual Point3d StartPoint { get; set; }
        [JsonIgnore] public virtual Point3d EndPoint { get; set; }
        [JsonIgnore] public virtual bool Closed { get; set; }
        [JsonIgnore] public virtual double Length => StartPoint.DistanceTo(EndPoint);
        [JsonIgnore] public virtual double Area => 0;
        [JsonIgnore] public double StartParam => 0;
        [JsonIgnore] public double EndParam => Length;

        public virtual double GetDistanceAtParameter(double param) => param;
    }
}
