using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Extension methods for Point
    /// </summary>
    internal static class PointExtensions
    {
        /// <summary>
        /// Convert a Point3d to a Point2d by dropping the Z coordinate
        /// </summary>
        internal static Point2d To2d(this Point3d point)
        {
            // Z is discarded, so a round trip is lossy: (1, 2, 5) becomes (1, 2) and then (1, 2,
            // 0).
            return new Point2d(point.X, point.Y);
        }

        /// <summary>
        /// Convert a Point2d to a Point3d with a Z coordinate of 0
        /// </summary>
        internal static Point3d To3d(this Point2d point)
        {
            // Always places the point on the Z = 0 plane.
            return new Point3d(point.X, point.Y, 0d);
        }
    }
}
