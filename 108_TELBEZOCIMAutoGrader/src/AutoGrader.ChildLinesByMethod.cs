/*
 * Builds a child feature line beside an existing Civil 3D feature line, in one of three ways: at a
 * horizontal distance and then draped on a surface, at a horizontal distance worked out from an
 * elevation and a slope, or by projecting each PI point at a grade until it reaches a target
 * elevation. All three work in model space through the caller's transaction. They build geometry
 * as a polyline, turn it into a feature line with FeatureLine.Create and then erase the polyline.
 * The new object is found by taking the last model space id that is neither GetExcludedObjectId
 * nor in GetExistingObjectIds, so those two sets must describe model space as it was before the
 * call.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.AutoGrader.ModelObjects;
using TELBEZO.Products.Data;
using TELBEZO.Util.Common;
using TELBEZO.Util.Common.CommonDialogs;
using TELBEZO.Util.Common.CommonDialogs.ProgressDialog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DRAWING = Autodesk.AutoCAD.Geometry;
using RT = Autodesk.AutoCAD.Runtime;
using BD = Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.AutoGrader.Enums;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// AutoGrader class.
    /// Auto Grader code set.
    /// </summary>
    internal partial class AutoGrader : TELBEZO.Util.ProgressReporter
    {
        
        /// <summary>
        /// Copies the master feature line, offsets the copy with the OFFSET command, adds elevation
        /// points along the result at the spacing in CFLW.DaylightFrequencySettings, and then
        /// assigns elevations to every point from CFLW.SelectedSurface. The temporary copy is
        /// erased at the end, so only the offset line remains.
        /// </summary>
        private static void CreateChildFeatureLineByDistance(BD.Transaction transaction, BD.ObjectId featureLineId, ChildFeatureLineWrapper CFLW)
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            BD.Database db = doc.Database;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            #region Transactions
            // Model space is opened for write because the temporary polyline is appended to it,
            // and it is scanned later to find the line that OFFSET creates.
            using (BD.BlockTable bt = transaction.GetObject(db.BlockTableId, BD.OpenMode.ForRead) as BD.BlockTable)
            {
                using (BD.BlockTableRecord btr = transaction.GetObject(bt[BD.BlockTableRecord.ModelSpace], BD.OpenMode.ForWrite) as BD.BlockTableRecord)
                {
                    using (FeatureLine fl = featureLineId.GetObject(BD.OpenMode.ForRead) as FeatureLine)
                    {
                        DRAWING.Point3dCollection points = fl.GetPoints(FeatureLinePointType.AllPoints);
                        // Holds one bulge per vertex, keyed by vertex index, so that the polyline
                        // rebuilt below keeps the arcs of the master.
                        Dictionary<int, double> flbulgesdict = new Dictionary<int, double>();


                        // The bulges are read from a clone inside a transaction of their own. The
                        // clone is never added to the database, and this transaction is disposed
                        // without a commit.
                        using (BD.Transaction tra = doc.TransactionManager.StartTransaction())
                        {
                            FeatureLine fltemp = fl.Clone() as FeatureLine;
                            DRAWING.Point3dCollection flpoints = fltemp.GetPoints(FeatureLinePointType.AllPoints);
                            for (int i = 0; i < flpoints.Count; i++)
                            {
                                // On a closed line, or one whose end point lies on its start
                                // point, the last vertex repeats the first, so it takes the bulge
                                // of segment 0. For a closed line of 5 points, index 4 gets
                                // GetBulge(0).
                                if ((fl.Closed || fl.StartPoint == fl.EndPoint) && i == flpoints.Count - 1)
                                {
                                    flbulgesdict.Add(i, fltemp.GetBulge(0));
                                }
                                else
                                {
                                    //Note:- There is no bulge for the last point as it is the End Point. So it was giving the error, so used if condition
                                    if (i == flpoints.Count - 1)
                                    {
                                        flbulgesdict.Add(i, 0);
                                    }
                                    else
                                    {
                                        flbulgesdict.Add(i, fltemp.GetBulge(i));
                                    }
                                }
                            }
                        }

                        // The rebuilt polyline is flat, using X and Y only. Elevations are copied
                        // back onto the feature line once it has been created from the polyline.
                        BD.Polyline pl = new BD.Polyline();
                        for (int i = 0; i < points.Count; i++)
                        {
                            DRAWING.Point3d point = points[i];
                            if ((fl.Closed || fl.StartPoint == fl.EndPoint) && i == points.Count - 1)
                            {
                                // Bulges are read by position with ElementAt. This matches the
                                // vertex index because the keys were added in order from 0 upward.
                                pl.AddVertexAt(i, new DRAWING.Point2d(point.X, point.Y), flbulgesdict.Values.ElementAt(0), 0, 0);
                            }
                            else
                            {
                                //Note:- There is no bulge for the last point as it is the End Point. So it was giving the error, so used if condition
                                if (i == points.Count - 1)
                                {
                                    pl.AddVertexAt(i, new DRAWING.Point2d(point.X, point.Y), 0, 0, 0);
                                }
                                else
                                {
                                    pl.AddVertexAt(i, new DRAWING.Point2d(point.X, point.Y), flbulgesdict.Values.ElementAt(i), 0, 0);
                                }
                            }
                        }
                        // The polyline must be in the database before FeatureLine.Create can take
                        // its id. It is erased afterwards because the feature line takes its
                        // place.
                        btr.AppendEntity(pl);
                        transaction.AddNewlyCreatedDBObject(pl, true);
                        BD.ObjectId idpl = FeatureLine.Create("", pl.ObjectId);
                        pl.Erase();

                     
                    
                        using (FeatureLine fltest = idpl.GetObject(BD.OpenMode.ForWrite) as FeatureLine)
                        {
                            DRAWING.Point3dCollection pnts = fltest.GetPoints(FeatureLinePointType.AllPoints);
                            DRAWING.Point3dCollection newFlPnts = fl.GetPoints(FeatureLinePointType.AllPoints);
                            // Copies each vertex elevation from the master by index. On a closed
                            // line the repeated last vertex is skipped, because it is the same
                            // vertex as index 0.
                            for (int i = 0; i < newFlPnts.Count; i++)
                            {
                                DRAWING.Point3d ppppp = newFlPnts[i];
                                if ((fl.Closed || fl.StartPoint == fl.EndPoint) && i == newFlPnts.Count - 1)
                                {
                                }
                                else
                                {
                                    fltest.SetPointElevation(i, ppppp.Z);
                                }
                            }


                            // Copies the master's elevation points as well, so the copy carries
                            // the same grade breaks between its vertices.
                            DRAWING.Point3dCollection pointss = fl.GetPoints(FeatureLinePointType.ElevationPoint);
                            for (int i = 0; i < pointss.Count; i++)
                            {
                                DRAWING.Point3d pointSS = pointss[i];
                                fltest.InsertElevationPoint(pointSS);
                            }

                            //CALCULATING THE POINT TO CREATE OFFSET FROM FEATURELINE
                            DRAWING.Point3d pointExtFL = GetOffsetSidePoint(fl, CFLW.SelectedSide, new DRAWING.Point3d());
                            // CFLW.Distance is the offset distance given to OFFSET, applied to the
                            // temporary copy on the side given by pointExtFL. The new line is then
                            // taken as the last remaining model space id. If no id remains, LINQ's
                            // Last throws.
                            double distanceTest = CFLW.Distance;

                            //METHOD TO CREATE OFFSET FEATURELINE
                            ed.Command("OFFSET", distanceTest, fltest.ObjectId, pointExtFL, 0, "");

                            //FINDING THE NEW FEATURLINE CREATED BY OFSET METHOD
                            BD.ObjectId idofsfl = btr.Cast<BD.ObjectId>().Where(odj => odj != GetExcludedObjectId()).ToList().Except(GetExistingObjectIds()).ToList().Last();

                            //PROJECT FEATURELINE ON SURFACE
                            using (FeatureLine flProj = idofsfl.GetObject(BD.OpenMode.ForRead) as FeatureLine)
                            {
                                DaylightFrequencySettingsWrapper oDaylightFrequencySetting = CFLW.DaylightFrequencySettings;
                                // Elevation points are added only if along-line or along-curve
                                // insertion is switched on. Each added point then receives its own
                                // surface elevation in the projection step below.
                                if (oDaylightFrequencySetting.InsertAlongLine || oDaylightFrequencySetting.InsertAlongCurve)
                                {
                                    DRAWING.Point3dCollection ptHatch = flProj.GetPoints(FeatureLinePointType.AllPoints);
                                    // On a closed line the final vertex lies on the start, where
                                    // the distance along the line is not the full length. It is
                                    // replaced by a point 0.01 before the end, so the last segment
                                    // can be measured.
                                    if (flProj.Closed || flProj.StartPoint == flProj.EndPoint)
                                    {
                                        ptHatch.RemoveAt(ptHatch.Count - 1);
                                        DRAWING.Point3d objfp = flProj.GetPointAtDist(flProj.Length2D - .01);
                                        ptHatch.Add(objfp);
                                    }

                                    // Line pass: it handles only straight segments and spaces
                                    // points at most LineDistanceValue apart.
                                    if (oDaylightFrequencySetting.InsertAlongLine && oDaylightFrequencySetting.LineDistanceValue > 0)
                                    {
                                        for (int i = 0; i < (ptHatch.Count - 1); i++)
                                        {
                                            DRAWING.Point3d point1 = ptHatch[i];
                                            DRAWING.Point3d point2 = ptHatch[i + 1];
                                            DRAWING.Point2d p1 = new DRAWING.Point2d(point1.X, point1.Y);
                                            DRAWING.Point2d p2 = new DRAWING.Point2d(point2.X, point2.Y);
                                            double lineDistance = p1.GetDistanceTo(p2);
                                            double crossingDistance = flProj.GetDistAtPoint(point2) - flProj.GetDistAtPoint(point1);
                                            // A segment counts as straight only when its chord
                                            // equals its length along the line within the point
                                            // tolerance. Arcs fail this test and are handled in
                                            // the curve pass below.
                                            if (Math.Abs(lineDistance - crossingDistance) <= DRAWING.Tolerance.Global.EqualPoint)
                                            {
                                                // The count is the whole number of spacings that
                                                // fit, and the step shares the segment evenly. For a
                                                // length of 25 and a spacing of 10, numOfCreate is 2
                                                // and the step is 8.333, so points go at 8.333 and
                                                // 16.667 past point1. A segment shorter than the
                                                // spacing gets none.
                                                int numOfCreate = (int)(lineDistance / oDaylightFrequencySetting.LineDistanceValue);
                                                double incremntVal = lineDistance / (numOfCreate + 1);
                                                double start = flProj.GetDistAtPoint(point1) + incremntVal;

                                                for (int j = 0; j < numOfCreate; j++)
                                                {
                                                    // A position at or past Length2D is skipped without
                                                    // moving on, so no point is placed beyond the end of
                                                    // the line.
                                                    if (start < flProj.Length2D)
                                                    {
                                                        try
                                                        {
                                                            // A failed insertion is ignored and the pass goes on
                                                            // to the next position.
                                                            DRAWING.Point3d point3d2 = flProj.GetPointAtDist(start);
                                                            flProj.InsertElevationPoint(point3d2);
                                                        }
                                                        catch { }
                                                        start = start + incremntVal;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Curve pass: the mirror of the line pass, for segments whose
                                    // chord differs from their length along the line.
                                    if (oDaylightFrequencySetting.InsertAlongCurve && oDaylightFrequencySetting.CurveDistanceValue > 0)
                                    {
                                        for (int i = 0; i < (ptHatch.Count - 1); i++)
                                        {
                                            DRAWING.Point3d point1 = ptHatch[i];
                                            DRAWING.Point3d point2 = ptHatch[i + 1];
                                            DRAWING.Point2d p11 = new DRAWING.Point2d(point1.X, point1.Y);
                                            DRAWING.Point2d p22 = new DRAWING.Point2d(point2.X, point2.Y);
                                            double lineDistance = p11.GetDistanceTo(p22);
                                            double crossingDistance = flProj.GetDistAtPoint(point2) - flProj.GetDistAtPoint(point1);
                                            if (Math.Abs(lineDistance - crossingDistance) > DRAWING.Tolerance.Global.EqualPoint)
                                            {
                                                double dstAtPP = flProj.GetDistAtPoint(point1);
                                                double dstAtSP = flProj.GetDistAtPoint(point2);
                                                double distanceVal = oDaylightFrequencySetting.CurveDistanceValue;
                                                // The count and step use the length along the arc,
                                                // not its chord. For an arc 31.4 long with a spacing
                                                // of 10, that gives 3 points, 7.85 apart.
                                                int numOfCreate = (int)(crossingDistance / distanceVal);
                                                double incremntVal = crossingDistance / (numOfCreate + 1);
                                                double start = dstAtPP + incremntVal;
                                                for (int j = 0; j < numOfCreate; j++)
                                                {
                                                    if (start < flProj.Length2D)
                                                    {
                                                        try
                                                        {
                                                            DRAWING.Point3d point3d2 = flProj.GetPointAtDist(start);
                                                            flProj.InsertElevationPoint(point3d2);
                                                        }
                                                        catch { }
                                                        start = start + incremntVal;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // SelectedSurface is a handle. The id is looked up without being
                                // created if it is missing.
                                BD.ObjectId surfaceObjectId = db.GetObjectId(false, CFLW.SelectedSurface, 0);
                                // This runs after the insertions, so the added elevation points
                                // follow the surface too, not just the vertices.
                                flProj.AssignElevationsFromSurface(surfaceObjectId, false);
                            }

                            // The temporary copy was only the source for OFFSET and is removed
                            // once the offset line has been set up.
                            fltest.Erase();
                        }
                        #endregion
                    }
                }
            }
        }
        
        /// <summary>
        /// Offsets the master feature line by the horizontal distance at which CFLW.Slope takes up
        /// the elevation difference CFLW.Elevation, and passes that elevation to OFFSET as well. It
        /// first builds and erases a temporary copy with copied elevations, in the same way as the
        /// distance method.
        /// </summary>
        private static void CreateChildFeatureLineByElevation(BD.Transaction transaction, BD.ObjectId featureLineId, ChildFeatureLineWrapper CFLW)
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            BD.Database db = doc.Database;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            #region Transactions
            using (BD.BlockTable bt = transaction.GetObject(db.BlockTableId, BD.OpenMode.ForRead) as BD.BlockTable)
            {
                using (BD.BlockTableRecord btr = transaction.GetObject(bt[BD.BlockTableRecord.ModelSpace], BD.OpenMode.ForWrite) as BD.BlockTableRecord)
                {
                    using (FeatureLine fl = featureLineId.GetObject(BD.OpenMode.ForRead) as FeatureLine)
                    {
                        DRAWING.Point3dCollection points = fl.GetPoints(FeatureLinePointType.AllPoints);
                        Dictionary<int, double> flbulgesdict = new Dictionary<int, double>();


                        using (BD.Transaction tra = doc.TransactionManager.StartTransaction())
                        {
                            FeatureLine fltemp = fl.Clone() as FeatureLine;
                            DRAWING.Point3dCollection flpoints = fltemp.GetPoints(FeatureLinePointType.AllPoints);
                            for (int i = 0; i < flpoints.Count; i++)
                            {
                                // On a closed line the last vertex takes the bulge of segment 0,
                                // as in the distance method.
                                if ((fl.Closed || fl.StartPoint == fl.EndPoint) && i == flpoints.Count - 1)
                                {
                                    flbulgesdict.Add(i, fltemp.GetBulge(0));
                                }
                                else
                                {
                                    //Note:- There is no bulge for the last point as it is the End Point. So it was giving the error, so used if condition
                                    if (i == flpoints.Count - 1)
                                    {
                                        flbulgesdict.Add(i, 0);
                                    }
                                    else
                                    {
                                        flbulgesdict.Add(i, fltemp.GetBulge(i));
                                    }
                                }
                            }
                        }

                        BD.Polyline pl = new BD.Polyline();
                        for (int i = 0; i < points.Count; i++)
                        {
                            DRAWING.Point3d point = points[i];
                            if ((fl.Closed || fl.StartPoint == fl.EndPoint) && i == points.Count - 1)
                            {
                                pl.AddVertexAt(i, new DRAWING.Point2d(point.X, point.Y), flbulgesdict.Values.ElementAt(0), 0, 0);
                            }
                            else
                            {
                                //Note:- There is no bulge for the last point as it is the End Point. So it was giving the error, so used if condition
                                if (i == points.Count - 1)
                                {
                                    pl.AddVertexAt(i, new DRAWING.Point2d(point.X, point.Y), 0, 0, 0);
                                }
                                else
                                {
                                    pl.AddVertexAt(i, new DRAWING.Point2d(point.X, point.Y), flbulgesdict.Values.ElementAt(i), 0, 0);
                                }
                            }
                        }
                        btr.AppendEntity(pl);
                        transaction.AddNewlyCreatedDBObject(pl, true);
                        // The polyline is erased once the feature line created from it exists.
                        BD.ObjectId idpl = FeatureLine.Create("", pl.ObjectId);
                        pl.Erase();

                        using (FeatureLine fltest = idpl.GetObject(BD.OpenMode.ForWrite) as FeatureLine)
                        {

                            DRAWING.Point3dCollection pnts = fltest.GetPoints(FeatureLinePointType.AllPoints);
                            DRAWING.Point3dCollection newFlPnts = fl.GetPoints(FeatureLinePointType.AllPoints);
                            for (int i = 0; i < newFlPnts.Count; i++)
                            {
                                DRAWING.Point3d ppppp = newFlPnts[i];
                                // The repeated last vertex of a closed line keeps no elevation of
                                // its own, since it is vertex 0.
                                if ((fl.Closed || fl.StartPoint == fl.EndPoint) && i == newFlPnts.Count - 1)
                                {
                                }
                                else
                                {
                                    fltest.SetPointElevation(i, ppppp.Z);
                                }
                            }

                            DRAWING.Point3dCollection pointss = fl.GetPoints(FeatureLinePointType.ElevationPoint);
                            for (int i = 0; i < pointss.Count; i++)
                            {
                                DRAWING.Point3d pointSS = pointss[i];
                                fltest.InsertElevationPoint(pointSS);
                            }

                            DRAWING.Point3d pointExtFL = GetOffsetSidePoint(fl, CFLW.SelectedSide, new DRAWING.Point3d());
                            double distanceTest = CFLW.Elevation;
                            // The slope is a percent. With Elevation 2 and Slope 5, slpPrc is 0.05
                            // and apDist is |2 / 0.05| = 40.
                            double slpPrc = CFLW.Slope / 100;
                            double apDist = Math.Abs(distanceTest / slpPrc);
                            // Here the master line itself is offset, not the temporary copy. The
                            // elevation goes in the argument that follows the side point.
                            ed.Command("OFFSET", apDist, fl.ObjectId, pointExtFL, distanceTest, "");

                            fltest.Erase();
                        }
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Builds a child line through one point per PI point of the master. Each point lies on the
        /// chosen side where a line leaving the PI at CFLW.Slope percent reaches CFLW.Elevation.
        /// The points become a feature line that takes the master's style and layer.
        /// </summary>
        private static void CreateChildFeatureLineBySlope(BD.Transaction transaction, BD.ObjectId featureLineId, ChildFeatureLineWrapper CFLW)
        {
            BD.Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            using (BD.BlockTable bt = transaction.GetObject(db.BlockTableId, BD.OpenMode.ForRead) as BD.BlockTable)
            {
                using (BD.BlockTableRecord btr = transaction.GetObject(bt[BD.BlockTableRecord.ModelSpace], BD.OpenMode.ForWrite) as BD.BlockTableRecord)
                {
                    // Gathers the found point for each PI, in PI order, to make the child
                    // polyline.
                    DRAWING.Point3dCollection ptColH = new DRAWING.Point3dCollection();
                    using (FeatureLine mafl = featureLineId.GetObject(BD.OpenMode.ForRead) as FeatureLine)
                    {
                        // Only PI points are used, so elevation points on the master add no points
                        // to the child.
                        DRAWING.Point3dCollection point3DCol = mafl.GetPoints(FeatureLinePointType.PIPoint);

                        // isOuter selects the right-hand normal of the line's direction, and false
                        // selects the left. "Both" takes only the right side here, as does "Right".
                        bool isOuter = false;

                        if (CFLW.SelectedSide == ChildSideSelectionEnum.Both || CFLW.SelectedSide == ChildSideSelectionEnum.Right)
                        {
                            isOuter = true;
                        }
                        else if(CFLW.SelectedSide == ChildSideSelectionEnum.Left)
                        {
                            isOuter = false;

                        }
                        else
                        {
                            // Inwards and Outwards depend on how the line winds. Inwards means the
                            // right-hand side on a clockwise line, and Outwards means the
                            // right-hand side on a counterclockwise one.
                            bool result = IsClockwise(mafl);
                            if (CFLW.SelectedSide == ChildSideSelectionEnum.Inwards && result == true)
                            {
                                isOuter = true;
                            }
                            else if (CFLW.SelectedSide == ChildSideSelectionEnum.Outwards && result == false)
                            {
                                isOuter = true;
                            }
                        }
                        
                        foreach(DRAWING.Point3d pnt in point3DCol)
                        {
                            DRAWING.Point3dCollection ptCol = new DRAWING.Point3dCollection();


                            DRAWING.Vector3d vector3d;
                            // The tangent at the very end is taken 0.001 before the end. The
                            // compare uses Point3d equality, so on a closed line the first PI,
                            // which equals the last, takes this branch too.
                            if (pnt == point3DCol[point3DCol.Count - 1])
                            {
                                DRAWING.Point3d flPn = mafl.GetPointAtDist(mafl.Length2D - .001);
                                vector3d = mafl.GetFirstDerivative(flPn);
                                vector3d = vector3d.GetNormal() * 1;
                                vector3d = vector3d.CrossProduct(DRAWING.Vector3d.ZAxis);
                            }
                            else
                            {
                                vector3d = mafl.GetFirstDerivative(pnt);
                                vector3d = vector3d.GetNormal() * 1;
                                // The unit tangent crossed with Z gives the right-hand normal,
                                // with Z equal to 0. A tangent of (1,0,0) gives (0,-1,0).
                                vector3d = vector3d.CrossProduct(DRAWING.Vector3d.ZAxis);
                            }
                            if(!isOuter)
                            {
                                // A half turn about Z swaps to the left-hand normal.
                                vector3d = vector3d.TransformBy(DRAWING.Matrix3d.Rotation(Math.PI, DRAWING.Vector3d.ZAxis, DRAWING.Point3d.Origin));

                            }

                            DRAWING.Point3d pointTest = pnt.Add(vector3d);

                            // pnt2 is one step sideways, moved down by slpPrc when the PI is above
                            // the target or up when it is below, so pnt to pnt2 runs at the grade.
                            double slpPrc = Math.Abs(CFLW.Slope) / 100;
                            DRAWING.Point3d pnt2;
                            if(pnt.Z > CFLW.Elevation)
                            {
                                pnt2 = new DRAWING.Point3d(pointTest.X,pointTest.Y,pointTest.Z - slpPrc);
                            }
                            else
                            {
                                pnt2 = new DRAWING.Point3d(pointTest.X, pointTest.Y, pointTest.Z + slpPrc);
                            }
                            DRAWING.Vector3d vect = pnt.GetVectorTo(pnt2);
                            double extElv = Math.Round(CFLW.Elevation, 4);
                            // The grade vector is scaled so the end passes the target. With Z 10,
                            // target 8 and Slope 2, proDevVal is 2 / 0.02 = 100. pnt2 then lands
                            // about 101 units out at Z 7.98, past the target at 100 units.
                            double proDevVal = Math.Abs(Math.Abs(pnt.Z - extElv) / (CFLW.Slope / 100));
                            vect = vect * proDevVal;
                            pnt2 = pnt2 + vect;
                            ptCol.Add(pnt);
                            ptCol.Add(pnt2);

                            // Bisection: lineFr and lineTo are the halves either side of ptMidd,
                            // and the target elevation lies in one of them.
                            BD.Polyline3d poly = new BD.Polyline3d(BD.Poly3dType.SimplePoly, ptCol, false);
                            DRAWING.Point3d ptMidd = poly.GetPointAtDist(poly.Length / 2);
                            double heightMid = ptMidd.Z;
                            BD.Line lineFr = new BD.Line(poly.StartPoint, ptMidd);
                            BD.Line lineTo = new BD.Line(ptMidd, poly.EndPoint);
                            double heightMidd;
                            if (pnt.Z > extElv)
                            {
                                // The PI is above the target, so Z falls along the line. A
                                // midpoint below the target means the target is in lineFr, and
                                // that half is split next. Otherwise lineTo is split. Each pass
                                // halves the bracket.
                                while (heightMid != extElv)
                                {
                                    if (heightMid < extElv)
                                    {
                                        ptMidd = lineFr.GetPointAtDist(lineFr.Length / 2);
                                        lineFr = new BD.Line(lineFr.StartPoint, ptMidd);
                                        lineTo = new BD.Line(ptMidd, lineTo.StartPoint);
                                    }
                                    else
                                    {
                                        ptMidd = lineTo.GetPointAtDist(lineTo.Length / 2);
                                        lineTo = new BD.Line(ptMidd, lineTo.EndPoint);
                                        lineFr = new BD.Line(lineFr.EndPoint, ptMidd);
                                    }
                                    heightMid = ptMidd.Z;
                                    // The loop exits only when the midpoint height, rounded to
                                    // four places, equals the target rounded the same way.
                                    heightMid = Math.Round(heightMid, 4);
                                }
                            }
                            else
                            {
                                // The PI is below the target, so Z rises along the line. The tests
                                // are the reverse of the case above.
                                while (heightMid != extElv)
                                {
                                    if (heightMid > extElv)
                                    {
                                        ptMidd = lineFr.GetPointAtDist(lineFr.Length / 2);
                                        lineFr = new BD.Line(lineFr.StartPoint, ptMidd);
                                        lineTo = new BD.Line(ptMidd, lineTo.StartPoint);
                                    }
                                    else
                                    {
                                        ptMidd = lineTo.GetPointAtDist(lineTo.Length / 2);
                                        lineTo = new BD.Line(ptMidd, lineTo.EndPoint);
                                        lineFr = new BD.Line(lineFr.EndPoint, ptMidd);
                                    }
                                    heightMid = ptMidd.Z;
                                    heightMid = Math.Round(heightMid, 4);
                                }
                            }
                            
                            ptCol.Clear();
                            // The point whose rounded height matches the target becomes the child
                            // vertex for this PI.
                            ptColH.Add(ptMidd);
                        }

                        // The child is an open 3D polyline through the found points. It is turned
                        // into a feature line and then erased.
                        BD.Polyline3d polyH = new BD.Polyline3d(BD.Poly3dType.SimplePoly, ptColH, false);
                        btr.AppendEntity(polyH);
                        transaction.AddNewlyCreatedDBObject(polyH, true);
                        BD.ObjectId flID = FeatureLine.Create("", polyH.ObjectId);
                        polyH.Erase();

                        // The new feature line is found by the same lookup used after OFFSET: the
                        // last model space id outside the excluded and existing sets.
                        BD.ObjectId idpll = btr.Cast<BD.ObjectId>().Where(odj => odj != GetExcludedObjectId()).ToList().Except(GetExistingObjectIds()).ToList().Last();
                        using (FeatureLine flReq = idpll.GetObject(BD.OpenMode.ForWrite) as FeatureLine)
                        {
                            // The child takes the master's style and layer.
                            flReq.StyleId = mafl.StyleId;
                            flReq.Layer = mafl.Layer;
                        }
                    }
                }
            }
        }
    }
}
