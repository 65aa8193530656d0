/*
 * Extension helpers for AutoCAD geometry. They convert 2D and 3D points and vectors, build
 * matrices between a viewport's display coordinates (DCS), world coordinates (WCS) and paper space
 * display coordinates (PSDCS), and read a profile view's automatic elevation range.
 */
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;


namespace TELBEZO.CIM.SheetGenerator
{
    internal static partial class AutoCADObjectExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point2d ToPoint2d(this Point3d point)
        {
            return new Point2d(point.X, point.Y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point3d ToPoint3d(this Point2d point)
        {
            // Z is set to 0, so a round trip through ToPoint2d loses the original Z.
            return new Point3d(point.X, point.Y, 0.0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Vector2d ToVector2d(this Vector3d vector)
        {
            return new Vector2d(vector.X, vector.Y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Vector3d ToVector3d(this Vector2d vector)
        {
            return new Vector3d(vector.X, vector.Y, 0.0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Matrix3d GetDcsToWcs(this Autodesk.AutoCAD.DatabaseServices.Viewport viewport)
        {
            // Applied right to left: PlaneToWorld aligns the DCS plane with ViewDirection,
            // Displacement moves the origin to ViewTarget, then a rotation by the negated
            // TwistAngle about ViewTarget undoes the viewport twist.
            return Matrix3d.Rotation(-viewport.TwistAngle, viewport.ViewDirection, viewport.ViewTarget) * Matrix3d.Displacement(viewport.ViewTarget - Point3d.Origin) * Matrix3d.PlaneToWorld(viewport.ViewDirection);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Matrix3d GetWcsToDcs(this Autodesk.AutoCAD.DatabaseServices.Viewport viewport)
        {
            return (viewport).GetDcsToWcs().Inverse();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Matrix3d GetDcsToPsdcs(this Autodesk.AutoCAD.DatabaseServices.Viewport viewport)
        {
            // Applied right to left: subtract ViewCenter, move to CenterPoint, then scale by
            // CustomScale about CenterPoint. Example: ViewCenter (100,50), CenterPoint (5,5),
            // scale 0.1: (110,50) becomes (10,0), then (15,5), then (6,5).
            return Matrix3d.Scaling(viewport.CustomScale, viewport.CenterPoint) * Matrix3d.Displacement(viewport.CenterPoint.GetAsVector()) * Matrix3d.Displacement(new Vector3d(0.0 - viewport.ViewCenter.X, 0.0 - viewport.ViewCenter.Y, 0.0));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Matrix3d GetPsdcsToDcs(this Autodesk.AutoCAD.DatabaseServices.Viewport viewport)
        {
            return (viewport).GetDcsToPsdcs().Inverse();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ClosedRange GetAutomaticElevationRange(this ProfileView profileView)
        {
            // A user-specified range is switched to Automatic only long enough to read
            // ElevationMin and ElevationMax, then the mode is set back. The profile view itself is
            // modified.
            bool flag = false;
            if (profileView.ElevationRangeMode == ElevationRangeType.UserSpecified)
            {
                profileView.ElevationRangeMode = ElevationRangeType.Automatic;
                flag = true;
            }
            ClosedRange result = new ClosedRange(profileView.ElevationMin, profileView.ElevationMax);
            if (flag)
            {
                profileView.ElevationRangeMode = ElevationRangeType.UserSpecified;
            }
            return result;
        }
    }
}
