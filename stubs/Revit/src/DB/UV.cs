// Stand-in for Revit's Autodesk.Revit.DB.UV: a point or vector in two dimensions.
namespace Autodesk.Revit.DB
{
    public partial class UV
    {
        public UV(double u, double v) { U = u; V = v; }

        public double U { get; }

        public double V { get; }
    }
}
