/*
 * Grades a family of feature lines in the active Civil 3D drawing by stepping, for each parent
 * feature line and each chosen station, a chain of child points along the horizontal normal, with
 * one segment per child setting, and handing each endpoint to CreatePolylines. Before a parent is
 * graded, AddMetaDataToParentLine erases the model-space entities that
 * CheckIfPolylineContainsGuidAndParent matches to the family and that parent. Parent lines and
 * created objects meant for the selected surface are collected and given to AddBreaklinesToSurface
 * once every parent is done, followed by optional boundary creation. AddStylesAndLayers applies
 * style, layer, site and name settings to a created feature line. GradeFamily overrides OSMODE for
 * its run and restores it at the end.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Util.LoggingTools.Analytics.Helpers;
using TELBEZO.WIZD.Diagnostics.LogTools;
using TELBEZO.Wpf.Shared.AutoCAD.Helpers;
using System;
using System.Collections.Generic;
using System.Globalization;

// Basic AutoCAD
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;

// Civil
using Autodesk.Civil.ApplicationServices;
using TELBEZO.Wpf.Shared;
using Newtonsoft.Json;

// WPF Controls
using System.Windows;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using System.Windows.Forms;
using ProgressBar = TELBEZO.Wpf.Shared.ProgressBar;
using System.Linq;
using Autodesk.AutoCAD.Internal;
using TELBEZO.Licensing.Client2;
using TELBEZO.Products.Data.Utilities;


namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <param name="item">Grading family object containing grading calculation data</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GradeFamily(GradingFamilyWrapper item, SurfaceManagementSettingsWrapper surfaceManagementSettingsWrapper)
        {
            // Everything works on the active drawing, so the grading data in item is assumed to
            // hold handles from this drawing's database.
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database dbs = doc.Database;
            Editor editor = doc.Editor;
            CivilDocument cidoc = CivilApplication.ActiveDocument;

            // Set when the SlopeToSurface or DistanceToSurface helpers return Point3d.Origin. It
            // is checked only once, after all grading, to show a single message.
            bool noElevations = false;

            // Collects the ids that become surface breaklines: parent lines when
            // AddParentLinesToSurface is set, and child polylines when their AddToSurface is set,
            // in both cases only if a surface is selected.
            ObjectIdCollection Ocol = new ObjectIdCollection();

            // The previous OSMODE value is kept here and written back near the end of the method.
            object xx = Application.GetSystemVariable("OSMODE");
            Application.SetSystemVariable("OSMODE", 16512);

            // One event-args instance is reused for every progress event raised in the station
            // loop.
            ProgressEventArgs progEventArgs = new ProgressEventArgs(true, false);

            // Get all objects before doing anything
            List<ObjectId> initialObjects = new List<ObjectId>();

            // Snapshot of model space taken before anything is created or erased. It is later
            // passed by ref into CreatePolylines, which may update it.
            using (Transaction trans = doc.TransactionManager.StartTransaction())
            {
                using (BlockTable bt = trans.GetObject(dbs.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord btr = trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        // Opening each id for read and keeping only the ones whose object is
                        // non-null filters the snapshot to ids that resolve to an object.
                        initialObjects = btr.Cast<ObjectId>().Where(x => x.GetObject(OpenMode.ForRead) != null).ToList();
                    }
                }

                trans.Commit();
            }

            // Stays empty unless some child uses DistanceAtSlope or DistanceToRelativeElevation
            // with a non-Native elevation source. Only those two branches read it, through
            // GetIntersectedPointOnParentLine.
            List<IntersectingLineData> intersectingLineDataList = new List<IntersectingLineData>();
            foreach (ChildFeatureLineWrapper child in item.ChildFeatureLines)
            {
                // Only the first qualifying child matters, because the data is built from the
                // parent lines and FuzzFactor alone, not from any child setting.
                if (child.SelectedMethod == MethodSelectionEnum.DistanceAtSlope || child.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                {
                    if (child.SelectedCalculateElevationFromEnum != CalculateElevationFromEnum.Native)
                    {
                        List<ObjectId> parentFeatureLines = new List<ObjectId>();
                        foreach (Handle Ocolitem in item.ParentFeatureLines)
                        {
                            ObjectId id = dbs.GetObjectId(false, Ocolitem, 0);
                            parentFeatureLines.Add(id);
                        }

                        // Handle intersecting lines
                        intersectingLineDataList = GetIntersectingLineData(parentFeatureLines, item.StationOptionSettings.FuzzFactor);

                        // Leaves the child loop after the first build, so the intersection data is
                        // computed at most once per call.
                        break;
                    }
                }
            }

            // Total of raw and calculated station counts over all parents, e.g. parent A with 3 +
            // 2 and parent B with 4 + 1 gives 10. Duplicates and out-of-range stations are dropped
            // later, so fewer steps may run than counted and the final percent can stay below 100.
            int numSteps = item.StationOptionSettings.ParentLineStationObjects.Sum(x => x.StationValues.Length) + item.StationOptionSettings.ParentLineStationObjects.Sum(x => x.CalculatedStationValues.Length);

            // Starts at 1 so the first event already reports a non-zero share, e.g. 1 * 100 / 10 =
            // 10.
            int currentStep = 1;

            foreach (Handle parentLineHandle in item.ParentFeatureLines)
            {
                // Converts the stored handle back to an ObjectId in this database without creating
                // a new id.
                ObjectId oId = dbs.GetObjectId(false, parentLineHandle, 0);

                using (Transaction trans = doc.TransactionManager.StartTransaction())
                {
                    // Runs in its own committed transaction before any new geometry is made, so
                    // earlier entities matched to this family and parent are erased first.
                    AddMetaDataToParentLine(trans, doc, dbs, item, oId);

                    trans.Commit();
                }

                // The parent line becomes a breakline only when a surface is selected and the
                // family asks for parent lines to be added.
                if (item.SelectedSurface != default(Handle) && item.AddParentLinesToSurface)
                {
                    Ocol.Add(oId);
                }

                // The parent line is only read here and supplies the station points, tangents and
                // the clockwise test for every station of this parent.
                using (FeatureLine featureLine = oId.GetObject(OpenMode.ForRead) as FeatureLine)
                {
                    // Locate all station values
                    ParentLineStationObject parentLineStationObject = item.StationOptionSettings.ParentLineStationObjects.
                        Where(x => x.FeatureLineHandle == parentLineHandle).
                        FirstOrDefault();

                    // Stations typed by the user come first. Calculated stations are added only
                    // when no exactly equal value is already in the list, e.g. raw {0, 10} with
                    // calculated {10, 15} gives {0, 10, 15}.
                    List<double> operativeStationValues = new List<double>();
                    foreach (double stationValue in parentLineStationObject.StationValues)
                    {
                        operativeStationValues.Add(stationValue);
                    }

                    foreach (double calculatedStationValue in parentLineStationObject.CalculatedStationValues)
                    {
                        if (!operativeStationValues.Contains(calculatedStationValue))
                        {
                            operativeStationValues.Add(calculatedStationValue);
                        }
                    }

                    // With Range stationing, stations are filtered against MinRange and MaxRange.
                    // Otherwise every merged station is graded.
                    if (item.SelectedStationingOption == StationingSelectionEnum.Range)
                    {
                        // Normal range: stations outside the inclusive span are removed, e.g. Min
                        // 10 and Max 50 keep 10, 25 and 50 but drop 5 and 60.
                        if (item.MinRange < item.MaxRange)
                        {
                            // Walking the list backwards keeps the remaining indices valid while
                            // items are removed.
                            for (int i = operativeStationValues.Count - 1; i >= 0; i--)
                            {
                                double operativeStationValue = operativeStationValues[i];
                                if (operativeStationValue < item.MinRange || operativeStationValue > item.MaxRange)
                                {
                                    operativeStationValues.Remove(operativeStationValue);
                                }
                            }
                        }
                        else
                        {
                            // Min at or above Max: only stations strictly between Max and Min are
                            // removed, e.g. Min 50 and Max 10 drop 20 but keep 5 and 60. When Min
                            // equals Max, nothing is removed.
                            for (int i = operativeStationValues.Count - 1; i >= 0; i--)
                            {
                                double operativeStationValue = operativeStationValues[i];
                                if (operativeStationValue < item.MinRange && operativeStationValue > item.MaxRange)
                                {
                                    operativeStationValues.Remove(operativeStationValue);
                                }
                            }
                        }
                    }

                    // Ascending order makes stations, progress and created output follow the
                    // parent line from its start.
                    operativeStationValues.Sort();

                    foreach (double stationValue in operativeStationValues)
                    {
                        // Progress
                        ProgressReporter.RaiseProgressEvent(progEventArgs, "FeatureLine", "Grading Line", currentStep * 100 / numSteps);
                        currentStep++;

                        // A station is a distance along the parent line. If it lands exactly on
                        // the end point, the point is pulled back 0.01 using Length2D, so the
                        // tangent below is taken just inside the line.
                        Point3d startPoint = featureLine.GetPointAtDist(stationValue);
                        if (startPoint == featureLine.EndPoint)
                        {
                            startPoint = featureLine.GetPointAtDist(featureLine.Length2D - 0.01);
                        }

                        // Tangent at the station, normalised and then crossed with the Z axis,
                        // gives a horizontal vector perpendicular to the line on its right, e.g. a
                        // tangent along +X yields -Y.
                        Vector3d derivative = featureLine.GetFirstDerivative(startPoint);
                        derivative = derivative.GetNormal() * 1;
                        derivative = derivative.CrossProduct(Vector3d.ZAxis);

                        // Each child starts where the previous child ended, so the children for
                        // one station form a chain outward from the parent line.
                        Point3d startPointRef = startPoint;

                        // Children run in list order, and order matters because every child builds
                        // on the previous child's endpoint.
                        for (int j = 0; j < item.ChildFeatureLines.Count; j++)
                        {
                            Point3dCollection polylinePoints = new Point3dCollection();
                            polylinePoints.Add(startPointRef);

                            ChildFeatureLineWrapper childFeatureLine = item.ChildFeatureLines[j];

                            Vector3d adjustedDerivative = derivative;
                            // Right keeps the right-hand normal. Left turns it 180 degrees about
                            // Z, which reverses its direction.
                            if (childFeatureLine.SelectedSide == ChildSideSelectionEnum.Left)
                            {
                                adjustedDerivative = derivative.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                            }
                            else if (childFeatureLine.SelectedSide == ChildSideSelectionEnum.Inwards || childFeatureLine.SelectedSide == ChildSideSelectionEnum.Outwards)
                            {
                                // For Inwards and Outwards the side depends on the parent's
                                // winding: on a clockwise line the right side is kept for Inwards
                                // and reversed for Outwards, and the opposite happens on a
                                // counter-clockwise line.
                                bool isClockwise = IsClockwise(featureLine);
                                if (childFeatureLine.SelectedSide == ChildSideSelectionEnum.Inwards)
                                {
                                    /*
                                     * if is clockwise set to normal (to right)
                                     * else set to left
                                     */
                                    if (!isClockwise)
                                    {
                                        adjustedDerivative = derivative.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                    }
                                }
                                else if (childFeatureLine.SelectedSide == ChildSideSelectionEnum.Outwards)
                                {
                                    /*
                                     * if is clockwise set to left
                                     * else set to normal
                                     */
                                    if (isClockwise)
                                    {
                                        adjustedDerivative = derivative.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                    }
                                }
                            }

                            Point3d endPoint;
                            // Each method computes the next endpoint in its own committed
                            // transaction. If no branch matches, startPointRef stays unchanged for
                            // CreatePolylines.
                            if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceAtSlope)
                            {
                                using (Transaction trans = doc.TransactionManager.StartTransaction())
                                {
                                    endPoint = GetPointAtDistanceFromStationToSurface(trans, startPointRef, adjustedDerivative, childFeatureLine);

                                    // With a non-Native source, the horizontal position is kept
                                    // but Z is rebuilt from the parent line: parent Z plus Slope
                                    // percent times the plan distance, e.g. 100 + 2 / 100 * 10 =
                                    // 100.2.
                                    if (childFeatureLine.SelectedCalculateElevationFromEnum != CalculateElevationFromEnum.Native)
                                    {
                                        // Get z value from parent line
                                        Point3d intersectedPointOnParentLine = GetIntersectedPointOnParentLine(childFeatureLine, featureLine, startPointRef, endPoint, intersectingLineDataList);
                                        double parentPointToChildPointDistance = new Point2d(intersectedPointOnParentLine.X, intersectedPointOnParentLine.Y).GetDistanceTo(new Point2d(endPoint.X, endPoint.Y));

                                        // Calculate slope
                                        double slopeDistance = childFeatureLine.Slope / 100 * parentPointToChildPointDistance;
                                        double calculatedZ = intersectedPointOnParentLine.Z + slopeDistance;

                                        // Build new point with developed z
                                        endPoint = new Point3d(endPoint.X, endPoint.Y, calculatedZ);
                                    }

                                    trans.Commit();
                                }

                                polylinePoints.Add(endPoint);
                                // The endpoint becomes the start of the next child in the chain.
                                startPointRef = endPoint;
                            }
                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                            {
                                using (Transaction trans = doc.TransactionManager.StartTransaction())
                                {
                                    endPoint = GetPointAtDistanceFromStationToElevation(trans, startPointRef, adjustedDerivative, childFeatureLine);

                                    // With a non-Native source, Z becomes the parent line's Z at
                                    // the intersection plus the child's Elevation, e.g. 100 + 1.5
                                    // = 101.5.
                                    if (childFeatureLine.SelectedCalculateElevationFromEnum != CalculateElevationFromEnum.Native)
                                    {
                                        // Get z value from parent line
                                        Point3d intersectedPointOnParentLine = GetIntersectedPointOnParentLine(childFeatureLine, featureLine, startPointRef, endPoint, intersectingLineDataList);

                                        double calculatedZ = intersectedPointOnParentLine.Z + childFeatureLine.Elevation;

                                        // Build new point with developed z
                                        endPoint = new Point3d(endPoint.X, endPoint.Y, calculatedZ);
                                    }

                                    trans.Commit();
                                }

                                polylinePoints.Add(endPoint);
                                startPointRef = endPoint;
                            }
                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                            {
                                using (Transaction trans = doc.TransactionManager.StartTransaction())
                                {
                                    endPoint = GetPointAtElevationFromStationToElevation(trans, startPointRef, adjustedDerivative, childFeatureLine);

                                    trans.Commit();
                                }

                                polylinePoints.Add(endPoint);
                                startPointRef = endPoint;
                            }
                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                using (Transaction trans = doc.TransactionManager.StartTransaction())
                                {
                                    endPoint = GetPointAtSlopeFromStationToSurface(trans, startPointRef, adjustedDerivative, childFeatureLine);

                                    trans.Commit();
                                }
                                // Point3d.Origin is the helper's signal that no elevation was
                                // found. The break leaves the child loop for this station, so this
                                // child and later ones get no CreatePolylines call, while the next
                                // station is still processed.
                                if (endPoint == Point3d.Origin)
                                {
                                    // can't intersect
                                    noElevations = true;
                                    break;
                                }

                                polylinePoints.Add(endPoint);
                                startPointRef = endPoint;
                            }
                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                            {
                                using (Transaction trans = doc.TransactionManager.StartTransaction())
                                {
                                    endPoint = GetPointAtSlopeFromStationToBelowSurface(trans, startPointRef, adjustedDerivative, childFeatureLine);

                                    trans.Commit();
                                }
                                // Same Origin check as the slope-to-surface case, with the same
                                // effect of skipping the rest of the chain for this station.
                                if (endPoint == Point3d.Origin)
                                {
                                    // can't intersect
                                    noElevations = true;
                                    break;
                                }

                                polylinePoints.Add(endPoint);
                                startPointRef = endPoint;
                            }
                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                            {
                                using (Transaction trans = doc.TransactionManager.StartTransaction())
                                {
                                    endPoint = GetPointAtSlopeFromStationToElevation(trans, startPointRef, adjustedDerivative, childFeatureLine);

                                    trans.Commit();
                                }

                                polylinePoints.Add(endPoint);
                                startPointRef = endPoint;
                            }
                            else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                            {
                                using (Transaction trans = doc.TransactionManager.StartTransaction())
                                {
                                    endPoint = GetPointAtSlopeFromStationToAssumedElevation(trans, startPointRef, adjustedDerivative, childFeatureLine);

                                    trans.Commit();
                                }

                                polylinePoints.Add(endPoint);
                                startPointRef = endPoint;
                            }

                            // Receives the newly reached endpoint, the family GUID and the parent
                            // handle. It may add to initialObjects through the ref argument.
                            List<ObjectId> polylines = CreatePolylines(childFeatureLine, startPointRef, item.FamilyGuid, featureLine.Handle, adjustedDerivative, ref initialObjects);

                            // HasBeenRun switches to true the first time any child call returns at
                            // least one id, and it is never reset here.
                            if (!item.HasBeenRun)
                            {
                                if (polylines.Count > 0)
                                {
                                    item.HasBeenRun = true;
                                }
                            }

                            // Child output is queued for the surface only when a surface is
                            // selected and this child opts in.
                            if (item.SelectedSurface != default(Handle) && childFeatureLine.AddToSurface)
                            {
                                foreach (ObjectId po in polylines)
                                {
                                    Ocol.Add(po);
                                }
                            }
                        }
                    }
                }
            }

            // Breaklines are added once, after every parent and station has been processed, rather
            // than per object.
            if (Ocol.Count > 0)
            {
                if (item.SelectedSurface != default(Handle))
                {
                    // Evaluated before AddBreaklinesToSurface runs. It matters only for
                    // CreateDontUpdate, where a boundary is made only when this is false, while
                    // CreateAndUpdate always makes one.
                    bool modelSurface = IsModelSurface(surfaceManagementSettingsWrapper);
                    AddBreaklinesToSurface(item, Ocol, item.SelectedSurface, surfaceManagementSettingsWrapper);
                    
                    if (surfaceManagementSettingsWrapper.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateAndUpdate)
                    {
                        CreateBoundary(surfaceManagementSettingsWrapper);
                    }
                    else if (surfaceManagementSettingsWrapper.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateDontUpdate && !modelSurface)
                    {
                        CreateBoundary(surfaceManagementSettingsWrapper);
                    }
                }
            }

            // Stores the run time as text in the current culture's short date and long time
            // patterns.
            item.LastRun = System.DateTime.Now.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern, CultureInfo.CurrentCulture);

            // Flushes queued graphics and regenerates the view so that the created and erased
            // objects show on screen.
            doc.TransactionManager.EnableGraphicsFlush(true);
            doc.TransactionManager.QueueForGraphicsFlush();
            Utils.FlushGraphics();

            editor.Regen();

            // Puts back the OSMODE value saved at the start.
            Application.SetSystemVariable("OSMODE", xx);

            // Shown at most once per call, however many stations failed to reach a surface.
            if (noElevations)
            {
                System.Windows.MessageBox.Show("The project style used for this creation is producing grid locked values. Please adjust the project style to 3D mode.", "Grid Locked Elevations", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Adds the correct styles, layer and other settings to the created feature line
        /// </summary>
        /// <param name="civildoc">The current civil document</param>
        /// <param name="childSetting">The settings for the child object</param>
        /// <param name="fl">The feature line object</param>
        /// <param name="incrementation">If there are multiple created features from one setting, this index will be used to differentiate them</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void AddStylesAndLayers(CivilDocument civildoc, ChildFeatureLineWrapper childSetting, FeatureLine fl, int incrementation,
            ObjectId noDispOID = default(ObjectId), ObjectId sameLayOID = default(ObjectId), ObjectId idSite = default(ObjectId))
        {
            // Works against the active document's database while the site list comes from the
            // civil document passed in.
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database dbs = doc.Database;
            ObjectIdCollection acObjIdColl = civildoc.GetSiteIds();

            // One transaction covers the style, layer, site and name steps and is committed once
            // at the end.
            using (Transaction trans = dbs.TransactionManager.StartTransaction())
            {
                // 1st check if we need to change the Styles
                if (childSetting.Style != null)
                {
                    // A named style is matched exactly against every feature line style, and the
                    // first match wins. If no style matches, fl keeps its current style.
                    if (childSetting.Style != "ByParent")
                    {
                        foreach (ObjectId objId in civildoc.Styles.FeatureLineStyles)
                        {
                            using (FeatureLineStyle danstyle = trans.GetObject(objId, OpenMode.ForRead) as FeatureLineStyle)
                            {
                                if (danstyle.Name == childSetting.Style)
                                {
                                    fl.StyleId = objId;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // ByParent applies the style id the caller passed in and leaves fl
                        // unchanged when none was given.
                        if (noDispOID != default(ObjectId))
                        {
                            fl.StyleId = noDispOID;
                        }
                    }
                }

                // 2nd check if we need to change the layer
                if (childSetting.Layer != null)
                {
                    // Default uses the drawing's current layer, "AutoCAD Civil 3D" uses the layer
                    // set for Roadway objects, ByParent uses the caller's layer id if given, and
                    // any other value is treated as a layer name.
                    if (childSetting.Layer == "Default")
                    {
                        Database dbs2 = doc.Database;
                        fl.LayerId = dbs.Clayer;
                    }
                    else if (childSetting.Layer == "AutoCAD Civil 3D")
                    {
                        fl.LayerId = civildoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.Roadway).LayerId;
                    }
                    else if (childSetting.Layer == "ByParent")
                    {
                        if (sameLayOID != default(ObjectId))
                        {
                            fl.LayerId = sameLayOID;
                        }
                    }
                    else
                    {
                        // The name must be among GetLayerNames and must also match a layer table
                        // record by exact name. Otherwise the layer is left as it is.
                        List<string> laylist = GetLayerNames();
                        foreach (string laystring in laylist)
                        {
                            if (laystring == childSetting.Layer)
                            {
                                Database dbas = doc.Database;

                                using (LayerTable lt = trans.GetObject(dbas.LayerTableId, OpenMode.ForRead) as LayerTable)
                                {
                                    foreach (ObjectId ltObjId in lt)
                                    {
                                        using (LayerTableRecord objLayer = trans.GetObject(ltObjId, OpenMode.ForRead) as LayerTableRecord)
                                        {
                                            if (objLayer.Name == laystring)
                                            {
                                                fl.LayerId = objLayer.ObjectId;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // 3rd check if we need to assign a Site
                if (childSetting.Site != null)
                {
                    // None moves fl out of its site only when it currently has one.
                    if (childSetting.Site == "None")
                    {
                        if (fl.SiteId != default(ObjectId))
                        {
                            FeatureLine.MoveToNoneSite(fl.ObjectId);
                        }
                    }
                    else if (childSetting.Site == "ByParent")
                    {
                        // ByParent moves fl to the site id the caller supplied and does nothing
                        // when none was given.
                        if (idSite != default(ObjectId))
                        {
                            FeatureLine.MoveToSite(fl.ObjectId, idSite);
                        }
                    }
                    else
                    {
                        // Otherwise fl moves to the first site whose name matches exactly. With no
                        // sites or no match, its site is unchanged.
                        if (acObjIdColl.Count > 0)
                        {
                            foreach (ObjectId id in acObjIdColl)
                            {
                                using (Site site = trans.GetObject(id, OpenMode.ForRead) as Site)
                                {
                                    if (site.Name == childSetting.Site)
                                    {
                                        FeatureLine.MoveToSite(fl.ObjectId, id);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // 4th check if we need to rename it depending on the naming convention
                if (incrementation != -1)
                {
                    // An incrementation of -1 skips renaming. 0 gives the plain name, and any
                    // other value appends it after a space, e.g. "Grade 2". Conventions other than
                    // Same and CustomName leave the name alone.
                    if (childSetting.SelectedNamingConvention == NamingConvetionEnum.Same)
                    {
                        if (incrementation == 0)
                        {
                            fl.Name = childSetting.GradingChildName;
                        }
                        else
                        {
                            fl.Name = childSetting.GradingChildName + " " + incrementation.ToString();
                        }
                    }
                    else if (childSetting.SelectedNamingConvention == NamingConvetionEnum.CustomName)
                    {
                        if (incrementation == 0)
                        {
                            fl.Name = childSetting.CustomName;
                        }
                        else
                        {
                            fl.Name = childSetting.CustomName + " " + incrementation.ToString();
                        }
                    }
                }
                trans.Commit();
            }
        }

        /// <summary>
        /// Erases every model-space entity for which CheckIfPolylineContainsGuidAndParent returns
        /// true for this family name, family GUID, parent id and offset flag. When the family has a
        /// selected surface, it also rebuilds that surface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void AddMetaDataToParentLine(Transaction trans, Document doc, Database dbs, GradingFamilyWrapper item, ObjectId oId, bool offset = false)
        {
            using (BlockTable bt = trans.GetObject(dbs.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                using (BlockTableRecord btr = trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                {
                    // Matches are gathered into toDelete first, so model space is not enumerated
                    // while entities are being erased.
                    List<ObjectId> initialObjects = btr.Cast<ObjectId>().Where(x => x.GetObject(OpenMode.ForRead) != null).ToList();

                    List<ObjectId> toDelete = new List<ObjectId>();
                    foreach (ObjectId id in initialObjects)
                    {
                        if (CheckIfPolylineContainsGuidAndParent(item.FamilyName, item.FamilyGuid, id, oId, offset))
                        {
                            toDelete.Add(id);
                        }
                    }

                    // The document is locked and a nested transaction is started for the erasures.
                    // Committing tscope is what makes them part of the caller's transaction.
                    using (doc.LockDocument())
                    {
                        using (Transaction tscope = dbs.TransactionManager.StartTransaction())
                        {
                            // With a selected surface, the TIN surface is opened for write around
                            // the erasures and rebuilt afterwards, so its triangulation is
                            // recomputed after the entities are gone.
                            if (item.SelectedSurface != default(Handle))
                            {
                                ObjectId surfaceId = dbs.GetObjectId(false, item.SelectedSurface, 0);

                                using (TinSurface tinSurface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                                {
                                    foreach (ObjectId id in toDelete)
                                    {
                                        using (Autodesk.AutoCAD.DatabaseServices.Entity x = (Autodesk.AutoCAD.DatabaseServices.Entity)tscope.GetObject(id, OpenMode.ForWrite))
                                        {
                                            // Ids whose object cannot be opened as an entity are
                                            // skipped rather than erased.
                                            if (x != null)
                                            {
                                                x.Erase();
                                            }
                                        }
                                    }

                                    tinSurface.Rebuild();
                                    toDelete.Clear();
                                }
                            }
                            else
                            {
                                // Without a selected surface, the matched entities are only erased
                                // and no rebuild is done.
                                foreach (ObjectId id in toDelete)
                                {
                                    using (Autodesk.AutoCAD.DatabaseServices.Entity x = (Autodesk.AutoCAD.DatabaseServices.Entity)tscope.GetObject(id, OpenMode.ForWrite))
                                    {
                                        if (x != null)
                                        {
                                            x.Erase();
                                        }
                                    }
                                }
                            }

                            tscope.Commit();
                        }
                    }
                }
            }
        }
    }
}
