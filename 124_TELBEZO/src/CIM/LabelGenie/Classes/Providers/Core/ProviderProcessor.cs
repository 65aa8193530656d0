using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.Logging;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.ViewModels;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Database = Autodesk.AutoCAD.DatabaseServices.Database;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core
{
    /// <summary>
    /// Class that handles the draw process overall
    /// </summary>
    internal static class ProviderProcessor
    {
        private static Database DefaultDb() { return Application.DocumentManager.CurrentDocument.Database; }

        /// <summary>
        /// Entry point for generating the labels. Called from the cmd line or Multiplot View Model
        /// </summary>
        /// <param name="processInfo"></param>
        public static void StartProcess(ProcessingInfo processInfo)
        {
            // Run the batch process typed to the anchor of the processinfo
            typeof(ProviderProcessor).GetMethod("StartBatchProcess", BindingFlags.NonPublic | BindingFlags.Static)
                .MakeGenericMethod(processInfo.GetAnchor().GetType())
                .Invoke(null, new object[] { processInfo });
        }

        /// <summary>
        /// Starts processing for the current processInfo settings object
        /// </summary>
        /// <typeparam name="TAnchor">The ILabelAnchor type</typeparam>
        /// <param name="processInfo">The custom anchor built with settings</param>
        /// <returns>The generated log for this run.</returns>
        private static ProcessLog StartBatchProcess<TAnchor>(ProcessingInfo processInfo)
            // Our label provider can only process DataSourceProviders
            where TAnchor : DataSourceProvider
        {
            // Fetched once and reused for every database in the batch.
            var labelProvider = processInfo.GetProvider();

            // Process each drawing database in sorted order
            processInfo.SortedDbs.ForEach(ProcessDatabase);

            // Clean up old labels
            processInfo.CleanOldLabels();

            // Return the current log object
            return processInfo.GetLog();

            #region Private Function

            // Each database runs inside its own try/catch. A failure is logged against that
            // drawing and the loop moves on to the next database in SortedDbs.
            void ProcessDatabase(DatabaseInfo dbInfo)
            {
                try
                {
                    // Point the processing info at the current database
                    processInfo.SetDatabaseReferences(dbInfo);

                    // New locations have no ObjectId yet and existing labels already have one.
                    // Location is a class, so these lists share entries with dbInfo.Locations, and
                    // the counts taken after drawing see any ObjectIds that BatchDraw assigns.
                    var pointsToDelete = dbInfo.Locations.Locations.Where(l => l.ObjectId.IsNull).ToList();
                    var segmentsToDelete = dbInfo.Locations.Locations.Where(l => !l.ObjectId.IsNull).ToList();
                    // Copied before drawing, so the removed count logged below reflects the ids as
                    // they stood at the start of the pass.
                    var idsToRemove = dbInfo.Locations.RemovedObjectIDs.ToList();

                    //Start modelspace transaction
                    using (var trans = dbInfo.Database.TransactionManager.StartTransaction())
                    {
                        // Recorded before drawing, while the list still holds every gathered
                        // location.
                        processInfo.AddInitialLocationCount(dbInfo.Locations.Locations.Count());
                        // Write labels in the current transaction an entire database pass
                        labelProvider.DeleteExistingLabels(dbInfo.Database, trans, dbInfo.Locations.RemovedObjectIDs);
                        labelProvider.BatchDraw<TAnchor>(dbInfo, trans, processInfo, dbInfo.Locations);
                        // Committed before the data pass so the labels drawn here exist with their
                        // ObjectIds when the second transaction opens them.
                        trans.Commit();
                    }

                    //Start cleanup transaction
                    using (var trans = dbInfo.Database.TransactionManager.StartTransaction())
                    {
                        // Write the label data into each drawn label
                        foreach (var location in dbInfo.Locations.Locations.Where(l => !l.ObjectId.IsNull))
                        {
                            // Only locations that received an ObjectId are tagged. Each label gets
                            // the data belonging to its own id.
                            var labelID = location.ObjectId;
                            using (var obj = trans.GetObject(labelID, OpenMode.ForWrite))
                            {
                                XData.AddData(obj, trans, location.GetDataForID(labelID));
                                XData.AddFeatureIDData(obj, trans);
                            }
                        }
                        // If this commit is never reached, the labels stay drawn but carry no
                        // data, because the first transaction is already committed.
                        trans.Commit();
                    }

                    // Update Logs
                    var dLog = processInfo.GetLog().AddDb(dbInfo);
                    var lPointCount = pointsToDelete.Count(l => !l.ObjectId.IsNull);
                    var lSegmentCount = segmentsToDelete.Count(l => !l.ObjectId.IsNull);
                    var lExistingCount = idsToRemove.Count;

                    dLog.AddHeader("Final Statistics:");
                    dLog.AddLine($"\tLocations drawn: {lPointCount}");
                    dLog.AddLine($"\tLine Locations drawn: {lSegmentCount}");
                    dLog.AddLine($"\tLocations Removed: {lExistingCount}");
                    dbInfo.GetDocument()?.Editor.Regen();

                    if (processInfo.GetProvider() is STextProvider)
                        dbInfo.GetDocument()?.Editor.Regen();
                }
                catch (Exception ex)
                {
                    // Errors are logged under the same per-database entry that successful runs
                    // use.
                    var eLog = processInfo.GetLog().AddDb(dbInfo);
                    eLog.AddError("Error during draw.");
                    eLog.AddLine("\tMessage: " + ex.Message);
                    // Only the first 250 characters of the stack trace are logged, to keep the log
                    // short.
                    eLog.AddLine("\tStacktrace: " + ex.StackTrace.Substring(0, Math.Min(250, ex.StackTrace.Length)));
                }
            }
            #endregion
        }

        /// <summary>
        /// Gathers the locations of the database and its loaded references, applies the part overrides
        /// and places them on the configured views and viewports.
        /// </summary>
        public static LocationsInfo ReplaceDuplicatesWithOverrides(DatabaseInfo dbInfo, ProcessingInfo processInfo)
        {
            var provider = processInfo.GetProvider();
            var anchor = processInfo.GetAnchor();
            var reqs = processInfo.GetRequirements();
            var locs = new LocationsInfo();

            // Get attachments
            foreach (var readDbInfo in dbInfo.GetFullyLoadedDatabases(processInfo.IncludeXrefs))
            {
                // Start transaction per file
                using (var tempTransaction = readDbInfo.Database.TransactionManager.StartTransaction())
                {
                    //Gets locations from database - ensures all locations will accurately reflect data source
                    var tempLocations = anchor.GetLocations(readDbInfo.Database, processInfo, processInfo.LabelSettings.AnchorFilter);
                    // Centre lines are selected from the same database as the locations. Matching
                    // runs before the transform, so distances and parameters are measured in that
                    // drawing's own coordinates.
                    ModifyPartReferences(readDbInfo.Database, tempTransaction, processInfo, tempLocations);
                    // Transformed only after the part references are set, so the base drawing
                    // receives positions already in its own coordinate system.
                    TransformLocations(readDbInfo, tempLocations);
                    // Locations from every loaded database are merged into a single list before
                    // any view or viewport placement.
                    locs.AddRange(tempLocations);
                    tempTransaction.Commit();
                }
            }

            // Now process the base db
            using (var trans = dbInfo.Database.TransactionManager.StartTransaction())
            {

                // Anchors that handle alternate views themselves skip this step. Plan view needs
                // no view mapping.
                if (!anchor.HandlesAlternateViewTypes && processInfo.LabelSettings.ViewType != ViewType.Plan)
                    PlaceAnchorOnView(dbInfo, processInfo, locs); // Transform locations to 2d/new view
                // This may drop locations and mark existing labels for removal. It runs before the
                // ID calculation so IDs are only worked out for locations that remain.
                PlaceLabelsInViewports(dbInfo, processInfo, locs); // Transform locations to model space  

                // Populate ID field for locations / segments
                provider.PreCalcIDs(dbInfo, processInfo, locs);

                // Populate ID fields from the requirement source
                if (processInfo.UseReqSource())
                    reqs.PreCalcIDs(dbInfo.Database, processInfo, locs);

                // Finish transaction
                trans.Commit();
            }
            return locs;
        }

        /// <summary>
        /// This modifies location points (and subsequent segments) part references based on the values set in the overrides list
        /// </summary>
        /// <param name="currentDb"></param>
        /// <param name="tr"></param>
        /// <param name="processInfo"></param>
        /// <param name="locations"></param>
        private static void ModifyPartReferences(Database currentDb, Transaction tr, ProcessingInfo processInfo, LocationsInfo locations)
        {
            // Provider for the counterpart lines
            var counterPartProvider = ProviderMapper.GetProviderForDlgEnum("CenterLines");
            // Keyed by the counterpart Instance. If two override parts share an Instance, the
            // later one replaces the earlier one's line list.
            var overrideDict = new Dictionary<Guid, List<ObjectId>>();
            // Gather override data for every DataContentsItem
            var counterPlacedParts =
                    processInfo.LabelSettings.DataContents
                        .Select(d => d.Value)
                        .Where(d => processInfo.GetProvider().GetDataContentsType() == DataContentsType.RequiredText || d.DoOverride)
                        .SelectMany(d => d.OverrideParts)
                        .OfType<Settings.OverrideParts.CounterPart>();

            // Generate matches with the current counterpart list
            foreach (var counter in counterPlacedParts)
                overrideDict[counter.Instance] = counterPartProvider.Select(currentDb, tr, counter.Customization.Filter).ToList();

            // Recalculate locations for each point + return their part numbers
            if (overrideDict.Count > 0)
            {
                // Reverse matching dictionary locaiton per pole
                var locValuesDict = new Dictionary<Location, Dictionary<Guid, long>>();
                // Every location gets an entry, even if no line matches it, so the lookup below
                // never misses a key.
                foreach (var loc in locations.Locations)
                    locValuesDict[loc] = new Dictionary<Guid, long>();

                // Iterate through our list of overridden data
                foreach (var kvp in overrideDict)
                {
                    // Key = guid, value = list of objectids
                    var placedPartId = kvp.Key;
                    var networkIDs = kvp.Value;

                    // For one override, this maps each location to its nearest centre line as
                    // (line id, distance, parameter at the closest point).
                    Dictionary<Location, Tuple<ObjectId, double, double>> tempDict
                        = new Dictionary<Location, Tuple<ObjectId, double, double>>();

                    // Iterate over all polylines
                    foreach (var id in networkIDs)
                    {
                        using (var polyline = tr.GetObject<Polyline>(id, OpenMode.ForRead))
                        // Iterate through each location, matching the shortest value
                        {
                            foreach (var loc in locations.Locations)
                            {
                                // Gets the distance to the closest location and the given parameter
                                var closestPoint = polyline.GetClosestPointTo(loc.Position, false);
                                var distance = Math.Abs((closestPoint - loc.Position).Length);
                                var param = polyline.GetParameterAtPoint(closestPoint);

                                // If our distance is less(value exists) than the current smallest value:
                                // key = guid, value = (closest polyid guid, distance, parameter)
                                if (tempDict.TryGetValue(loc, out var valuePair))
                                {
                                    // The comparison is strict, so when two lines are equally
                                    // close the one met first keeps the location.
                                    if (valuePair.Item2 > distance)
                                        tempDict[loc] = new Tuple<ObjectId, double, double>(id, distance, param);
                                }
                                else
                                    tempDict[loc] = new Tuple<ObjectId, double, double>(id, distance, param);
                            }
                        }
                    }

                    // Group by polylines, in case each issue lines up with a different polyline
                    foreach (var group in tempDict.GroupBy(k => k.Value.Item1))
                    {
                        // Numbering restarts at 0 on each line and follows the parameter along it.
                        // For example, locations at parameters 2.5, 0.4 and 1.1 are numbered 2, 0
                        // and 1.
                        long labelValue = 0;
                        //Order by distance from the start of the line
                        foreach (var kvp2 in group.OrderBy(k => k.Value.Item3))
                            locValuesDict[kvp2.Key][placedPartId] = labelValue++;
                    }
                }

                // Every location receives PartReferences. Locations with no matched line get it
                // without any override values added.
                foreach (var l in locations.Locations)
                {
                    // Make a reference to our overridePartsObject for each location's MetaData
                    var partRefs = new Settings.OverrideParts.PartReferences(currentDb, tr, processInfo, l);
                    partRefs.AddRange(locValuesDict[l]);
                    l.RefData = partRefs;
                }
            }
            else
                // Default label dictionary is empty create in memory
                foreach (var l in locations.Locations)
                    l.RefData = new Settings.OverrideParts.PartReferences(currentDb, tr, processInfo, l);
        }

        /// <summary>
        /// Places the anchors on the given view. No entities are created
        /// </summary>
        /// <param name="dbInfo">The readdata of the database to place location on</param>
        /// <param name="processInfo">The processInfo settings object</param>
        /// <param name="locations">The locaitons that is a 3d representation of lid featurecs</param>
        private static void PlaceAnchorOnView(DatabaseInfo dbInfo, ProcessingInfo processInfo, LocationsInfo locations)
        {
            // Provides local viewtype
            var viewType = processInfo.LabelSettings.ViewType;
            // Holds each view's id with its geometric extents, used for the containment test
            // below.
            var viewRefData = new List<Tuple<ObjectId, Extents3d>>();
            // Uses the caller's open transaction, so this must run inside one, as
            // ReplaceDuplicatesWithOverrides does.
            var tr = dbInfo.Database.TransactionManager.TopTransaction;

            //If we are in plan view we don't have to do anything else because we are already in 2d 
            //and we are placing in model space
            if (viewType == ViewType.Plan)
                return;
            //if we are a profile view we need to update our view settings
            if (viewType == ViewType.Profile)
            {
                // Only profile views that pass the configured view filter are candidates.
                foreach (var id in ProfileViewProvider.Instance.Select(dbInfo.Database, tr, processInfo.LabelSettings.ViewFilter))
                using (var pview = tr.GetObject<ProfileView>(id, OpenMode.ForRead))
                    viewRefData.Add(Tuple.Create(id, pview.GeometricExtents));
            }
            //otherwise we are a section view and we need to change our view settings
            else
            {
                foreach (var id in SectionViewProvider.Instance.Select(dbInfo.Database, tr, processInfo.LabelSettings.ViewFilter))
                using (var sview = tr.GetObject<SectionView>(id, OpenMode.ForRead))
                    viewRefData.Add(Tuple.Create(id, sview.GeometricExtents));
            }

            // Assign each location the first view whose extents contain it (in memory only)
            foreach (var loc in locations.Locations)
                foreach (var data in viewRefData)
                    if (data.Item2.PointInExtents_XY(loc.Position, true))
                    {
                        // When view extents overlap, the first view in selection order claims the
                        // location.
                        loc.AnchorId = data.Item1;
                        break;
                    }

            // Remove any points that no longer have map an anchor point
            locations.Locations.RemoveAll(l => l.AnchorId.IsNull);
            // Segments are filtered by the same AnchorId rule as the locations.
            locations.Segments.RemoveAll(l => l.AnchorId.IsNull);
        }

        /// <summary>
        /// Transforms the locations into the coordinate system of the base drawing
        /// </summary>
        /// <param name="dbInfo"></param>
        /// <param name="locations"></param>
        private static void TransformLocations(ReadDatabaseInfo dbInfo, LocationsInfo locations)
        {

            // Apply a world transformation to it's position
            foreach (var l in locations.Locations.Concat(locations.Segments))
            {
                // Each drawing supplies its own transform into the base drawing's coordinates.
                // Segments are moved along with the points.
                l.Position = l.Position.TransformBy(dbInfo.GetTransformTo());
            }
        }

        /// <summary>
        /// Assigns each location to the viewport of the labeled layouts it lies in.
        /// Existing labels outside every viewport are marked for removal,
        /// and locations without a viewport are dropped.
        /// </summary>
        /// <param name="dbInfo"></param>
        /// <param name="processInfo"></param>
        /// <param name="locations"></param>
        private static void PlaceLabelsInViewports(DatabaseInfo dbInfo, ProcessingInfo processInfo, LocationsInfo locations)
        {
            var currentDb = dbInfo.Database;
            var settings = processInfo.DrawingSettings;
            List<ObjectId> layoutIds = new List<ObjectId>();
            var tr = currentDb.TransactionManager.TopTransaction;

            // objectids for ordered layouts
            switch (settings.LabelingType)
            {
                // Labels go in model space, so every location is kept as it is and no viewport is
                // assigned.
                case LabelingType.ModelSpace:
                    return;
                case LabelingType.AllLayouts:
                {
                    // Every paper space layout is used. The "Model" entry is excluded by its key.
                    using (var layoutsDict = tr.GetObject<DBDictionary>(currentDb.LayoutDictionaryId, OpenMode.ForRead))
                        layoutIds.AddRange(layoutsDict.Cast<System.Collections.DictionaryEntry>().Where(kvp => (string)kvp.Key != "Model").Select(entry => (ObjectId)entry.Value));
                    break;
                }
                case LabelingType.SelectedLayouts:
                {
                    // Layout choices are stored per drawing under this key. A drawing with no
                    // stored choice falls back to all paper space layouts.
                    var filename = dbInfo.GetBuildLid();
                    using (var layoutsDict = tr.GetObject<DBDictionary>(currentDb.LayoutDictionaryId, OpenMode.ForRead))
                        if (settings.CheckedLayouts.TryGetValue(filename, out var val))
                        {
                            // Checked names that no longer exist in the layout dictionary are
                            // skipped.
                            foreach (var item in val)
                                if (item.IsChecked && layoutsDict.Contains(item.Name))
                                    layoutIds.Add(layoutsDict.GetAt(item.Name));
                        }
                        else
                            layoutIds.AddRange(layoutsDict.Cast<System.Collections.DictionaryEntry>().Where(kvp => (string)kvp.Key != "Model").Select(entry => (ObjectId)entry.Value));
                    break;
                }
                default:
                    // Any other labeling type stops processing of this database.
                    throw new ArgumentException("Invalide draw type");
            }

            // Sort the object ids by tab order
            layoutIds = layoutIds.OrderBy(layoutId =>
            {
                // Sorting by tab order means earlier tabs claim a location first when viewports
                // overlap.
                using (var layout = tr.GetObject<Layout>(layoutId, OpenMode.ForRead))
                    return layout.TabOrder;
            }).ToList();

            // Class object of viewport
            var viewportClass = Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Viewport));

            // Get all viewports of the layouts
            var viewports = new List<ObjectId>();
            // Only entities whose class is exactly Viewport are collected from each layout's
            // block.
            foreach (var id in layoutIds)
                using (var l = tr.GetObject<Layout>(id, OpenMode.ForRead))
                using (var b = tr.GetObject<BlockTableRecord>(l.BlockTableRecordId, OpenMode.ForRead))
                    viewports.AddRange(b.Cast<ObjectId>().Where(oid => oid.ObjectClass.Equals(viewportClass)));

            // Iterate through all of the viewports
            foreach (var objId in viewports)
            {

                // Perspective viewports are skipped, and with the layer option set, so are
                // viewports on any layer other than the labeling layer, compared
                // case-insensitively.
                using (var viewport = tr.GetObject<Viewport>(objId, OpenMode.ForRead))
                {

                    // We're dealing with a perspective view
                    if (viewport.PerspectiveOn)
                        continue;

                    // We're dealing with a viewport on the drawing layer
                    if (settings.ViewportType == ViewportType.ViewportsOnLayer && !viewport.Layer.Equals(settings.LabelingLayer, StringComparison.InvariantCultureIgnoreCase))
                        continue;

                    // Update view angle and each locations viewid
                    foreach (var loc in locations.Locations.Where(l => !l.Normal.HasValue).Where(l => GeometryExtensions.PointInViewport(viewport, l.Position)))
                    {
                        // Only locations without a Normal are taken here, so the first matching
                        // viewport wins. The twist is negated so the label turns against the
                        // viewport rotation.
                        loc.Normal = -viewport.TwistAngle; // Set viewport rotated angle
                        loc.ViewId = viewport.Id;
                    }
                }
            }

            // Existing labels outside of every viewport are removed
            locations.RemovedObjectIDs.AddRange(locations.Locations.Where(l => !l.ObjectId.IsNull).Where(l => l.ViewId.IsNull).Select(l => l.ObjectId));
            // Existing labels were recorded for removal in the previous statement, before they are
            // dropped from the list here.
            locations.Locations.RemoveAll(l => l.ViewId.IsNull);
            // Segments are filtered by the same ViewId rule as the locations.
            locations.Segments.RemoveAll(l => l.ViewId.IsNull);
        }
    }
}
