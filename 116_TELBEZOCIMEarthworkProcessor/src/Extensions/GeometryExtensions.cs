/*
 * Geometry helpers for AutoCAD extents, points and paper-space viewports. ContainedBy for a
 * viewport maps a model-space point into sheet coordinates with GetModelToViewMatrix. It then runs
 * the strict extents test with Z ignored, so only the on-sheet X/Y position decides.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.EarthworkProcessor.Extensions
{
    internal static class GeometryExtensions
    {
        public static Point3d GetMidPoint(this Extents3d extents)
        {
            // Adds Min as a vector to Max and halves the sum. For example, min (0,0,0) and max
            // (10,4,2) give (5,2,1).
            return (extents.MaxPoint + extents.MinPoint.GetAsVector()) / 2;
        }

        public static bool ContainedBy(this Viewport viewport, Point3d point)
        {
            point = point.TransformBy(viewport.GetModelToViewMatrix());
            return ContainedBy(viewport.GeometricExtents, point, true);
        }


        public static Point3d ToPoint3d(this Point2d point, double z = 0.0)
        {
            return new Point3d(point.X, point.Y, z);
        }
        
        public static Matrix3d GetModelToViewMatrix(this Viewport viewport)
        {
            // A perspective view cannot be written as this affine product, so it is refused.
            if (viewport.PerspectiveOn)
                throw new System.NotSupportedException();

            var center = viewport.ViewCenter.ToPoint3d();
            // Read right to left: project onto the view plane through ViewTarget, rotate by the
            // twist, scale by CustomScale about the view centre, then shift that centre onto the
            // viewport's CenterPoint.
            return Matrix3d.Displacement(new Vector3d(viewport.CenterPoint.X - center.X, viewport.CenterPoint.Y - center.Y, 0)) *
                   Matrix3d.Scaling(viewport.CustomScale, center) *
                   Matrix3d.Rotation(viewport.TwistAngle, Vector3d.ZAxis, Point3d.Origin) *
                   Matrix3d.WorldToPlane(new Plane(viewport.ViewTarget, viewport.ViewDirection));
        }

        public static bool ContainedBy(this Extents3d extents3d, Point3d point, bool ignoreZCheck = false)
        {
            // Comparisons are strict, so a point on a boundary counts as outside. With X extents 0
            // to 10, a point at X 10 gives false.
            return extents3d.MaxPoint.X > point.X &&
                   extents3d.MaxPoint.Y > point.Y &&
                   (ignoreZCheck || extents3d.MaxPoint.Z > point.Z) &&

                   extents3d.MinPoint.X < point.X &&
                   extents3d.MinPoint.Y < point.Y &&
                   (ignoreZCheck || extents3d.MinPoint.Z < point.Z);
        }
    }
}
