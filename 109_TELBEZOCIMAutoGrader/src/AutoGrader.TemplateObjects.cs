/*
 * Builds child feature lines from template feature lines and works out the geometry needed to
 * place them beside a base feature line. CreateChildrenPolyline copies each template by tracing
 * its PI points and bulges into a temporary 2D polyline. It turns that into a new feature line,
 * restores the template's elevations, then rotates it and moves it onto the requested base point.
 * GetchildPoint returns a point one unit off a feature line on the chosen side and calls
 * IsBaseFeatureLineClockWiseNew to tell inward from outward. GetChildhopingDictionary collects
 * where the current line crosses other lines of the same site and pairs each crossing with a
 * vector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.CIM.AutoGrader.Enums;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Wpf.Shared;
using TELBEZO.C3D.Shared.Extension;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil;

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Marker value: when a child's Style, Layer or Site equals this text, the new feature line
        /// takes that setting from its template instead of an automated one.
        /// </summary>
        private const string TemplateSettingValue = "TEMPLATE_SETTING";

        #region Private Method
        /// <summary>
        /// Create Children Polyline form the based polyline.
        /// </summary> 
        /// <param name="child"></param>
        /// <param name="basePoint"></param>
        /// <param name="ownerId"></param>
        /// <param name="ownerHandle"></param>
        /// <param name="direction"></param>
        /// <param name="lstChildrenFLine"></param>
        /// <returns></returns>
        private static List<ObjectId> CreateChildrenPolyline(ChildFeatureLineWrapper child, Point3d basePoint, Guid ownerId, Handle ownerHandle, Vector3d direction, ref List<ObjectId> lstChildrenFLine)
        {
            var doc = Application.DocumentManager.MdiActiveDocument;
            var db = doc.Database;
            var editor = Application.DocumentManager.MdiActiveDocument.Editor;
            CivilDocument civildoc = CivilApplication.ActiveDocument;
            List<ObjectId> objChildInwardsOutwards = new List<ObjectId>();

            // One outer transaction covers every child created here; nothing is kept unless the
            // loop finishes and Commit runs at the end.
            using (var lck = editor.Document.TransactionManager.StartTransaction())
            {
                using (var blkTbl = lck.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                using (var blkTblrcd = lck.GetObject(blkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                {
                    // The template group's own base point: both rotations pivot about it, and the
                    // final move carries it onto basePoint.
                    var bsPoint = child.BasePoint;

                    foreach (var templateObjHandle in child.TemplateObjects)
                    {
                        // Each template is stored as a handle and resolved to an ObjectId in the
                        // active database before it is opened for write.
                        var objectID = db.GetObjectId(false, templateObjHandle, 0);

                        using (var fLine = objectID.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            var vertices = fLine.GetPoints(FeatureLinePointType.PIPoint);

                            // Bulge per PI index, read from a clone inside a nested transaction so
                            // the template itself is only read here.
                            var verticesBulge = new Dictionary<int, double>();
                            using (doc.TransactionManager.StartTransaction())
                            {
                                FeatureLine CloneFeatureLine = fLine.Clone() as FeatureLine;
                                Point3dCollection points = CloneFeatureLine.GetPoints(FeatureLinePointType.PIPoint);
                                for (int i = 0; i < points.Count; i++)
                                {
                                    // For a closed line, or one whose start equals its end, the
                                    // last index repeats the first vertex and takes the bulge of
                                    // segment 0.
                                    if ((fLine.Closed || fLine.StartPoint == fLine.EndPoint))
                                    {
                                        if (i == points.Count - 1)
                                        {
                                            verticesBulge.Add(i, CloneFeatureLine.GetBulge(0));
                                            continue;
                                        }
                                    }
                                    // An open line's last vertex starts no segment, so it gets 0;
                                    // for 4 PI points the entries are b0, b1, b2, 0.
                                    if (i == points.Count - 1)
                                    verticesBulge.Add(i, 0);
                                    else
                                    verticesBulge.Add(i, CloneFeatureLine.GetBulge(i));
                                }
                                CloneFeatureLine.Dispose();
                            }

                            var poly = new Polyline();

                            // Rebuilds the outline in plan only (X and Y); bulges are read from
                            // the dictionary by position, which matches the PI index order they
                            // were added in.
                            for (var i = 0; i < vertices.Count; i++)
                            {
                                var vertex = vertices[i];

                                if (!fLine.Closed && !(fLine.StartPoint == fLine.EndPoint))
                                {
                                    if (i == vertices.Count - 1)
                                        poly.AddVertexAt(i, new Point2d(vertex.X, vertex.Y), 0, 0, 0);
                                    else
                                        poly.AddVertexAt(i, new Point2d(vertex.X, vertex.Y), verticesBulge.Values.ElementAt(i), 0, 0);
                                }
                                else
                                if (i == vertices.Count - 1)
                                    poly.AddVertexAt(i, new Point2d(vertex.X, vertex.Y), verticesBulge.Values.ElementAt(0), 0, 0);
                                else
                                    poly.AddVertexAt(i, new Point2d(vertex.X, vertex.Y), verticesBulge.Values.ElementAt(i), 0, 0);
                            }

                            // The polyline must be in model space with an ObjectId before
                            // FeatureLine.Create can use it; once the feature line exists the
                            // polyline is erased, leaving only the new feature line.
                            blkTblrcd.AppendEntity(poly);
                            lck.AddNewlyCreatedDBObject(poly, true);
                         var   objectId = FeatureLine.Create("", poly.ObjectId);
                            poly.Erase();

                            // The new feature line is flat, so Z values are copied back from the
                            // template by PI index.
                            using (var fLine1 = objectId.GetObject(OpenMode.ForWrite) as FeatureLine)
                           {
                                var ff = fLine1.GetPoints(FeatureLinePointType.PIPoint);
                                var vertices1 = fLine.GetPoints(FeatureLinePointType.PIPoint);
                                for (var i = 0; i < vertices1.Count; i++)
                                {
                                    var vertex = vertices1[i];
                                    // On closed lines the last PI duplicates the first, so its
                                    // elevation is not set separately.
                                    if (!((fLine.Closed || fLine.StartPoint == fLine.EndPoint) && i == vertices1.Count - 1))
                                    {
                                        fLine1.SetPointElevation(i, vertex.Z);
                                    }
                                }
                                // Elevation points that are not PIs are inserted afterwards so the
                                // child keeps the template's full grade profile.
                                var vertices2 = fLine.GetPoints(FeatureLinePointType.ElevationPoint);
                                for (var i = 0; i < vertices2.Count; i++)
                                {
                                    var vertex = vertices2[i];
                                    fLine1.InsertElevationPoint(vertex);
                                }
                                // Angle from +Y to direction, measured counterclockwise about Z;
                                // for direction (1,0,0) it is 3π/2, and rotating by it turns +Y
                                // onto +X.
                                var ang = Vector3d.YAxis.GetAngleTo(direction, Vector3d.ZAxis);

                                //This rotates the featureline so it is ot North
                                var rotateToNorth = Matrix3d.Rotation(ang, Vector3d.ZAxis, bsPoint);
                                fLine1.TransformBy(rotateToNorth);

                                // DegreesOfRotation is converted to radians and applied about -Z,
                                // so it turns clockwise in plan; 90 becomes π/2 clockwise.
                                var rotateLine = Matrix3d.Rotation((child.DegreesOfRotation * Math.PI) / 180, -Vector3d.ZAxis, bsPoint);
                                fLine1.TransformBy(rotateLine);

                                // The move comes last: both rotations pivot on bsPoint, and
                                // translating first would swing the line about the wrong point.
                                var move = Matrix3d.Displacement(bsPoint.GetVectorTo(basePoint));
                                fLine1.TransformBy(move);

                                RegisterChildFeatureLine(ownerId, fLine1.Handle, ownerHandle, false);
                                // These stay null ObjectIds unless the child asks for the
                                // template's own setting through the marker value.
                                ObjectId styleObjectID = new ObjectId(), layerObjectId = new ObjectId(), siteId = new ObjectId();
                                if (child.Style == TemplateSettingValue)
                                {
                                    styleObjectID = fLine.StyleId;
                                }
                                if (child.Layer == TemplateSettingValue)
                                {
                                    layerObjectId = fLine.LayerId;
                                }
                                if (child.Site == TemplateSettingValue)
                                {
                                    siteId = fLine.SiteId;
                                }

                                SetFeatureLineAutomatedSettings(civildoc, child, fLine1, styleObjectID, layerObjectId, siteId);
                                // The list that is returned holds the new feature lines' ids in
                                // the order of child.TemplateObjects.
                                objChildInwardsOutwards.Add(objectId);
                            }
                        }

                    }

                }
                lck.Commit();
            }
            return objChildInwardsOutwards;
        }

        /// <summary>
        /// Get child point
        /// </summary>
        /// <param name="InputCurve"></param>
        /// <param name="chdSide"></param>
        /// <param name="_OptionalCentroid"></param>
        /// <returns></returns>
        private static Point3d GetchildPoint(Autodesk.Civil.DatabaseServices.FeatureLine InputCurve, ChildSideSelectionEnum chdSide, Point3d _OptionalCentroid = new Point3d())
        {
            // Unlike the other methods here, this one opens no transaction; it only reads the
            // given feature line and the current UCS.
            var editor = Application.DocumentManager.MdiActiveDocument.Editor;
            Point3d childPoint = new Point3d();
            //handling Option
            if (chdSide == ChildSideSelectionEnum.Inwards)
            {
                // Inwards uses the line's true centroid directly, with no offset vector.
                childPoint = InputCurve.GetTrueCentroid(true);
            }
            else
            {
                Point3d centroid;
                Vector3d dir;
                // gets a point on to Input curve
                if (_OptionalCentroid == new Point3d())
                {
                    // Without a given point, the base is the point halfway along the curve up to
                    // parameter 1.
                    var half = InputCurve.GetDistanceAtParameter(1) / 2.0;
                    centroid = InputCurve.GetPointAtDist(half);
                }
                else
                {
                    centroid = _OptionalCentroid;
                }

                //gets a normal vector to curve
                dir = InputCurve.GetFirstDerivative(centroid);
                dir = dir.GetNormal();
                dir = dir.CrossProduct(Vector3d.ZAxis);

                //get a point to left , inward or outward of closed polyline based on option
                if (chdSide == ChildSideSelectionEnum.Left)
                {
                    // Left is the right-hand vector turned by 180 degrees.
                    dir = dir.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                }

                //This will check whether the line is closed clockwise or countering clock wise
                var isClockwise = false;

                if (chdSide == ChildSideSelectionEnum.Outwards)
                {
                    // Right of travel is outward on a counterclockwise loop; on a clockwise loop
                    // the interior is on the right, so the vector is flipped.
                    isClockwise = IsBaseFeatureLineClockWiseNew(InputCurve);
                    if (isClockwise)// if the polyline is drawn clockwise add another 180 degree
                    {
                        dir = dir.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                    }
                }

                //gets a point to left , inward or outward of closed polyline
                childPoint = centroid.Add(dir);

                //if this point lies on the curve, then the above vector thing failed because the 
                //Polyline was oriented along the Z. Need a more robust way to get this point.
                if ((InputCurve.GetClosestPointTo(childPoint, false) - childPoint).Length <= 0.01)
                {
                    //go through all points and try again to find next one
                    for (var i = 0; i < InputCurve.PointsCount; i++)
                    {
                        var pt = InputCurve.GetPointAtParameter(i);
                        var normal = InputCurve.GetFirstDerivative(pt);
                        normal = normal.GetNormal();
                        normal = normal.CrossProduct(Vector3d.ZAxis);

                        //get a point to left , inward or outward of closed polyline based on option
                        if (chdSide == ChildSideSelectionEnum.Left)
                        {
                            normal = normal.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                        }

                        if (chdSide == ChildSideSelectionEnum.Inwards)
                        {
                            if (!isClockwise)
                            {
                                normal = normal.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                            }
                        }
                        else if (chdSide == ChildSideSelectionEnum.Outwards)
                        {
                            if (isClockwise)
                            {
                                normal = normal.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                            }
                        }

                        childPoint = pt.Add(normal);
                        if ((InputCurve.GetClosestPointTo(childPoint, false) - childPoint).Length <= 0.01)
                            continue;

                        break;
                    }
                }
            }

            // The result is built in world coordinates; the inverse of the current UCS matrix
            // turns it into UCS coordinates for the caller.
            childPoint = childPoint.TransformBy(editor.CurrentUserCoordinateSystem.Inverse());
            return childPoint;
        }

        /// <summary>
        /// Check whether the feature line runs clockwise
        /// </summary>
        /// <param name="currentFeatureline"></param>
        /// <returns></returns>
        private static bool IsBaseFeatureLineClockWiseNew(Autodesk.Civil.DatabaseServices.FeatureLine currentFeatureline)
        {
            var db = Application.DocumentManager.MdiActiveDocument.Database;
            var editor = Application.DocumentManager.MdiActiveDocument.Editor;
            // This transaction is never committed, so the temporary polyline added below is rolled
            // back when it is disposed.
            using (var lck = editor.Document.TransactionManager.StartTransaction())
            {
                using (var blkTbl = lck.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                using (var blkTblrcd = lck.GetObject(blkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                {
                    FeatureLine CloneFeatureLine = currentFeatureline.Clone() as FeatureLine;
                    // Densifies a clone with up to 14 evenly spaced elevation points at steps of
                    // Length2D/15. For a 2D length of 150 they sit at 10, 20 … 140. Insert
                    // failures are ignored, so some spots may be skipped.
                    var div = (CloneFeatureLine.Length2D) / 15;
                    var distance = div;
                    for (int i = 0; i < 14; i++)
                    {
                        Point3d pt = CloneFeatureLine.GetPointAtDist(distance);
                        try
                        {
                            CloneFeatureLine.InsertElevationPoint(pt);
                        }
                        catch
                        {
                            ;
                        }

                        distance += div;
                    }
                    // All points, flattened to Z = 0, form a closed 3D polyline whose plane
                    // supplies the normal for the turn test.
                    Point3dCollection OrgClonePoints = CloneFeatureLine.GetPoints(FeatureLinePointType.AllPoints);

                    Point3dCollection clonePoints = new Point3dCollection();

                    foreach (Point3d pt in OrgClonePoints)
                    {
                        Point3d flatpt = new Point3d(pt.X, pt.Y, 0);
                        clonePoints.Add(flatpt);
                    }

                    Polyline3d clonePolyline = new Polyline3d(Poly3dType.SimplePoly, clonePoints, true);

                    blkTblrcd.AppendEntity(clonePolyline);
                    lck.AddNewlyCreatedDBObject(clonePolyline, true);

                    // The polyline is erased right after it is opened, but the open Curve is still
                    // usable inside the same transaction for the planarity and plane queries.
                    using (var clonePoly = lck.GetObject(clonePolyline.ObjectId, OpenMode.ForRead) as Curve)
                    {

                        clonePolyline.Erase();

                        Point3d pt = CloneFeatureLine.GetTrueCentroid(true);
                        Point3d env = (Point3d)Application.GetSystemVariable("VIEWCTR");
                        var np = pt;
                        using (var current = lck.GetObject(currentFeatureline.ObjectId, OpenMode.ForRead) as Curve)
                        {
                            Vector3d normal = Vector3d.ZAxis;
                            if (clonePoly.IsPlanar)
                            {
                                var plane = clonePoly.GetPlane();
                                normal = plane.Normal;
                                // The centroid is projected into the outline's plane so the offset
                                // vector below lies in that plane.
                                np = np.OrthoProject(plane);
                            }
                            var ClosestPt = current.GetClosestPointTo(np, false);
                            // A closest point at the end point is moved 0.01 back along the line
                            // so the tangent is taken inside the curve.
                            if (ClosestPt == current.EndPoint)
                            {
                                ClosestPt = current.GetPointAtDist(currentFeatureline.Length2D -0.01);
                            }
                            var mainVector = (np - ClosestPt);

                            // If the derivative cannot be taken, +X is used as the tangent.
                            var toVector = Vector3d.XAxis.GetNormal();
                            try
                            {
                                toVector = current.GetFirstDerivative(ClosestPt);
                            }
                            catch
                            {
                                ;
                            }
                            // normal × tangent points left of travel. A negative dot with the
                            // vector to the centroid puts the interior on the right, which means
                            // clockwise. Example: a square traced clockwise, on its top edge
                            // heading +X with the centroid below, gives Z×X = +Y and a downward
                            // vector, so the result is true.
                            if (normal.CrossProduct(toVector).DotProduct(mainVector) < 0)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        ///  Get Child Hoping Dictionary
        /// </summary>
        /// <param name="lck"></param>
        /// <param name="blkTblrcd"></param>
        /// <param name="autoGradeFLID"></param>
        /// <param name="currentFeatureline"></param>
        /// <param name="chdSide"></param>
        /// <returns></returns>
        private static Dictionary<Point3d, Vector3d> GetChildhopingDictionary(Transaction lck, BlockTableRecord blkTblrcd, ObjectId autoGradeFLID, Autodesk.Civil.DatabaseServices.FeatureLine currentFeatureline, ChildSideSelectionEnum chdSide)
        {
            // Candidates are every feature line and survey figure in the given block table record;
            // ObjectClass is compared so only these two types are opened.
            RXClass rxFLineClass = RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine));
            RXClass rxSurFigClass = RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.SurveyFigure));
            
            ObjectId siteId = new ObjectId();
            // Only lines on the same site as the auto-grade feature line are tested for crossings.
            using (var FL = autoGradeFLID.GetObject(OpenMode.ForRead) as FeatureLine)
            {
                siteId = FL.SiteId;
            }
            var listFeatureLines = blkTblrcd.Cast<ObjectId>().Where(objId => ((objId.ObjectClass == rxFLineClass) || (objId.ObjectClass == rxSurFigClass))).ToList();

            List<Point3d> intersectionPoints = new List<Point3d>();
            foreach (var item in listFeatureLines)
            {
                //better way to not intersect on your own curve
                //you could have to clones on top of each other and intersect get duplicate results
                if (item != currentFeatureline.ObjectId && item != autoGradeFLID)
                {
                    if (item.ObjectClass == RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine)))
                    {

                        using (var FLine = item.GetObject(OpenMode.ForRead) as FeatureLine)
                        {
                            if (FLine.SiteId != siteId)
                            {
                                continue;
                            }
                        }
                    }
                    else if (item.ObjectClass == RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.SurveyFigure)))
                    {
                        using (var FLine = item.GetObject(OpenMode.ForRead) as SurveyFigure)
                        {
                            if (FLine.SiteId != siteId)
                            {
                                continue;
                            }
                        }
                    }
                    // Opened through the caller's transaction, so this method must run while that
                    // transaction is open.
                    var obj = lck.GetObject(item, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;
                    var pntsCol = new Point3dCollection();
                    // OnBothOperands keeps only points that lie on both actual curves, with
                    // neither one extended.
                    currentFeatureline.IntersectWith(obj, Intersect.OnBothOperands, pntsCol, IntPtr.Zero, IntPtr.Zero);
                    foreach (Point3d pt in pntsCol)
                    {
                        intersectionPoints.Add(pt);
                    }
                }
            }

            var Pointcomparer = new Point3DComparer();
            // Point3DComparer removes repeats, such as the same crossing reported by overlapping
            // lines. Except then drops crossings that coincide with any of the current line's own
            // points, so a line meeting it at an existing vertex is not counted.
            intersectionPoints = intersectionPoints.Distinct(Pointcomparer).ToList();
            var fLinePoints = currentFeatureline.GetPoints(FeatureLinePointType.AllPoints);
            List<Point3d> featureLinePoints = new List<Point3d>();
            foreach (Point3d pt in fLinePoints)
            {
                featureLinePoints.Add(pt);
            }
            intersectionPoints = intersectionPoints.Except(featureLinePoints, Pointcomparer).ToList();
            var hopingDict = new Dictionary<Point3d, Vector3d>();
            foreach (Point3d intPt in intersectionPoints)
            {
                // The dictionary uses default Point3d equality, so this check keeps Add from
                // throwing on an exact repeat.
                if (!hopingDict.ContainsKey(intPt))
                {
                    var intPtTochildPt = GetVectorBasedOnSelection(currentFeatureline, intPt, chdSide);
                    // Vectors equal to 100 units along +Z are left out of the result.
                    if (intPtTochildPt != Vector3d.ZAxis.GetNormal() * 100)
                    {
                        hopingDict.Add(intPt, intPtTochildPt);
                    }
                }
            }
            return hopingDict;
        }
        #endregion
    }
}
