using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

using TELBEZO.C3D.Shared.Extension;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.CIM.AutoGrader.Util;
using TELBEZO.Wpf.Shared;

using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Curve = Autodesk.AutoCAD.DatabaseServices.Curve;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Sets then Z values for the Auto-graded child feature line.
        /// </summary>
        /// <param name="childWrapper">Child-wrapper data.</param>
        /// <param name="childFeatureLine">Auto-graded child feature line.</param>
        /// <param name="basePoint">Base Point of the child feature line.</param>
        /// <param name="insertionPoint">Base Point Parent.</param>
        /// <param name="useEndElevations">Computes the slopes from the end elevations instead of using the slopes of the child wrapper.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetChildElevations(ChildFeatureLineWrapper childWrapper, FeatureLine childFeatureLine, Point3d basePoint, Point3d insertionPoint, bool useEndElevations = false)
        {
            //Get the points of the child feature line
            Point3dCollection points = childFeatureLine.GetPoints(FeatureLinePointType.PIPoint);
            double distOnChildFeatureLine = childFeatureLine.GetDistAtPoint(basePoint);
            double elevationFromStart, elevationFromEnd;
            if (useEndElevations)
            {
                //Compute the slopes from the end elevations
                if (insertionPoint.Equals(childFeatureLine.StartPoint))
                {
                    // On the end-elevation path, each slope is the rise from an end up to the base
                    // point, divided by the 2D distance between them. For example, a base at Z 10,
                    // a start at Z 8 and a distance of 40 give 0.05.
                    elevationFromStart = (basePoint.Z - childFeatureLine.StartPoint.Z) / childFeatureLine.GetDistAtPoint(basePoint);
                    elevationFromEnd = (basePoint.Z - childFeatureLine.EndPoint.Z) / (childFeatureLine.Length2D - childFeatureLine.GetDistAtPoint(basePoint));
                }
                else
                {
                    // When the insertion point is not the start point, the two end slopes swap
                    // roles so that the walk below still uses the slope for the side it is on.
                    elevationFromStart = (basePoint.Z - childFeatureLine.EndPoint.Z) / (childFeatureLine.Length2D - childFeatureLine.GetDistAtPoint(basePoint));
                    elevationFromEnd = (basePoint.Z - childFeatureLine.StartPoint.Z) / childFeatureLine.GetDistAtPoint(basePoint);
                }
            }
            else
            {
                //Get the Slopes from the child wrapper
                elevationFromStart = childWrapper.SlopeFromStart / 100d;
                // Wrapper slopes are percentages and are turned into ratios here. For example, 2
                // becomes 0.02.
                elevationFromEnd = childWrapper.SlopeFromEnd / 100d;
            }

            //Set the child feature line elevations
            for (int index = 1; index < points.Count; index++)
            {
                // The curve parameter of a feature line equals its PI index. The loop starts at 1,
                // so vertex 0 keeps its elevation and anchors the walk up to the base point.
                Point3d currentPoint = childFeatureLine.GetPointAtParameter(index);
                if (currentPoint.Equals(basePoint))
                {
                    // The base point keeps its own elevation; every other vertex is graded from it
                    // or toward it.
                    continue;
                }

                // Vertices before the base are chained from the previous vertex. This works only
                // because indices ascend, so the previous vertex already holds its new elevation.
                if (childFeatureLine.GetDistAtPoint(currentPoint) < distOnChildFeatureLine)
                {
                    Point3d prevPoint = childFeatureLine.GetPointAtParameter(index - 1);
                    double distance = childFeatureLine.GetDistAtPoint(currentPoint) - childFeatureLine.GetDistAtPoint(prevPoint);
                    double newElevation;
                    if (insertionPoint.Equals(childFeatureLine.StartPoint))
                    {
                        // For example, a segment of 20, a slope of 0.02 and a previous Z of 100
                        // give 100.4.
                        newElevation = (distance * elevationFromStart) + prevPoint.Z;
                    }
                    else
                    {
                        newElevation = (distance * elevationFromEnd) + prevPoint.Z;
                    }

                    childFeatureLine.SetPointElevation(index, newElevation);
                }
                else if (childFeatureLine.GetDistAtPoint(currentPoint) > distOnChildFeatureLine)
                {
                    // Vertices after the base are measured straight from the base point rather
                    // than chained, so each one depends only on its distance from the base.
                    double distance = childFeatureLine.GetDistAtPoint(currentPoint) - childFeatureLine.GetDistAtPoint(basePoint);
                    double newElevation;
                    if (insertionPoint.Equals(childFeatureLine.StartPoint))
                    {
                        // For example, a base Z of 100, a distance of 30 and a slope of 0.02 give
                        // 99.4. The slope falls away from the base.
                        newElevation = basePoint.Z - (distance * elevationFromEnd);
                    }
                    else
                    {
                        newElevation = basePoint.Z - (distance * elevationFromStart);
                    }

                    childFeatureLine.SetPointElevation(index, newElevation);
                }
            }
        }

        /// <summary>
        /// Draws the child feature line with the current structural parameters of the wrapper.
        /// </summary>
        /// <param name="childWrapper">Child feature line wrapper.</param>
        /// <param name="insertionPoint">Base point of the child feature line.</param>
        /// <param name="graderId">Identifier written to the extended data of the new feature lines.</param>
        /// <param name="parentHandle">Parent handle.</param>
        /// <param name="direction">Direction the child feature line is rotated to.</param>
        /// <param name="createdIds">Not used.</param>
        /// <returns>List of the new feature lines.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<ObjectId> CreateChildFeatureLines(ChildFeatureLineWrapper childWrapper, Point3d insertionPoint, Guid graderId, Handle parentHandle,
                                         Vector3d direction, ref List<ObjectId> createdIds)
        {
            Document document = Application.DocumentManager.MdiActiveDocument;
            Database database = document.Database;
            Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            CivilDocument civilDocument = CivilApplication.ActiveDocument;
            List<ObjectId> newFeatureLines = new List<ObjectId>();
            using (Transaction transaction = editor.Document.TransactionManager.StartTransaction())
            {
                using (BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord modelSpace = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        Point3d basePoint = childWrapper.BasePoint;
                        foreach (Handle templateHandle in childWrapper.TemplateObjects)
                        {
                            // Template handles must resolve in the active database. Passing false
                            // means a missing handle is not created.
                            ObjectId templateId = database.GetObjectId(false, templateHandle, 0);
                            using (FeatureLine template = templateId.GetObject(OpenMode.ForWrite) as FeatureLine)
                            {
                                Point3dCollection templatePoints = template.GetPoints(FeatureLinePointType.PIPoint);
                                Dictionary<int, double> bulges = new Dictionary<int, double>();

                                // To fix poly-line generation that cannot accept 2D bulges
                                using (document.TransactionManager.StartTransaction())
                                {
                                    // Initialize a dictionary for calculating lateral bulges
                                    FeatureLine clone = template.Clone() as FeatureLine;
                                    Point3dCollection clonePoints = clone.GetPoints(FeatureLinePointType.PIPoint);
                                    for (int index = 0; index < clonePoints.Count; index++)
                                    {
                                        if (template.Closed || template.StartPoint == template.EndPoint)
                                        {
                                            if (index == clonePoints.Count - 1)
                                            {
                                                // In a closed template the last PI repeats the
                                                // first, so its bulge copies the bulge of segment 0.
                                                // This closes the loop with the same arc it started
                                                // with.
                                                bulges.Add(index, clone.GetBulge(0));
                                                continue;
                                            }
                                        }
                                        if (index == clonePoints.Count -1)
                                        {
                                            // The last vertex of an open line has no following
                                            // segment, so its bulge is 0.
                                            bulges.Add(index, 0);
                                        }
                                        else
                                        {
                                            bulges.Add(index, clone.GetBulge(index));
                                        }
                                    }
                                    clone.Dispose();
                                }

                                // Create new poly-line
                                Polyline polyline = new Polyline();
                                for (int index = 0; index < templatePoints.Count; index++)
                                {
                                    Point3d point = templatePoints[index];
                                    if (template.Closed || template.StartPoint == template.EndPoint)
                                    {
                                        // To handle closed feature lines
                                        if (index == templatePoints.Count - 1)
                                        {
                                            // Bulges are looked up by position in the dictionary
                                            // values. The dictionary was filled in ascending index
                                            // order with no removals, so position matches vertex
                                            // index.
                                            polyline.AddVertexAt(index, new Point2d(point.X, point.Y), bulges.Values.ElementAt(0), 0, 0);
                                            continue;
                                        }
                                    }
                                    if (index == templatePoints.Count - 1)
                                    {
                                        polyline.AddVertexAt(index, new Point2d(point.X, point.Y), 0, 0, 0);
                                    }
                                    else
                                    {
                                        polyline.AddVertexAt(index, new Point2d(point.X, point.Y), bulges.Values.ElementAt(index), 0, 0);
                                    }
                                }
                                modelSpace.AppendEntity(polyline);
                                transaction.AddNewlyCreatedDBObject(polyline, true);

                                // The feature line is built from the temporary polyline, and the
                                // polyline is then erased, so only the feature line stays in model
                                // space.
                                ObjectId newId = FeatureLine.Create("", polyline.ObjectId);
                                polyline.Erase();
                                using (FeatureLine child = newId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                {
                                    child.GetPoints(FeatureLinePointType.PIPoint);

                                    // To fix poly-line generation that cannot accept 2D bulges
                                    // In addition, add Z values
                                    Point3dCollection piPoints = template.GetPoints(FeatureLinePointType.PIPoint);
                                    for (int index = 0; index < piPoints.Count; index++)
                                    {
                                        Point3d point = piPoints[index];
                                        // The closing vertex of a closed template is skipped
                                        // because it is the same vertex as index 0 on the child.
                                        // Setting its elevation would address a PI that does not
                                        // exist separately.
                                        if ((!template.Closed && template.StartPoint != template.EndPoint) || index != piPoints.Count - 1)
                                        {
                                            child.SetPointElevation(index, point.Z);
                                        }
                                    }

                                    Point3dCollection elevationPoints = template.GetPoints(FeatureLinePointType.ElevationPoint);
                                    for (int index = 0; index < elevationPoints.Count; index++)
                                    {
                                        Point3d point = elevationPoints[index];
                                        // Elevation points are inserted only after the PI
                                        // elevations are set, so they take the template Z values
                                        // rather than ones interpolated from flat PIs.
                                        child.InsertElevationPoint(point);
                                    }

                                    // The order of these transforms matters. The child is turned
                                    // so that its Y axis follows the direction, then rotated
                                    // clockwise by the user angle, with both turns about the
                                    // template base point. Only then is it moved so that the base
                                    // lands on the insertion point. Moving it first would make the
                                    // rotations pivot about a point that is no longer on the
                                    // child.
                                    Matrix3d alignToDirection = Matrix3d.Rotation(Vector3d.YAxis.GetAngleTo(direction, Vector3d.ZAxis), Vector3d.ZAxis, basePoint);
                                    child.TransformBy(alignToDirection);
                                    // Degrees are converted to radians; rotating about -Z makes
                                    // positive angles turn clockwise. For example, 90 becomes π/2.
                                    Matrix3d rotation = Matrix3d.Rotation(childWrapper.DegreesOfRotation * Math.PI / 180, -Vector3d.ZAxis, basePoint);
                                    child.TransformBy(rotation);
                                    Matrix3d displacement = Matrix3d.Displacement(basePoint.GetVectorTo(insertionPoint));
                                    child.TransformBy(displacement);

                                    // To differentiate AutoGrader generated feature lines
                                    AppendAutoGraderXData(graderId, child.Handle, parentHandle, false);

                                    ObjectId styleId = new ObjectId();
                                    ObjectId layerId = new ObjectId();
                                    ObjectId siteId = new ObjectId();
                                    // Style, layer and site come from the template only when the
                                    // wrapper holds this protected value. Otherwise an empty
                                    // ObjectId is passed and ApplyChildProperties decides.
                                    if (childWrapper.Style == ProtectedStrings.Get(3386))
                                    {
                                        styleId = template.StyleId;
                                    }
                                    if (childWrapper.Layer == ProtectedStrings.Get(3386))
                                    {
                                        layerId = template.LayerId;
                                    }
                                    if (childWrapper.Site == ProtectedStrings.Get(3386))
                                    {
                                        siteId = template.SiteId;
                                    }
                                    AutoGrader.ApplyChildProperties(civilDocument, childWrapper, child, -1, styleId, layerId, siteId);
                                    newFeatureLines.Add(newId);
                                }
                            }
                        }
                    }
                }
                // Nothing created in this method persists unless the loop finishes and this commit
                // runs.
                transaction.Commit();
            }
            return newFeatureLines;
        }

        /// <summary>
        /// Computes a point beside the feature line on the desired side.
        /// </summary>
        /// <param name="featureLine">Feature Line</param>
        /// <param name="side">Enum side</param>
        /// <param name="location">Feature Line location.</param>
        /// <returns>Point on the desired side.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Point3d GetSidePoint(FeatureLine featureLine,
                ChildSideSelectionEnum side, Point3d location = default)
        {
            Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            Point3d sidePoint;
            sidePoint = new Point3d();
            if (side == ChildSideSelectionEnum.Inwards)
            {
                // Inwards uses the centroid of the line itself as the side point.
                sidePoint = featureLine.GetTrueCentroid(true);
            }
            else
            {
                // Choose the mid-point from the feature line
                Point3d startLocation;
                if (location == default)
                {
                    // Parameter 1 is the second PI, so half its distance is the middle of the
                    // first segment, not of the whole line. For example, a first segment of 40
                    // gives 20.
                    double halfDistance = ((Curve)featureLine).GetDistanceAtParameter(1.0) / 2.0;
                    startLocation = featureLine.GetPointAtDist(halfDistance);
                }
                else
                {
                    startLocation = location;
                }

                // Then compute new normal, because existing vectors does not seem to work with closed/degenerate feature lines
                Vector3d normal = featureLine.GetFirstDerivative(startLocation);
                normal = normal.GetNormal();
                // The unit tangent crossed with Z points to the right of the direction of travel.
                // The side point therefore sits one unit from the line.
                normal = normal.CrossProduct(Vector3d.ZAxis);

                // Default vector is "right" side
                if (side == ChildSideSelectionEnum.Left)
                {
                    // A rotation of π about Z reverses the normal to the left side.
                    normal = normal.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                }

                // For some reason closed feature lines will return the same normal regardless of the stating location
                // To fix this, I am going to flip the default side if it is determined to be clockwise
                bool clockwise = false;
                if (side == ChildSideSelectionEnum.Outwards)
                {
                    // For Outwards, the right-hand normal is reversed on clockwise lines so that
                    // it points away from the enclosed area.
                    clockwise = Direction(featureLine);
                    if (clockwise)
                    {
                        normal = normal.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                    }
                }

                // Add the vector to the location
                sidePoint = startLocation.Add(normal);

                // Check if the vector is on the curve
                if ((featureLine.GetClosestPointTo(sidePoint, false) - sidePoint).Length <= 0.01)
                {
                    // If it is, move the starting point of the vector and try again
                    for (int index = 0; index < featureLine.PointsCount; index++)
                    {
                        Point3d vertex = featureLine.GetPointAtParameter(index);
                        Vector3d vertexNormal = featureLine.GetFirstDerivative(vertex);
                        vertexNormal = vertexNormal.GetNormal();
                        vertexNormal = vertexNormal.CrossProduct(Vector3d.ZAxis);
                        if (side == ChildSideSelectionEnum.Left)
                        {
                            vertexNormal = vertexNormal.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                        }

                        // Again I have to rotated it because the cross product yields the wrong normal depending on clockwise-ness
                        // Applying a rotation here instead of above to compensate for Left/Right 
                        if (side == ChildSideSelectionEnum.Inwards)
                        {
                            // If the clockwise flag is false meaning it was counterclockwise, then Inward right side is the left and vice versa
                            if (!clockwise)
                            {
                                vertexNormal = vertexNormal.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                            }
                        }
                        else if (side == ChildSideSelectionEnum.Outwards)
                        {
                            // For "Outwards", obviously the opposite happens
                            if (clockwise)
                            {
                                vertexNormal = vertexNormal.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                            }
                        }

                        sidePoint = vertex.Add(vertexNormal);
                        if ((featureLine.GetClosestPointTo(sidePoint, false) - sidePoint).Length <= 0.01)
                        {
                            continue;
                        }
                        // The search stops at the first vertex whose side point is off the line.
                        // If none is found, the last one tried is kept.
                        break;
                    }
                }
            }
            // The point is built in world coordinates and returned in the current UCS.
            sidePoint = sidePoint.TransformBy(editor.CurrentUserCoordinateSystem.Inverse());
            return sidePoint;
        }

        /// <summary>
        /// To let us know what side of the parent feature line to position the child feature line
        /// Should not be used for inwards child feature lines, only left and right side
        /// </summary>
        /// <param name="featureLine">Feature Line to check</param>
        /// <returns>True if clockwise</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Direction(FeatureLine featureLine)
        {
            Database database = Application.DocumentManager.MdiActiveDocument.Database;
            Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            using (Transaction transaction = editor.Document.TransactionManager.StartTransaction())
            {
                using (BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using ((BlockTableRecord)transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite))
                    {
                        using (Curve curve = transaction.GetObject(((DBObject)featureLine).ObjectId, OpenMode.ForRead) as Curve)
                        {
                            Point3d centroid = featureLine.GetTrueCentroid(true);
                            // A system variable read as a point supplies the projection direction
                            // used below.
                            Point3d projectionDirection = (Point3d)Application.GetSystemVariable(ProtectedStrings.Get(1100));
                            Point3d testPoint = centroid;

                            // Get the closest point in the index from the current point, compute the points' normal and do a quick calculation
                            // to determine which side the normal is facing. The point needs to be projected first
                            using (Curve pathCurve = transaction.GetObject(((DBObject)featureLine).ObjectId, OpenMode.ForRead) as Curve)
                            {
                                bool isClockwise;
                                Vector3d planeNormal = Vector3d.ZAxis;
                                if (((Entity)curve).IsPlanar)
                                {
                                    Plane plane = ((Entity)curve).GetPlane();
                                    planeNormal = plane.Normal;
                                    // The test point is projected onto the plane of a planar curve
                                    // so that the closest-point search and the side test work in
                                    // that plane.
                                    testPoint = testPoint.Project(plane, projectionDirection.GetAsVector());
                                }
                                Point3d closestPoint = pathCurve.GetClosestPointTo(testPoint, false);
                                // At the end point the derivative is taken a little back along the
                                // line, 0.01 short of the 2D length.
                                if (closestPoint == pathCurve.EndPoint)
                                {
                                    closestPoint = pathCurve.GetPointAtDist(featureLine.Length2D - 0.01);
                                }
                                Vector3d toTestPoint = testPoint - closestPoint;

                                // To fix weird normals when getting derivatives of closed feature lines at start/end 
                                Vector3d tangent = Vector3d.XAxis.GetNormal();
                                try
                                {
                                    tangent = pathCurve.GetFirstDerivative(closestPoint);
                                }
                                catch { }

                                // The sign of (normal × tangent) · toTestPoint tells the side. A
                                // negative value puts the centroid on the right of travel, which
                                // means clockwise; a counterclockwise loop has the centroid on its
                                // left and gives a positive value.
                                if (planeNormal.CrossProduct(tangent).DotProduct(toTestPoint) < 0)
                                {
                                    isClockwise = true;
                                }
                                else
                                {
                                    isClockwise = false;
                                }
                                return isClockwise;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds where the feature line intersects other feature lines and survey figures of the same site
        /// and computes the vector to the desired side at each intersection.
        /// </summary>
        /// <param name="transaction">Transaction Object</param>
        /// <param name="blockTableRecord">Block Table Record</param>
        /// <param name="siteFeatureLineId">Feature Line whose site is used; it is ignored itself.</param>
        /// <param name="featureLine">Feature Line</param>
        /// <param name="side">The side the computes should perform.</param>
        /// <returns>Point on the entity, Normal on the entity</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Dictionary<Point3d, Vector3d> GetIntersectionVectors(Transaction transaction, BlockTableRecord blockTableRecord, ObjectId siteFeatureLineId,
                FeatureLine featureLine, ChildSideSelectionEnum side)
        {
            ObjectId siteId;
            siteId = new ObjectId();
            // The site is read from siteFeatureLineId, not from featureLine.
            using (FeatureLine siteFeatureLine = siteFeatureLineId.GetObject(OpenMode.ForRead) as FeatureLine)
            {
                siteId = siteFeatureLine.SiteId;
            }

            RXClass rxFLineClass = RXObject.GetClass(typeof(FeatureLine));
            RXClass rxSurFigClass = RXObject.GetClass(typeof(SurveyFigure));

            // Get all the data from the block record
            List<ObjectId> candidates = (from ObjectId id in blockTableRecord
                                 where id.ObjectClass == rxFLineClass | id.ObjectClass == rxSurFigClass
                                 select id).ToList<ObjectId>();

            List<Point3d> intersections = new List<Point3d>();
            foreach (ObjectId candidateId in candidates)
            {
                // Ignore current feature line and newly created feature lines
                if (candidateId == featureLine.ObjectId || candidateId == siteFeatureLineId)
                {
                    continue;
                }

                if (candidateId.ObjectClass == RXObject.GetClass(typeof(FeatureLine)))
                {
                    using (FeatureLine otherFeatureLine = candidateId.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        // Only feature lines and survey figures on the same site as
                        // siteFeatureLineId take part.
                        if (otherFeatureLine.SiteId != siteId)
                        {
                            continue;
                        }
                    }
                }
                else if (candidateId.ObjectClass == RXObject.GetClass(typeof(SurveyFigure)))
                {
                    using (SurveyFigure surveyFigure = candidateId.GetObject(OpenMode.ForRead) as SurveyFigure)
                    {
                        if (surveyFigure.SiteId != siteId)
                        {
                            continue;
                        }
                    }
                }

                // Find the closest point on this curve from the list of curves
                Entity candidate = transaction.GetObject(candidateId, OpenMode.ForRead) as Entity;

                // Calculate Intersection points from parent curve to other curves
                Point3dCollection crossings = new Point3dCollection();
                // OnBothOperands keeps only crossings that lie on both curves, never on their
                // extensions.
                featureLine.IntersectWith(candidate, Intersect.OnBothOperands, crossings, IntPtr.Zero, IntPtr.Zero);
                foreach (Point3d crossing in crossings)
                {
                    intersections.Add(crossing);
                }
            }

            Point3DComparer point3DComparer = new Point3DComparer();
            // Near-equal crossings found from several curves are merged by the comparer.
            intersections = intersections.Distinct(point3DComparer).ToList<Point3d>();
            Point3dCollection featureLinePoints = featureLine.GetPoints(FeatureLinePointType.AllPoints);
            List<Point3d> existingPoints = new List<Point3d>();
            foreach (Point3d point in featureLinePoints)
            {
                existingPoints.Add(point);
            }

            // Crossings that are already points of the line are dropped, so only new crossings get
            // vectors.
            intersections = intersections.Except(existingPoints, point3DComparer).ToList<Point3d>();
            Dictionary<Point3d, Vector3d> result = new Dictionary<Point3d, Vector3d>();
            
            foreach (Point3d intersection in intersections)
            {
                // Dictionary keys use exact Point3d equality. This guard keeps Add from throwing
                // on a repeated key.
                if (result.ContainsKey(intersection))
                {
                    continue;
                }

                // Compute Closest Point on the feature line and whether the point is to the left or right
                Vector3d sideVector = GetSideVector(featureLine, intersection, side);
                // GetSideVector returns 100 × Z as a marker for no side vector, and such crossings
                // are left out.
                if (sideVector == Vector3d.ZAxis.GetNormal() * 100)
                {
                    continue;
                }
                result.Add(intersection, sideVector);
            }
            return result;
        }
    }
}
