/*
 * Result of testing a point against a boundary: inside, outside, or on it.
 */
namespace TELBEZO.C3D.Shared.Enums
{
    public enum PointContainment
    {
        Inside = 0,
        Outside = 1,
        OnBoundary = 2
    }
}
