/*
 * Adds breaklines to a Civil 3D TIN surface and builds an outer boundary polyline for a surface
 * from its own triangle vertices. PsAddMultiBreaklineToSurface chooses standard, proximity or
 * non-destructive breaklines from the settings and the grading type. It then labels the newest
 * breakline operation and rebuilds the surface. PbDelOldBndry scans model space for entities that
 * BoundaryExists ties to the surface and, in CreateAndUpdate mode, erases the first one found.
 * PsAddBndryToSurface traces an outline around the plan positions of the vertices, widening its
 * candidate window until every remaining point falls inside, then adds the polyline as a data-clip
 * boundary; PointInPoly is the even-odd test it uses to accept the outline. Each of the three
 * routines opens its own transaction on the active document and commits it at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Util;
using TELBEZO.Util.Common;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.Settings;

using Autodesk.AutoCAD.Geometry;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
namespace TELBEZO.SELTEVIA.AutoGrader
{
    partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// PsAddMultiBreaklineToSurface: This subroutine/module will add multiple breaklines on the
        /// surface specified by using the specified set of the breaklines {from a file} and adding 
        /// standard breaklines.
        /// </summary>       
        static void PsAddMultiBreaklineToSurface(GradingFamilyWrapper gradingFamily, ObjectIdCollection retIds, Handle hnGrDrgSurface, SurfaceManagementSettingsWrapper surfaceManagementSettings)
        {
            // db is used to resolve hnGrDrgSurface to an ObjectId. The transaction below is
            // started on the same active document database.
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            BreaklineSettingsWrapper breaklineSettings = gradingFamily.BreaklineSettings;

            // All the breakline edits and the surface rebuild run inside this one transaction. If
            // an exception escapes before Commit, disposing the transaction discards the changes.
            using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var ed = Application.DocumentManager.MdiActiveDocument.Editor;

                BlockTable bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord btr = trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                // The handle is resolved with createIfNotFound set to false. The object is opened
                // for write as a TinSurface, and every breakline call below goes through this one
                // surface.
                ObjectId tsObjId2 = db.GetObjectId(false, hnGrDrgSurface, 0); // add it to source surface
                using (var tSurface2 = tsObjId2.GetObject(OpenMode.ForWrite) as TinSurface)
                {
                    // Each of the three tuning values stays 0 unless its matching check flag is
                    // set. An unchecked option is passed as zero, not as its stored value; for
                    // example, WeedingDistanceCheck false with WeedingDistanceValue 5 passes 0.
                    double suppDistance = 0;
                    double weedingDistance = 0;
                    double weedingAngle = 0;

                    if (breaklineSettings.SuppDistanceCheck)
                    {
                        suppDistance = breaklineSettings.SuppDistanceValue;
                    }

                    if (breaklineSettings.WeedingDistanceCheck)
                    {
                        weedingDistance = breaklineSettings.WeedingDistanceValue;
                    }

                    if (breaklineSettings.WeedingAngleCheck)
                    {
                        weedingAngle = breaklineSettings.WeedingAngleValue;
                    }

                    // Template insertion sends the feature lines as one flattened point
                    // collection. Every other grading type passes the feature line ObjectIds
                    // directly.
                    if(gradingFamily.GradingType == GradingTypeEnum.TemplateInsertion)
                    {
                        Point3dCollection feaLine3DPnts = new Point3dCollection();

                        // The elevation points of every feature line in retIds are appended in
                        // order to a single collection, so one breakline is built from the
                        // concatenated points. Each id is opened as a FeatureLine.
                        foreach (ObjectId feaLineObjId in retIds) // build feature line into 3 points collection again
                        {
                            using (var feaLine = feaLineObjId.GetObject(OpenMode.ForRead) as FeatureLine)
                            {
                                foreach (Point3d feaLinePnt in feaLine.GetPoints(FeatureLinePointType.ElevationPoint))
                                {
                                    feaLine3DPnts.Add(feaLinePnt);
                                }
                            }
                        }

                        // Only Standard uses the supplementary and weeding values. Proximity and
                        // NonDesctructive pass just the mid-ordinate distance, and a type matching
                        // none of the three adds nothing.
                        if(breaklineSettings.SelectedBreaklineType == Enums.BreaklineTypeSelectionEnum.Standard)
                        {
                            tSurface2.BreaklinesDefinition.AddStandardBreaklines(
                            feaLine3DPnts,
                            breaklineSettings.SuppMidOrdDistanceValue, // mid ord. Distance
                            suppDistance, // Supplementatry Points Distance
                            weedingDistance,   // Weeding Distance
                            weedingAngle); // Weeding Angle
                        }
                        else
                        {
                            if(breaklineSettings.SelectedBreaklineType == Enums.BreaklineTypeSelectionEnum.Proximity)
                            {
                                tSurface2.BreaklinesDefinition.AddProximityBreaklines(
                                  feaLine3DPnts,
                                  breaklineSettings.SuppMidOrdDistanceValue
                                  );
                            }
                            else if(breaklineSettings.SelectedBreaklineType == Enums.BreaklineTypeSelectionEnum.NonDesctructive)
                            {
                                tSurface2.BreaklinesDefinition.AddNonDestructiveBreaklines(
                                    feaLine3DPnts,
                                    breaklineSettings.SuppMidOrdDistanceValue
                                    );
                            }
                        }
                    }
                    else
                    {
                        // This is the same three-way selection as the template branch, but it
                        // works on the feature line ids themselves.
                        if(breaklineSettings.SelectedBreaklineType == Enums.BreaklineTypeSelectionEnum.Standard)
                        {
                            tSurface2.BreaklinesDefinition.AddStandardBreaklines(
                            retIds,
                            breaklineSettings.SuppMidOrdDistanceValue, // mid ord. Distance
                            suppDistance, // Supplementatry Points Distance
                            weedingDistance,   // Weeding Distance
                            weedingAngle); // Weeding Angle
                        }
                        else
                        {
                            if(breaklineSettings.SelectedBreaklineType == Enums.BreaklineTypeSelectionEnum.Proximity)
                            {
                                tSurface2.BreaklinesDefinition.AddProximityBreaklines(
                                      retIds,
                                      breaklineSettings.SuppMidOrdDistanceValue
                                      );
                            }
                            else if(breaklineSettings.SelectedBreaklineType == Enums.BreaklineTypeSelectionEnum.NonDesctructive)
                            {
                                tSurface2.BreaklinesDefinition.AddNonDestructiveBreaklines(
                                    retIds,
                                    breaklineSettings.SuppMidOrdDistanceValue
                                    );
                            }
                        }
                    }

                    // The last entry in BreaklinesDefinition is taken as the operation just added.
                    // It gets either the custom description text or the grading family name.
                    if(breaklineSettings.SelectedFamilyDescription == Enums.FamilyDescriptionEnum.CustomDescription)
                    {
                        tSurface2.BreaklinesDefinition[tSurface2.BreaklinesDefinition.Count - 1].Description = breaklineSettings.DescriptionText;
                    }
                    else
                    {
                        tSurface2.BreaklinesDefinition[tSurface2.BreaklinesDefinition.Count - 1].Description = gradingFamily.FamilyName;
                    }

                    //Remove if the added breakline has the same breakline description
                    SurfaceDefinitionBreaklines breaklinesDefinition = tSurface2.BreaklinesDefinition;
                    // This newest operation is the reference. Earlier entries with the same
                    // description are removed, so repeated runs for the same family replace
                    // breakline operations rather than pile them up.
                    SurfaceOperationAddBreakline opBreaklineToRemove = tSurface2.BreaklinesDefinition[tSurface2.BreaklinesDefinition.Count - 1];

                    // The bound Count - 1 keeps the just-added entry itself out of the comparison.
                    for (int i = 0; i < breaklinesDefinition.Count - 1; i++)
                    {
                        if (breaklinesDefinition[i].Description == opBreaklineToRemove.Description)
                        {
                            tSurface2.BreaklinesDefinition.RemoveAt(i);
                        }
                    }
                    // Rebuild applies the changed breakline operations to the surface before the
                    // transaction is committed.
                    tSurface2.Rebuild();
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// PbDelOldBndry: delete old boundary for the selected surface
        /// </summary>
        static bool PbDelOldBndry(SurfaceManagementSettingsWrapper surfaceManagementSettings)
        {
            // exists records whether any model-space entity was matched to the surface. It is
            // returned whether or not anything was erased.
            bool exists = false;

            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var ed = Application.DocumentManager.MdiActiveDocument.Editor;

                BlockTable bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                // Model space is the set of entities searched for a boundary linked to the
                // surface.
                BlockTableRecord btr = trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                // Get triangle surface object
                ObjectId tsObjId = db.GetObjectId(false, surfaceManagementSettings.SurfaceHandle, 0);
                using (var tSurface = tsObjId.GetObject(OpenMode.ForWrite) as TinSurface)
                {
                    // go through each entity to find boundary
                    foreach (ObjectId id in btr.Cast<ObjectId>().Where(id => !id.IsErased).ToList())
                    {
                        // BoundaryExists decides the match from the surface handle and the entity
                        // id.
                        if (BoundaryExists(tSurface.Handle, id))
                        {
                            using (Entity lEntity = (Entity)trans.GetObject(id, OpenMode.ForWrite))
                            {
                                if (lEntity != null)
                                {
                                    exists = true;

                                    // Only CreateAndUpdate mode erases the matched entity, and the
                                    // loop stops after that first erase. In other modes every
                                    // match is visited and only exists is set.
                                    if (surfaceManagementSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateAndUpdate)
                                    {
                                        // delete old handle
                                        lEntity.Erase();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // The commit also runs when nothing matched, which leaves the drawing unchanged in
                // that case.
                trans.Commit();
            }

            return exists;
        }

        /// <summary>
        /// PsAddBndryToSurface: add new calculated boundary to surface
        /// </summary>
        static void PsAddBndryToSurface(SurfaceManagementSettingsWrapper surfaceManagementSettings)
        {
            // lObjId holds the polyline accepted as the boundary. It stays default until a
            // candidate passes the inside test, and it is reset to default when adding it to the
            // surface fails.
            ObjectId lObjId = default(ObjectId);
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var ed = Application.DocumentManager.MdiActiveDocument.Editor;

                BlockTable bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord btr = trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                ObjectId tsObjId2 = db.GetObjectId(false, surfaceManagementSettings.SurfaceHandle, 0);
                using (var tSurface2 = tsObjId2.GetObject(OpenMode.ForWrite) as TinSurface)
                {
                    // check to see if the surface has a outline boundary (or new triangle computed does not have outline boundary)
                    // if not create one.
                    var tSurface2Triangles = tSurface2.Triangles;
                    // uniquePnts collects each distinct vertex location across all triangles of
                    // the surface, so shared corners appear once.
                    List<Point3d> uniquePnts = new List<Point3d>();
                    foreach (TinSurfaceTriangle tSurface2Triangle in tSurface2Triangles) // get all unique points 
                    {
                        if (!uniquePnts.Contains(tSurface2Triangle.Vertex1.Location))
                        {
                            uniquePnts.Add(tSurface2Triangle.Vertex1.Location);
                        }
                        if (!uniquePnts.Contains(tSurface2Triangle.Vertex2.Location))
                        {
                            uniquePnts.Add(tSurface2Triangle.Vertex2.Location);
                        }
                        if (!uniquePnts.Contains(tSurface2Triangle.Vertex3.Location))
                        {
                            uniquePnts.Add(tSurface2Triangle.Vertex3.Location);
                        }
                    }

                    // Elevations are dropped here, so the outline is traced in plan using only X
                    // and Y.
                    List<Point2d> uniquePnt2d = uniquePnts.ConvertAll(p => new Point2d(p.X, p.Y));

                    // i carries the window size of a failed attempt into the next outer pass. The
                    // value -1 marks the first pass, where the window starts at 6.
                    int i = -1;
                    bool done = false;
                    // The outer loop repeats the whole trace when the surface rejects the
                    // polyline. It ends once a boundary is added or the window grows past 500.
                    while (!done)
                    {
                        // The start point is the vertex with the lowest Y, with ties broken by the
                        // lowest X. It is the same on every pass, because uniquePnt2d never
                        // changes.
                        Point2d firstPluggedPoint2d = uniquePnt2d.OrderBy(q => q.Y).ThenBy(u => u.X).FirstOrDefault();
                        int maxExpandPoints;

                        if (i != -1)
                        {
                            // For example, if the previous attempt ended with a window of 12, the
                            // retry starts at 15.
                            maxExpandPoints = i + 3; // default is 6, added 3 each loop to create a bigger boundary
                        }
                        else 
                        {
                            maxExpandPoints = 6;
                        }

                        bool done2 = false;
                        // Each pass of this loop traces one outline with the current window. If
                        // any remaining point falls outside the outline, the window widens by 3.
                        while (!done2)
                        {
                            // A fresh MyLocalClass is made for each attempt. Its minYPoint is the
                            // walk's current vertex and moves forward as each boundary point is
                            // chosen.
                            var MyLocalClass = new MyLocalClass();
                            //**********this is minBuildBndry task ***********
                            int loopCounter = 0;
                            MyLocalClass.minYPoint = firstPluggedPoint2d;
                            // get a 2D Vector from that minimum Y point to due North
                            Vector3d startingVector = Vector3d.YAxis;

                            //Store the outline crossing boundary line
                            List<LineSegment2d> crossingBoundaries = new List<LineSegment2d>();

                            // tmpMinYPnts is the pool of points not yet on the outline. The start
                            // point is taken out so the walk cannot pick it again straight away.
                            List<Point2d> tmpMinYPnts = new List<Point2d>(uniquePnt2d);
                            Point2dCollection latestBndry2d = new Point2dCollection();

                            tmpMinYPnts.Remove(firstPluggedPoint2d); // we have already got the first minimum Y point
                            latestBndry2d.Add(MyLocalClass.minYPoint); // add first point

                            bool done3 = false;
                            // Each pass adds one vertex to latestBndry2d. The walk stops when it
                            // returns to the start point or finds no candidate.
                            while (!done3)
                            {
                                // Only the first maxExpandPoints points, ordered by
                                // MyLocalClass.HelpDist, are considered as the next vertex. A
                                // small window keeps the outline local; a larger one lets it reach
                                // farther points.
                                List<Point2d> myPts = tmpMinYPnts.OrderBy(MyLocalClass.HelpDist).Take(maxExpandPoints).ToList();

                                double angle = 0.0;
                                Point2d nearestPt = Point2d.Origin;
                                // On the first step, the candidate with the smallest angle
                                // counterclockwise from +X wins. For example, from (0,0), (5,1) at
                                // about 11° beats (1,3) at about 72°; because the start has the
                                // lowest Y, all angles fall between 0° and 180°.
                                if (loopCounter == 0) // get the closest minimum Y point
                                {
                                    LineSegment2d crossingBoundary;
                                    foreach (Point2d mpts in myPts)
                                    {
                                        // Determine the direction to plug a pt for the lowest Y pts.
                                        // TFS add, if the angle is below the minYVector, let it loop on the next point
                                        double dX = MyLocalClass.minYPoint.GetVectorTo(mpts).Angle * 180.0 / Math.PI; //testing
                                        // The first candidate in the window seeds angle and
                                        // nearestPt. Each later candidate replaces them only with
                                        // a strictly smaller angle.
                                        if (mpts == myPts[0])
                                        {
                                            angle = dX;
                                            nearestPt = mpts;
                                        }
                                        else if (dX < angle)
                                        {
                                            angle = dX;
                                            nearestPt = mpts;
                                        }
                                    }

                                    // The first edge is recorded so that later edges can be tested
                                    // against it.
                                    crossingBoundary = new LineSegment2d(MyLocalClass.minYPoint, nearestPt);
                                    crossingBoundaries.Add(crossingBoundary);

                                }
                                else // get the next angle (counter clockwise based
                                {
                                    // On later steps each candidate stores three values: the
                                    // point, its angle counterclockwise about Z from
                                    // startingVector, and its distance from the current vertex.
                                    // startingVector points back to the previous vertex.
                                    List<Tuple<Point2d, double, double>> tuples = new List<Tuple<Point2d, double, double>>();
                                    foreach (var mPt in myPts)
                                    {
                                        //Get angle off of X axis.
                                        Vector2d vectorToSurfaceTriXY = MyLocalClass.minYPoint.GetVectorTo(mPt);
                                        Vector3d vectorToSurfaceTri = new Vector3d(
                                            vectorToSurfaceTriXY.X,
                                            vectorToSurfaceTriXY.Y,
                                            0);

                                        // Projecting along Z onto the plane with normal Z leaves
                                        // this flat vector unchanged. GetAngleTo with reference Z
                                        // then yields an angle from 0 to 360 degrees after
                                        // conversion.
                                        var vectorAngle = startingVector.GetAngleTo(vectorToSurfaceTri.ProjectTo(Vector3d.ZAxis, Vector3d.ZAxis), Vector3d.ZAxis) * 180.0 / Math.PI;
                                        var distance = MyLocalClass.minYPoint.GetDistanceTo(mPt);
                                        tuples.Add(new Tuple<Point2d, double, double>(mPt, vectorAngle, distance));
                                    }

                                    // Candidates are sorted by smallest turn from the incoming
                                    // edge, and the farthest comes first at equal angles. Example:
                                    // with the previous vertex due north (startingVector +Y), a
                                    // candidate due west at 90° is tried before one due east at
                                    // 270°.
                                    tuples = tuples.OrderBy(z => z.Item2).ThenByDescending(zz => zz.Item3).ToList();

                                    for (var c = 0; c < tuples.Count; c++) // loop through each remaining items to get the closest one 
                                    {
                                        Point2d tupMPt = tuples[c].Item1;

                                        // Meeting the start point ends the walk unless it lies at
                                        // angle 0, back along the incoming edge. nearestPt then
                                        // stays at Origin, so the branch below appends the start
                                        // point to close the outline.
                                        if (tuples[c].Item1 == firstPluggedPoint2d)
                                        {
                                            //If this is the exact same point we already used, continue
                                            if (Math.Abs(tuples[c].Item2) <= 0)
                                            {
                                                continue;
                                            }

                                            done3 = true;
                                            break;
                                        }

                                        // Candidates at angle 0 lie back along the edge just
                                        // walked and are skipped.
                                        if (tuples[c].Item2 != 0) //Get the angle off of the start, ignore the ones that are 0 -> that is the previous start
                                        {
                                            LineSegment2d myLine = new LineSegment2d(MyLocalClass.minYPoint, tupMPt);
                                            bool pass = true;

                                            //Check that this line segment does not cross another boundary line
                                            for (int lineComp = 0; lineComp < crossingBoundaries.Count; lineComp++)
                                            {
                                                LineSegment2d compLine = crossingBoundaries[lineComp];
                                                Point2d[] inter = myLine.IntersectWith(compLine);

                                                if (inter != null)
                                                {
                                                    var overlap = myLine.Overlap(compLine);
                                                    // An intersection at the current vertex is just the
                                                    // endpoint shared with the previous edge, so it does
                                                    // not reject the candidate.
                                                    if (inter.Length == 0 || inter[0] == MyLocalClass.minYPoint)
                                                    {
                                                        //Do nothing, the intersection is a tangent
                                                    }
                                                    // intersects the current line segment
                                                    else
                                                    {
                                                        pass = false;
                                                        break;
                                                    }

                                                }
                                            }

                                            // If no candidate passes, nearestPt stays at Origin
                                            // and the walk is closed off below.
                                            if (pass == true)
                                            {
                                                nearestPt = tupMPt;
                                                crossingBoundaries.Add(myLine);
                                                break;
                                            }
                                        }
                                    }
                                }

                                if (nearestPt != Point2d.Origin)
                                {
                                    // startingVector is reset to point from the new vertex back to
                                    // the one just left. This makes the next angle sort measure
                                    // the turn away from this edge.
                                    Vector2d newDir = nearestPt.GetVectorTo(MyLocalClass.minYPoint);
                                    startingVector = new Vector3d(
                                        newDir.X,
                                        newDir.Y,
                                        0);

                                    // add nearest Pt on this try to the pl2
                                    latestBndry2d.Add(nearestPt);

                                    // remove this point from this we have already plugged this in.
                                    tmpMinYPnts.Remove(nearestPt);

                                    // update new point to old point
                                    MyLocalClass.minYPoint = nearestPt;

                                    //Close the bndry off by testing for if the first min y point was plugged or not.
                                    if (MyLocalClass.minYPoint == firstPluggedPoint2d)
                                    {
                                        // Landing on the start point closes the outline and ends
                                        // the walk.
                                        done3 = true;
                                    }
                                }
                                else //Found nothing so plug the original in & exit out
                                {
                                    // continue with the first minYPoint if not fix head and tail is not done.
                                    latestBndry2d.Add(firstPluggedPoint2d);
                                    // With no usable candidate, the outline is closed by appending
                                    // the start point.
                                    done3 = true;
                                }

                                // add back original min Y point for the next loop if continue plugging back
                                if (loopCounter > 1 && !tmpMinYPnts.Contains(firstPluggedPoint2d))
                                {
                                    // The start point goes back into the pool only after the
                                    // second step, so it can be picked to close the outline
                                    // without the walk turning straight back to it.
                                    tmpMinYPnts.Add(firstPluggedPoint2d);
                                }

                                loopCounter++;
                            }

                            // The traced 2D vertices are placed at Z = 0.
                            Point3dCollection myPoints = new Point3dCollection();

                            foreach (Point2d ptPt in latestBndry2d) // re-build point 3d from buildTask
                            {
                                myPoints.Add(new Point3d(ptPt.X, ptPt.Y, 0));
                            }

                            // myPoly3d is a closed 3D polyline used only for the on-curve test
                            // below; it is never appended to the drawing.
                            Polyline3d myPoly3d = new Polyline3d(Poly3dType.SimplePoly, myPoints, true);
                            // BUAT2D
                            var testPoly = new Polyline();
                            // Each traced point becomes one vertex with zero bulge and zero
                            // widths, so every segment of testPoly is straight. The last vertex
                            // repeats the start point when the walk closed normally.
                            for (int a = 0; a < myPoints.Count; a++)
                            {
                                var pt3 = myPoints[a];
                                if (myPoly3d.Closed && a == myPoints.Count - 1)
                                {
                                    testPoly.AddVertexAt(a, new Point2d(pt3.X, pt3.Y), 0.0, 0, 0);
                                }
                                else
                                {
                                    if (a == myPoints.Count - 1)
                                    {
                                        testPoly.AddVertexAt(a, new Point2d(pt3.X, pt3.Y), 0.0, 0, 0);
                                    }
                                    else
                                    {
                                        testPoly.AddVertexAt(a, new Point2d(pt3.X, pt3.Y), 0.0, 0, 0);
                                    }
                                }
                            }

                            // The outline is accepted only if each point still in the pool, other
                            // than the start point, is inside the traced polygon by PointInPoly or
                            // lies on myPoly3d.
                            bool IsPntInsideCrvorNot = true;
                            foreach (Point2d d2Pts in tmpMinYPnts) // Check to make sure all points are inside boundary
                            {
                                //BUAT2D
                                if (d2Pts != firstPluggedPoint2d && !PointInPoly(d2Pts, latestBndry2d))
                                {
                                    bool notOnCurve = false;

                                    try
                                    {
                                        // GetDistAtPoint throws for a point that is not on the
                                        // curve. That exception is what marks the point as neither
                                        // inside nor on the outline.
                                        double tempDist = myPoly3d.GetDistAtPoint(new Point3d(d2Pts.X, d2Pts.Y, 0));
                                    }
                                    catch
                                    {
                                        notOnCurve = true;
                                    }

                                    if (notOnCurve)
                                    {
                                        IsPntInsideCrvorNot = false;
                                        break;
                                    }
                                }
                            }

                            // if polygon is valid and points are inside the boundary
                            if (IsPntInsideCrvorNot && testPoly != null)
                            {
                                // Once accepted, the polyline is appended to model space and
                                // registered with the transaction, and lObjId now refers to it.
                                done2 = true;
                                // BUAT2D
                                lObjId = btr.AppendEntity(testPoly);
                                trans.AddNewlyCreatedDBObject(testPoly, true);
                            }
                            else
                            {
                                // When rejected, the window grows by 3 and the trace repeats from
                                // the same start point, for example 6, then 9, then 12.
                                maxExpandPoints = maxExpandPoints + 3;
                            }

                            // Once the window exceeds 500, the polyline is disposed, a localized
                            // error message is shown, and both retry loops end.
                            if (maxExpandPoints > 500)
                            {
                                testPoly.Dispose();
                                done2 = true;
                                MessageBox.Show(Localization.GetString("ErrorOccurWindowTitle") + "\n" + Localization.GetString("ErrorOccurWindowDescription"));
                                done = true;

                                break;
                            }
                        }

                        // create an outline boundary for the surface by using polyline
                        if (lObjId != default(ObjectId))
                        {
                            // Two localized option strings select either the current layer or the
                            // Civil surface layer setting. Any other value is used directly as the
                            // layer name.
                            Polyline lPolylineEntity = lObjId.GetObject(OpenMode.ForWrite) as Polyline;
                            if (surfaceManagementSettings.LayerName == Localization.GetString("LayerCurrentString"))
                            {
                                LayerTableRecord ltr = trans.GetObject(db.Clayer, OpenMode.ForRead) as LayerTableRecord;
                                lPolylineEntity.Layer = ltr.Name;
                            }
                            else if (surfaceManagementSettings.LayerName == Localization.GetString("LayerSettingsString"))
                            {
                                // The surface layer name from the drawing settings is combined
                                // with its modifier, whose placeholder text is replaced by the
                                // surface name. The localized format string puts the modifier
                                // before the name for Prefix or after it for Suffix.
                                string layerFullString = GetCivilDocument().Settings.DrawingSettings.ObjectLayerSettings.
                                    GetObjectLayerSetting(SettingsObjectLayerType.Surface).LayerName;
                                string layerModifier = GetCivilDocument().Settings.DrawingSettings.ObjectLayerSettings
                                    .GetObjectLayerSetting(SettingsObjectLayerType.Surface)
                                    .ModifierValue.Replace(Localization.GetString("ModifierValueDesciption"), tSurface2.Name);
                                string layerConcatInitialDesignation = Localization.GetString("LayerConcatDesignation");
                                if (GetCivilDocument().Settings.DrawingSettings.ObjectLayerSettings.
                                    GetObjectLayerSetting(SettingsObjectLayerType.Surface).Modifier == ObjectLayerModifierType.Prefix)
                                {
                                    layerFullString = string.Format(layerConcatInitialDesignation, layerModifier, layerFullString);
                                }
                                else if (GetCivilDocument().Settings.DrawingSettings.ObjectLayerSettings.
                                    GetObjectLayerSetting(SettingsObjectLayerType.Surface).Modifier == ObjectLayerModifierType.Suffix)
                                {
                                    layerFullString = string.Format(layerConcatInitialDesignation, layerFullString, layerModifier);
                                }

                                // The composed name is applied only if IsLayerNameValid accepts
                                // it; otherwise the polyline keeps the layer it was created on.
                                if(IsLayerNameValid(layerFullString))
                                {
                                    lPolylineEntity.Layer = layerFullString;
                                }
                            }
                            else
                            {
                                lPolylineEntity.Layer = surfaceManagementSettings.LayerName;
                            }

                            try
                            {
                                // DeleteOldHandleNewOne receives the surface handle and the new
                                // polyline handle before the boundary is added.
                                DeleteOldHandleNewOne(tSurface2.Handle, lPolylineEntity.Handle);
                                SurfaceDefinitionBoundaries bndryDefinition = tSurface2.BoundariesDefinition;
                                ObjectIdCollection boundaryCollection = new ObjectIdCollection();
                                boundaryCollection.Add(lObjId);
                                // The polyline is added as a DataClip boundary with a mid-ordinate
                                // distance of 1.0. The newest boundary entry is then named with a
                                // localized string.
                                bndryDefinition.AddBoundaries(boundaryCollection, 1.0, SurfaceBoundaryType.DataClip, false);
                                tSurface2.BoundariesDefinition[tSurface2.BoundariesDefinition.Count - 1].Name = Localization.GetString("NameText");
                                // A successful add ends the outer retry loop.
                                done = true;
                            }
                            catch
                            {
                                // if all 3 points are on the same line, re-plug operation with first minimum Y point but remove the polyline that does not work
                                lPolylineEntity.Erase();
                                // If adding the boundary threw, the polyline has been erased and
                                // lObjId is cleared. i keeps the current window, so the next outer
                                // pass starts 3 larger.
                                lObjId = default(ObjectId);
                                i = maxExpandPoints;
                            }
                        }
                    }
                }

                // Whatever the outcome, the accepted polyline, its layer and the boundary change
                // are committed together.
                trans.Commit();
            }
        }

        #region Supportive methods for PsAddBndryToSurface
        /// <returns> true if count is odd </returns>
        private static bool PointInPoly(Point2d checkPt, Point2dCollection crvPnts)
        {
            // This is an even-odd ray test: a ray runs toward +X from checkPt, and each edge it
            // crosses flips inside and outside. Running i up to count makes i % count include the
            // closing edge from the last vertex back to the first.
            int crossings = 0;
            int count = crvPnts.Count;
            Point2d p1 = Point2d.Origin;
            Point2d p2 = Point2d.Origin;
            double temp = 0;

            p1 = crvPnts[0];

            for (int i = 1; i <= count; i++)
            {
                p2 = crvPnts[i % count];
                // If the starting y position is higher than the pt y position and is less than the second pt , do the following
                if (checkPt.Y > Math.Min(p1.Y, p2.Y) && checkPt.Y <= Math.Max(p1.Y, p2.Y) && checkPt.X <= Math.Max(p1.X, p2.X) && p1.Y != p2.Y)
                {
                    // temp is the X where the edge reaches checkPt.Y. Example: for edge (0,0) to
                    // (4,4) and checkPt (1,2), temp = 2 * (4 / 4) + 0 = 2, and 1 <= 2 counts a
                    // crossing.
                    temp = (checkPt.Y - p1.Y) * ((p2.X - p1.X) / (p2.Y - p1.Y)) + p1.X;

                    // If the span is 0 or the checkpt x position is less than the temp, plus on the crosses count
                    if (p1.X == p2.X || checkPt.X <= temp)
                    {
                        crossings++;
                    }
                }

                p1 = p2;
            }

            // An even count means outside. Example: for square (0,0), (4,0), (4,4), (0,4) and
            // point (2,2), only edge (4,0) to (4,4) is crossed, so the count is 1 and the result
            // is true.
            if (crossings % 2 == 0)
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
