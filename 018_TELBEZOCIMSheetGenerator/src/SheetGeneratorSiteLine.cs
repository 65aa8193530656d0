using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Linq;

namespace TELBEZO.CIM.SheetGenerator
{
    class SheetGeneratorSiteLine : SheetGeneratorSiteEntity
    {
        private Point3d LinePoint;
        private Point3d AltLinePoint;
        private double LineAngleRadians;

        /// <summary>
        /// Gated on the same flag as the other getters, and throws InvalidOperationException while
        /// the instance is not initialized.
        /// </summary>
        internal double LineAngle { get { if (IsInitialized()) { return LineAngleRadians; } throw new InvalidOperationException(StringResources.SheetGeneratorSiteEntityNotInitializedException); } }

        /// <summary>
        /// Gets a value indicating whether the specified points match the ones for this line.
        /// </summary>
        /// <param name="fromPoint">Start point.</param>
        /// <param name="toPoint">End point.</param>
        /// <returns>True if yes, false if no.</returns>
        internal bool MatchesPoints( Point3d fromPoint, Point3d toPoint )
        {
            double acceptedDifference = 0.0001;
            // Tries both orders of the end points, so a line matches no matter which way it was
            // drawn; the summed distance over both ends must be under 0.0001.
            return Math.Min( fromPoint.DistanceTo( LinePoint )
                            + toPoint.DistanceTo( AltLinePoint ),
                            fromPoint.DistanceTo( AltLinePoint )
                            + toPoint.DistanceTo( LinePoint ) )
                            < acceptedDifference;
        }

        /// <summary>
        /// Determine if a line would be considered a match.
        /// </summary>
        /// <param name="otherPoint">Middle point of the prospective line.</param>
        /// <param name="length">Distance from the middle point to each end point.</param>
        /// <param name="direction">Direction of the prospective line.</param>
        /// <returns>True if the prospective line matches this line.</returns>
        internal bool MatchesPoints( Point3d otherPoint, double length, Vector3d direction )
        {
            Point3d start;
            Point3d end;
            CalculateEndpoints( otherPoint, length, direction, out start, out end );
            return MatchesPoints( start, end );
        }

        //Get the start and end points of a prospective line
        internal static void CalculateEndpoints( Point3d otherPoint, double length, Vector3d direction, out Point3d start, out Point3d end )
        {
            // The length is applied on each side of the middle point, so the full line is twice
            // that long when the direction is a unit vector; e.g. length 5 along (1,0,0) from
            // (0,0,0) gives (5,0,0) and (-5,0,0).
            start = otherPoint.Add( direction.MultiplyBy( length ) );
            end = otherPoint.Subtract( direction.MultiplyBy( length ) );
        }

    }
}
