/*
 * Treats two 3D points as equal when their distance is within a tolerance, for use with hashing
 * collections.
 */
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;

namespace TELBEZO.CIM.LabelGenie.Extensions
{
    internal class PointToleranceEqualityComparer : IEqualityComparer<Point3d>
    {
        public double Tolerance { get; set; }

        public PointToleranceEqualityComparer()
        {
            Tolerance = 0.00001;
        }

        public bool Equals(Point3d a, Point3d b)
        {
            // With the default tolerance, points 0.000005 apart are equal, while points 0.0001
            // apart are not.
            return Math.Abs((a - b).Length) <= Tolerance;
        }

        public int GetHashCode(Point3d a)
        {
            // The hash is constant because points that are within tolerance can still differ in
            // their coordinates, so any hash built from coordinates could split them; every lookup
            // therefore falls back to Equals.
            return 1;
        }
    }
}
