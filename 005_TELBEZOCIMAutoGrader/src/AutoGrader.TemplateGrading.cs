/*
 * Builds child feature lines from selected parent feature lines for a grading family, then updates
 * the family's surface. RunTemplateCommand takes each parent's station list, filters and sorts it,
 * and at each station walks the family's child templates in order. Each new point is offset
 * sideways from the point before it, so the children chain outward, and is handed to
 * CreateTemplateObjectAtPoint; the returned ids are collected for the surface. Before a parent is
 * processed, ClearPreviouslyCreatedFamilyChildLines erases the feature lines that
 * GetXDataFromChildLine matches to this family and parent. SetChildLineFormatting copies style,
 * layer, site and name settings from a child template onto a feature line. OSMODE is overridden
 * during the run and set back near the end.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using ObjectIdCollection = Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// AutoGrader class contains all of functionality of the AutoGrader_v20 codebase
    /// </summary>
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Processes every parent in gradingFamily.ParentFeatureLines in the order given. For each
        /// parent it clears earlier children, builds the station list, and creates one chained set
        /// of child lines per station. Afterwards it adds breaklines and a boundary to the selected
        /// surface and stamps LastRun. surfaceSettings is used only in the surface step after all
        /// parents are done.
        /// </summary>
        public static void RunTemplateCommand(GradingFamilyWrapper gradingFamily, SurfaceManagementSettingsWrapper surfaceSettings)
        {
            // The AutoCAD document, database and editor all come from the active document, so the
            // command always works on whichever drawing is current when it runs.
            var doc = AcadApp.DocumentManager.MdiActiveDocument;
            var db = doc.Database;
            var ed = doc.Editor;
            var activeDoc = CivilApplication.ActiveDocument;

            // Set when a surface-based method returns no point. The loop keeps going, and a single
            // message is shown once all parents are processed.
            bool surfacePointNotFound = false;

            // Gathers parent and child feature line ids across all parents, so the surface is
            // updated once at the end instead of once per line.
            var surfaceAddObjects = new ObjectIdCollection();

            // The current OSMODE value is kept so it can be restored after the graphics flush.
            var origOsMode = AcadApp.GetSystemVariable("OSMODE");
            AcadApp.SetSystemVariable("OSMODE", 16512);

            // Create the progress event args
            var args = new ProgressEventArgs(true, false);

            //get all parent feature lines
            var featureLinesToIterate = new List<ObjectId>();
            // This short transaction only reads model space to collect the candidate feature
            // lines. Its list is later passed by reference to CreateTemplateObjectAtPoint.
            using (var tr = doc.TransactionManager.StartTransaction())
            {
                using (var bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (var btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        // SurveyFigure derives from FeatureLine, so it is excluded by class name.
                        // That leaves only plain feature lines and their other subclasses.
                        featureLinesToIterate =
                            btr.Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))) && id.ObjectClass.Name != RXObject.GetClass(typeof(SurveyFigure)).Name).ToList();
                    }
                }
                tr.Commit();
            }


            // Stays empty unless some child template needs elevations taken from intersecting
            // lines. In that case it holds the result for every parent line at once.
            var elevationDependentSettings = new List<IntersectingLineData>();

            // Only do this if the method is using DistanceToSlope or DistanceToRelativeElevation and the calculate elevation from is set
            foreach (ChildFeatureLineWrapper childFeatureLine in gradingFamily.ChildFeatureLines)
            {
                // Only the first child template that uses DistanceToSlope or
                // DistanceToRelativeElevation with an elevation source triggers the search. The
                // break below stops the loop, because the result covers every parent line no
                // matter which child asked for it.
                if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToSlope || childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                {
                    if (childFeatureLine.SelectedCalculateElevationFromEnum != CalculateElevationFromEnum.None)
                    {
                        var parentLines = new List<ObjectId>();
                        foreach (Handle parentHandle in gradingFamily.ParentFeatureLines)
                        {
                            // Each stored Handle is turned back into an ObjectId in the current
                            // database before the intersection search runs.
                            ObjectId pLineId = db.GetObjectId(false, parentHandle, 0);

                            parentLines.Add(pLineId);
                        }
                        // FuzzFactor comes from the family's station options. Here it is passed
                        // straight to the intersection search.
                        elevationDependentSettings = FindAllIntersectingLines(parentLines, gradingFamily.StationOptionSettings.FuzzFactor);
                        break;
                    }
                }
            }


            // The progress total counts every user and calculated station across all parents,
            // before duplicates are dropped and before range filtering. Because of this the
            // reported percentage can finish below 100.
            int startingCountOfTotalStationValues = gradingFamily.StationOptionSettings.ParentLineStationObjects.Sum(p => p.StationValues.Count) +
                                                    gradingFamily.StationOptionSettings.ParentLineStationObjects.Sum(p => p.CalculatedStationValues.Count);

            int totalItems = startingCountOfTotalStationValues;

            // Starts at 1, so the first report is already above zero. Example: with 50 total
            // stations the first station reports 1*100/50 = 2 and the tenth reports 10*100/50 =
            // 20, using integer division.
            int itemsProcessed = 1;

            //Loop through each selected parent feature line
            foreach (Handle parentLineHandle in gradingFamily.ParentFeatureLines)
            {
                //get objectid from handle
                ObjectId parentLineId = (db.GetObjectId(false, parentLineHandle, 0));

                //Clear previously created child lines for this family
                using (Transaction tr = doc.TransactionManager.StartTransaction())
                {
                    // Runs in its own committed transaction before any new children are drawn for
                    // this parent. Running the command again therefore replaces the matched lines
                    // instead of adding duplicates.
                    ClearPreviouslyCreatedFamilyChildLines(tr, doc, db, gradingFamily, parentLineId);
                    tr.Commit();
                }

                // When AddParentLinesToSurface is set, the parent line itself becomes a breakline
                // along with its children.
                if (gradingFamily.SelectedSurface != default && gradingFamily.AddParentLinesToSurface)
                {
                    surfaceAddObjects.Add(parentLineId);
                }


                // The parent line stays open for read through every station and child of this
                // parent. Its geometry supplies each station point and tangent.
                using (var parentLine = parentLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                {
                    //Get all station data related to this parent line
                    var currentParentLineStationData = gradingFamily.StationOptionSettings.ParentLineStationObjects.FirstOrDefault(p => p.ParentLineHandle == parentLineHandle);
                    // User-entered stations are copied as given. Calculated stations are added
                    // only when no equal value is already in the list.
                    var combinedStationValues = new List<double>();

                    foreach (double userInputStationValue in currentParentLineStationData.StationValues)
                    {
                        combinedStationValues.Add(userInputStationValue);
                    }

                    foreach (double calculatedStationValue in currentParentLineStationData.CalculatedStationValues)
                    {
                        // Contains uses exact double equality, so a calculated station is skipped
                        // only when it equals an existing value exactly.
                        if (!combinedStationValues.Contains(calculatedStationValue))
                        {
                            combinedStationValues.Add(calculatedStationValue);
                        }
                    }

                    // Range filtering applies only when the stationing option is Range. Other
                    // options keep every combined station.
                    if (gradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                    {
                        // With MinRange below MaxRange, only stations inside the inclusive window
                        // are kept. Example: Min 20, Max 80 removes 10 and 85 but keeps 20 and 80.
                        if (gradingFamily.MinRange < gradingFamily.MaxRange)
                        {
                            // Walks the list backwards, so removing an entry does not move any
                            // entries not yet visited.
                            for (int stationIndex = combinedStationValues.Count - 1; stationIndex >= 0; stationIndex--)
                            {
                                double station = combinedStationValues[stationIndex];
                                if (station < gradingFamily.MinRange || station > gradingFamily.MaxRange)
                                {
                                    combinedStationValues.Remove(station);
                                }
                            }
                        }
                        else
                        {
                            // With MinRange at or above MaxRange, only stations strictly between
                            // MaxRange and MinRange are removed, so the two outer ends are kept.
                            // Example: Min 80, Max 20 removes 50 but keeps 10, 20, 80 and 90. If
                            // Min equals Max, nothing is removed.
                            for (int stationIndex = combinedStationValues.Count - 1; stationIndex >= 0; stationIndex--)
                            {
                                double station = combinedStationValues[stationIndex];
                                if (station < gradingFamily.MinRange && station > gradingFamily.MaxRange)
                                {
                                    combinedStationValues.Remove(station);
                                }
                            }
                        }
                    }

                    // Ascending order makes the child lines and progress reports follow the parent
                    // from its start toward its end.
                    combinedStationValues.Sort();

                    //Loop through each station to create child lines
                    foreach (double station in combinedStationValues)
                    {
                        // Progress is reported before each station is processed, with integer
                        // percentage math.
                        ProgressReporter.RaiseProgressEvent(
                            args, "Creating Child Lines..", "Please wait...", itemsProcessed * 100 / totalItems
                        );
                        itemsProcessed++;

                        // The station value is used as a distance along the parent line.
                        Point3d parentLinePointAtStation = parentLine.GetPointAtDist(station);

                        //Reset station to be slightly less if end point is found because you can't get a first deriv at end point of line.
                        if (parentLinePointAtStation == parentLine.EndPoint)
                        {
                            // The substitute point sits 0.01 short of the parent's 2D length. The
                            // check above is an exact Point3d equality against EndPoint.
                            parentLinePointAtStation = parentLine.GetPointAtDist(parentLine.Length2D - .01);
                        }

                        // The tangent at the station is normalized to unit length. Crossing it
                        // with the Z axis gives a horizontal perpendicular: a tangent (x, y, z)
                        // becomes (y, -x, 0). Example: a tangent of (1, 0, 0) gives (0, -1, 0).
                        Vector3d vec1 = parentLine.GetFirstDerivative(parentLinePointAtStation);
                        vec1 = vec1.GetNormal() * 1f; // normalize and scale
                        vec1 = vec1.CrossProduct(Vector3d.ZAxis); //rotate to ccw

                        //This is used for chaining child lines from the last child line created
                        Point3d prevPoint = parentLinePointAtStation;

                        //Draw all of the child lines using prevpoint for chaining features
                        for (int childLineIndex = 0; childLineIndex < gradingFamily.ChildFeatureLines.Count; childLineIndex++)
                        {
                            // Each child's point list starts at the point the previous child ended
                            // on, or at the parent point for the first child.
                            Point3dCollection tempArray = new Point3dCollection
                        {
                            prevPoint
                        };

                            ChildFeatureLineWrapper childFeatureLine = gradingFamily.ChildFeatureLines[childLineIndex];

                            // Each child starts from the same base perpendicular and may flip it.
                            // A flip made for one child never carries over to the next.
                            var tempVec = vec1;
                            if (childFeatureLine.SelectedSide == ChildSideSelectionEnum.Left)
                            {
                                // Rotating by π about Z reverses the vector. Example: (0, -1, 0)
                                // becomes (0, 1, 0).
                                tempVec = vec1.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                            }
                            else if (childFeatureLine.SelectedSide == ChildSideSelectionEnum.Inwards || childFeatureLine.SelectedSide == ChildSideSelectionEnum.Outwards)
                            {
                                // DetermineCentroidSide is called again for every Inwards or
                                // Outwards child at every station.
                                bool isCentroidToLeft = DetermineCentroidSide(parentLine);

                                // Inwards keeps vec1 when the result is true and reverses it when
                                // false. Outwards does the opposite. The two sides therefore
                                // always point in opposite directions for the same parent.
                                if (childFeatureLine.SelectedSide == ChildSideSelectionEnum.Inwards)
                                {
                                    if (!isCentroidToLeft)
                                    {
                                        tempVec = vec1.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                    }
                                }
                                else if (childFeatureLine.SelectedSide == ChildSideSelectionEnum.Outwards)
                                {
                                    if (isCentroidToLeft)
                                    {
                                        tempVec = vec1.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                    }
                                }
                            }

                            // If the selected method matches none of the branches below, prevPoint
                            // is left unchanged. The template object is then created at the
                            // previous point.
                            Point3d curPoint;

                            // Every method branch creates its point in its own committed
                            // transaction. The new point then becomes prevPoint, so the next child
                            // chains from it.
                            if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToSlope)
                            {
                                using (var tr = doc.TransactionManager.StartTransaction())
                                {
                                    //A. Create the perpendicular line at a certain length
                                    curPoint = CreatePerpendicularDistanceAtSlopePoint(tr, prevPoint, tempVec, childFeatureLine);
                                    

                                    //D. Calculate the slope and change the Z for the last point
                                    if (childFeatureLine.SelectedCalculateElevationFromEnum != CalculateElevationFromEnum.None)
                                    {
                                        // The elevation base point comes from
                                        // CalculateInsertionPointZValue, using the
                                        // intersecting-line data gathered earlier. Only the Z of
                                        // curPoint is replaced; X and Y stay where the
                                        // perpendicular placed them.
                                        Point3d calcElevationParentPoint = CalculateInsertionPointZValue(childFeatureLine, parentLine, prevPoint, curPoint, elevationDependentSettings);

                                        // Rise uses horizontal distance only, with Slope taken as
                                        // a percent. Example: base Z 100, distance 10, Slope 2
                                        // gives 0.02 * 10 = 0.2, so Z becomes 100.2. A negative
                                        // slope lowers the point.
                                        var distance = new Point2d(calcElevationParentPoint.X, calcElevationParentPoint.Y).GetDistanceTo(new Point2d(curPoint.X, curPoint.Y));
                                        var slope = (childFeatureLine.Slope / 100);
                                        var rise = slope * distance;
                                        var z = calcElevationParentPoint.Z + rise;
                                        curPoint = new Point3d(curPoint.X, curPoint.Y, z);
                                    }
                                    tr.Commit();
                                }

                                tempArray.Add(curPoint);

                                prevPoint = curPoint;
                            }
                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                            {
                                using (Transaction tr = doc.TransactionManager.StartTransaction())
                                {
                                    //A. Create the perpendicular line at a certain length
                                    curPoint = CreatePerpendicularDistanceToRelativeElevationPoint(tr, prevPoint, tempVec, childFeatureLine);

                                    //B. Calculate the slope and change the Z for the last point
                                    if (childFeatureLine.SelectedCalculateElevationFromEnum != CalculateElevationFromEnum.None)
                                    {
                                        Point3d calcElevationParentPoint = CalculateInsertionPointZValue(childFeatureLine, parentLine, prevPoint, curPoint, elevationDependentSettings);

                                        // Elevation is added to the base point's Z as an offset.
                                        // Example: base Z 100 with Elevation -1.5 gives Z 98.5.
                                        var z = calcElevationParentPoint.Z + childFeatureLine.Elevation;
                                        curPoint = new Point3d(curPoint.X, curPoint.Y, z);
                                    }
                                    tr.Commit();
                                }

                                tempArray.Add(curPoint);

                                prevPoint = curPoint;
                            }
                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                            {
                                using (Transaction tr = doc.TransactionManager.StartTransaction())
                                {
                                    curPoint = CreatePerpendicularDistanceToElevationPoint(tr, prevPoint, tempVec, childFeatureLine);
                                    tr.Commit();
                                }
                                tempArray.Add(curPoint);
                                prevPoint = curPoint;
                            }
                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                //Check if surface point exists... if not, break out and show error
                                using (Transaction tr = doc.TransactionManager.StartTransaction())
                                {
                                    curPoint = CreatePerpendicularSlopeToSurfacePoint(tr, prevPoint, tempVec, childFeatureLine);
                                    tr.Commit();
                                }
                                // Point3d.Origin is the signal for no surface point found. The
                                // break leaves this station's child loop, so neither this child
                                // nor any later child is created at this station.
                                if (curPoint == Point3d.Origin)
                                {
                                    surfacePointNotFound = true;
                                    break;
                                }
                                tempArray.Add(curPoint);
                                prevPoint = curPoint;
                            }
                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                            {
                                //Check if surface point exists... if not, break out and show error
                                using (Transaction tr = doc.TransactionManager.StartTransaction())
                                {
                                    curPoint = CreatePerpendicularDistanceToSurfacePoint(tr, prevPoint, tempVec, childFeatureLine);
                                    tr.Commit();
                                }
                                // Same Origin check and early exit as the slope-to-surface branch
                                // above.
                                if (curPoint == Point3d.Origin)
                                {
                                    surfacePointNotFound = true;
                                    break;
                                }
                                tempArray.Add(curPoint);
                                prevPoint = curPoint;
                            }
                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                            {
                                using (Transaction tr = doc.TransactionManager.StartTransaction())
                                {
                                    curPoint = CreatePerpendicularSlopeToRelativeElevationPoint(tr, prevPoint, tempVec, childFeatureLine);
                                    tr.Commit();
                                }
                                tempArray.Add(curPoint);
                                prevPoint = curPoint;
                            }
                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                            {
                                using (Transaction tr = doc.TransactionManager.StartTransaction())
                                {
                                    curPoint = CreatePerpendicularSlopeToElevationPoint(tr, prevPoint, tempVec, childFeatureLine);
                                    tr.Commit();
                                }
                                tempArray.Add(curPoint);

                                prevPoint = curPoint;
                            }


                            //COMBINE AND PREPARE POLYLINE STUFF
                            //Create child FeatureLine and set style
                            var childLineIds = CreateTemplateObjectAtPoint(childFeatureLine, prevPoint, gradingFamily.FamilyGuid, parentLine.Handle, tempVec, ref featureLinesToIterate);

                            //SET THE TEMPLATE TO HAVING BEEN RUN, ONLY IF ACTUALLY RUN AND A CHILD LINE WAS SUCCESSFULLY CREATED
                            if (!gradingFamily.HasBeenRun && childLineIds.Count != 0)
                            {
                                gradingFamily.HasBeenRun = true;
                            }

                            //Add all newly created features lines to surface
                            if (gradingFamily.SelectedSurface != default && childFeatureLine.AddToSurface)
                            {
                                foreach (var childLineId in childLineIds)
                                {
                                    surfaceAddObjects.Add(childLineId);
                                }
                            }
                        }
                    }
                }
            }

            // The surface is touched only if something was queued and a surface is selected.
            if (surfaceAddObjects.Count > 0)
            {
                if (gradingFamily.SelectedSurface != default)
                {
                    // The boundary check runs before the breaklines are added. Its result decides
                    // below whether a boundary is added again.
                    bool isBoundaryPresent = CheckForAndRemoveSurfaceBoundary(surfaceSettings);

                    AddBreaklinesToSurface(gradingFamily, surfaceAddObjects, gradingFamily.SelectedSurface, surfaceSettings);

                    // CreateAndUpdate always adds a boundary. CreateDontUpdate adds one only when
                    // none was present before. Any other boundary method adds none.
                    if (surfaceSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateAndUpdate)
                    {
                        AddSurfaceBoundary(surfaceSettings);
                    }

                    else if (surfaceSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateDontUpdate)
                    {
                        if (!isBoundaryPresent)
                        {
                            AddSurfaceBoundary(surfaceSettings);
                        }
                    }
                }
            }



            // The timestamp is a string built from the current culture's short date pattern
            // followed by its long time pattern.
            gradingFamily.LastRun = DateTime.Now.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);

            //Call docmanager.flushgraphics and editor.regen to make everything nice and shiny

            doc.TransactionManager.EnableGraphicsFlush(true);
            // Graphics are flushed and the drawing regenerated so the erased and new lines show
            // right away.
            doc.TransactionManager.QueueForGraphicsFlush();
            Autodesk.AutoCAD.Internal.Utils.FlushGraphics();
            ed.Regen();
            // OSMODE is restored only after the surface work and regen.
            AcadApp.SetSystemVariable("OSMODE", origOsMode);

            // Shown once per run, however many stations or children had no surface point.
            if (surfacePointNotFound)
            {
                System.Windows.MessageBox.Show("Unable to find the selected surface for one or more child feature line. These points were not added to the child feature line.", "Unable to find surface point", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Sets formatting of the child line based on settings in the childFeatLineTempObj 
        /// </summary>
        /// <param name="activeDoc">活动大纲以供重复使用</param>
        /// <param name="childFeatureLine">用于获取数据的特征线模板</param>
        /// <param name="featureLine">The feature line to format</param>
        /// <param name="nameIteration">用于命名特征线会议-1</param>
        private static void SetChildLineFormatting(CivilDocument activeDoc, ChildFeatureLineWrapper childFeatureLine, FeatureLine featureLine, int nameIteration, ObjectId origStyle = default,
            ObjectId origLayer = default, ObjectId origSite = default)
        {
            // All style, layer and name changes, and the name lookups, happen in one transaction
            // on the active document's database, committed at the end.
            using (Transaction tr = AcadApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                //styles
                if (childFeatureLine.Style != null)
                {
                    // "Keep source" applies origStyle only when one was supplied. Otherwise the
                    // line keeps whatever style it already has.
                    if (childFeatureLine.Style != "Keep source")
                    {
                        // Feature line styles are matched by exact name, and the first match wins.
                        // If no style has that name, StyleId is left as it was.
                        foreach (ObjectId id in activeDoc.Styles.FeatureLineStyles)
                        {
                            using (FeatureLineStyle tempStyle = tr.GetObject(id, OpenMode.ForRead) as FeatureLineStyle)
                            {
                                if (tempStyle.Name == childFeatureLine.Style)
                                {
                                    featureLine.StyleId = id;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (origStyle != default)
                        {
                            featureLine.StyleId = origStyle;
                        }
                    }
                }


                //layers
                if (childFeatureLine.Layer != null)
                {
                    // "Current", "Drawing Settings" and "Keep source" are reserved values. Any
                    // other string is treated as a layer name.
                    if (childFeatureLine.Layer == "Current")
                    {
                        var db = AcadApp.DocumentManager.MdiActiveDocument.Database;
                        featureLine.LayerId = db.Clayer;
                    }
                    else if (childFeatureLine.Layer == "Drawing Settings")
                    {
                        // Uses the layer the Civil drawing settings assign to feature line
                        // objects.
                        featureLine.LayerId = activeDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureLine).LayerId;
                    }
                    else if (childFeatureLine.Layer == "Keep source")
                    {
                        if (origLayer != default)
                        {
                            featureLine.LayerId = origLayer;
                        }
                    }
                    else
                    {
                        // The name must appear in GetAllLayers before the layer table is searched
                        // for a record with that exact name. The break only stops the inner table
                        // scan.
                        foreach (var layerName in GetAllLayers())
                        {
                            if (layerName == childFeatureLine.Layer)
                            {
                                var db = AcadApp.DocumentManager.MdiActiveDocument.Database;
                                using (LayerTable layerTable = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable)
                                {
                                    foreach (ObjectId layerRecordId in layerTable)
                                    {
                                        using (LayerTableRecord layerRecord = tr.GetObject(layerRecordId, OpenMode.ForRead) as LayerTableRecord)
                                        {
                                            if (layerRecord.Name == layerName)
                                            {
                                                featureLine.LayerId = layerRecord.ObjectId;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                //site (must go after layers)
                if (childFeatureLine.Site != null)
                {
                    // Moving to no site happens only when the line currently has a site. A line
                    // already without one is left alone.
                    if (childFeatureLine.Site == NONE)
                    {
                        if (featureLine.SiteId != default)
                        {
                            FeatureLine.MoveToNoneSite(featureLine.ObjectId);
                        }
                    }
                    else if (childFeatureLine.Site == "Keep source")
                    {
                        // As with style and layer, "Keep source" does nothing when no origSite was
                        // passed.
                        if (origSite != default)
                        {
                            FeatureLine.MoveToSite(featureLine.ObjectId, origSite);
                        }

                    }
                    else
                    {
                        // Sites are matched by exact name, and the first match wins. With no
                        // sites, or no matching name, the line stays on its current site.
                        ObjectIdCollection siteIds = activeDoc.GetSiteIds();
                        if (siteIds.Count > 0)
                        {
                            foreach (ObjectId siteId in siteIds)
                            {
                                using (Autodesk.Civil.DatabaseServices.Site curSite = (Autodesk.Civil.DatabaseServices.Site)tr.GetObject(siteId, OpenMode.ForRead))
                                {
                                    if (curSite.Name == childFeatureLine.Site)
                                    {
                                        FeatureLine.MoveToSite(featureLine.ObjectId, siteId);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                }


                //naming
                if (nameIteration != -1)
                {
                    // Naming conventions other than GroupAndElevation and CustomName leave the
                    // name unchanged.
                    if (childFeatureLine.SelectedNamingConvention == NamingConvetionEnum.GroupAndElevation)
                    {
                        if (nameIteration == 0)
                        {
                            featureLine.Name = childFeatureLine.GradingChildName;

                        }
                        else
                        {
                            featureLine.Name = childFeatureLine.GradingChildName + " " + nameIteration;
                        }
                    }
                    else if (childFeatureLine.SelectedNamingConvention == NamingConvetionEnum.CustomName)
                    {
                        if (nameIteration == 0)
                        {
                            featureLine.Name = childFeatureLine.CustomName;

                        }
                        else
                        {
                            featureLine.Name = childFeatureLine.CustomName + " " + nameIteration;
                        }
                    }
                }
                tr.Commit();
            }
        }

        /// <summary>
        /// 清除先前创建的子行
        /// </summary>
        /// <param name="transaction">当前交易</param>
        /// <param name="acDoc">AutoCAD 的文件经理</param>
        /// <param name="acCurDb">活动数据库</param>
        /// <param name="gradingFamily">需要清除的等级系列</param>
        private static void ClearPreviouslyCreatedFamilyChildLines(Transaction transaction, Document acDoc, Database acCurDb, GradingFamilyWrapper gradingFamily, ObjectId parentLineId, bool isGradeExistingMethod = false)
        {

            // Uses the caller's transaction to read model space. Its open objects stay valid while
            // the nested delete transaction below runs.
            using (BlockTable bt = transaction.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                using (BlockTableRecord btr = transaction.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                {
                    // Uses the same FeatureLine filter as RunTemplateCommand, with survey figures
                    // left out.
                    var featureLinesToIterate =
                        btr.Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))) && id.ObjectClass.Name != RXObject.GetClass(typeof(SurveyFigure)).Name).ToList();

                    List<ObjectId> featureLinesToDelete = new List<ObjectId>();

                    //With new child feature lines find child feature lines
                    foreach (ObjectId id in featureLinesToIterate)
                    {
                        // Each line is marked for deletion when GetXDataFromChildLine returns true
                        // for this family's name and guid, the parent id, and the
                        // isGradeExistingMethod flag.
                        if (GetXDataFromChildLine(gradingFamily.FamilyName, gradingFamily.FamilyGuid, id, parentLineId, isGradeExistingMethod))
                        {
                            featureLinesToDelete.Add(id);
                        }
                    }

                    //Delete                   
                    using (acDoc.LockDocument())
                    {
                        // This transaction is nested inside the caller's. The erases are kept only
                        // once the outer transaction also commits, which RunTemplateCommand does
                        // right after this call.
                        using (Transaction tr = acCurDb.TransactionManager.StartTransaction())
                        {
                            if (gradingFamily.SelectedSurface != default)
                            {
                                ObjectId surfaceObjectId = acCurDb.GetObjectId(false, gradingFamily.SelectedSurface, 0);

                                // ObjectId.GetObject opens the surface through the top
                                // transaction, which here is the nested delete transaction.
                                using (TinSurface surface = surfaceObjectId.GetObject(OpenMode.ForWrite) as TinSurface)
                                {
                                    // With a surface selected, the lines are erased while the
                                    // surface is open for write, and then the surface is rebuilt.
                                    // This happens even when nothing matched.
                                    foreach (ObjectId id in featureLinesToDelete)
                                    {
                                        using (Autodesk.AutoCAD.DatabaseServices.Entity ent = (Autodesk.AutoCAD.DatabaseServices.Entity)tr.GetObject(id, OpenMode.ForWrite))
                                        {
                                            if (ent != null)
                                            {
                                                ent.Erase();
                                            }
                                        }
                                    }
                                    //bit of a hack, but rebuilding the surface seems to clear all appended boundaries
                                    surface.Rebuild();
                                    // Emptying the list makes the later erase loop do nothing, so
                                    // no line is erased twice.
                                    featureLinesToDelete.Clear();
                                }
                            }

                            // This loop erases lines only when no surface is selected, because the
                            // surface branch above empties the list.
                            foreach (ObjectId id in featureLinesToDelete)
                            {
                                using (Autodesk.AutoCAD.DatabaseServices.Entity ent = (Autodesk.AutoCAD.DatabaseServices.Entity)tr.GetObject(id, OpenMode.ForWrite))
                                {
                                    if (ent != null)
                                    {
                                        ent.Erase();
                                    }
                                }
                            }


                            // Commits the nested erase transaction. The caller's outer transaction
                            // still has to commit for the erases to stick.
                            tr.Commit();
                        }
                    }
                }
            }
        }
    }
}
