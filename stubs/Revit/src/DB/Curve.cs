// Stand-in for Revit's Autodesk.Revit.DB.Curve: a bound or unbound curve with two end points.
namespace Autodesk.Revit.DB
{
    public abstract partial class Curve : GeometryObject
    {
        public bool IsBound { get; protected set; } = true;

        public abstract double Length { get; }

        public abstract XYZ GetEndPoint(int index);

        public abstract Curve Clone();

        public abstract Curve CreateTransformed(Transform transform);
    }
}
