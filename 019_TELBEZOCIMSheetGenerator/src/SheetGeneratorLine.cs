/*
 * Represents a drawing line that can serve as a plan tick mark across an alignment. It stores the
 * line's endpoints and, once linked, the distance returned for the point where the line crosses
 * the alignment. TrySetAlignment brings the line and the alignment into one coordinate space and
 * intersects them. On a hit, it records that distance and authorizes the line as a plan tick mark.
 * The Matches overloads compare the stored endpoints with a given pair, or with a pair that
 * GetLinePoints builds from a centre, a half-length and a direction.
 */
using System;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class SheetGeneratorLine : SheetGeneratorEntity
    {
        /// <summary>
        /// Endpoints as read from the line's own database, with no DatabaseInfo.Transform applied.
        /// </summary>
        private Point3d Point1;
        private Point3d Point2;

        private double _Distance;
        internal double Distance
        {
            get
            {
                if (IsValid)
                {
                    return _Distance;
                }
                throw new InvalidOperationException("The line is not valid.");
            }
        }

        internal SheetGeneratorLine(Line line, DatabaseInfo databaseInfo, SheetGeneratorEntityData entityData)
            : base(databaseInfo, line.Id, line.Layer, entityData)
        {
            Point1 = line.StartPoint;
            Point2 = line.EndPoint;
        }

        internal bool TrySetAlignment(Database masterDatabase, Civil3DAlignment civil3DAlignment)
        {
            // Reading AlignmentId throws on an unvalidated entity, so it is only checked after
            // IsValid. A repeat call for the same alignment returns true without recomputing the
            // distance.
            if (IsValid)
            {
                if (AlignmentId.Equals(civil3DAlignment.Id))
                {
                    return true;
                }
            }

            if (CanBeDirectlyAssociatedToAlignment(civil3DAlignment.Id))
            {
                var success = false;
                using (var tr = masterDatabase.TransactionManager.StartTransaction())
                {
                    using (var planAlignment = tr.GetObject(civil3DAlignment.Id, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Alignment)
                    {
                        if (planAlignment != null)
                        {
                            using (var line = tr.GetObject(Id, OpenMode.ForRead) as Line)
                            {
                                using (var newline = line.Clone() as Line)
                                {
                                    // Each copy is moved by its own database transform so that
                                    // objects from different databases intersect in one coordinate
                                    // space. The objects opened for read are left unchanged.
                                    newline.TransformBy(DatabaseInfo.Transform);
                                    using (var newAlignment = planAlignment.Clone() as Curve)
                                    {


                                        newAlignment.TransformBy(civil3DAlignment.DatabaseInfo.Transform);
                                        var intersectPoints = new Point3dCollection();
                                        newAlignment.IntersectWith(newline, Intersect.OnBothOperands, intersectPoints, IntPtr.Zero, IntPtr.Zero);
                                        if (intersectPoints.Count > 0)
                                        {
                                            // Only the first intersection point is used. _Distance
                                            // is written before Authorize, so it changes even when
                                            // authorization then fails.
                                            _Distance = SheetGenerator.GetDistanceAtPoint(newAlignment, intersectPoints[0], true);
                                            success = Authorize(SheetGeneratorEntityType.PlanTickMark, civil3DAlignment.Id, ObjectId.Null, ObjectId.Null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    tr.Commit();
                }
                return success;
            }
            else
            {
                return false;
            }
        }

        internal bool Matches(Point3d firstPoint, Point3d secondPoint)
        {
            // Endpoint order does not matter. For example, a stored line from (0,0,0) to (10,0,0)
            // checked against (10,0,0),(0,0,0) sums to 20 in the direct pairing and 0 when
            // swapped. The minimum of 0 is below the 0.0001 tolerance, so the line matches.
            var distanceCheck = Math.Min(firstPoint.DistanceTo(Point1) + secondPoint.DistanceTo(Point2),
                    firstPoint.DistanceTo(Point2) + secondPoint.DistanceTo(Point1));
            return distanceCheck < .0001;
        }

        internal bool Matches(Point3d insertion3DPoint, double extensionFromCenter, Vector3d extensionDirection)
        {
            Point3d P1, P2;
            GetLinePoints(insertion3DPoint, extensionFromCenter, extensionDirection, out P1, out P2);
            return this.Matches(P1, P2);
        }

        internal static void GetLinePoints(Point3d insertion3DPoint, double extensionFromCenter, Vector3d extensionDirection, out Point3d point1, out Point3d point2)
        {
            // The points are symmetric about the insertion point: (5,0,0) with half-length 2 and
            // direction (0,1,0) gives (5,2,0) and (5,-2,0). The direction is not normalized, so
            // its length also scales the offset.
            point1 = insertion3DPoint.Add(extensionDirection.MultiplyBy(extensionFromCenter));
            point2 = insertion3DPoint.Subtract(extensionDirection.MultiplyBy(extensionFromCenter));
        }
    }
}
