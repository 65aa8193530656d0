/*
 * Runs batch labeling over one or more AutoCAD drawings and gathers the label locations that the
 * labeling works on. CollectLocations reads the host database, and optionally its external
 * references, through the data source provider. It matches counterpart extensions while each read
 * transaction is open, moves external reference points into host coordinates and merges the
 * results. It then opens a write transaction on the host so that the view and viewport filters can
 * reach it through TopTransaction. StartBatchProcess calls a generic overload typed by the data
 * source provider. For each database that overload deletes extra entities, runs the label
 * provider, writes XData to the resulting block references in a second transaction and logs the
 * counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.BoundaryRepresentation;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.Logging;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.ViewModels;
using TELBEZO.Wpf.Shared;
using Exception = System.Exception;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using ProfileView = Autodesk.Civil.DatabaseServices.ProfileView;
using SectionView = Autodesk.Civil.DatabaseServices.SectionView;
using Viewport = Autodesk.AutoCAD.DatabaseServices.Viewport;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core
{
    /// <summary>
    /// Wrapper class for providers.
    /// </summary>
    internal static class ProviderProcessor
    {
        /// <summary>
        /// Returns the database of the document that the document manager reports as current, not
        /// the database of any DatabaseInfo passed around in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Database AppDb()
        {
            return Application.DocumentManager.CurrentDocument.Database;
        }
        
        /// <summary>
        /// Start the label providers that are able to execute batch label processing. Locations are gathered and added to the database.
        /// </summary>
        /// <param name="processInfo">A ProccessingInfo object that provides the details on this Batch process.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StartBatchProcess(ProcessingInfo processInfo)
        {
            // The lookup is limited to non-public static methods, so it finds only the private
            // generic overload and not this public one. That overload is closed over the runtime
            // type of the configured data source provider, which becomes TAnchor. The ProcessLog
            // it returns is not used here.
            var dataSourceSourceProvider = typeof(ProviderProcessor).GetMethod("StartBatchProcess", 
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).MakeGenericMethod(new[] { processInfo.GetDataSourceProvider().GetType() });
            dataSourceSourceProvider.Invoke(null, new object[] { processInfo });
        }

        /// <summary>
        /// Start the label providers that are able to execute batch label processing. Locations are gathered and added to the database.
        /// </summary>
        /// <param name="processInfo">A ProccessingInfo object that provides the details on this Batch process.</param>
        /// <returns>A ProcessLog object.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ProcessLog StartBatchProcess<TAnchor>(ProcessingInfo processInfo) where TAnchor : DataSourceProvider
        {
            //Get the configured label provider
            var labelProvider = processInfo.GetLabelProvider();
            // ProcessDatabase catches its own exceptions, so a failure in one database is written
            // to that database's document log and does not propagate out of this call.
            processInfo.GetDatabases().ForEachDatabaseInfo(ProcessDatabase);           
            // The run count is incremented once per batch, after every database has been handed to
            // ProcessDatabase.
            processInfo.IncrementRunCount();
            return processInfo.GetProcessLog();
            
            // Local function that processes one database. It shares labelProvider and processInfo
            // with the enclosing method, and the same provider instance is used for every
            // database.
            void ProcessDatabase(DatabaseInfo dbInfo)
            {
                try
                {
                    // Registers the database as the current one on processInfo before any provider
                    // call that might read it.
                    processInfo.AddOrSetCurrentDatabaseInfo(dbInfo);

                    var distinctBlockreferencesCount = dbInfo.GetLocations().GetPointLocations().Count;
                    var linearLocationsCount = dbInfo.GetLocations().Segments.Count;

                    // Splits the locations into those that have no block reference yet and those
                    // that already have one. Both lists are taken before labeling, and the counts
                    // logged below test GetBlockRefId again after labeling. A new location is
                    // therefore counted as a mask only once processing has given it a block
                    // reference.
                    var newLocations = dbInfo.GetLocations().GetAllLocations().Where(l => l.GetBlockRefId().IsNull).ToList();
                    var existingLocations = dbInfo.GetLocations().GetAllLocations().Where(l => !l.GetBlockRefId().IsNull).ToList();

                    // Copies the block reference list before DeleteExtraEntities runs, and its
                    // size is logged as the Clear Content Readers count. The list includes the
                    // references that HandleMask added for labels lying outside every viewport.
                    var anchorIds = dbInfo.GetLocations().GetBlockReferences().ToList();
                    var queryDb = dbInfo.GetDatabase();
                    var locations = dbInfo.GetLocations();

                    // The first transaction removes extra entities before the label provider
                    // creates or updates labels, and it commits both steps together. If an
                    // exception occurs before Commit, the transaction is disposed uncommitted and
                    // the catch below logs the error.
                    using (var writeTr = dbInfo.GetDatabase().TransactionManager.StartTransaction())
                    {
                        // The progress maximum is set to the total number of point, segment and
                        // grid locations that remain after filtering.
                        processInfo.SetProgressMaximum(locations.GetAllLocations().Count());

                        labelProvider.DeleteExtraEntities(
                            queryDb,
                            writeTr,
                            locations.GetBlockReferences());

                        labelProvider.HandleLabelProcessing<TAnchor>(
                            dbInfo,
                            writeTr,
                            processInfo,
                            locations);

                        writeTr.Commit();
                    }

                    // Writing the xData to the BlockReference
                    using (var writeTr = dbInfo.GetDatabase().TransactionManager.StartTransaction())
                    {
                        foreach (var location in locations.GetAllLocations().Where(l => !l.GetBlockRefId().IsNull))
                        {
                            var id = location.GetBlockRefId();
                            using (var blockref = writeTr.GetObject(id, OpenMode.ForWrite))
                            {
                                // The persistent reference combines the block reference id with
                                // the fingerprint GUID of the database that holds the anchor. For
                                // an anchor read from an external reference, that GUID therefore
                                // identifies the referenced drawing rather than the host.
                                var persistentReference = location.GetPersistentReference(id, location.GetAnchorId().Database.FingerprintGuid);
                                XData.SetLocationReference(blockref, writeTr, persistentReference);
                                XData.SetProcessedFlag(blockref, writeTr);
                            }
                        }
                        writeTr.Commit();
                    }

                    // Logs three counts for this database. Masks are new locations that now have a
                    // block reference. Extensions are existing locations that still have one.
                    // Clear Content Readers are the block references gathered for deletion.
                    var docLog = processInfo.GetProcessLog().GetDocumentLog(dbInfo);
                    var maskCount = newLocations.Count(l => !l.GetBlockRefId().IsNull);
                    var extensionInsertCount = existingLocations.Count(l => !l.GetBlockRefId().IsNull);
                    var clearContentReaderCount = anchorIds.Count;
                    
                    docLog.AddHeader("Location Locations");
                    docLog.AddLine(string.Format("\t{0} Masks", maskCount));
                    docLog.AddLine(string.Format("\t{0} Extensions", extensionInsertCount));
                    docLog.AddLine(string.Format("\t{0} Clear Content Readers", clearContentReaderCount));

                    // GetDocument can return null, for example when the database is not open as a
                    // document, and the null-conditional operator then skips the regen.
                    dbInfo.GetDocument()?.Editor.Regen();

                    if (processInfo.GetLabelProvider() is STextProvider)
                        dbInfo.GetDocument()?.Editor.Regen();
                }
                catch (Exception ex)
                {
                    // Errors are logged per database and not rethrown, so ForEachDatabaseInfo can
                    // go on to the next database.
                    var dLog = processInfo.GetProcessLog().GetDocumentLog(dbInfo);
                    dLog.AddError("Error in Process.");
                    dLog.AddLine("While Processing " + ex.Message);
                    // The stack trace is cut to at most 250 characters, and Math.Min keeps
                    // Substring within the length of shorter traces.
                    dLog.AddLine("In " + ex.StackTrace.Substring(0, 
                        System.Math.Min(250, ex.StackTrace.Length)));
                }
            }
        }

        /// <summary>
        /// Gather the label locations of the database and its external references and prepare them for labeling.
        /// </summary>
        /// <param name="dbInfo">The DatabaseInfo for the active database.</param>
        /// <param name="processInfo">The ProcessingInfo for this process.</param>
        /// <returns>The gathered locations.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LocationsInfo CollectLocations(DatabaseInfo dbInfo, ProcessingInfo processInfo)
        {
            var labelProvider = processInfo.GetLabelProvider();
            var dataSourceProvider = processInfo.GetDataSourceProvider();
            var requiredSourceProvider = processInfo.GetRequiredSourceProvider();
            var locations = new LocationsInfo();

            // Each read database, which is the host plus external references when IncludeXrefs is
            // set, gets its own transaction on that same database. The objects read by the data
            // source and counterpart matching are therefore opened where they live.
            foreach (ReadDatabaseInfo readDbInfo in dbInfo.GetReadDatabases(processInfo.IncludeXrefs))
            {
                using (var readTr = readDbInfo.GetDatabase().TransactionManager.StartTransaction())
                {
                    // Locations are gathered with the anchor filter from the label settings, in
                    // the coordinates of the database being read.
                    var dbLocations = dataSourceProvider.GetLocations(readDbInfo.GetDatabase(), processInfo, processInfo.LabelSettings.AnchorFilter);
                    // Counterpart matching runs before the external reference transform, so
                    // location points and extension polylines are compared in the same database's
                    // coordinates. It must also run while readTr is open, because PartReferences
                    // is built with this transaction.
                    MatchCounterpartExtensionsToParents(readDbInfo.GetDatabase(), readTr, processInfo, dbLocations);
                    // The points are moved into host coordinates only after the matching step, and
                    // then merged into the combined LocationsInfo.
                    AdjustOffXrefLocations(readDbInfo, dbLocations);
                    locations.Merge(dbLocations);
                    readTr.Commit();
                }
            }

            // HandleAlternateViewTypes and HandleMask read TopTransaction, so they must run inside
            // this transaction on the host database.
            using (var writeTr = dbInfo.GetDatabase().TransactionManager.StartTransaction())
            {
                // View filtering runs only when the data source provider does not handle profile
                // or section views itself and the requested view type is not Plan.
                if (!processInfo.GetDataSourceProvider().HandlesAlternateViewTypes && processInfo.LabelSettings.ViewType != ViewType.Plan)
                    HandleAlternateViewTypes(dbInfo, processInfo, locations);
                HandleMask(dbInfo, processInfo, locations);
                labelProvider.GetStatusText(dbInfo, processInfo, locations);
                // Existing labels are matched only when overwriting is enabled, and this happens
                // after viewport filtering, so only locations that remain are matched.
                if (processInfo.OverwriteExistingLabels())
                {
                    requiredSourceProvider.MatchExistingLabels(dbInfo.GetDatabase(), processInfo, locations);
                }
                writeTr.Commit();
            }

            return locations;
        }

        /// <summary>
        /// Gives every location its PartReferences. When counterpart override parts exist, each
        /// location also gets a number per counterpart part. The number is the rank of the location
        /// along the extension polyline that lies closest to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void MatchCounterpartExtensionsToParents(Database db, Transaction transaction, ProcessingInfo processInfo, LocationsInfo locations)
        {
            // The extension provider is obtained through the mapper by the name "Extension" and is
            // used only to find filtered extension ids.
            var extensionProvider = ProviderMapper.GetCorrectDataSourceProvider("Extension");

            // Counterpart parts are taken from every data content when the label provider's
            // content type is RequiredText. Otherwise they are taken only from contents whose
            // DoOverride is set.
            var counterpartParts = processInfo.LabelSettings.DataContents
                .Select(d => d.Value)
                .Where(d => processInfo.GetLabelProvider().GetDataContentType() == DataContentsType.RequiredText || d.DoOverride)
                .SelectMany(d => d.OverrideParts)
                .OfType<CounterPart>().ToList();

            if (counterpartParts.Count > 0)
            {
                // Contains a map of which locations have counterpart extensions, based on the parent part
                // we are working with in the counterpart's Filter
                var extensionLocationsDictionary = new Dictionary<Guid, List<ObjectId>>();
                foreach (var counterpartPart in counterpartParts)
                {
                    // Contains a map of the parent blockrefs that should have counterparts
                    var extensionIds = extensionProvider
                        .GetFilteredIds(
                            db,
                            transaction,
                            counterpartPart.Customization.Filter);

                    // Keyed by the counterpart part's Instance GUID, so a second part with the
                    // same Instance replaces the first part's id list.
                    extensionLocationsDictionary[counterpartPart.Instance] = extensionIds.ToList();
                }

                // We need to mark which Extension location is closest to a particular Station and its
                // Parent location
                if (extensionLocationsDictionary.Count > 0)
                {
                    // Every location gets an empty number map up front, so the lookup when
                    // PartReferences is built cannot miss. A location that no extension is nearest
                    // to simply has no entry for that part.
                    var exLocNumberDict = new Dictionary<Location, Dictionary<Guid, long>>();
                    foreach (var loc in locations.GetAllLocations())
                    {
                        exLocNumberDict[loc] = new Dictionary<Guid, long>();
                    }

                    foreach (var kvp in extensionLocationsDictionary)
                    {
                        var counterpartPartInstanceGuid = kvp.Key;
                        var extensionLocationIds = kvp.Value;
                        // For one counterpart part, this holds for each location the nearest
                        // extension id, the distance to it and the polyline parameter at the
                        // nearest point.
                        var locExCloseParamsDict = new Dictionary<Location, Tuple<ObjectId, double, double>>();
                        foreach (var exLocId in extensionLocationIds)
                        {
                            // Each filtered extension id is opened as a Polyline.
                            using (var exLoc = transaction.GetObject<Polyline>(exLocId, OpenMode.ForRead))
                            {
                                foreach (var loc in locations.GetAllLocations())
                                {
                                    // Passing false means the nearest point is searched on the
                                    // polyline itself, not on an extension of its end segments.
                                    var distPoint = exLoc.GetClosestPointTo(loc.GetPoint(), false);
                                    var dist = Math.Abs((distPoint - loc.GetPoint()).Length);
                                    // The parameter at the nearest point gives the location's
                                    // position along the polyline, which is used to order the
                                    // locations below.
                                    var cPar = exLoc.GetParameterAtPoint(distPoint);

                                    if (locExCloseParamsDict.TryGetValue(loc, out Tuple<ObjectId, double, double> dp))
                                    {
                                        // Only a strictly smaller distance replaces the stored
                                        // extension, so on a tie the extension found first is
                                        // kept.
                                        if (dp.Item2 > dist) // we are closer, update the dictionary
                                            locExCloseParamsDict[loc] = Tuple.Create(exLocId, dist, cPar);
                                    }
                                    else // It wasn't in the dictionary yet, just add it
                                        locExCloseParamsDict[loc] = Tuple.Create(exLocId, dist, cPar);
                                }
                            }
                        }

                        // At this point we know what Extension was closest to each location (at least for this parent part type) and
                        // we need to mark an order loop through them and mark the order of the stations
                        foreach (var exLocId in locExCloseParamsDict.GroupBy(k => k.Value.Item1))
                        {
                            long count = 0;
                            foreach (var f in exLocId.OrderBy(k => k.Value.Item3))
                            {
                                exLocNumberDict[f.Key][counterpartPartInstanceGuid] = count++;
                            }
                        }
                    }

                    foreach (var loc in locations.GetAllLocations())
                    {
                        // PartReferences is created with this transaction, so it is built while
                        // the read database's transaction is still open.
                        var refs = new PartReferences(db, transaction, processInfo, loc);
                        refs.SetCloseExtensionLoc(exLocNumberDict[loc]);
                        loc.InitializeReferences(refs);
                    }
                }
                else
                {
                    foreach (var loc in locations.GetAllLocations())
                    {
                        loc.InitializeReferences(new PartReferences(db, transaction, processInfo, loc));
                    }

                }
            }
            else
            {
                foreach (var loc in locations.GetAllLocations())
                {
                    loc.InitializeReferences(new PartReferences(db, transaction, processInfo, loc));
                }
            }
        }

        ///<summary>
        /// Assign each location to the profile or section view whose extents contain it,
        /// and remove the locations that are not within any view.
        ///</summary>
        ///<param name="dbInfo">The DatabaseInfo for the active database.</param>
        ///<param name="processInfo">The ProcessingInfo for the view options.</param>
        ///<param name="locations">The list of label locations.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void HandleAlternateViewTypes(
            DatabaseInfo dbInfo,
            ProcessingInfo processInfo,
            LocationsInfo locations)
        {
            var viewType = processInfo.LabelSettings.ViewType;
            var viewDataList = new List<Tuple<ObjectId, Extents3d>>();
            // Uses the transaction that CollectLocations has already opened on the host database.
            var transaction = dbInfo.GetDatabase().TransactionManager.TopTransaction;

            if (viewType == ViewType.Plan) return;
            // For Profile the views are profile views. Any other non-Plan view type is treated as
            // section views.
            if (viewType == ViewType.Profile)
            {
                var viewIds = ProfileViewProvider.Instance.GetFilteredIds(dbInfo.GetDatabase(), transaction, processInfo.LabelSettings.ViewFilter);
                // Views picked by the filter are merged with the views selected by hand before
                // their extents are read.
                foreach (var id in ProfileViewProvider.Instance.MergeSelectedIds(dbInfo.GetDatabase(), transaction,
                    viewIds, processInfo.LabelSettings.ViewFilter.ManuallySelectedObjects))
                {
                    using (var profileView = transaction.GetObject<ProfileView>(id, OpenMode.ForRead))
                    {
                        viewDataList.Add(Tuple.Create(id, profileView.GeometricExtents));
                    }
                }
            }
            else
            {
                var viewIds = SectionViewProvider.Instance.GetFilteredIds(dbInfo.GetDatabase(), transaction, processInfo.LabelSettings.ViewFilter);
                foreach (var id in SectionViewProvider.Instance.MergeSelectedIds(dbInfo.GetDatabase(), transaction,
                    viewIds, processInfo.LabelSettings.ViewFilter.ManuallySelectedObjects))
                {
                    using (var profileSectionView = transaction.GetObject<SectionView>(id, OpenMode.ForRead))
                    {
                        viewDataList.Add(Tuple.Create(id, profileSectionView.GeometricExtents));
                    }
                }
            }

            // A location is assigned to the first view whose XY extents contain its point, in the
            // order the views were collected. Overlapping views therefore never share a location.
            foreach (var pos in locations.GetAllLocations())
            {
                foreach (var id_ext in viewDataList)
                {
                    if (id_ext.Item2.ContainsPoint(pos.GetPoint(), isXYOnly: true))
                    {
                        pos.SetViewId(id_ext.Item1);
                        break;
                    }
                }
            }

            // Locations outside every view are dropped from the point, segment and grid lists, so
            // later steps see only locations that lie in a view.
            locations.GetPointLocations().RemoveAll(l => l.GetViewId().IsNull);
            locations.Segments.RemoveAll(l => l.GetViewId().IsNull);
            locations.GetGridLocations().RemoveAll(l => l.GetViewId().IsNull);
        }

        // Transform the location points read from an external reference into the coordinates of the host drawing.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AdjustOffXrefLocations(ReadDatabaseInfo dbInfo, LocationsInfo locations)
        {
            // Only point locations and segments are transformed, and grid locations keep the
            // coordinates they were read with.
            var blkref2AccXformp3d = dbInfo.GetXrefTransform();
            foreach (var loc in locations.GetPointLocations().Concat(locations.Segments))
            {
                loc.SetPoint(loc.GetPoint().TransformBy(blkref2AccXformp3d));
            }
        }

        /// <summary>
        /// Assign the layout viewport data to the locations whose points fall within the clip boundary of a layout viewport.
        /// Locations outside of all viewports are removed, or, when only counting, the number of distinct anchors
        /// within the viewports is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int HandleMask(
            DatabaseInfo dbInfo,
            ProcessingInfo processInfo,
            LocationsInfo locations,
            bool onlyCount = false)
        {
            // Stays zero unless onlyCount is set and viewports are processed, so ModelSpace always
            // returns zero.
            var count = 0;
            var db = dbInfo.GetDatabase();
            var mask = processInfo.DrawingSettings;
            var viewLayoutIdList = new List<ObjectId>();
            // Requires an open transaction on this database, which CollectLocations provides.
            var transaction = db.TransactionManager.TopTransaction;
            // The default filter, used for all layouts, combines a layout-name entry with an
            // entity type of VIEWPORT.
            var isLayoutViewportLayerSelectionFilter = new SelectionFilter(
                new TypedValue[]
                {
                    new TypedValue((int) DxfCode.LayoutName, "<and"),
                    new TypedValue((int) DxfCode.Start, "VIEWPORT"),
                });

            switch (mask.LabelingType)
            {
                case LabelingType.ModelSpace:
                    // In model space labeling the locations are returned untouched, with no
                    // viewport data and nothing removed.
                    return count;
                case LabelingType.SelectedLayouts:
                    var docName = dbInfo.DisplayName;
                    using (var layoutDict = transaction.GetObject<DBDictionary>(db.LayoutDictionaryId, OpenMode.ForRead))
                    {
                        // The checked layouts are looked up by the drawing's display name. When
                        // there is no entry, the default filter stays in place and every layout is
                        // searched, just as with AllLayouts.
                        if (mask.CheckedLayouts.TryGetValue(docName, out var layoutNames))
                        {
                            var layoutChecked = layoutNames.Where(c => c.IsChecked).ToList();
                            var layoutUnchecked = layoutNames.Where(c => !c.IsChecked).ToList();
                            // A checked layout that is missing from the drawing's layout
                            // dictionary is treated like an unchecked one and goes into the
                            // exclusion list.
                            foreach (var item in layoutChecked)
                            {
                                if (!layoutDict.Contains(item.Name))
                                    layoutUnchecked.Add(item);
                            }

                            // The filter holds one layout-name entry per excluded layout, followed
                            // by the same two entries as the default filter. That makes the array
                            // two longer than the exclusion list.
                            var typedValues = new TypedValue[layoutUnchecked.Count + 2];
                            for (int i = 0; i < layoutUnchecked.Count; i++)
                            {
                                typedValues[i] =
                                    new TypedValue((int)DxfCode.LayoutName, "<and:or!(<not:g*"
                                                                          + layoutUnchecked[i].Name);
                            }

                            typedValues[layoutUnchecked.Count] = new TypedValue((int)DxfCode.LayoutName, "<and");
                            typedValues[layoutUnchecked.Count + 1] = new TypedValue((int)DxfCode.Start, "VIEWPORT");
                            isLayoutViewportLayerSelectionFilter = new SelectionFilter(typedValues);
                        }
                    }
                    // After building the filter, control jumps to the all-layouts case, which
                    // performs the selection with it.
                    goto case LabelingType.AllLayouts;
                case LabelingType.AllLayouts:
                    // The selection runs through the editor of the active MDI document.
                    var closingSelResult = Application.DocumentManager.MdiActiveDocument.Editor.SelectAll(
                        isLayoutViewportLayerSelectionFilter);

                    ObjectId[] layoutIds = null;
                    // If the selection does not return OK, no viewport is processed. In the
                    // non-counting branch below, every location without a viewport id is then
                    // removed.
                    if (closingSelResult.Status == PromptStatus.OK)
                    {
                        layoutIds = closingSelResult.Value.GetObjectIds();
                    }

                    if (layoutIds != null)
                    {
                        // Viewports are ordered by the tab order of their layout. Later viewports
                        // overwrite the viewport data a location received from earlier ones, so a
                        // point visible on several layouts ends up with the viewport of the
                        // highest tab order.
                        viewLayoutIdList = layoutIds.OrderBy(layoutId =>
                        {
                            using (var viewport = transaction.GetObject<Viewport>(layoutId, OpenMode.ForRead))
                            {
                                using (var blockRecord = transaction.GetObject<BlockTableRecord>(viewport.BlockId, OpenMode.ForRead))
                                {
                                    using (var layout = transaction.GetObject<Layout>(blockRecord.LayoutId, OpenMode.ForRead))
                                    {
                                        return layout.TabOrder;
                                    }
                                }
                            }
                        }).ToList();
                        for (int i = 0; i < viewLayoutIdList.Count(); i++)
                        {
                            using (var vp = transaction.GetObject<Viewport>(viewLayoutIdList[i], OpenMode.ForRead))
                            {
                                var blockRec = transaction.GetObject<BlockTableRecord>(vp.BlockId, OpenMode.ForRead);
                                var layoutName = transaction.GetObject<Layout>(blockRec.LayoutId, OpenMode.ForRead).LayoutName;
                                var progressMessage = "Processing clipping rectangle in layout " + layoutName;
                                // The progress text is replaced, and UI events are pumped, only
                                // when the layout name changes. Several viewports on one layout
                                // therefore cause a single update.
                                if (!processInfo.GetLog().ProgressMessage.Equals(progressMessage))
                                {
                                    processInfo.GetLog().ProgressMessage = progressMessage;
                                    UiHelpers.DoEvents();
                                }

                                // Perspective viewports are skipped, because GetViewportTransform
                                // throws NotSupportedException for them.
                                if (vp.PerspectiveOn)
                                    continue;
                                // In ViewportsOnLayer mode, only viewports on the labeling layer
                                // are used, compared without regard to case.
                                if (mask.ViewportType == ViewportType.ViewportsOnLayer)
                                    if (!vp.Layer.Equals(mask.LabelingLayer,
                                        StringComparison.InvariantCultureIgnoreCase))
                                        continue;
                                var xDataViewportEntityType = LayoutViewportType.Rectangular;
                                Brep regionBoundary = null;
                                MPolygon mPolygon = null;
                                Ellipse ellipseEntity = null;
                                Circle circleEntity = null;
                                // A viewport with a non-rectangular clip is tested against its
                                // clipping entity. Otherwise, or when that entity is of an
                                // unrecognized kind, the test falls back to the viewport's
                                // geometric extents.
                                if (vp.NonRectClipOn)
                                {
                                    var clippingEntity = transaction.GetObject(vp.NonRectClipEntityId,
                                        OpenMode.ForRead) as Entity;
                                    // Check for complex entities first in case the hexadecimal value maps
                                    // to a complex entity type
                                    if (clippingEntity
                                        .GetRXClass().IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                                    {
                                        xDataViewportEntityType = LayoutViewportType.Polyline;
                                        var polyline = clippingEntity as Polyline;
                                        // The vertices are collected with the start point
                                        // appended. The loop runs up to the original vertex count,
                                        // so each vertex index is visited once, and a vertex whose
                                        // bulge is NaN is left out.
                                        var vertexes = new Point3dCollection();

                                        for (int j = 0; j < polyline.NumberOfVertices; j++)
                                            vertexes.Add(polyline.GetPoint3dAt(j));

                                        vertexes.Add(polyline.StartPoint);

                                        var plLoop = new MPolygonLoop();
                                        for (var k = 0; k < vertexes.Count - 1; k++)
                                        {
                                            var b1 = polyline.GetBulgeAt(k);
                                            if (double.IsNaN(b1))
                                            {
                                                continue;
                                            }
                                            plLoop.Add(new BulgeVertex(new Point2d(vertexes[k].X, vertexes[k].Y), b1));
                                        }

                                        // The first bulge vertex is added again at the end to
                                        // close the loop before the MPolygon is built for the
                                        // point-in-polygon test.
                                        plLoop.Add(plLoop[0]);
                                        mPolygon = new MPolygon();
                                        mPolygon.AppendMPolygonLoop(plLoop, false, 0.0);
                                    }
                                    else if (clippingEntity.GetRXClass()
                                        .IsDerivedFrom(RXObject.GetClass(typeof(Ellipse))))
                                    {
                                        xDataViewportEntityType = LayoutViewportType.Ellipse;
                                        ellipseEntity = clippingEntity as Ellipse;
                                    }
                                    else if (clippingEntity.GetRXClass()
                                        .IsDerivedFrom(RXObject.GetClass(typeof(Region))))
                                    {
                                        xDataViewportEntityType = LayoutViewportType.Region;
                                        // A Brep built from the clipping region gives the
                                        // containment test. It is created here, so it is disposed
                                        // at the end of this viewport.
                                        regionBoundary = new Brep(clippingEntity);
                                    }
                                    else if (clippingEntity.GetRXClass()
                                        .IsDerivedFrom(RXObject.GetClass(typeof(Circle))))
                                    {
                                        xDataViewportEntityType = LayoutViewportType.Circle;
                                        circleEntity = clippingEntity as Circle;
                                    }
                                    else
                                    {
                                        xDataViewportEntityType = LayoutViewportType.Rectangular;
                                    }
                                }

                                foreach (var loc in locations.GetAllLocations())
                                {
                                    // Each location point is mapped into the viewport's
                                    // paper-space coordinates, and every clip test below works in
                                    // that space.
                                    var transformedLocationNote =
                                        loc.GetPoint().TransformBy(GetViewportTransform(vp));
                                    var containmentType = PointContainment.Outside;
                                    // @formatter:off
                                        if (xDataViewportEntityType == LayoutViewportType.Polyline)
                                        {
                                            // IsPointInsideMPolygon returns the loops that contain
                                            // the point. This polygon has a single loop, so a
                                            // count of one means the point is inside.
                                            if (mPolygon.IsPointInsideMPolygon(new Point3d(transformedLocationNote.X, transformedLocationNote.Y, 0), Tolerance.Global.EqualPoint).Count == 1)
                                                containmentType = PointContainment.Inside;
                                        }
                                        else if (xDataViewportEntityType == LayoutViewportType.Ellipse)
                                        {
                                            var center = ellipseEntity.Center;
                                            var a1 = ellipseEntity.MajorRadius;
                                            var b1 = ellipseEntity.MinorRadius;
                                            // Standard ellipse test in paper-space coordinates,
                                            // measured along the ellipse's own major and minor
                                            // axes, so a rotated clip ellipse is tested as drawn.
                                            // Example: center (0,0), major axis along X, radii 4
                                            // and 2, point (2,1) gives 0.25 + 0.25 = 0.5 < 1, so
                                            // inside.
                                            var majorDir = ellipseEntity.MajorAxis.GetNormal();
                                            var dx = transformedLocationNote.X - center.X;
                                            var dy = transformedLocationNote.Y - center.Y;
                                            if (((Math.Pow(dx * majorDir.X + dy * majorDir.Y, 2) / Math.Pow(a1, 2))
                                                 + (Math.Pow(-dx * majorDir.Y + dy * majorDir.X, 2) / Math.Pow(b1, 2))) < 1)
                                                containmentType = PointContainment.Inside;
                                        }
                                        else if (xDataViewportEntityType == LayoutViewportType.Region)
                                        {
                                            // Inside and on-boundary results both count, because
                                            // only Outside is rejected below.
                                            regionBoundary.GetPointContainment(new Point3d(transformedLocationNote.X, transformedLocationNote.Y, 0), out containmentType);
                                        }
                                        else if (xDataViewportEntityType == LayoutViewportType.Circle)
                                        {
                                            var center = circleEntity.Center;
                                            var radius = circleEntity.Radius;
                                            // Squared distances are compared, and the boundary
                                            // counts as inside. With center (0,0) and radius 5,
                                            // the point (3,4) gives 9 + 16 = 25 <= 25, so it is
                                            // inside.
                                            if ((( transformedLocationNote.X - center.X) * (transformedLocationNote.X - center.X)) + (( transformedLocationNote.Y - center.Y) * (transformedLocationNote.Y - center.Y)) <=  radius * radius)
                                                containmentType = PointContainment.Inside;
                                        }
                                        else if (vp.GeometricExtents.ContainsPoint(transformedLocationNote, isXYOnly: true))
                                        {
                                            containmentType = PointContainment.Inside;
                                        }
                                        else
                                            continue;
                                    // @formatter:on
                                    if (containmentType != PointContainment.Outside)
                                    {
                                        // The location stores the negated twist angle of the
                                        // viewport together with the viewport id and the layout
                                        // name.
                                        loc.SetViewportRotation(-vp.TwistAngle);
                                        loc.SetViewportId(vp.Id);
                                        loc.SetLayoutName(layoutName);
                                    }
                                }

                                // The Brep and MPolygon built for this viewport are disposed
                                // before the next viewport. The ellipse and circle come from the
                                // transaction and are not disposed here.
                                regionBoundary?.Dispose();
                                regionBoundary = null;
                                mPolygon?.Dispose();
                                mPolygon = null;
                            }
                        }
                    }

                    if (!onlyCount)
                    {
                        // Block references of existing labels that fell outside every viewport are
                        // added to the block reference list. StartBatchProcess passes that list to
                        // DeleteExtraEntities. The locations are then removed from the point,
                        // segment and grid lists.
                        locations.GetBlockReferences().AddRange(locations.GetAllLocations().Where(l => !l.GetBlockRefId().IsNull).Where(l => l.GetViewportId().IsNull).Select(l => l.GetBlockRefId()));
                        locations.GetPointLocations().RemoveAll(l => l.GetViewportId().IsNull);
                        locations.Segments.RemoveAll(l => l.GetViewportId().IsNull);
                        locations.GetGridLocations().RemoveAll(l => l.GetViewportId().IsNull);
                    }
                    else
                    {
                        // When only counting, no location is removed, and the count is the number
                        // of distinct anchors among the locations that received a viewport.
                        count = locations.GetAllLocations().Where(i => !i.GetViewportId().IsNull).Select(l => l.GetAnchorId()).Distinct().Count();
                    }
                    return count;
                default:
                    // Any labeling type other than the three handled above throws.
                    throw new ArgumentException("Unknown labeling type.");
            }
        }

        /// <summary>
        /// Get the Transformation Matrix3d to calculate the actual
        /// position of the Station with a Viewport.
        /// </summary>
        /// <param name="viewportItem">The Viewport object that holds the Transformation data.</param>
        /// <returns>The Transformation Matrix3d for the Viewport's Clipping depiction USC measurement.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Matrix3d GetViewportTransform(Viewport viewportItem)
        {
            // Perspective views cannot be expressed by this affine matrix, so they are rejected.
            if (viewportItem.PerspectiveOn) throw new NotSupportedException();
            // ViewCenter is a 2D point in the view's display coordinates and is lifted to z = 0,
            // so it can serve as the scaling base and the displacement start.
            var center = viewportItem.ViewCenter.ToPoint3d(0.0);
            // Moves the view center onto the viewport's center point on the paper.
            var displaceMatrix = Matrix3d.Displacement(new Vector3d(
                viewportItem.CenterPoint.X -
                center.X,
                viewportItem.CenterPoint.Y -
                center.Y,
                0.0));
            var scaleMatrix = Matrix3d.Scaling(viewportItem.CustomScale, center);
            var rotateMatrix = Matrix3d.Rotation(viewportItem.TwistAngle, Vector3d.ZAxis, Point3d.Origin);
            // Maps world coordinates onto the view plane through ViewTarget with ViewDirection as
            // its normal.
            var worldMatrix = Matrix3d.WorldToPlane(new Plane(viewportItem.ViewTarget, viewportItem.ViewDirection));
            // Applied to a point, the product acts from right to left: world to view plane, then
            // twist rotation, then scaling about the view center, then displacement. For example,
            // take a top view with target at the origin, no twist, ViewCenter (100,50),
            // CenterPoint (10,8) and CustomScale 0.1. The model point (110,60) scales to (101,51)
            // and is then moved by (-90,-42) to (11,9).
            var xform = displaceMatrix * scaleMatrix * rotateMatrix * worldMatrix;
            return xform;
        }
    }
}
