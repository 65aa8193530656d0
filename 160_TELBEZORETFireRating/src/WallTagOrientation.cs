/*
 * Wall tag orientations: Horizontal is zero and the default, and the following members implicitly
 * take 1 and 2.
 */
namespace TELBEZO.RET.FireRating
{
    internal enum WallTagOrientation
    {
        Horizontal = 0,
        Vertical,
        ApproximatelyNormal
    }
}
