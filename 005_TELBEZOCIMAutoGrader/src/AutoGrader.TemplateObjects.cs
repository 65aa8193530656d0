/*
 * Builds child feature lines from template feature lines and grades their vertices inside the
 * active AutoCAD Civil 3D drawing. CreateTemplateObjectAtPoint redraws each template as a
 * temporary polyline and turns it into a new feature line. It then copies the template's
 * elevations and orients, rotates and moves the new line to an anchor point before tagging and
 * formatting it. GetPointOnSideOfLine and DetermineCentroidSide place a point and judge a side
 * relative to the parent line's centroid. GetAllSplitPointsAndVectors finds where other same-site
 * lines cross an anchor line, and EditPIPtsFromBothEnds sets PI elevations by slopes running out
 * from one elevation point.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Accounts.Shared;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Extension;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.CIM.AutoGrader.ViewModels;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Re-grades the PI points of cLine around elvPt. Points before it are chained forward from
        /// their predecessor with one slope, and points after it are set by their distance from
        /// elvPt with the other. Index 0 is never changed. With gradeNormalToParent the slopes are
        /// derived so the line passes through the start, elvPt and end elevations; otherwise the
        /// wrapper's stored slopes are used.
        /// </summary>
        private static void EditPIPtsFromBothEnds(ChildFeatureLineWrapper childWrapper, FeatureLine cLine, Point3d elvPt, Point3d anchorPtToUse, bool gradeNormalToParent = false)
        {
            var pIPts = cLine.GetPoints(FeatureLinePointType.PIPoint);
            var distOfElv = cLine.GetDistAtPoint(elvPt);
            double slopeFromStart, slopeFromEnd;
            if (gradeNormalToParent)
            {
                if (anchorPtToUse.Equals(cLine.StartPoint))
                {
                    // Example with the start as anchor: start Z 10, elvPt Z 12 at distance 20,
                    // length 40, end Z 8. This gives slopeFromStart 0.1 and slopeFromEnd 0.2, so a
                    // PI at 10 becomes 11, one at 30 becomes 10 and the end stays 8. Both divisors
                    // are nonzero only when elvPt lies strictly between the ends.
                    slopeFromStart = (elvPt.Z - cLine.StartPoint.Z) / cLine.GetDistAtPoint(elvPt);
                    slopeFromEnd = (elvPt.Z - cLine.EndPoint.Z) / (cLine.Length2D - cLine.GetDistAtPoint(elvPt));
                } else
                {
                    // The two slopes are swapped here, and the loop below also swaps which slope
                    // it uses when the anchor is not the start, so either anchor gives the same
                    // elevations in this mode.
                    slopeFromStart = (elvPt.Z - cLine.EndPoint.Z) / (cLine.Length2D - cLine.GetDistAtPoint(elvPt));
                    slopeFromEnd = (elvPt.Z - cLine.StartPoint.Z) / cLine.GetDistAtPoint(elvPt);
                }
            } else
            {
                // Stored slopes are divided by 100 into rise per unit distance, so a stored 2
                // becomes 0.02.
                slopeFromStart = childWrapper.SlopeFromStart / 100;
                slopeFromEnd = childWrapper.SlopeFromEnd / 100;
            }
            // Points are visited in ascending order, so prevPoint.Z below already holds its new
            // elevation and the rise accumulates from the start toward elvPt.
            for (int idx = 1; idx < pIPts.Count; idx++)
            {
                var currentPoint = cLine.GetPointAtParameter(idx);
                // The elevation point itself keeps its Z, and a point at exactly its distance is
                // left alone by both branches.
                if (!currentPoint.Equals(elvPt))
                {
                    if (cLine.GetDistAtPoint(currentPoint) < distOfElv)
                    {
                        var prevPoint = cLine.GetPointAtParameter(idx - 1);
                        var distBetween = cLine.GetDistAtPoint(currentPoint) - cLine.GetDistAtPoint(prevPoint);
                        double slope;
                        if (anchorPtToUse.Equals(cLine.StartPoint))
                        {
                            slope = distBetween * slopeFromStart + prevPoint.Z;
                        } else
                        {
                            slope = distBetween * slopeFromEnd + prevPoint.Z;
                        }
                        cLine.SetPointElevation(idx, slope);
                    } else if (cLine.GetDistAtPoint(currentPoint) > distOfElv)
                    {
                        // Points past elvPt are measured directly from elvPt rather than chained,
                        // so a positive slope makes them drop below elvPt as distance grows.
                        var distBetween = cLine.GetDistAtPoint(currentPoint) - cLine.GetDistAtPoint(elvPt);

                        double slope;
                        if (anchorPtToUse.Equals(cLine.StartPoint))
                        {
                            slope = elvPt.Z - distBetween * slopeFromEnd;
                        } else
                        {
                            slope = elvPt.Z - distBetween * slopeFromStart;
                        }
                        cLine.SetPointElevation(idx, slope);
                    }
                }
            }
        }

        /// <summary>
        /// Creates one new feature line per template handle in the wrapper, placed so the
        /// template's BasePoint lands on anchorPoint, and returns their ids. All copies are made in
        /// one transaction committed at the end, so an exception on any template leaves none of
        /// them in the drawing.
        /// </summary>
        private static List<ObjectId> CreateTemplateObjectAtPoint(ChildFeatureLineWrapper childFeatureLineWrapper, Point3d anchorPoint, Guid gradingFamilyGuid, Handle parentLineHandle, Vector3d perpVec, ref List<ObjectId> preCreationFlines)
        {
            var doc = Application.DocumentManager.MdiActiveDocument;
            var db = doc.Database;
            var ed = Application.DocumentManager.MdiActiveDocument.Editor;
            var civDoc = CivilApplication.ActiveDocument;

            List<ObjectId> createdFlines = new List<ObjectId>();
            using (Transaction transaction = ed.Document.TransactionManager.StartTransaction())
            using (BlockTable blockTable = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            using (BlockTableRecord btr = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
            {
                var childTempPt = childFeatureLineWrapper.BasePoint;
                foreach (var template in childFeatureLineWrapper.TemplateObjects)
                {
                    // Template entries are handles, resolved here to ObjectIds in the active
                    // database; the open below relies on the outer transaction being the top
                    // transaction.
                    ObjectId tempId = db.GetObjectId(false, template, 0);
                    using (var tempFLine = tempId.GetObject(OpenMode.ForWrite) as FeatureLine)
                    {
                        var newFlinePoints = tempFLine.GetPoints(FeatureLinePointType.PIPoint);
                        Dictionary<int, double> indicesAndBulge = new Dictionary<int, double>();
                        // Bulges are read from a clone under a nested transaction that is never
                        // committed; the clone is disposed and never added to the drawing.
                        using (doc.TransactionManager.StartTransaction())
                        {
                            FeatureLine clone = tempFLine.Clone() as FeatureLine;
                            var clonedPIPts = clone.GetPoints(FeatureLinePointType.PIPoint);
                            for (int i = 0; i < clonedPIPts.Count; i++)
                            {
                                // For a closed or self-meeting line the last PI coincides with the
                                // first, so it takes the bulge of segment 0. For an open line the
                                // last vertex gets 0 because no segment follows it.
                                if (tempFLine.Closed || tempFLine.StartPoint == tempFLine.EndPoint)
                                {
                                    if (i == clonedPIPts.Count - 1)
                                    {
                                        indicesAndBulge.Add(i, clone.GetBulge(0));
                                        continue;
                                    }
                                }
                                if (i == clonedPIPts.Count - 1)
                                {
                                    indicesAndBulge.Add(i, 0);
                                } else
                                {
                                    indicesAndBulge.Add(i, clone.GetBulge(i));
                                }
                            }
                            clone.Dispose();
                        }
                        // The template geometry is rebuilt as a 2D polyline with the same vertices
                        // and bulges, because FeatureLine.Create takes an existing polyline as its
                        // source; elevations are restored afterwards.
                        Polyline pl = new Polyline();
                        for (int i = 0; i < newFlinePoints.Count; i++)
                        {
                            var point = newFlinePoints[i];
                            if (tempFLine.Closed || tempFLine.StartPoint == tempFLine.EndPoint)
                            {
                                if (i == newFlinePoints.Count - 1)//new FIRST or END of line
                                {
                                    // The closing vertex reuses the first stored bulge value,
                                    // matching the bulge collected for it above.
                                    pl.AddVertexAt(i, new Point2d(point.X, point.Y), indicesAndBulge.Values.ElementAt(0), 0, 0);
                                    continue;
                                }
                            }
                            if (i == newFlinePoints.Count - 1)
                            {
                                pl.AddVertexAt(i, new Point2d(point.X, point.Y), 0, 0, 0);
                            } else
                            {
                                pl.AddVertexAt(i, new Point2d(point.X, point.Y), indicesAndBulge.Values.ElementAt(i), 0, 0);
                            }
                        }
                        btr.AppendEntity(pl);
                        transaction.AddNewlyCreatedDBObject(pl, true);
                        // The polyline must be in model space and registered with the transaction
                        // before the feature line can be created from it. It is erased right
                        // after, since only the feature line is kept.
                        var cloneFLine = FeatureLine.Create("", pl.ObjectId);
                        pl.Erase();
                        using (var newFLine = cloneFLine.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            var cloneFlineNewLinePoints = newFLine.GetPoints(FeatureLinePointType.PIPoint);
                            var pIPts = tempFLine.GetPoints(FeatureLinePointType.PIPoint);
                            for (int i = 0; i < pIPts.Count; i++)
                            {
                                var pt = pIPts[i];
                                // The closing PI of a closed or self-meeting line is skipped
                                // because it is the same vertex as index 0, which already received
                                // its elevation.
                                if (!((tempFLine.Closed || tempFLine.StartPoint == tempFLine.EndPoint) && i == pIPts.Count - 1))
                                {
                                    newFLine.SetPointElevation(i, pt.Z);
                                }
                            }
                            // Elevation points are inserted while the line is still at the
                            // template's position, so the transforms below move them together with
                            // the PIs.
                            var fLineElevPts = tempFLine.GetPoints(FeatureLinePointType.ElevationPoint);
                            for (int i = 0; i < fLineElevPts.Count; i++)
                            {
                                var point = fLineElevPts[i];
                                newFLine.InsertElevationPoint(point);
                            }
                            // Rotates about the base point by the counterclockwise angle from the
                            // Y axis to perpVec, turning the template's Y direction onto perpVec.
                            // For perpVec (1,0,0) that angle is 270 degrees, which maps Y onto X.
                            var matOrientation = Matrix3d.Rotation(
                                Vector3d.YAxis.GetAngleTo(perpVec, Vector3d.ZAxis),
                                Vector3d.ZAxis,
                                childTempPt);
                            newFLine.TransformBy(matOrientation);

                            // The user rotation is converted from degrees to radians and applied
                            // about negative Z, so positive values turn clockwise; 90 gives PI/2.
                            var matRotation = Matrix3d.Rotation(
                                childFeatureLineWrapper.DegreesOfRotation * Math.PI / 180,
                                -Vector3d.ZAxis,
                                childTempPt);
                            newFLine.TransformBy(matRotation);

                            // Translation comes last because both rotations pivot on the base
                            // point; moving first would swing the line about the wrong location.
                            var matTranslation = Matrix3d.Displacement(
                                childTempPt.GetVectorTo(anchorPoint));
                            newFLine.TransformBy(matTranslation);
                            AddXDataToChildLine(gradingFamilyGuid, newFLine.Handle, parentLineHandle, false);
                            // Each id stays default unless the wrapper asks to keep the template's
                            // own style, layer or site; the wrapper itself is also passed on to
                            // SetChildLineFormatting.
                            ObjectId flineStyleId = default;
                            ObjectId layerId = default;
                            ObjectId siteId = default;
                            if (childFeatureLineWrapper.Style == "Keep source")
                            {
                                flineStyleId = tempFLine.StyleId;
                            }
                            if (childFeatureLineWrapper.Layer == "Keep source")
                            {
                                layerId = tempFLine.LayerId;
                            }
                            if (childFeatureLineWrapper.Site == "Keep source")
                            {
                                siteId = tempFLine.SiteId;
                            }
                            SetChildLineFormatting(civDoc, childFeatureLineWrapper, newFLine, -1, flineStyleId, layerId, siteId);

                            createdFlines.Add(cloneFLine);
                        }
                    }
                }
                transaction.Commit();
            }
            return createdFlines;
        }

        /// <returns>Point3d value of the point</returns>
        private static Point3d GetPointOnSideOfLine(FeatureLine parentLine, ChildSideSelectionEnum selectedSide, Point3d startpoint = default)
        {
            var ed = Application.DocumentManager.MdiActiveDocument.Editor;
            Point3d pt = new Point3d();
            if (selectedSide == ChildSideSelectionEnum.Inwards)
            {
                pt = parentLine.GetTrueCentroid(true);
            } else
            {
                Point3d startPt;
                // The default Point3d is the world origin, so a caller passing the origin gets the
                // same as passing nothing: the midpoint by distance of the first segment.
                if (startpoint == default)
                {
                    var parameterMidPoint = parentLine.GetDistanceAtParameter(1) / 2;
                    startPt = parentLine.GetPointAtDist(parameterMidPoint);
                } else
                {
                    startPt = startpoint;
                }
                Vector3d tangent = parentLine.GetFirstDerivative(startPt);
                tangent = tangent.GetNormal();
                // Crossing the unit tangent with Z gives the right-hand normal: a tangent of
                // (1,0,0) yields (0,-1,0).
                tangent = tangent.CrossProduct(Vector3d.ZAxis);
                if (selectedSide == ChildSideSelectionEnum.Left)
                {
                    // A half-turn about Z reverses the normal so it points left of travel.
                    tangent = tangent.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                }
                bool isCentroidToRightOfLine = false;
                if (selectedSide == ChildSideSelectionEnum.Outwards)
                {
                    isCentroidToRightOfLine = DetermineCentroidSide(parentLine);
                    if (isCentroidToRightOfLine)
                    {
                        tangent = tangent.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                    }
                }

                // The step is one drawing unit long because the normal has unit length.
                pt = startPt.Add(tangent);
                // If the stepped point lies within 0.01 of the line, such as where another part of
                // the line passes there, each vertex in turn is tried instead until one gives a
                // point farther than 0.01. If none does, the point from the last vertex is kept.
                if ((parentLine.GetClosestPointTo(pt, false) - pt).Length <= 0.01)
                {
                    for (int idx = 0; idx < parentLine.PointsCount; idx++)
                    {
                        var currentpoint = parentLine.GetPointAtParameter(idx);
                        Vector3d currentderive = parentLine.GetFirstDerivative(currentpoint);
                        currentderive = currentderive.GetNormal();
                        currentderive = currentderive.CrossProduct(Vector3d.ZAxis);

                        if (selectedSide == ChildSideSelectionEnum.Left)
                        {
                            currentderive = currentderive.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                        }

                        if (selectedSide == ChildSideSelectionEnum.Inwards)
                        {
                            if (!isCentroidToRightOfLine)
                            {
                                currentderive = currentderive.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                            }
                        } else if (selectedSide == ChildSideSelectionEnum.Outwards)
                        {
                            if (isCentroidToRightOfLine)
                            {
                                currentderive = currentderive.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                            }
                        }
                        pt = currentpoint.Add(currentderive);
                        if ((parentLine.GetClosestPointTo(pt, false) - pt).Length > 0.01)
                        {
                            break;
                        }
                    }
                }
            }
            // Results are converted from world coordinates into the current UCS, so callers
            // receive UCS values.
            pt = pt.TransformBy(ed.CurrentUserCoordinateSystem.Inverse());
            return pt;
        }
        /// <summary>
        /// Reports whether parentLine's centroid lies right of the line, as seen along its
        /// direction at the closest point. It decides this by the sign of the plane normal crossed
        /// with the tangent, dotted with the vector to the centroid. Nothing is written, so the
        /// transaction is left to abort on disposal.
        /// </summary>
        private static bool DetermineCentroidSide(FeatureLine parentLine)
        {
            var db = Application.DocumentManager.MdiActiveDocument.Database;
            var ed = Application.DocumentManager.MdiActiveDocument.Editor;
            using (Transaction transaction = ed.Document.TransactionManager.StartTransaction())
            using (BlockTable blockTable = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            using (BlockTableRecord btr = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
            using (Curve parent = transaction.GetObject(parentLine.ObjectId, OpenMode.ForRead) as Curve)
            {
                var ptCentroid = parentLine.GetTrueCentroid(true);
                // VIEWDIR is read as a point and used as the direction along which the centroid is
                // projected onto the curve's plane.
                var maxPlane = (Point3d)Application.GetSystemVariable("VIEWDIR");
                // The centroid is already in world coordinates, like the curve it is tested against.
                var InsertionPointUCS = ptCentroid;
                using (Curve closestCurve = transaction.GetObject(parentLine.ObjectId, OpenMode.ForRead) as Curve)
                {
                    var normalToUsePlane = Vector3d.ZAxis;
                    if (parent.IsPlanar)
                    {
                        Plane plane = parent.GetPlane();
                        normalToUsePlane = plane.Normal;
                        InsertionPointUCS = InsertionPointUCS.Project(plane, maxPlane.GetAsVector());
                    }
                    var closestPointOnCurve = closestCurve.GetClosestPointTo(InsertionPointUCS, false);
                    // When the closest point is the end point, a point 0.01 back along the line is
                    // used instead for the tangent and side test.
                    if (closestPointOnCurve == closestCurve.EndPoint)
                    {
                        closestPointOnCurve = closestCurve.GetPointAtDist(parentLine.Length2D - 0.01);
                    }
                    var vectorTo = InsertionPointUCS - closestPointOnCurve;
                    // If the derivative cannot be taken at that point, the X axis is used as the
                    // tangent.
                    var lineTangent = Vector3d.XAxis.GetNormal();
                    try
                    {
                        lineTangent = closestCurve.GetFirstDerivative(closestPointOnCurve);
                    } catch
                    {
                    }
                    bool isCentroidToRightOfLine;
                    // Normal cross tangent points left of travel. With normal Z and tangent
                    // (1,0,0) that is (0,1,0), so a centroid at (0,-5,0) relative to the closest
                    // point gives -5 and counts as right.
                    if (normalToUsePlane.CrossProduct(lineTangent).DotProduct(vectorTo) < 0)
                    {
                        isCentroidToRightOfLine = true;
                    } else
                    {
                        isCentroidToRightOfLine = false;
                    }
                    return isCentroidToRightOfLine;
                }
            }
        }

        /// <summary>
        /// Finds where other feature lines or survey figures in the parent's site cross anchorLine,
        /// and pairs each crossing with a perpendicular vector for the chosen side. The anchor and
        /// parent lines are excluded, and crossings that coincide with any of anchorLine's own
        /// points are removed.
        /// </summary>
        private static Dictionary<Point3d, Vector3d> GetAllSplitPointsAndVectors(Transaction transaction, BlockTableRecord btr, ObjectId parentLineId, FeatureLine anchorLine, ChildSideSelectionEnum selectedSide)
        {
            ObjectId siteOfParentLine = default;
            using (FeatureLine fLine = parentLineId.GetObject(OpenMode.ForRead) as FeatureLine)
            {
                siteOfParentLine = fLine.SiteId;
            }
            var rxFLineClass = RXObject.GetClass(typeof(FeatureLine));
            var rxSurFigClass = RXObject.GetClass(typeof(SurveyFigure));
            // Only entities whose runtime class is exactly FeatureLine or SurveyFigure match,
            // since the classes are compared for equality rather than by derivation.
            var objIdLineGrips = btr.Cast<ObjectId>().Where(id => (id.ObjectClass).Equals(rxSurFigClass) || (id.ObjectClass).Equals(rxFLineClass)).ToList();
            List<Point3d> grippedPts = new List<Point3d>();
            foreach (var oid in objIdLineGrips.Where(id => id != anchorLine.ObjectId && id != parentLineId))//Only FeatureLines
            {
                if (oid.ObjectClass == RXObject.GetClass(typeof(FeatureLine)))
                {
                    using (FeatureLine f = oid.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        // Lines in another site are skipped; a line and a parent that both carry
                        // the default site id count as the same site and are kept.
                        if (f.SiteId != siteOfParentLine)
                        {
                            continue;
                        }
                    }
                }
                if (oid.ObjectClass == RXObject.GetClass(typeof(SurveyFigure)))
                {
                    using (FeatureLine f = oid.GetObject(OpenMode.ForRead) as SurveyFigure)
                    {
                        if (f.SiteId != siteOfParentLine)
                        {
                            continue;
                        }
                    }
                }
                var line = transaction.GetObject(oid, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;
                Point3dCollection intersectPts = new Point3dCollection();
                // OnBothOperands keeps only crossings that lie on both curves as drawn, not on
                // their extensions.
                anchorLine.IntersectWith(line, Intersect.OnBothOperands, intersectPts, IntPtr.Zero, IntPtr.Zero);
                foreach (Point3d ipt in intersectPts)
                {
                    grippedPts.Add(ipt);
                }
            }
            var pt3DComparer = new Point3DComparer();
            // Duplicate crossings, such as several lines meeting the anchor at one place, collapse
            // through Point3DComparer before all of anchorLine's own points are subtracted.
            grippedPts = grippedPts.Distinct(pt3DComparer).ToList();

            var anchorLinePts = anchorLine.GetPoints(FeatureLinePointType.AllPoints);
            List<Point3d> anchorLinePts2 = new List<Point3d>();
            foreach (Point3d pt in anchorLinePts)
            {
                anchorLinePts2.Add(pt);
            }
            grippedPts = grippedPts.Except(anchorLinePts2, pt3DComparer).ToList();

            Dictionary<Point3d, Vector3d> foundPointsAndPerpVec = new Dictionary<Point3d, Vector3d>();
            foreach (var point in grippedPts)
            {
                if (!foundPointsAndPerpVec.ContainsKey(point))
                {
                    var perpendicularVector = GetPerpendicularVectorAtPoint(anchorLine, point, selectedSide);
                    // Points whose vector equals the Z axis scaled by 100 are left out of the
                    // result.
                    if (perpendicularVector != Vector3d.ZAxis.GetNormal() * 100)
                    {
                        foundPointsAndPerpVec.Add(point, perpendicularVector);
                    }
                }
            }
            return foundPointsAndPerpVec;
        }
    }
}
