// Stand-in for Autodesk.Civil.DatabaseServices.Styles.AlignmentDesignCheckType: the alignment entities a design check
// applies to.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum AlignmentDesignCheckType
    {
        Line,
        Curve,
        Spiral,
        TangentIntersection
    }
}
