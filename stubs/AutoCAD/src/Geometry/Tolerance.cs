// Stand-in for Autodesk.AutoCAD.Geometry.Tolerance (AutoCAD geometry library).
namespace Autodesk.AutoCAD.Geometry
{
    public class Tolerance
    {
        public static Tolerance Global { get; set; } = new Tolerance(1e-10, 1e-10);

        public Tolerance(double equalVector, double equalPoint)
        {
            EqualVector = equalVector;
            EqualPoint = equalPoint;
        }

        public double EqualVector { get; }
        public double EqualPoint { get; }
    }
}
