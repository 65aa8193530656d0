/*
 * Rebuilds a grading family's child feature lines along its parent feature lines and feeds the
 * results to a chosen TIN surface. UpdateGradingFamily drives the run. For each parent it first
 * calls RemoveFamilyErrorLines to erase that family's earlier error entities, then gathers and
 * filters the stations. At each station it walks the child definitions in order, and each child
 * starts at the point where the previous one ended. The new child ids are collected and, once
 * every parent is done, added to the surface, whose boundary may then be refreshed.
 * ApplyChildLineProperties sets style, layer and site on a new child line from names held in its
 * wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Strings = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln;

using AutoCad = Autodesk.AutoCAD;
using Autodesk.AutoCAD.Runtime;
using AcAp = Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using System.Windows.Media;
using TELBEZO.Wpf.Shared;
using System.Windows;
using System.Windows.Threading;
using Autodesk.AutoCAD.Internal;
using System.ComponentModel;
using Autodesk.AutoCAD.Windows;

using Newtonsoft.Json;
using AcColor = Autodesk.AutoCAD.Colors;
using TELBEZO.CIM.AutoGrader.Enums;
using System.Windows.Media.Media3D;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Rebuilds every child line of one family in place. A system variable is overridden for
        /// the whole run and put back near the end. When a surface handle is set, the new child
        /// entities are added to that surface. Each parent gets its own short transactions, so work
        /// done on earlier parents is already committed if a later step throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateGradingFamily(GradingFamilyWrapper familyToUpdate, SurfaceManagementSettingsWrapper surfaceManagementSettings)
        {
            AcAp.DocumentCollection acDocMgr = AcAp.Core.Application.DocumentManager;
            AcAp.Document doc = acDocMgr.MdiActiveDocument;
            Database db = doc.Database;
            Autodesk.AutoCAD.EditorInput.Editor ed = doc.Editor;
            Autodesk.Civil.ApplicationServices.CivilDocument cDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;

            // Set when a surface-based child method returns its Point3d.Origin sentinel. It is
            // only reported once, after all parents are done.
            bool isParentLineRemoved = false;
            ObjectIdCollection surfaceEntities = new ObjectIdCollection();
            // The previous value is kept so that the same table string can restore it after the
            // regen. The value 16512 below applies only for the length of the run.
            object previousCommandEcho = AutoCad.ApplicationServices.Core.Application.GetSystemVariable(Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2054));
            AcAp.Core.Application.SetSystemVariable(Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2054), 16512);

            // One args object is reused for every progress event in this run.
            ProgressEventArgs progEvents = new ProgressEventArgs(true, false);
            // Ids of every error-marker entity (the three error classes) already in model space.
            // The list is passed by ref to each CreateChildFeatureLine call, so all children of
            // all parents share one list.
            List<ObjectId> allModelSpaceBadLines = new List<ObjectId>();
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                using (BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    // Open the Block table record Model space for write
                    using (BlockTableRecord btr = tr.GetObject(bt[BlockTableRecord.ModelSpace],
                        OpenMode.ForWrite) as BlockTableRecord)
                    {
                        // The filter compares each id's runtime class, so no entity has to be
                        // opened to pick out the error markers.
                        allModelSpaceBadLines = btr.Cast<ObjectId>().Where(x => x.ObjectClass == RXObject.GetClass(typeof(ErrorCircle)) || x.ObjectClass == RXObject.GetClass(typeof(ErrorStationElevation)) || x.ObjectClass == RXObject.GetClass(typeof(ErrorStationElevationSlope))).ToList();
                    }
                }
                tr.Commit();
            }
            // Intersection data is built only when some child needs it. It stays empty otherwise,
            // and GetIntersectingPoint is only reached on the same condition.
            List<IntersectingLineData> datas = new List<IntersectingLineData>();
            foreach (ChildFeatureLineWrapper childFeatureLineWrapper in familyToUpdate.ChildFeatureLines)
            {
                // Only these two methods take an elevation from intersections. The first matching
                // child with a calculation set triggers a single computation for the whole family,
                // and the break stops any repeat.
                if (childFeatureLineWrapper.SelectedMethod == MethodSelectionEnum.Horizontal || childFeatureLineWrapper.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                {
                    if (childFeatureLineWrapper.SelectedCalculateElevationFromEnum != CalculateEnum.None)
                    {
                        // Get the ObjectIds of the parent lines
                        List<ObjectId> objectIds = new List<ObjectId>();
                        foreach (Handle objectId in familyToUpdate.ParentFeatureLines)
                        {
                            ObjectId id = db.GetObjectId(false, objectId, 0);
                            objectIds.Add(id);
                        }
                        // Every parent of the family is passed together, so intersections between
                        // any of the parents are found with the family's fuzz tolerance.
                        datas = CalculateIntersectingPoints(objectIds, familyToUpdate.StationOptionSettings.FuzzFactor);
                        break;
                    }
                }
            }

            // The progress total counts seeded plus calculated stations across all parents, before
            // duplicates are dropped and range filtering is applied. The reported percentage may
            // therefore finish below 100. Example: 3 seeded and 2 calculated stations give 5
            // tasks, so the first station reports 1*100/5 = 20.
            int totalTasks = familyToUpdate.StationOptionSettings.ParentLineStationObjects.Sum(obj => obj.StationValues.Count) + familyToUpdate.StationOptionSettings.ParentLineStationObjects.Sum(obj => obj.CalculatedStationValues.Count);
            int taskCount = 1;
            foreach (Handle parentLineHandle in familyToUpdate.ParentFeatureLines)
            {
                ObjectId parentObjectId = db.GetObjectId(false, parentLineHandle, 0);

                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // Earlier error markers for this parent are cleared before new children are
                    // built. The false argument is the removeLine flag passed on to
                    // IsFamilyErrorLine.
                    RemoveFamilyErrorLines(tr, doc, db, familyToUpdate, parentObjectId, false);
                    tr.Commit();
                }

                using (FeatureLine parentLine = parentObjectId.GetObject(OpenMode.ForRead) as FeatureLine)
                {
                    // The station settings are matched to this parent by handle, and the first
                    // match is used.
                    ParentLineStationObject parentLineStationObject = familyToUpdate.StationOptionSettings.ParentLineStationObjects.Where(x => x.ParentLineHandle == parentLineHandle).FirstOrDefault();

                    List<double> stations = new List<double>();

                    // Add seeded station
                    foreach(double seededStation in parentLineStationObject.StationValues)
                    {
                        // Seeded stations are copied as they are, so any repeats among them stay
                        // in the list.
                        stations.Add(seededStation);
                    }


                    foreach (double calcStation in parentLineStationObject.CalculatedStationValues)
                    {
                        // A calculated station is added only when no seeded or earlier calculated
                        // value is exactly equal to it. The test is exact double equality, so
                        // values that differ only slightly are both kept.
                        if (!stations.Contains(calcStation)){
                            stations.Add(calcStation);
                        }
                    }


                    // Evaluate if calcs and seeds are in the desired range

                    if (familyToUpdate.SelectedStationingOption == StationingSelectionEnum.Range)
                    {
                        // With a normal range, only stations within MinRange to MaxRange inclusive
                        // survive. Example: range 10..50 drops 5 and 60 and keeps 10 and 50.
                        if(familyToUpdate.MinRange < familyToUpdate.MaxRange)
                        {
                            // The loop walks backwards so that removals don't shift the indexes
                            // still to be visited.
                            for (int i = stations.Count - 1; i >= 0; i--)
                            {
                                double targetValue = stations[i];
                                if(targetValue < familyToUpdate.MinRange || targetValue > familyToUpdate.MaxRange)
                                {
                                    stations.Remove(targetValue);
                                }
                            }
                        }
                        else
                        {
                            // With MinRange at or above MaxRange, a station is dropped only when
                            // it lies strictly between MaxRange and MinRange. Example: min 50, max
                            // 10 drops 30 and keeps 5 and 60. When min equals max, nothing can
                            // satisfy both tests, so nothing is removed.
                            for (int i = stations.Count - 1; i >= 0; i--)
                            {
                                double targetValue = stations[i];
                                if (targetValue < familyToUpdate.MinRange && targetValue > familyToUpdate.MaxRange)
                                {
                                    stations.Remove(targetValue);
                                }
                            }
                        }
                    }
                    
                    // Stations are processed in ascending order along the parent.
                    stations.Sort();

                    foreach (double station in stations)
                    {
                        TELBEZO.Wpf.Shared.ProgressReporter.RaiseProgressEvent(progEvents, Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2070), Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2118), taskCount * 100 / totalTasks);
                        taskCount++;

                        // The station is treated as a distance along the parent, and the tangent
                        // there is taken from the first derivative.
                        Point3d station3d = parentLine.GetPointAtDist(station);
                        if (station3d == parentLine.EndPoint)
                        {
                            // A station that lands exactly on the end point is moved back 0.01 of
                            // 2D length, so the tangent is sampled from a point inside the line
                            // rather than at its end.
                            station3d = parentLine.GetPointAtDist(parentLine.Length2D - 0.01);
                        }
                        Vector3d direction = parentLine.GetFirstDerivative(station3d);

                        direction = direction.GetNormal() * 1;
                        // Crossing the unit tangent with +Z gives the horizontal perpendicular to
                        // the right of the direction of travel. Example: tangent (1,0,0) gives
                        // (0,-1,0). Right is therefore the default side.
                        direction = direction.CrossProduct(Vector3d.ZAxis);

                        // This point is the running start of the chain. Each child moves it to its
                        // own end point, so child i+1 starts where child i finished.
                        Point3d previousPoint = station3d;

                        for (int i = 0; i < familyToUpdate.ChildFeatureLines.Count; i++)
                        {
                            Point3dCollection childFeatureLineVertices = new Point3dCollection {
                                previousPoint
                            };

                            ChildFeatureLineWrapper childWrapper = familyToUpdate.ChildFeatureLines[i];

                            Vector3d childDirection = direction;
                            if (childWrapper.SelectedSide == ChildSideSelectionEnum.Left)
                            {
                                // A half-turn about Z flips the right-hand perpendicular to the
                                // left. Example: (0,-1,0) becomes (0,1,0).
                                childDirection = direction.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                            }
                            else if (childWrapper.SelectedSide == ChildSideSelectionEnum.Inwards || childWrapper.SelectedSide == ChildSideSelectionEnum.Outwards)
                            {
                                // Inwards and Outwards depend on the parent's winding. Inwards
                                // keeps the right side only when IsClockwise is true, and Outwards
                                // keeps it only when IsClockwise is false. In every other case the
                                // direction is flipped.
                                bool isClockwise = IsClockwise(parentLine);

                                if (childWrapper.SelectedSide == ChildSideSelectionEnum.Inwards)
                                {
                                    if (!isClockwise)
                                    {
                                        childDirection = direction.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                    }
                                }
                                else if (childWrapper.SelectedSide == ChildSideSelectionEnum.Outwards)
                                {
                                    if (isClockwise)
                                    {
                                        childDirection = direction.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                    }
                                }
                            }

                            // It is assigned only inside a matched method branch. For an unmatched
                            // method, previousPoint stays put and the child is built from the
                            // unchanged start.
                            Point3d nextPoint;

                            

                            // 1: Horizontal Distance
                            if (childWrapper.SelectedMethod == MethodSelectionEnum.Horizontal)
                            {
                                using (Transaction tr = db.TransactionManager.StartTransaction())
                                {
                                    // The horizontal method computes its point first. Its
                                    // elevation is then overridden only when an elevation source
                                    // is chosen.
                                    nextPoint = GetHorizontalPoint(tr, previousPoint, childDirection, childWrapper);

                                    if (childWrapper.SelectedCalculateElevationFromEnum != CalculateEnum.None)
                                    {
                                        Point3d nextIntersectingPoint = GetIntersectingPoint(childWrapper, parentLine, previousPoint, nextPoint, datas);
                                        // The rise uses plan distance only, measured from the
                                        // intersection point to the new point and ignoring Z.
                                        double distance = new Point2d(nextIntersectingPoint.X, nextIntersectingPoint.Y).GetDistanceTo(new Point2d(nextPoint.X, nextPoint.Y));
                                        // Slope is a percentage. Example: a slope of 2 over 10
                                        // units gives 0.2, which is added to the intersection
                                        // point's Z.
                                        double changeElevation = (childWrapper.Slope / 100) * distance;
                                        double newZValue = nextIntersectingPoint.Z + changeElevation;
                                        nextPoint = new Point3d(nextPoint.X, nextPoint.Y, newZValue);
                                    }

                                    tr.Commit();
                                }
                                childFeatureLineVertices.Add(nextPoint);
                                previousPoint = nextPoint;
                            }
                            // Distance to Relative Elevation
                            else if (childWrapper.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                            {
                                using (Transaction transaction = db.TransactionManager.StartTransaction())
                                {
                                    nextPoint = GetDistanceToRelativeElevationPoint(transaction, previousPoint, childDirection, childWrapper);

                                    if (childWrapper.SelectedCalculateElevationFromEnum != CalculateEnum.None)
                                    {
                                        Point3d nextIntersectingPoint = GetIntersectingPoint(childWrapper, parentLine, previousPoint, nextPoint, datas);

                                        // For this method the child's Elevation is an offset added
                                        // to the intersection point's Z rather than a slope.
                                        double newZValue = nextIntersectingPoint.Z + childWrapper.Elevation;

                                        nextPoint = new Point3d(nextPoint.X, nextPoint.Y, newZValue);
                                    }

                                    transaction.Commit();
                                }
                                childFeatureLineVertices.Add(nextPoint);
                                previousPoint = nextPoint;
                            }
                            // 3: Distance to Elevation
                            else if (childWrapper.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                            {
                                using (Transaction tr = db.TransactionManager.StartTransaction())
                                {
                                    nextPoint = GetDistanceToElevationPoint(tr, previousPoint, childDirection, childWrapper);

                                    tr.Commit();
                                }
                                childFeatureLineVertices.Add(nextPoint);
                                previousPoint = nextPoint;
                            }
                            // 4: Slope to Surface
                            else if (childWrapper.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                using (Transaction tr = db.TransactionManager.StartTransaction())
                                {
                                    nextPoint = GetSlopeToSurfacePoint(tr, previousPoint, childDirection, childWrapper);

                                    tr.Commit();
                                }
                                // Point3d.Origin is the sentinel for no result. The break abandons
                                // the remaining children at this station and skips building this
                                // child, and the flag triggers the message at the end.
                                if (nextPoint == Point3d.Origin)
                                {
                                    isParentLineRemoved = true;
                                    break;
                                }
                                childFeatureLineVertices.Add(nextPoint);
                                previousPoint = nextPoint;
                            }
                            // 5: Distance to Surface
                            else if (childWrapper.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                            {
                                using (Transaction tr = db.TransactionManager.StartTransaction())
                                {
                                    nextPoint = GetDistanceToSurfacePoint(tr, previousPoint, childDirection, childWrapper);

                                    tr.Commit();
                                }
                                // The same Origin sentinel as the slope-to-surface branch. It
                                // stops the chain for this station.
                                if (nextPoint == Point3d.Origin)
                                {
                                    isParentLineRemoved = true;
                                    break;
                                }
                                childFeatureLineVertices.Add(nextPoint);
                                previousPoint = nextPoint;
                            }
                            // 6: Slope from Relative Elevation
                            else if (childWrapper.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                            {
                                using (Transaction tr = db.TransactionManager.StartTransaction())
                                {
                                    nextPoint = GetSlopeToRelativeElevationPoint(tr, previousPoint, childDirection, childWrapper);
                                    tr.Commit();
                                }
                                childFeatureLineVertices.Add(nextPoint);
                                previousPoint = nextPoint;
                            }
                            // 7: Slope to Elevation
                            else if (childWrapper.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                            {
                                using (Transaction tr = db.TransactionManager.StartTransaction())
                                {
                                    nextPoint = GetSlopeToElevationPoint(tr, previousPoint, childDirection, childWrapper);
                                    tr.Commit();
                                }
                                childFeatureLineVertices.Add(nextPoint);
                                previousPoint = nextPoint;
                            }

                            // Only the final point of the chain is handed over, not the collected
                            // vertices, along with the family, parent and side. The shared
                            // error-marker list may be updated through the ref argument.
                            List<ObjectId> ids = CreateChildFeatureLine(childWrapper, previousPoint, familyToUpdate.FamilyGuid, parentLine.Handle, childDirection, ref allModelSpaceBadLines);

                            // The family is marked as run once any child produces at least one
                            // entity. Once set, the flag is never cleared here.
                            if (!familyToUpdate.HasBeenRun)
                            {
                                if (ids.Count != 0)
                                {
                                    familyToUpdate.HasBeenRun = true;
                                }
                            }

                            // A default Handle means no target surface, and in that case nothing
                            // is gathered for one.
                            if (familyToUpdate.SelectedSurface != new Handle())
                            {
                                foreach (ObjectId id in ids)
                                {
                                    surfaceEntities.Add(id);
                                }
                            }
                        }
                    }
                }
            }
                        
            if (surfaceEntities.Count > 0)
            {
                if (familyToUpdate.SelectedSurface != new Handle())
                {
                    // Its return value decides below whether a CreateDontUpdate boundary is
                    // refreshed.
                    bool sentToAcad = SendSurfaceToAcad(surfaceManagementSettings);

                    AddEntitiesToSurface(familyToUpdate, surfaceEntities, familyToUpdate.SelectedSurface, surfaceManagementSettings);

                    // CreateAndUpdate always refreshes the boundary. CreateDontUpdate refreshes it
                    // only when SendSurfaceToAcad returned false. Any other setting leaves the
                    // boundary as it is.
                    if (surfaceManagementSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateAndUpdate)
                    {
                        UpdateSurfaceBoundary(surfaceManagementSettings);
                    }
                    else if (surfaceManagementSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateDontUpdate)
                    {
                        if (!sentToAcad)
                        {
                            UpdateSurfaceBoundary(surfaceManagementSettings);
                        }
                    }
                }
            }

            // Queued graphics are flushed and the drawing is regenerated so that the new lines
            // show before control returns.
            doc.TransactionManager.EnableGraphicsFlush(true);
            doc.TransactionManager.QueueForGraphicsFlush();
            Autodesk.AutoCAD.Internal.Utils.FlushGraphics();



            // Regen the drawing
            ed.Regen();
            // The system variable is put back before any message appears, so the restore still
            // happens when a chain was stopped.
            AcAp.Core.Application.SetSystemVariable(Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2054), previousCommandEcho);

            if (isParentLineRemoved)
            {
                MessageBox.Show(Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3136));
            }
        }

        /// <summary>
        /// Copies style, layer and site settings from the child wrapper onto a feature line the
        /// caller already holds open. Default ObjectId arguments mean that the caller supplied
        /// nothing for that property. In all three sections, the same table string selects the
        /// caller-supplied id. A null name leaves that property unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyChildLineProperties(CivilDocument cDoc, ChildFeatureLineWrapper childWrapper, FeatureLine newFl, ObjectId styleId = new ObjectId(), ObjectId layerId = new ObjectId(), ObjectId siteId = new ObjectId())
        {
            using (Transaction transaction = AcAp.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                // Style
                if (childWrapper.Style != null)
                {
                    // Any other style name is looked up in the document's feature line styles. The
                    // first style with that exact name is used, and if none matches, the style is
                    // left unchanged.
                    if (childWrapper.Style != Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3392))
                    {
                        // Find correct style
                        foreach (ObjectId id in cDoc.Styles.FeatureLineStyles)
                        {
                            // Each style is opened read-only just to compare names.
                            using (FeatureLineStyle fls = transaction.GetObject(id, OpenMode.ForRead) as FeatureLineStyle)
                            {
                                if (fls.Name == childWrapper.Style)
                                {
                                    newFl.StyleId = id;
                                    break;
                                }
                            }
                        }
                    }
                    else if (styleId != new ObjectId())
                    {
                        // The caller's style id is used only when one was supplied.
                        newFl.StyleId = styleId;
                    }
                }
                // Layer
                if (childWrapper.Layer != null)
                {
                    if (childWrapper.Layer == Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3418))
                    {
                        Database acCurDb = AcAp.Core.Application.DocumentManager.MdiActiveDocument.Database;
                        // This option puts the line on the drawing's current layer.
                        newFl.LayerId = acCurDb.Clayer;
                    }
                    else if (childWrapper.Layer == Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3436))
                    {
                        // This option uses the layer that the Civil drawing settings assign to
                        // feature lines.
                        newFl.LayerId = cDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureLine).LayerId;
                    }
                    else if (childWrapper.Layer == Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3392))
                    {
                        if (layerId != new ObjectId())
                        {
                            newFl.LayerId = layerId;
                        }
                    }
                    else
                    {
                        // A name not handled above must first appear in GetLayerNames. The layer
                        // table is then scanned for the record with that name so that its id can
                        // be assigned.
                        foreach (string strLy in GetLayerNames())
                        {
                            if (strLy == childWrapper.Layer)
                            {
                                Database db = AcAp.Core.Application.DocumentManager.MdiActiveDocument.Database;
                                using (LayerTable lyTb = transaction.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable)
                                {
                                    foreach (var item in lyTb)
                                    {
                                        using (LayerTableRecord template = transaction.GetObject(item, OpenMode.ForRead) as LayerTableRecord)
                                        {
                                            if (template.Name == strLy)
                                            {
                                                newFl.LayerId = template.ObjectId;
                                                // This break ends only the layer-table scan. The
                                                // outer loop over layer names keeps going.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Site
                if (childWrapper.Site != null)
                {
                    // This option detaches the line from its site, and only when it currently
                    // belongs to one.
                    if (childWrapper.Site == Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(252))
                    {
                        if (newFl.SiteId != new ObjectId())
                        {
                            FeatureLine.MoveToNoneSite(newFl.ObjectId);
                        }
                    }
                    else if (childWrapper.Site == Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3392))
                    {
                        if (siteId != new ObjectId())
                        {
                            // The line is moved to the site the caller supplied, if one was given.
                            FeatureLine.MoveToSite(newFl.ObjectId, siteId);
                        }
                    }
                    // Specific Site from coboBox
                    else
                    {
                        // Otherwise the site is found by exact name among the document's sites. If
                        // no site matches, the line stays where it was.
                        ObjectIdCollection objectIds = cDoc.GetSiteIds();
                        if (objectIds.Count > 0)
                        {
                            // Iterate through the site object IDs
                            foreach (ObjectId id in objectIds)
                            {
                                using (Site thisSite = transaction.GetObject(id, OpenMode.ForRead) as Site)
                                {
                                    if (thisSite.Name == childWrapper.Site)
                                    {
                                        FeatureLine.MoveToSite(newFl.ObjectId, id);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // The transaction is committed so that the lookups opened inside it are closed
                // properly.
                transaction.Commit();
            }
        }
        /// <summary>
        /// Erases one family's error-marker entities that IsFamilyErrorLine ties to the given
        /// parent. The passed transaction is used only to read model space. The erasing runs in its
        /// own nested transaction under a document lock. When the family targets a surface, that
        /// surface is rebuilt after the erase.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RemoveFamilyErrorLines(Transaction transaction, AcAp.Document doc, Database db, GradingFamilyWrapper selectedItem, ObjectId objectId, bool removeLine = false)
        {
            using (BlockTable bt = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                // Open the Block table record Model space for read
                using (BlockTableRecord btr = transaction.GetObject(bt[BlockTableRecord.ModelSpace],
                    OpenMode.ForRead) as BlockTableRecord)
                {
                    // The same class filter is used as the one in UpdateGradingFamily. It is rerun
                    // here so that markers created since then are included.
                    List<ObjectId> allModelSpaceBadLines = btr.Cast<ObjectId>().Where(x => x.ObjectClass == RXObject.GetClass(typeof(ErrorCircle)) || x.ObjectClass == RXObject.GetClass(typeof(ErrorStationElevation)) || x.ObjectClass == RXObject.GetClass(typeof(ErrorStationElevationSlope))).ToList();
                    
                    List<ObjectId> badLineIds = new List<ObjectId>();
                    foreach (ObjectId badLineId in allModelSpaceBadLines)
                    {
                        // The family name, the family GUID, the parent id and the removeLine flag
                        // together decide whether a marker belongs to this family and parent.
                        if (IsFamilyErrorLine(selectedItem.FamilyName, selectedItem.FamilyGuid, badLineId, objectId, removeLine))
                        {
                            badLineIds.Add(badLineId);
                        }
                    }

                    // The document is locked and a new inner transaction is started before
                    // anything is opened for write, so the erasures commit with that transaction.
                    using (doc.LockDocument())
                    {
                        using (Transaction ntr = db.TransactionManager.StartTransaction())
                        {
                            if (selectedItem.SelectedSurface != new Handle())
                            {
                                ObjectId surfaceId = db.GetObjectId(false, selectedItem.SelectedSurface, 0);
                                // The surface is opened for write through the top transaction. At
                                // this point that is the inner one.
                                using (TinSurface tinSurface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                                {
                                    foreach (ObjectId id in badLineIds)
                                    {
                                        using (Autodesk.AutoCAD.DatabaseServices.Entity ent = ntr.GetObject(id, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Entity)
                                        {
                                            // Entities that fail the cast come back as null and
                                            // are skipped.
                                            if (ent != null)
                                            {
                                                ent.Erase();
                                            }
                                        }
                                    }
                                    // The rebuild runs after all erasures, so the surface is
                                    // recomputed once without the removed markers.
                                    tinSurface.Rebuild();
                                    badLineIds.Clear();
                                }
                            }
                            else
                            {
                                // Without a target surface, the markers are simply erased and no
                                // rebuild is needed.
                                foreach (ObjectId badLineId in badLineIds)
                                {
                                    using (Autodesk.AutoCAD.DatabaseServices.Entity ent = ntr.GetObject(badLineId, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Entity)
                                    {
                                        if (ent != null)
                                        {
                                            ent.Erase();
                                        }
                                    }
                                }
                            }
                            // Committing the inner transaction applies the erasures (and the
                            // rebuild, where there was one). The caller's outer transaction is
                            // committed separately.
                            ntr.Commit();
                        }
                    }
                }
            }
        }
    }
}
