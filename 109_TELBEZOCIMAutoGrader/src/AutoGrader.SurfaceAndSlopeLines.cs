/*
 * Builds daylight feature lines from a source feature line inside the caller's transaction. Each
 * method redraws the source as a temporary polyline that keeps its arc bulges, turns that into a
 * new feature line, copies the source elevations onto it and adds elevation points at the source's
 * PI points. It then issues the command named by CommandEnum.DAYLIGHT2 from that copy toward a
 * chosen side, finds the resulting lines by excluding the ids in GetChildFlinesCollectionData, and
 * erases the copy. ExtractBulge can also split at crossings, add evenly spaced points and take
 * elevations from a surface. CreateChildFeatureLine derives the daylight distance from elevation
 * and slope and passes its results to AdjustChildFeatureLine.
 */
using Autodesk.AutoCAD.Runtime;
using System;
using System.Linq;
using Civil = Autodesk.Civil.DatabaseServices;
using AutoCAD = Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using System.Collections.Generic;
using Autodesk.Civil;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using TELBEZO.AutoCAD.Storage;
using TELBEZO.Wpf.Shared;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Analytics;
using TELBEZO.CIM.AutoGrader.ArgObjects;
using TELBEZO.CIM.AutoGrader.MenuItems;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiveCharts.Wpf;
using TELBEZO.CIM.AutoGrader.Menus;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        #region General Private Functions

        /// <summary>
        /// Uses the caller's transaction for model space and the new objects, so nothing here
        /// commits. calculatedSiteId is opened as a feature line to read its SiteId, and only lines
        /// on that site count as crossings. The result is a daylight line offset wrapper.Distance
        /// toward wrapper.SelectedSide; when a frequency option is set it gets extra points, and
        /// its elevations are always taken from wrapper.SelectedSurface.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ExtractBulge(Autodesk.AutoCAD.DatabaseServices.Transaction trans, ObjectId flineId, ChildFeatureLineWrapper wrapper, ObjectId calculatedSiteId)
        {
            Autodesk.AutoCAD.ApplicationServices.Document civDoc = Application.DocumentManager.MdiActiveDocument;
            Database doc = civDoc.Database;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            // Model space is opened for write because the temporary polyline is appended to it and
            // the daylight command adds entities there.
            using (Autodesk.AutoCAD.DatabaseServices.BlockTable bt = trans.GetObject(doc.BlockTableId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.BlockTable)
            {
                using (Autodesk.AutoCAD.DatabaseServices.BlockTableRecord btr = trans.GetObject(bt[Autodesk.AutoCAD.DatabaseServices.BlockTableRecord.ModelSpace], OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord)
                {
                    using (Autodesk.Civil.DatabaseServices.FeatureLine fline = flineId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                    {
                        // All points of the source, including arc endpoints, give the polyline one
                        // vertex per source point.
                        Point3dCollection fLinePointCollection2 = fline.GetPoints(FeatureLinePointType.AllPoints);

                        // Maps a vertex index to the bulge of the segment that starts at that
                        // vertex; the polyline uses the same index.
                        Dictionary<int, double> clonedFlineBulges = new Dictionary<int, double>();
                        using (var clonedTrans = civDoc.TransactionManager.StartTransaction())
                        {
                            // Bulges are read from a clone of the source, and the source itself is
                            // only ever opened for read.
                            Civil.FeatureLine clonedFeatureLine = fline.Clone() as Civil.FeatureLine;
                            Point3dCollection clonedFlineCollection = clonedFeatureLine.GetPoints(FeatureLinePointType.AllPoints);

                            for (int i = 0; i < clonedFlineCollection.Count; i++)
                            {
                                // A closed line, or one whose start equals its end, gives its last
                                // vertex the bulge of vertex 0. For example, a five-point loop
                                // stores GetBulge(0) to GetBulge(3) under keys 0 to 3 and
                                // GetBulge(0) again under key 4.
                                if ((fline.Closed || fline.StartPoint == fline.EndPoint) && i == clonedFlineCollection.Count - 1)
                                {
                                    clonedFlineBulges.Add(i, clonedFeatureLine.GetBulge(0));
                                    continue;
                                }
                                // On an open line the last vertex starts no segment, so its bulge
                                // is 0.
                                if (i == clonedFlineCollection.Count - 1)
                                {
                                    clonedFlineBulges.Add(i, 0.0);
                                }
                                else
                                {
                                    clonedFlineBulges.Add(i, clonedFeatureLine.GetBulge(i));
                                }
                            }
                        }

                        // The polyline is 2D, so only X and Y are copied here; Z values are set
                        // again on the new feature line further down.
                        Autodesk.AutoCAD.DatabaseServices.Polyline pline = new Autodesk.AutoCAD.DatabaseServices.Polyline();
                        for (int i = 0; i < fLinePointCollection2.Count; i++)
                        {
                            Point3d point11 = fLinePointCollection2[i];
                            if ((fline.Closed || fline.StartPoint == fline.EndPoint) && i == fLinePointCollection2.Count - 1)
                            {
                                // Entry i of the map matches vertex i, because the entries were
                                // added in index order while walking the same point list.
                                pline.AddVertexAt(i, new Point2d(point11.X, point11.Y), clonedFlineBulges.Values.ElementAt(0), 0, 0);
                                continue;
                            }

                            if (i == fLinePointCollection2.Count - 1)
                            {
                                pline.AddVertexAt(i, new Point2d(point11.X, point11.Y), 0, 0, 0);
                            }
                            else
                            {
                                pline.AddVertexAt(i, new Point2d(point11.X, point11.Y), clonedFlineBulges.Values.ElementAt(i), 0, 0);
                            }
                        }

                        // The polyline must be in the database before FeatureLine.Create can take
                        // its ObjectId as the source.
                        btr.AppendEntity(pline);
                        trans.AddNewlyCreatedDBObject(pline, true);

                        // Creates a feature line from the polyline's geometry, passing an empty
                        // string as the first argument. The polyline is erased right away because
                        // only the new feature line is kept.
                        ObjectId newFlineId = Civil.FeatureLine.Create("", pline.ObjectId);
                        pline.Erase();

                        using (Autodesk.Civil.DatabaseServices.FeatureLine newFline = newFlineId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
                        {
                            Point3dCollection newFLinePointCollection = newFline.GetPoints(FeatureLinePointType.AllPoints);
                            Point3dCollection sourceFlinePointCollection = fline.GetPoints(FeatureLinePointType.AllPoints);

                            for (int i = 0; i < sourceFlinePointCollection.Count; i++)
                            {
                                Point3d flPoint = sourceFlinePointCollection[i];
                                // Because && binds tighter than ||, this is true for every index
                                // of an open line and for all but the last index of a closed or
                                // looped line. A loop's repeated end point is therefore not given
                                // an elevation here.
                                if (!fline.Closed && fline.StartPoint != fline.EndPoint || i != sourceFlinePointCollection.Count - 1)
                                {
                                    newFline.SetPointElevation(i, flPoint.Z);
                                }
                            }

                            // Starts from the source's PI points. These become elevation points on
                            // the copy, and crossing points are added to them when splitting is
                            // on.
                            Point3dCollection fLinePointCollection = fline.GetPoints(FeatureLinePointType.PIPoint);

                            // With InsertAtSplit, the source is split where it crosses other
                            // feature lines or survey figures on the same site as the
                            // calculatedSiteId line.
                            if (wrapper.DaylightFrequencySettings.InsertAtSplit)
                            {

                                ObjectId flineSiteId = default(ObjectId);
                                using (Autodesk.Civil.DatabaseServices.FeatureLine rxFLine = calculatedSiteId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                                {
                                    flineSiteId = rxFLine.SiteId;
                                }

                                RXClass rxFLineClass = RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine));
                                RXClass rxSurFigClass = RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.SurveyFigure));

                                // ObjectClass is compared for exact class equality, so only
                                // entities whose class is exactly FeatureLine or SurveyFigure are
                                // gathered.
                                List<ObjectId> objIdCol = btr.Cast<ObjectId>().Where(id => id.ObjectClass == rxFLineClass || id.ObjectClass == rxSurFigClass).ToList();

                                List<Point3d> intersectedPointCol = new List<Point3d>();
                                foreach (ObjectId Id in objIdCol)
                                {
                                    // Skips the source itself and the calculatedSiteId line, and
                                    // below it skips any candidate on a different site.
                                    if (Id != fline.ObjectId && Id != calculatedSiteId)
                                    {
                                        if (Id.ObjectClass == RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine)))
                                        {
                                            using (Autodesk.Civil.DatabaseServices.FeatureLine tempFLine = Id.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                                            {
                                                if (tempFLine.SiteId != flineSiteId)
                                                {
                                                    continue;
                                                }
                                            }
                                        }

                                        if (Id.ObjectClass == RXObject.GetClass(typeof(SurveyFigure)))
                                        {
                                            using (SurveyFigure tempFLine = Id.GetObject(OpenMode.ForRead) as SurveyFigure)
                                            {
                                                if (tempFLine.SiteId != flineSiteId)
                                                {
                                                    continue;
                                                }
                                            }
                                        }

                                        Autodesk.AutoCAD.DatabaseServices.Entity currEnt = trans.GetObject(Id, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;
                                        Point3dCollection tempPtCol = new Point3dCollection();
                                        // OnBothOperands keeps only points that lie on both the
                                        // source and the candidate, with no extension of either.
                                        fline.IntersectWith(currEnt, Intersect.OnBothOperands, tempPtCol, IntPtr.Zero, IntPtr.Zero);
                                        foreach (Point3d pt in tempPtCol)
                                        {
                                            intersectedPointCol.Add(pt);
                                        }
                                    }
                                }

                                Point3DComparer comparer = new Point3DComparer();
                                // Crossings found against several entities can repeat, so they are
                                // reduced to one each with Point3DComparer's notion of equality.
                                intersectedPointCol = intersectedPointCol.Distinct(comparer).ToList();
                                Point3dCollection gradeBreakPts = fline.GetPoints(FeatureLinePointType.ElevationPoint);
                                List<Point3d> gradeBreakPtsList = new List<Point3d>();

                                foreach (Point3d pt in gradeBreakPts)
                                {
                                    gradeBreakPtsList.Add(pt);
                                }

                                // Removes crossings that fall on an existing elevation point of
                                // the source, so that point is not inserted a second time.
                                intersectedPointCol = intersectedPointCol.Except(gradeBreakPtsList, comparer).ToList();

                                foreach (Point3d pt in intersectedPointCol)
                                {
                                    // Contains here uses Point3dCollection's own equality, not the
                                    // comparer used above.
                                    if (!fLinePointCollection.Contains(pt))
                                    {
                                        fLinePointCollection.Add(pt);
                                    }
                                }
                            }

                            // Every PI and crossing point becomes an elevation point on the copy,
                            // so the daylight run has a vertex at each of them.
                            for (int i = 0; i < fLinePointCollection.Count; i++)
                            {
                                Point3d fLinePoint = fLinePointCollection[i];
                                newFline.InsertElevationPoint(fLinePoint);
                            }

                            Point3d pointLoc = new Point3d();
                            // GetFlineExtens turns the chosen side into a pick location next to
                            // the copy for the command's side prompt.
                            pointLoc = GetFlineExtens(newFline, wrapper.SelectedSide);

                            double distance = wrapper.Distance;
                            // The arguments are the command name, the offset distance, the copy's
                            // id, the side pick point, 0 and an empty string that ends the input.
                            ed.Command(new object[] { Strings.ExportToString(CommandEnum.DAYLIGHT2), distance, newFline.ObjectId, pointLoc, 0, "" });

                            // Any model-space feature line or survey figure not in
                            // GetChildFlinesCollectionData counts as new, and the last one in
                            // model-space order is taken as the daylight result. If none is left,
                            // Last throws InvalidOperationException.
                            ObjectId createdFlineId = btr.Cast<ObjectId>().Where(id => id.ObjectClass == RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine)) || id.ObjectClass == RXObject.GetClass(typeof(SurveyFigure))).ToList().Except(GetChildFlinesCollectionData()).Last();
                            using (Autodesk.Civil.DatabaseServices.FeatureLine createdFline = createdFlineId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
                            {
                                DaylightFrequencySettingsWrapper daylightSettings = wrapper.DaylightFrequencySettings;
                                // Densifying walks the result's own vertices, treating straight
                                // segments and arc segments separately.
                                if (daylightSettings.InsertAlongLine || daylightSettings.InsertAlongCurve)
                                {
                                    Point3dCollection fLinePointCollection3 = createdFline.GetPoints(FeatureLinePointType.AllPoints);
                                    // On a closed or looped result the repeated end vertex is
                                    // swapped for the point 0.01 units before the 2D end. The
                                    // closing segment then ends at a distance that lies before the
                                    // full length.
                                    if (createdFline.Closed || createdFline.StartPoint == createdFline.EndPoint)
                                    {
                                        fLinePointCollection3.RemoveAt(fLinePointCollection3.Count - 1);
                                        Point3d point12 = createdFline.GetPointAtDist(createdFline.Length2D - 0.01);
                                        fLinePointCollection3.Add(point12);
                                    }

                                    // A spacing of 0 or less turns off line densifying, which also
                                    // keeps the division below from using a zero divisor.
                                    if (daylightSettings.InsertAlongLine && daylightSettings.LineDistanceValue > 0)
                                    {
                                        double lineLength = daylightSettings.LineDistanceValue;
                                        for (int i = 0; i < fLinePointCollection3.Count - 1; i++)
                                        {
                                            Point3d line1Pt1 = fLinePointCollection3[i];
                                            Point3d line1Pt2 = fLinePointCollection3[i + 1];

                                            Point2d line1Point1 = new Point2d(line1Pt1.X, line1Pt1.Y);
                                            Point2d line1Point2 = new Point2d(line1Pt2.X, line1Pt2.Y);

                                            double line1Length = line1Point1.GetDistanceTo(line1Point2);

                                            // Compares the distance measured along the line with
                                            // the straight chord. If the two are equal, the
                                            // segment is handled as straight.
                                            double line2Length = createdFline.GetDistAtPoint(line1Pt2) - createdFline.GetDistAtPoint(line1Pt1);

                                            if (line1Length == line2Length)
                                            {
                                                // Spreads the points evenly instead of placing them
                                                // at exactly the given spacing. For example, a
                                                // 30-unit segment with spacing 10 gives pointCount 3
                                                // and an interval of 7.5, so points go in at 7.5, 15
                                                // and 22.5 from the segment start.
                                                int pointCount = (int)(line1Length / lineLength);
                                                double divisionInterval = line1Length / (pointCount + 1);

                                                double divisionLengthVal = createdFline.GetDistAtPoint(line1Pt1) + divisionInterval;
                                                for (int j = 0; j < pointCount; j++)
                                                {
                                                    // Distances at or past the 2D length are skipped. A
                                                    // failed insert is ignored and the walk moves on to
                                                    // the next interval.
                                                    if (divisionLengthVal < createdFline.Length2D)
                                                    {
                                                        try
                                                        {
                                                            Point3d autoPoint = createdFline.GetPointAtDist(divisionLengthVal);
                                                            createdFline.InsertElevationPoint(autoPoint);
                                                        }
                                                        catch { }
                                                        divisionLengthVal = divisionLengthVal + divisionInterval;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Curve segments are the ones where the along-line distance
                                    // differs from the chord. Their count and interval are based
                                    // on the arc length, not the chord.
                                    if (daylightSettings.InsertAlongCurve && daylightSettings.CurveDistanceValue > 0)
                                    {
                                        for (int i = 0; i < fLinePointCollection3.Count - 1; i++)
                                        {
                                            Point3d line1Pt1 = fLinePointCollection3[i];
                                            Point3d line1Pt2 = fLinePointCollection3[i + 1];

                                            Point2d line1Point1 = new Point2d(line1Pt1.X, line1Pt1.Y);
                                            Point2d line1Point2 = new Point2d(line1Pt2.X, line1Pt2.Y);

                                            double line1Length = line1Point1.GetDistanceTo(line1Point2);

                                            double line2Length = createdFline.GetDistAtPoint(line1Pt2) - createdFline.GetDistAtPoint(line1Pt1);

                                            //Curve

                                            if (line1Length != line2Length)
                                            {
                                                double startlineDist = createdFline.GetDistAtPoint(line1Pt1);
                                                double endLineDist = createdFline.GetDistAtPoint(line1Pt2);
                                                double v_DistanceVal = daylightSettings.CurveDistanceValue;

                                                // Example: a 25-unit arc with CurveDistanceValue 10
                                                // gives pointCount 2 and an interval of 8.33, so
                                                // points go in at 8.33 and 16.67 along the arc.
                                                int pointCount = (int)(line2Length / v_DistanceVal);
                                                double divisionInterval = line2Length / (pointCount + 1);

                                                double divisionLengthVal = startlineDist + divisionInterval;
                                                for (int j = 0; j < pointCount; j++)
                                                {
                                                    if (divisionLengthVal < createdFline.Length2D)
                                                    {
                                                        try
                                                        {
                                                            Point3d autoPoint = createdFline.GetPointAtDist(divisionLengthVal);
                                                            createdFline.InsertElevationPoint(autoPoint);
                                                        }
                                                        catch { }

                                                        divisionLengthVal = divisionLengthVal + divisionInterval;
                                                    }
                                                }                                                
                                            }
                                        }
                                    }
                                }

                                // wrapper.SelectedSurface is a handle that is resolved to an
                                // ObjectId without creating one. Its elevations are then set on
                                // every vertex of the result, including the inserted points.
                                ObjectId surfaceId = doc.GetObjectId(false, wrapper.SelectedSurface, 0);

                                createdFline.AssignElevationsFromSurface(surfaceId, false);
                            }

                            // The copy was only needed as input to the command, so it is erased
                            // once the result is finished.
                            newFline.Erase();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like ExtractBulge up to the daylight command, but always inserts at PI points only
        /// and uses selectSideMode as the side. The command's distance and elevation come from the
        /// wrapper's slope. With InsertAtSplit, every new feature line is passed to
        /// AdjustChildFeatureLine together with the daylight values worked out for
        /// calculatedSurfaceId.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateChildFeatureLine(Autodesk.AutoCAD.DatabaseServices.Transaction trans, ObjectId flineId, ChildFeatureLineWrapper wrapper, ObjectId calculatedSurfaceId, ChildSideSelectionEnum selectSideMode)
        {
            Autodesk.AutoCAD.ApplicationServices.Document civDoc = Application.DocumentManager.MdiActiveDocument;
            Database doc = civDoc.Database;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            using (Autodesk.AutoCAD.DatabaseServices.BlockTable bt = trans.GetObject(doc.BlockTableId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.BlockTable)
            {
                using (Autodesk.AutoCAD.DatabaseServices.BlockTableRecord btr = trans.GetObject(bt[Autodesk.AutoCAD.DatabaseServices.BlockTableRecord.ModelSpace], OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord)
                {
                    using (Autodesk.Civil.DatabaseServices.FeatureLine fline = flineId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                    {
                        Point3dCollection fLinePointCollection2 = fline.GetPoints(FeatureLinePointType.AllPoints);

                        // The bulge map uses the same index and loop rules as in ExtractBulge: the
                        // last vertex of a loop repeats bulge 0, and on an open line it gets 0.
                        Dictionary<int, double> clonedFlineBulges = new Dictionary<int, double>();
                        using (var clonedTrans = civDoc.TransactionManager.StartTransaction())
                        {
                            Civil.FeatureLine clonedFeatureLine = fline.Clone() as Civil.FeatureLine;
                            Point3dCollection clonedFlineCollection = clonedFeatureLine.GetPoints(FeatureLinePointType.AllPoints);

                            for (int i = 0; i < clonedFlineCollection.Count; i++)
                            {
                                if ((fline.Closed || fline.StartPoint == fline.EndPoint) && i == clonedFlineCollection.Count - 1)
                                {
                                    clonedFlineBulges.Add(i, clonedFeatureLine.GetBulge(0));
                                    continue;
                                }
                                if (i == clonedFlineCollection.Count - 1)
                                {
                                    clonedFlineBulges.Add(i, 0.0);
                                }
                                else
                                {
                                    clonedFlineBulges.Add(i, clonedFeatureLine.GetBulge(i));
                                }
                            }
                        }

                        // The temporary polyline keeps the source's arcs so that the new feature
                        // line has the same curved shape.
                        Autodesk.AutoCAD.DatabaseServices.Polyline pline = new Autodesk.AutoCAD.DatabaseServices.Polyline();

                        for (int i = 0; i < fLinePointCollection2.Count; i++)
                        {
                            Point3d point11 = fLinePointCollection2[i];
                            if ((fline.Closed || fline.StartPoint == fline.EndPoint) && i == fLinePointCollection2.Count - 1)
                            {
                                pline.AddVertexAt(i, new Point2d(point11.X, point11.Y), clonedFlineBulges.Values.ElementAt(0), 0, 0);
                                continue;
                            }

                            if (i == fLinePointCollection2.Count - 1)
                            {
                                pline.AddVertexAt(i, new Point2d(point11.X, point11.Y), 0, 0, 0);
                            }
                            else
                            {
                                pline.AddVertexAt(i, new Point2d(point11.X, point11.Y), clonedFlineBulges.Values.ElementAt(i), 0, 0);
                            }
                        }

                        btr.AppendEntity(pline);
                        trans.AddNewlyCreatedDBObject(pline, true);

                        ObjectId newFlineId = Civil.FeatureLine.Create("", pline.ObjectId);
                        pline.Erase();

                        using (Autodesk.Civil.DatabaseServices.FeatureLine newFline = newFlineId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
                        {
                            Point3dCollection newFLinePointCollection = newFline.GetPoints(FeatureLinePointType.AllPoints);
                            Point3dCollection sourceFlinePointCollection = fline.GetPoints(FeatureLinePointType.AllPoints);

                            for (int i = 0; i < sourceFlinePointCollection.Count; i++)
                            {
                                Point3d flPoint = sourceFlinePointCollection[i];
                                // As in ExtractBulge, the repeated last point of a closed or
                                // looped source gets no elevation here.
                                if (!fline.Closed && fline.StartPoint != fline.EndPoint || i != sourceFlinePointCollection.Count - 1)
                                {
                                    newFline.SetPointElevation(i, flPoint.Z);
                                }
                            }

                            // Only PI points are added as elevation points; this method does not
                            // split at crossings.
                            Point3dCollection fLinePointCollection = fline.GetPoints(FeatureLinePointType.PIPoint);
                            for (int i = 0; i < fLinePointCollection.Count; i++)
                            {
                                Point3d fLinePoint = fLinePointCollection[i];
                                newFline.InsertElevationPoint(fLinePoint);
                            }

                            Point3d pointLoc = new Point3d();
                            pointLoc = GetFlineExtens(newFline, selectSideMode);

                            double elevation = wrapper.Elevation;
                            // wrapper.Slope is read as a percent, so dividing by 100 gives a
                            // ratio.
                            double slope = wrapper.Slope / 100;
                            // The horizontal run is the elevation change divided by the slope,
                            // taken as positive. For example, an elevation of -2 at a 25 percent
                            // slope gives 2 / 0.25 = 8. A slope of 0 makes the result infinity, or
                            // NaN when the elevation is also 0.
                            double distance = Math.Abs(elevation / slope);
                            // Unlike ExtractBulge, the wrapper's elevation is passed where
                            // ExtractBulge passes 0.
                            ed.Command(new object[] { Strings.ExportToString(CommandEnum.DAYLIGHT2), distance, newFline.ObjectId, pointLoc, elevation, "" });

                            if (wrapper.DaylightFrequencySettings.InsertAtSplit)
                            {
                                // The buffer values are worked out from the original source and
                                // calculatedSurfaceId before the new lines are changed.
                                Dictionary<Point3d, Vector3d> calcDaylightValues = GetCalcSuppleDaylightBufferInterval(trans, btr, calculatedSurfaceId, fline, selectSideMode);

                                // Every new line left after excluding GetChildFlinesCollectionData
                                // is collected, not just the last one, so each one is adjusted.
                                List<ObjectId> createdFlineIds = btr.Cast<ObjectId>().Where(id => id.ObjectClass == RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine)) || id.ObjectClass == RXObject.GetClass(typeof(SurveyFigure))).ToList().Except(GetChildFlinesCollectionData()).ToList();
                                if (createdFlineIds.Count > 0)
                                {
                                    foreach (ObjectId createdFlineId in createdFlineIds)
                                    {
                                        using (Autodesk.Civil.DatabaseServices.FeatureLine createdFline = createdFlineId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
                                        {
                                            // Ids that do not open as a FeatureLine come back null
                                            // from the as cast and are skipped.
                                            if (createdFline != null)
                                            {
                                                AdjustChildFeatureLine(fline, createdFline, calcDaylightValues, wrapper);
                                            }
                                        }
                                    }
                                }
                            }

                            // The copy is erased last, after the daylight results have been found
                            // and adjusted.
                            newFline.Erase();
                        }
                    }
                }
            }
        }

        #endregion
    }
}
