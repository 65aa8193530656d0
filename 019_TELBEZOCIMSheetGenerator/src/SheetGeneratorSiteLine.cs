/*
 * Holds a site line's two end points and tests whether a line built from a centre point,
 * half-length and direction is the same line in either orientation.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.SheetGenerator
{
  internal class SheetGeneratorSiteLine : SheetGeneratorSiteEntity
  {
    private Point3d Point1;
    private Point3d Point2;
    private double _Distance;

    internal double Distance
    {
      get
      {
        if (IsValid)
          return this._Distance;
        throw new InvalidOperationException("The line is not valid.");
      }
    }

    internal SheetGeneratorSiteLine(
      Line line,
      DatabaseInfo databaseInfo,
      SheetGeneratorSiteEntityData entityData)
      : base(databaseInfo, line.Id, line.Layer, entityData)
    {
      this.Point1 = line.StartPoint;
      this.Point2 = line.EndPoint;
    }

    /// <summary>
    /// Sums the two endpoint distances for both pairings and takes the smaller one, so a reversed
    /// line still matches. The match holds only when that sum is under 0.0001.
    /// </summary>
    internal bool Matches(Point3d firstPoint, Point3d secondPoint) => Math.Min(firstPoint.DistanceTo(this.Point1) + secondPoint.DistanceTo(this.Point2), firstPoint.DistanceTo(this.Point2) + secondPoint.DistanceTo(this.Point1)) < 0.0001;

    internal bool Matches(
      Point3d insertion3DPoint,
      double extensionFromCenter,
      Vector3d extensionDirection)
    {
      Point3d firstPoint;
      Point3d secondPoint;
      SheetGeneratorSiteLine.GetLinePoints(insertion3DPoint, extensionFromCenter, extensionDirection, out firstPoint, out secondPoint);
      return this.Matches(firstPoint, secondPoint);
    }

    internal static void GetLinePoints(
      Point3d insertion3DPoint,
      double extensionFromCenter,
      Vector3d extensionDirection,
      out Point3d point1,
      out Point3d point2)
    {
      // Adds and subtracts the scaled direction, e.g. centre (10,0,0), extension 5 and direction
      // (1,0,0) give (15,0,0) and (5,0,0). The direction is not normalised, so its length scales
      // the result.
      point1 = insertion3DPoint.Add(extensionDirection.MultiplyBy(extensionFromCenter));
      point2 = insertion3DPoint.Subtract(extensionDirection.MultiplyBy(extensionFromCenter));
    }
  }
}
