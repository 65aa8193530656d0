// Stand-in for Revit's Autodesk.Revit.DB.Curve (members FireRating calls): points and derivatives along the curve and
// how it meets another; the stand-in works them out for straight lines.
namespace Autodesk.Revit.DB
{
    public abstract partial class Curve
    {
        public virtual XYZ Evaluate(double parameter, bool normalized) => throw NotStraight();

        public virtual Transform ComputeDerivatives(double parameter, bool normalized) => throw NotStraight();

        public virtual SetComparisonResult Intersect(Curve curve) => throw NotStraight();

        private static Exceptions.InvalidOperationException NotStraight() => new Exceptions.InvalidOperationException("The stand-in evaluates and intersects straight lines only.");
    }
}
