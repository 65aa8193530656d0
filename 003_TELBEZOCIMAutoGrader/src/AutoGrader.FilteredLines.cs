/*
 * Selects entities in the active drawing by user filter settings and returns their handles as
 * observable collections. Three queries scan model space in a transaction, wrap each matching
 * feature line or polyline in an info object, and test its property values against include and
 * exclude lists with ShouldInclude. A handle is kept only when it passes every test. Two of these
 * queries, and RemoveSelectedFilteredFeatures on a caller's list, can then drop handles through
 * IsValidForGradingByExcludingUnintersectedFeatureLines for a given surface.
 * GetFeaturesByGradingFamily builds temporary 2D copies of parent feature lines, keeps selected
 * child curves whose ends lie near a parent, and erases the copies.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.C3D.Shared2021.ExternalData;
using TELBEZO.CIM.AutoGrader.Wrappers;
using TELBEZO.CIM.AutoGrader.Wrappers.XmlObjects;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : Wpf.Shared.ProgressReporter
    {
        /// <summary>
        /// Returns handles of model-space feature lines that pass the layer, layer description,
        /// name, style and site filters, plus the object description filter when useDescription is
        /// true. A null surfaceErrorTag skips the surface step; otherwise each passing handle is
        /// checked against surfaceId and removed when that check returns true. The transaction is
        /// disposed without Commit, so AutoCAD aborts it when the using block ends.
        /// </summary>
        public static ObservableCollection<Handle> GetFilteredFeaturelines(FilterSettingsWrapper filterSettings, Guid surfaceId, string surfaceErrorTag = null, bool useDescription = false)
        {
            ObservableCollection<Handle> filteredFeatureLines = new ObservableCollection<Handle>();
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var db = Application.DocumentManager.MdiActiveDocument.Database;
                using (BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))
                using (BlockTableRecord btr = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead))
                {
                    // ObjectClass is compared for equality with the FeatureLine RX class, so only
                    // entities of exactly that class match, not derived classes; the same pattern
                    // selects each polyline type in the methods below.
                    var featureLineIds = btr.Cast<ObjectId>().Where(f => f.ObjectClass == RXClass.GetClass(typeof(FeatureLine))).ToList();
                    List<FeatureLineObjectInfo> featurelines = new List<FeatureLineObjectInfo>();
                    foreach (var id in featureLineIds)
                    {
                        FeatureLineObjectInfo obj = new FeatureLineObjectInfo(id);
                        featurelines.Add(obj);
                    }

                    foreach (var featureline in featurelines)
                    {
                        bool canProcessFeatureline = false;
                        if (useDescription)
                        {
                            // The tests are joined with &&, so the first failing property
                            // short-circuits the rest. This branch differs from the else branch
                            // only by the extra ObjectDescription test.
                            canProcessFeatureline = FeatureLineObjectInfo.ShouldInclude(featureline.GetPropertyData(nameof(FeatureLineObjectInfo.Layer)), filterSettings.Layer.Include, filterSettings.Layer.Exclude) &&
                            FeatureLineObjectInfo.ShouldInclude(featureline.GetPropertyData(nameof(FeatureLineObjectInfo.LayerDescription)), filterSettings.LayerDescription.Include, filterSettings.LayerDescription.Exclude) &&
                            FeatureLineObjectInfo.ShouldInclude(featureline.GetPropertyData(nameof(FeatureLineObjectInfo.FeatureName)), filterSettings.Name.Include, filterSettings.Name.Exclude) &&
                            FeatureLineObjectInfo.ShouldInclude(featureline.GetPropertyData(nameof(FeatureLineObjectInfo.StyleDescription)), filterSettings.Style.Include, filterSettings.Style.Exclude) &&
                            FeatureLineObjectInfo.ShouldInclude(featureline.GetPropertyData(nameof(FeatureLineObjectInfo.FeatureSite)), filterSettings.Site.Include, filterSettings.Site.Exclude) &&
                            FeatureLineObjectInfo.ShouldInclude(featureline.GetPropertyData(nameof(FeatureLineObjectInfo.ObjectDescription)), filterSettings.ObjectDescription.Include, filterSettings.ObjectDescription.Exclude);
                        }
                        else
                        {
                            canProcessFeatureline = FeatureLineObjectInfo.ShouldInclude(featureline.GetPropertyData(nameof(FeatureLineObjectInfo.Layer)), filterSettings.Layer.Include, filterSettings.Layer.Exclude) &&
                            FeatureLineObjectInfo.ShouldInclude(featureline.GetPropertyData(nameof(FeatureLineObjectInfo.LayerDescription)), filterSettings.LayerDescription.Include, filterSettings.LayerDescription.Exclude) &&
                            FeatureLineObjectInfo.ShouldInclude(featureline.GetPropertyData(nameof(FeatureLineObjectInfo.FeatureName)), filterSettings.Name.Include, filterSettings.Name.Exclude) &&
                            FeatureLineObjectInfo.ShouldInclude(featureline.GetPropertyData(nameof(FeatureLineObjectInfo.StyleDescription)), filterSettings.Style.Include, filterSettings.Style.Exclude) &&
                            FeatureLineObjectInfo.ShouldInclude(featureline.GetPropertyData(nameof(FeatureLineObjectInfo.FeatureSite)), filterSettings.Site.Include, filterSettings.Site.Exclude);
                        }

                        if (canProcessFeatureline)
                        {
                            // Handles rather than ObjectIds are collected, so later steps and
                            // callers map them back with Database.GetObjectId, as the surface step
                            // below does.
                            filteredFeatureLines.Add(featureline.Handle);
                        }
                    }

                    if (surfaceErrorTag != null)
                    {
                        // The loop runs backwards so a removal never shifts an entry that has not
                        // yet been visited. Remove deletes the first equal handle, and each
                        // model-space entity yields one handle, so that entry is the one at index
                        // i.
                        for (int i = filteredFeatureLines.Count - 1; i >= 0; i--)
                        {
                            Handle featureLine = filteredFeatureLines[i];
                            // With createIfNotFound set to false and a reserved value of 0,
                            // GetObjectId maps the stored handle back to an ObjectId in the active
                            // database.
                            ObjectId objectIdForFeatureLine = db.GetObjectId(false, featureLine, 0);

                            // A true result removes the handle and a false result keeps it.
                            if (IsValidForGradingByExcludingUnintersectedFeatureLines(surfaceErrorTag, surfaceId, objectIdForFeatureLine))
                            {
                                filteredFeatureLines.Remove(featureLine);
                            }
                        }
                    }
                }
            }
            return filteredFeatureLines;
        }

        /// <summary>
        /// Returns handles of feature lines that pass the five feature-line filters, followed by
        /// lightweight, 3D and 2D polylines that pass only the layer and layer description filters.
        /// No surface step runs here. Within each group, handles follow model-space order.
        /// </summary>
        public static ObservableCollection<Handle> GetFilteredNonFeaturelines(FilterSettingsWrapper filterSettings)
        {
            ObservableCollection<Handle> filteredFeatureLines = new ObservableCollection<Handle>();
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var db = Application.DocumentManager.MdiActiveDocument.Database;
                using (BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))
                using (BlockTableRecord btr = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead))
                {
                    var featureLineIds = btr.Cast<ObjectId>().Where(f => f.ObjectClass == RXClass.GetClass(typeof(FeatureLine))).ToList();
                    List<FeatureLineObjectInfo> featurelines = new List<FeatureLineObjectInfo>();
                    foreach (var id in featureLineIds)
                    {
                        FeatureLineObjectInfo obj = new FeatureLineObjectInfo(id);
                        featurelines.Add(obj);
                    }

                    foreach (var featureline in featurelines)
                    { 
                        if (FeatureLineObjectInfo.ShouldInclude(featureline.GetPropertyData(nameof(FeatureLineObjectInfo.Layer)), filterSettings.Layer.Include, filterSettings.Layer.Exclude) &&
                            FeatureLineObjectInfo.ShouldInclude(featureline.GetPropertyData(nameof(FeatureLineObjectInfo.LayerDescription)), filterSettings.LayerDescription.Include, filterSettings.LayerDescription.Exclude) &&
                            FeatureLineObjectInfo.ShouldInclude(featureline.GetPropertyData(nameof(FeatureLineObjectInfo.FeatureName)), filterSettings.Name.Include, filterSettings.Name.Exclude) &&
                            FeatureLineObjectInfo.ShouldInclude(featureline.GetPropertyData(nameof(FeatureLineObjectInfo.StyleDescription)), filterSettings.Style.Include, filterSettings.Style.Exclude) &&
                            FeatureLineObjectInfo.ShouldInclude(featureline.GetPropertyData(nameof(FeatureLineObjectInfo.FeatureSite)), filterSettings.Site.Include, filterSettings.Site.Exclude))
                        {
                            filteredFeatureLines.Add(featureline.Handle);
                        }
                    }

                    // Three separate scans, one per polyline class, append to one list, so
                    // polylines end up grouped by class: lightweight first, then 3D, then 2D.
                    var polylineIds = btr.Cast<ObjectId>().Where(f => f.ObjectClass == RXClass.GetClass(typeof(Polyline))).ToList();
                    List<NonFeatureLineObjectInfo> polylines = new List<NonFeatureLineObjectInfo>();
                    foreach (var id in polylineIds)
                    {
                        NonFeatureLineObjectInfo obj = new NonFeatureLineObjectInfo(id);
                        polylines.Add(obj);
                    }

                    foreach (var id in btr.Cast<ObjectId>().Where(f => f.ObjectClass == RXClass.GetClass(typeof(Polyline3d))).ToList())
                    {
                        NonFeatureLineObjectInfo obj = new NonFeatureLineObjectInfo(id);
                        polylines.Add(obj);
                    }

                    foreach (var id in btr.Cast<ObjectId>().Where(f => f.ObjectClass == RXClass.GetClass(typeof(Polyline2d))).ToList())
                    {
                        NonFeatureLineObjectInfo obj = new NonFeatureLineObjectInfo(id);
                        polylines.Add(obj);
                    }

                    foreach (var nonFeatureline in polylines)
                    {
                        // Polylines are tested only on layer and layer description. The keys come
                        // from nameof on FeatureLineObjectInfo, which yields the plain strings
                        // Layer and LayerDescription for the polyline info object as well.
                        if (NonFeatureLineObjectInfo.ShouldInclude(nonFeatureline.GetPropertyData(nameof(FeatureLineObjectInfo.Layer)), filterSettings.Layer.Include, filterSettings.Layer.Exclude) &&
                            NonFeatureLineObjectInfo.ShouldInclude(nonFeatureline.GetPropertyData(nameof(FeatureLineObjectInfo.LayerDescription)), filterSettings.LayerDescription.Include, filterSettings.LayerDescription.Exclude))
                        {
                            filteredFeatureLines.Add(nonFeatureline.Handle);
                        }
                    }
                }
            }
            return filteredFeatureLines;
        }

        /// <summary>
        /// Works like the feature-line query but collects only lightweight Polyline entities and
        /// filters them by layer and layer description. Polyline2d and Polyline3d entities are not
        /// gathered here. The optional surface step matches GetFilteredFeaturelines.
        /// </summary>
        public static ObservableCollection<Handle> GetFilteredPolylines(FilterSettingsWrapper filterSettings, Guid surfaceId, string surfaceErrorTag = null)
        {
            ObservableCollection<Handle> filteredFeatureLines = new ObservableCollection<Handle>();
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var db = Application.DocumentManager.MdiActiveDocument.Database;
                using (BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))
                using (BlockTableRecord btr = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead))
                {
                    var polylineIds = btr.Cast<ObjectId>().Where(f => f.ObjectClass == RXClass.GetClass(typeof(Polyline))).ToList();
                    List<NonFeatureLineObjectInfo> polylines = new List<NonFeatureLineObjectInfo>();
                    foreach (var id in polylineIds)
                    {
                        NonFeatureLineObjectInfo obj = new NonFeatureLineObjectInfo(id);
                        polylines.Add(obj);
                    }

                    foreach (var polyline in polylines)
                    {
                        if (NonFeatureLineObjectInfo.ShouldInclude(polyline.GetPropertyData(nameof(FeatureLineObjectInfo.Layer)), filterSettings.Layer.Include, filterSettings.Layer.Exclude) &&
                            NonFeatureLineObjectInfo.ShouldInclude(polyline.GetPropertyData(nameof(FeatureLineObjectInfo.LayerDescription)), filterSettings.LayerDescription.Include, filterSettings.LayerDescription.Exclude))
                        {
                            filteredFeatureLines.Add(polyline.Handle);
                        }
                    }

                    if (surfaceErrorTag != null)
                    {
                        for (int i = filteredFeatureLines.Count - 1; i >= 0; i--)
                        {
                            Handle polylineHandle = filteredFeatureLines[i];
                            ObjectId objectIdForPolyline = db.GetObjectId(false, polylineHandle, 0);

                            if (IsValidForGradingByExcludingUnintersectedFeatureLines(surfaceErrorTag, surfaceId, objectIdForPolyline))
                            {
                                filteredFeatureLines.Remove(polylineHandle);
                            }
                        }
                    }
                }
            }
            return filteredFeatureLines;
        }

        /// <summary>
        /// Applies the surface step in place to a collection the caller owns and returns nothing.
        /// Each removal raises the collection's change notification, so any bound view updates as
        /// entries disappear. No transaction is started in this method.
        /// </summary>
        public static void RemoveSelectedFilteredFeatures(ObservableCollection<Handle> filteredFeaturelines, string surfaceErrorTag, Guid surfaceId)
        {
            var db = Application.DocumentManager.MdiActiveDocument.Database;
            for (int i = filteredFeaturelines.Count - 1; i >= 0; i--)
            {
                Handle featureLine = filteredFeaturelines[i];
                ObjectId objectIdForFeatureLine = db.GetObjectId(false, featureLine, 0);

                if (IsValidForGradingByExcludingUnintersectedFeatureLines(surfaceErrorTag, surfaceId, objectIdForFeatureLine))
                {
                    filteredFeaturelines.Remove(featureLine);
                }
            }
        }

        /// <summary>
        /// Returns handles of child curves from the family's manual and filter selections whose
        /// start or end lies, in plan, within IntersectionFuzzFactor of a parent feature line. With
        /// StationingOption.Entire, such a touch is enough. Otherwise the touch point's distance
        /// along the parent must lie within MinRange and MaxRange, both ends inclusive. Parents are
        /// compared through temporary copies that are erased before the method returns.
        /// </summary>
        public static ObservableCollection<Handle> GetFeaturesByGradingFamily(GradingFamilyWrapper gradingFamilySettings)
        {
            ObservableCollection<Handle> filteredFeatureLines = new ObservableCollection<Handle>();
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {

                var db = Application.DocumentManager.MdiActiveDocument.Database;

                // Holds the ObjectIds of the temporary feature lines built from the parents. Both
                // the child test and the final erase loop read this list.
                List<ObjectId> filteredTriMeshFeatureLines = new List<ObjectId>();

                foreach (var parentFeatureLineHandle in gradingFamilySettings.ParentFeatureLines)
                {
                    var parentFeatureLineObjId = db.GetObjectId(false, parentFeatureLineHandle, 0);

                    // GetObject on the ObjectId resolves through the top transaction started
                    // above.
                    using (FeatureLine parentFeatureLine = parentFeatureLineObjId.GetObject(OpenMode.ForWrite) as FeatureLine)
                    {
                        // Maps each PI point index to a bulge. It is filled in index order from 0
                        // to n-1, and the rebuild loop below reads it back by position.
                        var originalBulgeValues = new Dictionary<int, double>();

                        Point3dCollection points = parentFeatureLine.GetPoints(FeatureLinePointType.PIPoint);
                        using (FeatureLine clonedPln = parentFeatureLine.Clone() as FeatureLine)
                        {
                            for (var j = 0; j < points.Count; j++)
                            {
                                // A closed line, or one whose start equals its end, gives its last
                                // point the bulge of segment 0. An open line gives its last point
                                // 0, since no segment starts there. For example, four PI points on
                                // an open line store the bulges of segments 0, 1 and 2, then 0 for
                                // index 3.
                                if ((parentFeatureLine.Closed || (parentFeatureLine.StartPoint == parentFeatureLine.EndPoint)))
                                {
                                    if (j == points.Count - 1)
                                    {
                                        originalBulgeValues.Add(j, clonedPln.GetBulge(0));
                                        continue;
                                    }
                                }
                                if (j == points.Count - 1)
                                {
                                    originalBulgeValues.Add(j, 0);
                                    continue;
                                }

                                originalBulgeValues.Add(j, clonedPln.GetBulge(j));
                            }
                        }

                        // The parent is rebuilt as a 2D lightweight polyline from the X and Y of
                        // every PI point, with the bulges collected above. Elevations are dropped, so
                        // the closest-point checks below run in plan.
                        Polyline cleanedUp = new Polyline();
                        // Vertices are added at index j, so the polyline follows PI order. Every
                        // width argument is 0. On the closed path the last vertex takes the first
                        // stored bulge, which is the same segment-0 value stored for the last
                        // index above.
                        for (var j = 0; j < points.Count; j++)
                        {
                            Point3d point = points[j];

                            if ((parentFeatureLine.Closed || (parentFeatureLine.StartPoint == parentFeatureLine.EndPoint)))
                            {
                                if (j == points.Count - 1)
                                {
                                    cleanedUp.AddVertexAt(j, new Point2d(point.X, point.Y), originalBulgeValues.Values.ElementAt(0), 0, 0);
                                    continue;
                                }
                            }
                            if (j == points.Count - 1)
                            {
                                cleanedUp.AddVertexAt(j, new Point2d(point.X, point.Y), 0, 0, 0);
                                continue;
                            }

                            cleanedUp.AddVertexAt(j, new Point2d(point.X, point.Y), originalBulgeValues.Values.ElementAt(j), 0, 0);
                        }

                        using (BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))
                        using (BlockTableRecord btr = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite))
                        {
                            // The polyline must be in the database before FeatureLine.Create can
                            // take its ObjectId. It is erased right after the feature line is
                            // made, and only the new feature line's id is kept for the child test.
                            btr.AppendEntity(cleanedUp);
                            tr.AddNewlyCreatedDBObject(cleanedUp, true);

                            ObjectId fLid = FeatureLine.Create("", cleanedUp.ObjectId);
                            filteredTriMeshFeatureLines.Add(fLid);

                            cleanedUp.Erase();
                        }
                    }
                }

                // The two selection lists are concatenated into a new list. A handle present in
                // both is tested twice and can be added to the result twice.
                foreach (var selectedFeaturelineHandle in new List<Handle>(gradingFamilySettings.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(gradingFamilySettings.PerpChildFilterOptionSettings.FilterSelectedFeatureLines)))
                {
                    var selectedFeaturelineId = db.GetObjectId(false, selectedFeaturelineHandle, 0);

                    // Children are opened as Curve, so any curve type supplies the StartPoint and
                    // EndPoint used below.
                    using (Curve selectedFeatureline = selectedFeaturelineId.GetObject(OpenMode.ForWrite) as Curve)
                    {
                        foreach (var id in filteredTriMeshFeatureLines)
                        {
                            using (FeatureLine featureline = id.GetObject(OpenMode.ForWrite) as FeatureLine)
                            {
                                Point3d featureLineStartClosestPt = new Point3d();
                                Point3d featureLineEndClosestPt = new Point3d();
                                // If either closest-point query throws, break stops testing this
                                // child against the remaining parents, and the child is not added.
                                try
                                {
                                    // The child's ends are flattened to Z 0 before the query, and
                                    // the distances below are measured in X and Y only.
                                    featureLineStartClosestPt = featureline.GetClosestPointTo(new Point3d(selectedFeatureline.StartPoint.X, selectedFeatureline.StartPoint.Y, 0), false);
                                    featureLineEndClosestPt = featureline.GetClosestPointTo(new Point3d(selectedFeatureline.EndPoint.X, selectedFeatureline.EndPoint.Y, 0), false);
                                }
                                catch { break; }

                                Point2d selectedFlStartPt = new Point2d(selectedFeatureline.StartPoint.X, selectedFeatureline.StartPoint.Y);
                                Point2d selectedFlEndPt = new Point2d(selectedFeatureline.EndPoint.X, selectedFeatureline.EndPoint.Y);
                                Point2d startPt = new Point2d(featureLineStartClosestPt.X, featureLineStartClosestPt.Y);
                                Point2d endPt = new Point2d(featureLineEndClosestPt.X, featureLineEndClosestPt.Y);

                                double startDistFromSelectedFl = startPt.GetDistanceTo(selectedFlStartPt);
                                double endDistFromSelectedFl = endPt.GetDistanceTo(selectedFlEndPt);

                                // For example, with a fuzz factor of 0.5, a child whose start lies
                                // 0.3 from its closest point on the parent qualifies even if its
                                // end is 20 away.
                                if (startDistFromSelectedFl <= gradingFamilySettings.GradeExistingSettings.IntersectionFuzzFactor || endDistFromSelectedFl <= gradingFamilySettings.GradeExistingSettings.IntersectionFuzzFactor)
                                {
                                    // include all
                                    if (gradingFamilySettings.SelectedStationingOption == StationingOption.Entire)
                                    {
                                        // Entire accepts the first parent that is touched, with no
                                        // station test. The break ends the parent loop, so this
                                        // selection entry is added at most once.
                                        filteredFeatureLines.Add(selectedFeaturelineHandle);
                                        break;
                                    }
                                    else
                                    {
                                        //need to calc distAtPoint along the parent featureline and check if less than or greater than range
                                        double minRange = gradingFamilySettings.MinRange;
                                        double maxRange = gradingFamilySettings.MaxRange;


                                        // When both ends qualify, the start is used.
                                        // GetDistAtPoint measures along the parent from its start
                                        // to the touch point. With MinRange 10 and MaxRange 50, a
                                        // touch at 42 is kept and one at 55 is not.
                                        if (startDistFromSelectedFl <= gradingFamilySettings.GradeExistingSettings.IntersectionFuzzFactor)
                                        {
                                            //take featurelines start point (startPt) for calculation
                                            double distAtPoint = featureline.GetDistAtPoint(featureLineStartClosestPt);

                                            if (distAtPoint >= minRange && distAtPoint <= maxRange)
                                            {
                                                filteredFeatureLines.Add(selectedFeaturelineHandle);
                                                break;
                                            }
                                        }
                                        else
                                        {

                                            //take featurelines end point (endPt) for calculation
                                            double distAtPoint = featureline.GetDistAtPoint(featureLineEndClosestPt);

                                            if (distAtPoint >= minRange && distAtPoint <= maxRange)
                                            {
                                                filteredFeatureLines.Add(selectedFeaturelineHandle);
                                                break;
                                            }
                                        }
                                        // The parent loop ends after the first parent within the
                                        // fuzz distance, whether or not the range test passed, so
                                        // later parents are never checked for this child.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Every temporary feature line is erased in reverse order once all children have
                // been tested. No Commit is called before the transaction is disposed, so AutoCAD
                // aborts it and the temporary objects are rolled back as well.
                for (int i = filteredTriMeshFeatureLines.Count - 1; i >= 0; i--)
                {
                    ObjectId triMeshFl = filteredTriMeshFeatureLines[i];
                    using (FeatureLine featureline = triMeshFl.GetObject(OpenMode.ForWrite) as FeatureLine)
                    {
                        featureline.Erase();
                    }
                }

            }
            // The result holds child handles only, in the order their selection entries were
            // tested; the parents' own handles are never added.
            return filteredFeatureLines;
        }
    }
}
