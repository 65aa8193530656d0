/*
 * Builds labels for each drawing in two stages. GetLocations collects anchor locations from the
 * write database and, optionally, its xrefs. It attaches counter ranks, moves xref points into the
 * host frame, then filters the locations by profile or section views and by layout viewports, and
 * matches them to existing labels. Run reflects into StartBatchProcess, which deletes stale labels
 * and creates or updates labels in one transaction per database, then stamps XData marks and
 * evaluates fields in a second transaction. MatchToViews and MatchToViewports read the write
 * database's TopTransaction, so a transaction must already be open when they are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.EditorInput;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.Logging;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using TypedValue = Autodesk.AutoCAD.DatabaseServices.TypedValue;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core;

/// <summary>
/// Handles all label management for a specific DWG file.
/// </summary>
internal static class ProviderProcessor
{
    private static Autodesk.AutoCAD.DatabaseServices.Database CurrentDatabase
        => AcApp.DocumentManager.CurrentDocument.Database;

    #region Process Methods

    /// <summary>
    /// Closes StartBatchProcess over the runtime type of the anchor provider, so
    /// CreateLabels&lt;TAnchor&gt; receives the concrete type. The method is found by its name
    /// string, so renaming it or changing its visibility makes GetMethod return null and Run fail
    /// at run time. The ProcessLog returned by Invoke is not used here; the same object stays
    /// reachable as processInfo.Log.
    /// </summary>
    public static void Run(ProcessingInfo processInfo)
    {
        // Run generic method
        typeof(ProviderProcessor)
            .GetMethod("StartBatchProcess", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
            .MakeGenericMethod(processInfo.AnchorProvider.GetType())
            .Invoke(null, new object[] {processInfo
                                       });
    }

    /// <summary>
    /// For each DatabaseInfo that DbManager.Do hands to the callback, all work runs inside a try
    /// block. An exception in one database is written to that document's log and does not stop the
    /// others. OnEndLabelsUpdating is called once, after Do returns, and the shared processInfo.Log
    /// is returned.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = true)]
    static ProcessLog StartBatchProcess<TAnchor>(ProcessingInfo processInfo) where TAnchor : DataSourceProvider
    {
        // Init received objects
        var labelProvider = processInfo.LabelProvider;

        // Process database
        processInfo.DbManager.Do(dbInfo =>
                                 {
                                     try
                                     {
                                         // Set first, so that any code reached through processInfo
                                         // during this pass sees the database now being processed.
                                         processInfo.CurrentDatabaseInfo = dbInfo;

                                         // Update label locations & clean up others
                                         var _ = dbInfo.Locations.Points.Count;
                                         var __ = dbInfo.Locations.Segments.Count;

                                         // Filter processes
                                         var addedLocations = dbInfo.Locations.AllLocations.Where(l => l.LabelId.IsNull).ToList();
                                         // Both lists are materialised before labels are created,
                                         // so they record which locations had a label at this
                                         // point. The counts at the end check LabelId again after
                                         // creation.
                                         var updatedLocations = dbInfo.Locations.AllLocations.Where(l => !l.LabelId.IsNull).ToList();
                                         // Copied now so that numDeleted reports the queue as it
                                         // stood before DeleteLabels ran.
                                         var deletedLabels = dbInfo.Locations.ToDelete.ToList();

                                         // Process additions and deletions
                                         var dbWrite = dbInfo.WriteDatabase;
                                         var theseLocations = dbInfo.Locations;
                                         // Deletion and creation share one transaction. If either
                                         // throws, the transaction is disposed without Commit,
                                         // which aborts it, so neither change is kept.
                                         using (var t = dbInfo.WriteDatabase.TransactionManager.StartTransaction())
                                         {
                                             // Reports the number of locations about to be
                                             // processed before any label is touched.
                                             processInfo.OnBeginLabelsUpdating(theseLocations.AllLocations.Count());
                                             labelProvider.DeleteLabels(dbWrite, t, theseLocations.ToDelete);
                                             labelProvider.CreateLabels<TAnchor>(dbInfo, t, processInfo, theseLocations);
                                             t.Commit();
                                         }

                                         // Set Xdata watermarks
                                         using (var t = dbInfo.WriteDatabase.TransactionManager.StartTransaction())
                                         {
                                             // Runs after the first commit, so it sees the
                                             // LabelIds that CreateLabels assigned to new
                                             // locations. Locations that still have no label are
                                             // skipped.
                                             foreach (var item in theseLocations.AllLocations
                                                                                .Where(l => !l.LabelId.IsNull))
                                             {
                                                 // Map label and anchor guids
                                                 var labelId = item.LabelId;
                                                 using var label = t.GetObject(labelId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
                                                 // The mark combines the label id with the
                                                 // fingerprint GUID of the database that owns the
                                                 // anchor, so anchors read from an xref are marked
                                                 // with that xref's fingerprint rather than the
                                                 // host's.
                                                 XData.SetMark(label, t, item.GetMark(labelId, item.AnchorId.Database.FingerprintGuid));
                                                 XData.EvaluateFields(label, t);
                                             }
                                             t.Commit();
                                         }

                                         // Report statistics
                                         var documentLog = processInfo.Log.GetOrCreateDocumentLog(dbInfo);
                                         // Counts only new locations that actually received a
                                         // label. For example, 5 new locations of which 3 got
                                         // labels give numAdded 3; numUpdated is filtered the same
                                         // way.
                                         var numAdded = addedLocations.Where(l => !l.LabelId.IsNull)
                                                                      .Count();
                                         var numUpdated = updatedLocations.Where(l => !l.LabelId.IsNull)
                                                                          .Count();
                                         // Counts the queued deletions whether or not each one
                                         // found a label to delete.
                                         var numDeleted = deletedLabels.Count;
                                         documentLog.LogSuccess("Labels added successfully!");
                                         documentLog.LogInfo($"Labels added: {numAdded}");
                                         documentLog.LogInfo($"Labels updated: {numUpdated}");
                                         documentLog.LogInfo($"Labels deleted: {numDeleted}");

                                         // Regen views
                                         dbInfo.Document?.Editor.Regen();
                                         // Document is null for a database opened without a
                                         // document, so the null-conditional skips the regen
                                         // there. For STextProvider a second regen follows the
                                         // first.
                                         if (processInfo.LabelProvider is STextProvider)
                                         {
                                             dbInfo.Document?.Editor.Regen();
                                         }
                                     }
                                     catch (Exception e)
                                     {
                                         // The stack trace is cut to its first 250 characters. For
                                         // example, a 1000-character trace logs characters 0 to
                                         // 249, and a 120-character trace is logged whole.
                                         var documentLog = processInfo.Log.GetOrCreateDocumentLog(dbInfo);
                                         documentLog.LogError("Error adding labels!");
                                         documentLog.LogInfo("Message: " + e.Message);
                                         documentLog.LogInfo("Trace: \n" + e.StackTrace.Substring(0, Math.Min(250, e.StackTrace.Length)));
                                     }
                                 }); // Main process loop on each writable database + attached Xrefs
                                     // Do any remaining work
        processInfo.OnEndLabelsUpdating();

        // Return Log of results
        return processInfo.Log;
    }

    /// <summary>
    /// Works in two phases. First, each read database gets its own short transaction to collect and
    /// merge locations. Then one transaction on the write database stays open while view, viewport
    /// and label matching run, because those helpers take the TopTransaction rather than opening
    /// their own. The merged LocationsInfo is returned.
    /// </summary>
    public static LocationsInfo GetLocations(DatabaseInfo dbInfo, ProcessingInfo processInfo)
    {
        var labelProvider = processInfo.LabelProvider;
        var anchorProvider = processInfo.AnchorProvider;
        var requiredProvider = processInfo.RequiredProvider;

        var locations = new LocationsInfo();

        // Find all locations
        foreach (var docInfo in dbInfo.GetReadDatabases(processInfo.IncludeXrefs))
        {
            // The transaction belongs to the read database (the host itself or an xref) and is
            // committed once its locations have been merged.
            using var t = docInfo.Database.TransactionManager.StartTransaction();
            // AddReferences runs before ApplyTransform. Counter distances are therefore measured
            // in the source database's own coordinates, where both its polylines and the
            // untransformed points live. Only afterwards are the points moved into the host frame
            // and merged.
            var theseLocations = anchorProvider.GetLocations(docInfo.Database, processInfo, 
                                                             processInfo.LabelSettings.AnchorFilter
                                                            );

            // Map references to locations
            AddReferences(docInfo.Database, t, processInfo, theseLocations);

            // Apply Xref Transforms
            ApplyTransform(docInfo, theseLocations);

            // Merge all locations
            locations.Merge(theseLocations);

            t.Commit();
        }

        // Set all labels without a corresponding anchor for removal, set new labels back to unknown, eval required and duplicate locations
        using (var t = dbInfo.WriteDatabase.TransactionManager.StartTransaction())
        {
            // Match to views
            if (!processInfo.AnchorProvider.HandlesAlternateViewTypes 
             && processInfo.LabelSettings.ViewType != ViewType.Plan
               )
            {
                // Skipped when the anchor provider handles alternate view types itself;
                // MatchToViews also returns at once for plan view.
                MatchToViews(dbInfo, processInfo, locations);
            }

            // Match to viewports
            MatchToViewports(dbInfo, processInfo, locations);

            // Match to existing labels
            labelProvider.MatchExistingLabels(dbInfo, processInfo, locations);

            // Match required labels
            if (processInfo.RunRequiredProvider)
            {
                // Runs after viewport filtering and after the label provider's matching, so it
                // works on the same reduced set of locations.
                requiredProvider.MatchExistingLabels(dbInfo.WriteDatabase, processInfo, locations);
            }

            t.Commit();
        }

        return locations;
    }

    /// <summary>
    /// Processes all the Anchors and Counters of each location and maps their respective Ids and Point locations
    /// </summary>
    /// <param name="db">The parent Database</param>
    /// <param name="trans">The parent Transaction</param>
    /// <param name="processInfo">The parent task info</param>
    /// <param name="theseLocations">The location infos</param>
    private static void AddReferences(Autodesk.AutoCAD.DatabaseServices.Database  db, 
                                      Autodesk.AutoCAD.DatabaseServices.Transaction trans, 
                                      ProcessingInfo processInfo, 
                                      LocationsInfo theseLocations
                                     )
    {
        // Map Polylines of counters in current drawing
        var prov = ProviderMapper.GetDataSourceProvider("Polylines");
        // Maps each counter part's Instance Guid to the polylines matching that counter's filter.
        // If two counters share an Instance, the later one replaces the earlier entry.
        var mappedCounters = new Dictionary<Guid, List<Autodesk.AutoCAD.DatabaseServices.ObjectId>>();
        // Counter parts are taken from every data content when the label provider uses
        // RequiredText, and otherwise only from contents with DoOverride set.
        foreach (var counter in processInfo.LabelSettings
                                           .DataContents.Select(d => d.Value)
                                           .Where(d => processInfo.LabelProvider.DataContentsType == DataContentsType.RequiredText || d.DoOverride)
                                           .SelectMany(d => d.OverrideParts)
                                           .OfType<CounterPart>()
                )
        {
            mappedCounters[counter.Instance] = prov.GetFilteredIds(db, trans, counter.Customization.Filter)
                                                   .ToList();
        }

        // Get all location-polyline distances
        if (mappedCounters.Count > 0)
        {
            // Despite the name, the values stored per location are ranks along a polyline, not
            // distances.
            var distanceLookups = new Dictionary<Location, Dictionary<Guid, long>>();
            foreach (var l in theseLocations.AllLocations)
            {
                distanceLookups[l] = new Dictionary<Guid, long>();
            }

            foreach (var counter in mappedCounters)
            {
                var counterId = counter.Key;
                var counterIds = counter.Value;

                // For each location, keeps the single closest polyline of this counter, with its
                // distance and the polyline parameter at the closest point.
                var closestIdPerLocation = new Dictionary<Location, Tuple<Autodesk.AutoCAD.DatabaseServices.ObjectId, double, double>>(); // Tuple is (DwgId, distance, natParam)
                foreach (var id in counterIds)
                using (var poly = trans.Get<Autodesk.AutoCAD.DatabaseServices.Polyline>(id))
                {
                    foreach (var l in theseLocations.AllLocations)
                    {
                        // With extend set to false, the closest point is clamped to the polyline
                        // itself rather than to its extension.
                        var pt = poly.GetClosestPointTo(l.Point, false);
                        var dist = Math.Abs((pt - l.Point).Length);
                        var param = poly.GetParameterAtPoint(pt);

                        // The entry is replaced only on a strictly smaller distance, so on a tie
                        // the polyline met first keeps the location.
                        if (closestIdPerLocation.TryGetValue(l, out var thisClosest))
                        {
                            if (thisClosest.Item2 > dist)
                            {
                                closestIdPerLocation[l] = Tuple.Create(id, dist, param);
                            }
                        }
                        else
                        {
                            closestIdPerLocation[l] = Tuple.Create(id, dist, param);
                        }
                    }
                }

                // Groups locations by their nearest polyline and numbers each group from 0 in
                // order of parameter along that polyline. For example, three locations nearest one
                // polyline at parameters 2.5, 0.4 and 1.1 get ranks 2, 0 and 1. Numbering restarts
                // for every polyline.
                foreach (var g in closestIdPerLocation.GroupBy(k => k.Value.Item1))
                {
                    var si = 0L;
                    foreach (var k in g.OrderBy(k => k.Value.Item3))
                    {
                        // If a counter's filter matched no polylines, no location gets an entry
                        // for that counter's Guid.
                        distanceLookups[k.Key][counterId] = si++;
                    }
                }
            }

            foreach (var l in theseLocations.AllLocations)
            {
                // Every location receives a PartReferences; Counters is filled in only when at
                // least one counter part exists.
                l.PartReferences = new PartReferences(db, trans, processInfo, l)
                {
                    Counters = distanceLookups[l]
                };
            }
        }
        else
        {
            foreach (var l in theseLocations.AllLocations)
            {
                l.PartReferences = new PartReferences(db, trans, processInfo, l);
            }
        }
    }

    /// <summary>
    /// Keeps only locations whose point lies inside the extents of a filtered or manually selected
    /// profile view or section view. It records the matching view's id and removes the rest from
    /// all three location lists.
    /// </summary>
    private static void MatchToViews(DatabaseInfo dbInfo, ProcessingInfo processInfo,
                                     LocationsInfo locations
                                    )
    {
        // Gets all the viewType dependent view boundaries
        var viewType = processInfo.LabelSettings.ViewType;
        var views = new List<Tuple<Autodesk.AutoCAD.DatabaseServices.ObjectId, 
                                   Autodesk.AutoCAD.DatabaseServices.Extents3d
                                  >
                            >();

        // Uses the caller's open transaction; GetLocations opens one on the write database before
        // calling.
        var trans = dbInfo.WriteDatabase.TransactionManager.TopTransaction;
        if (viewType == ViewType.Plan)
        {
            return; //The plan view is used by default
        }

        // Any view type other than Plan or Profile is handled as a section view.
        if (viewType == ViewType.Profile)
        {
            // Add filtered views
            var pvIds = ProfileViewProvider.Instance.GetFilteredIds(dbInfo.WriteDatabase, trans, processInfo.LabelSettings.ViewFilter);

            // Add manual selections
            foreach (var pvId in ProfileViewProvider.Instance.AddManualSelectionIds(dbInfo.WriteDatabase, trans, pvIds, 
                                                                                    processInfo.LabelSettings.ViewFilter.ManuallySelectedObjects
                                                                                   )
                    )

            // Get extents
            {
                // Only the view's id and GeometricExtents are kept for the containment test.
                using var pv = trans.Get<Autodesk.Civil.DatabaseServices.ProfileView>(pvId);
                views.Add(new Tuple<Autodesk.AutoCAD.DatabaseServices.ObjectId, Autodesk.AutoCAD.DatabaseServices.Extents3d>(pvId, 
                                                                                                              pv.GeometricExtents
                                                                                                             )
                         );
            }
        }
        else
        {
            // Add filtered views to compare with location pt
            var svIds = SectionViewProvider.Instance.GetFilteredIds(dbInfo.WriteDatabase, trans, processInfo.LabelSettings.ViewFilter);

            // Add manual selections
            foreach (var svId in SectionViewProvider.Instance.AddManualSelectionIds(dbInfo.WriteDatabase, trans, svIds, 
                                                                                    processInfo.LabelSettings.ViewFilter.ManuallySelectedObjects
                                                                                   )
                    )

            // Get extents
            {
                using var sv = trans.Get<Autodesk.Civil.DatabaseServices.SectionView>(svId);
                views.Add(new Tuple<Autodesk.AutoCAD.DatabaseServices.ObjectId, Autodesk.AutoCAD.DatabaseServices.Extents3d>(svId, 
                                                                                                              sv.GeometricExtents
                                                                                                             )
                         );
            }
        }

        // Match locations to views
        foreach (var l in locations.AllLocations)
        foreach (var item in views)
        {
            // Views are tried in list order and the loop breaks on the first hit, so a point
            // inside overlapping views takes the earlier view.
            if (!item.Item2.Contains(l.Point, true))
            {
                continue;
            }

            l.ViewId = item.Item1;
            break;
        }

        // Clear unmatched locations
        locations.Points.RemoveAll(l => l.ViewId.IsNull);
        // Unlike MatchToViewports, the labels of removed locations are not queued in ToDelete
        // here.
        locations.Segments.RemoveAll(l => l.ViewId.IsNull);
        locations.BoundingBoxGridLocations.RemoveAll(l => l.ViewId.IsNull);
    }

    /// <summary>
    /// Moves point and segment locations by the read database's Transform. BoundingBoxGridLocations
    /// are not moved.
    /// </summary>
    private static void ApplyTransform(ReadDatabaseInfo dbInfo, LocationsInfo locations)
    {
        foreach (var l in locations.Points.Concat(locations.Segments))
        {
            l.Point = l.Point.TransformBy(dbInfo.Transform);
        }
    }

    /// <summary> 
    /// Matches all locations to viewports in layouts.  Returns the count of UNIQUE matching anchor objects. 
    /// </summary>
    /// <param name="dbInfo">The database information. </param>
    /// <param name="processInfo">The processing information. </param>
    /// <param name="locations">The locations to match to viewports. </param>
    /// <param name="countValidObject"><c>true</c> to count unique anchors with valid locations</param>
    /// <returns>The count of matched UNIQUE matching anchor objects. </returns>
    internal static int MatchToViewports(DatabaseInfo dbInfo, ProcessingInfo processInfo,
                                         LocationsInfo locations, bool countValidObject = false
                                        )
    {
        // Count the number of visible viewports - matching anchors that contain a viewport
        var countValid = 0;
        // Layouts and viewports are always read from the write database, inside the caller's
        // TopTransaction.
        var db = dbInfo.WriteDatabase;

        var drawingSettings = processInfo.DrawingSettings;
        var viewports = new List<Autodesk.AutoCAD.DatabaseServices.ObjectId>();

        var trans = db.TransactionManager.TopTransaction;

        // check for viewport options
        var filter = new SelectionFilter(new[]
                                         {
                                             new TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.LayoutName, "~Model"),
                                             new TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Start, "VIEWPORT"),
                                         }
                                        );

        // ModelSpace returns 0 with no filtering. SelectedLayouts builds an exclusion filter and
        // then jumps into the AllLayouts branch, which does the actual matching.
        switch (drawingSettings.LabelingType)
        {
            case LabelingType.ModelSpace:
                return countValid; // Not relevant

            case LabelingType.SelectedLayouts:
                // CheckedLayouts is keyed by the drawing's display name. If there is no entry, the
                // default filter stays, which excludes only Model.
                var fileName = dbInfo.DisplayName;

                using (var dbDict = trans.Get<Autodesk.AutoCAD.DatabaseServices.DBDictionary>(db.LayoutDictionaryId))
                {
                    if (drawingSettings.CheckedLayouts.TryGetValue(fileName, out var checkedLayouts))
                    {
                        // Get the checked list that exists
                        var existingCheckedLayouts = checkedLayouts.Where(c => c.IsChecked).ToList();

                        // Get the layouts that do not exist
                        var notExist = checkedLayouts.Where(c => !c.IsChecked).ToList();

                        // Layouts that are checked but no longer exist in the layout dictionary
                        // are excluded along with the unchecked ones.
                        foreach (var l in existingCheckedLayouts)
                        {
                            if (!dbDict.Contains(l.Name))
                            {
                                notExist.Add(l);
                            }
                        }

                        // Build filter
                        var values = new TypedValue[notExist.Count + 2];
                        // The array holds one "~name" entry per excluded layout, followed by
                        // ~Model and VIEWPORT. For example, excluding A and B gives ~A, ~B,
                        // ~Model, VIEWPORT.
                        for (var i = 0; i < notExist.Count; i++)
                        {
                            values[i] = new TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.LayoutName, "~" + notExist[i].Name);
                        }
                        values[notExist.Count] = new TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.LayoutName, "~Model");
                        values[notExist.Count + 1] = new TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Start, "VIEWPORT");
                        filter = new SelectionFilter(values);
                    }
                }
                goto case LabelingType.AllLayouts;

            case LabelingType.AllLayouts:
                // The viewports are read from the layouts of the database dbInfo names (a drawing
                // opened without a document has no editor), leaving out the layouts the filter
                // excludes with "~".
                var excludedLayouts = filter.GetFilter()
                                            .Where(v => v.TypeCode == (int)Autodesk.AutoCAD.DatabaseServices.DxfCode.LayoutName)
                                            .Select(v => ((string)v.Value).Substring(1))
                                            .ToList();
                // Each excluded name has its first character stripped, so "~Model" becomes
                // "Model"; the name comparison below ignores case.
                Autodesk.AutoCAD.DatabaseServices.ObjectId[]? layoutsViewPortIds = null;
                using (var layoutDict = trans.Get<Autodesk.AutoCAD.DatabaseServices.DBDictionary>(db.LayoutDictionaryId))
                {
                    // Collects every entity whose DXF name is VIEWPORT from the block table record
                    // of each layout that is not excluded.
                    layoutsViewPortIds = layoutDict.Cast<Autodesk.AutoCAD.DatabaseServices.DBDictionaryEntry>()
                                                   .Where(e => !excludedLayouts.Contains(e.Key, StringComparer.OrdinalIgnoreCase))
                                                   .SelectMany(e => trans.Get<Autodesk.AutoCAD.DatabaseServices.BlockTableRecord>(
                                                                            trans.Get<Autodesk.AutoCAD.DatabaseServices.Layout>(e.Value).BlockTableRecordId)
                                                                        .Cast<Autodesk.AutoCAD.DatabaseServices.ObjectId>())
                                                   .Where(id => id.ObjectClass.DxfName == "VIEWPORT")
                                                   .ToArray();
                }

                // Pull all the layoutIds with viewports
                if (layoutsViewPortIds != null)
                {
                    // Sorts viewports by the tab order of their owning layout. OrderBy is stable,
                    // so viewports within one layout keep their block order.
                    viewports = layoutsViewPortIds.OrderBy(layoutId =>
                                                           {
                                                               using var viewport =
                                                                   trans.Get<Autodesk.AutoCAD.DatabaseServices.Viewport>(layoutId);
                                                               using var layoutBlockTableRecord =
                                                                   trans.Get<Autodesk.AutoCAD.DatabaseServices.BlockTableRecord>(viewport.BlockId);
                                                               using var layout =
                                                                   trans.Get<Autodesk.AutoCAD.DatabaseServices.Layout>(layoutBlockTableRecord.LayoutId);
                                                               return layout.TabOrder;
                                                           }
                                                          )
                                                  .ToList();

                    // The progress message and DoEvents fire only when the layout name changes,
                    // not once per viewport.
                    for (var i = 0; i < viewports.Count(); i++)
                    {
                        using var viewport = trans.Get<Autodesk.AutoCAD.DatabaseServices.Viewport>(viewports[i]);
                        var layoutId = viewport.BlockId;
                        var layoutBlockTableRecord = trans.Get<Autodesk.AutoCAD.DatabaseServices.BlockTableRecord>(layoutId);
                        var layout = trans.Get<Autodesk.AutoCAD.DatabaseServices.Layout>(layoutBlockTableRecord.LayoutId);
                        var layoutName = layout.LayoutName;

                        // Update Progress
                        var msg = $"Checking Layout: {layoutName}";
                        if (processInfo.ProgressNotifier.ProgressMessage
                                        .Equals(msg) == false
                           )
                        {
                            processInfo.ProgressNotifier.ProgressMessage = msg;
                            Wpf.Shared.UiHelpers.DoEvents();
                        }

                        // Skip p-Face layouts
                        if (viewport.PerspectiveOn)
                        {
                            // Perspective viewports must be skipped before
                            // GetModelToPaperTransform, which throws for them.
                            continue;
                        }

                        // With ViewportsOnLayer, only viewports on the labeling layer count,
                        // compared without regard to case.
                        if (drawingSettings.ViewportType == ViewportType.ViewportsOnLayer
                         && viewport.Layer.Equals(drawingSettings.LabelingLayer, StringComparison.InvariantCultureIgnoreCase) ==
                            false
                           )
                        {
                            continue;
                        }

                        // Stays Rectangular unless a non-rectangular clip of a recognised type is
                        // found.
                        var viewportType = LayoutViewportType.Rectangular;
                        Autodesk.AutoCAD.BoundaryRepresentation.Brep viewportAsRegion = null;
                        Autodesk.AutoCAD.DatabaseServices.MPolygon viewportAsPolygon = null;
                        Autodesk.AutoCAD.DatabaseServices.Ellipse viewportAsEllipse = null;
                        Autodesk.AutoCAD.DatabaseServices.Circle viewportAsCircle = null;

                        // Determine viewport type
                        if (viewport.NonRectClipOn)
                        {
                            var vClipEnt = trans.GetObject(viewport.NonRectClipEntityId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as
                                               Autodesk.AutoCAD.DatabaseServices.Entity;
                            if (vClipEnt.GetRXClass()
                                        .IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline))
                                                      )
                               )
                            {
                                // A polyline clip is rebuilt as an MPolygon so that
                                // IsPointInsideMPolygon can be used.
                                viewportType = LayoutViewportType.Polyline;
                                var vPl = vClipEnt as Autodesk.AutoCAD.DatabaseServices.Polyline;
                                var vPts = new Autodesk.AutoCAD.Geometry.Point3dCollection();
                                for (var v = 0; v < vPl.NumberOfVertices; v++)
                                {
                                    vPts.Add(vPl.GetPoint3dAt(v));
                                }

                                // Appending the start point gives NumberOfVertices + 1 points. The
                                // loop below then produces one BulgeVertex per original vertex,
                                // carrying that vertex's bulge; for example, 4 vertices give 5
                                // points and iterations 0 to 3.
                                vPts.Add(vPl.StartPoint);

                                var mPolyLoop = new Autodesk.AutoCAD.DatabaseServices.MPolygonLoop();
                                for (var v = 0; v < vPts.Count - 1; v++)
                                {
                                    var bulge = vPl.GetBulgeAt(v);
                                    // A vertex whose bulge is NaN is left out of the loop.
                                    if (double.IsNaN(bulge))
                                    {
                                        continue;
                                    }

                                    var bVtx = new Autodesk.AutoCAD.DatabaseServices.BulgeVertex(new Autodesk.AutoCAD.Geometry.Point2d(vPts[v].X,
                                                                                                                     vPts[v].Y
                                                                                                                    ), bulge
                                                                                                );
                                    mPolyLoop.Add(bVtx);
                                }

                                // The first vertex is appended again to close the loop.
                                mPolyLoop.Add(mPolyLoop[0]);

                                viewportAsPolygon = new Autodesk.AutoCAD.DatabaseServices.MPolygon();
                                viewportAsPolygon.AppendMPolygonLoop(mPolyLoop, false, 0);
                            }
                            else if (vClipEnt.GetRXClass()
                                             .IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Ellipse)))
                                    )
                            {
                                // The ellipse and circle clip entities are used directly, while
                                // the region is wrapped in a Brep that is disposed after this
                                // viewport.
                                viewportType = LayoutViewportType.Ellipse;
                                viewportAsEllipse = vClipEnt as Autodesk.AutoCAD.DatabaseServices.Ellipse;
                            }
                            else if (vClipEnt.GetRXClass()
                                             .IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Region)))
                                    )
                            {
                                viewportType = LayoutViewportType.Region;
                                viewportAsRegion = new Autodesk.AutoCAD.BoundaryRepresentation.Brep(vClipEnt);
                            }
                            else if (vClipEnt.GetRXClass()
                                             .IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Circle)))
                                    )
                            {
                                viewportType = LayoutViewportType.Circle;
                                viewportAsCircle = vClipEnt as Autodesk.AutoCAD.DatabaseServices.Circle;
                            }
                        }

                        // Check location is within viewport
                        foreach (var l in locations.AllLocations)
                        {
                            // Location projected into current viewport but in PAPER space reference frame without clips
                            var locationInPaper = l.Point.TransformBy(GetModelToPaperTransform(viewport));
                            // Starts as Outside; each branch below can only raise it to Inside, or
                            // for a region to whatever GetPointContainment reports.
                            var locationType = Autodesk.AutoCAD.BoundaryRepresentation.PointContainment.Outside;
                            if (viewportType == LayoutViewportType.Polyline)
                            {
                                var iCount = viewportAsPolygon.IsPointInsideMPolygon(new Autodesk.AutoCAD.Geometry.Point3d(locationInPaper.X,
                                                                                                                      locationInPaper.Y,
                                                                                                                      z: 0
                                                                                                                     ),
                                                                                     Autodesk.AutoCAD.Geometry.Tolerance.Global.EqualPoint
                                                                                    )
                                                          .Count;
                                // Counted as inside only when the returned collection holds
                                // exactly one element.
                                if (iCount == 1)
                                {
                                    locationType = Autodesk.AutoCAD.BoundaryRepresentation.PointContainment.Inside;
                                }
                            }
                            else if (viewportType == LayoutViewportType.Ellipse)
                            {
                                var center = viewportAsEllipse.Center;
                                var majorRadius = viewportAsEllipse.MajorRadius;
                                var minorRadius = viewportAsEllipse.MinorRadius;

                                var majorDir = viewportAsEllipse.MajorAxis.GetNormal();
                                var dx = locationInPaper.X - center.X;
                                var dy = locationInPaper.Y - center.Y;
                                // Rotates the offset from the center into the ellipse's axes:
                                // alongMajor is the projection on the major direction and
                                // alongMinor the projection on its perpendicular.
                                var alongMajor = dx * majorDir.X + dy * majorDir.Y;
                                var alongMinor = -dx * majorDir.Y + dy * majorDir.X;
                                // The strict inequality leaves boundary points outside. For
                                // example, radii 4 and 2 with an axis offset of (2, 1) give 4/16 +
                                // 1/4 = 0.5, which is inside.
                                if (Math.Pow(alongMajor, 2) / Math.Pow(majorRadius, 2) +
                                    Math.Pow(alongMinor, 2) / Math.Pow(minorRadius, 2) < 1
                                   )
                                {
                                    locationType = Autodesk.AutoCAD.BoundaryRepresentation.PointContainment.Inside;
                                }
                            }
                            else if (viewportType == LayoutViewportType.Region)
                            {
                                // The Brep writes its result straight into locationType, so
                                // OnBoundary also passes the test below.
                                viewportAsRegion.GetPointContainment(new Autodesk.AutoCAD.Geometry.Point3d(locationInPaper.X, locationInPaper.Y, 0
                                                                                                          ), out locationType
                                                                    );
                            }
                            else if (viewportType == LayoutViewportType.Circle)
                            {
                                var center = viewportAsCircle.Center;
                                var radius = viewportAsCircle.Radius;

                                // Compares squared distances, and a point exactly on the circle
                                // counts as inside. For example, radius 5 with offset (3, 4) gives
                                // 25 <= 25.
                                if ((locationInPaper.X - center.X) * (locationInPaper.X - center.X) +
                                    (locationInPaper.Y - center.Y) * (locationInPaper.Y - center.Y) <= radius * radius
                                   )
                                {
                                    locationType = Autodesk.AutoCAD.BoundaryRepresentation.PointContainment.Inside;
                                }
                            }
                            else
                            {
                                // Quick check for rect
                                if (viewport.GeometricExtents.Contains(locationInPaper, true))
                                {
                                    // Matches on viewport
                                    locationType = Autodesk.AutoCAD.BoundaryRepresentation.PointContainment.Inside;
                                }
                            }

                            // On viewport
                            if (locationType != Autodesk.AutoCAD.BoundaryRepresentation.PointContainment.Outside)
                            {
                                // ViewRotation is the negated twist angle. Nothing checks for an
                                // earlier match, so a location visible in several viewports ends
                                // up with the last one in tab order.
                                l.ViewRotation = -viewport.TwistAngle;
                                l.ViewportId = viewport.Id;
                                l.LayoutName = layoutName;
                            }
                        }

                        // Clean up
                        if (viewportAsRegion != null)
                        {
                            // Only the Brep and the MPolygon built here are disposed; the ellipse
                            // and circle belong to the transaction.
                            viewportAsRegion.Dispose();
                            viewportAsRegion = null;
                        }

                        if (viewportAsPolygon != null)
                        {
                            viewportAsPolygon.Dispose();
                            viewportAsPolygon = null;
                        }
                    }
                }

                // Filter locations not on viewports
                if (countValidObject == false)
                {
                    // In filtering mode, existing labels of locations that fell in no viewport are
                    // queued for deletion, and those locations are removed from all three lists.
                    locations.ToDelete.AddRange(locations.AllLocations
                                                         .Where(l => l.LabelId
                                                                      .IsNull ==
                                                                     false
                                                               )
                                                         .Where(l => l.ViewportId.IsNull)
                                                         .Select(l => l.LabelId)
                                               );

                    locations.Points.RemoveAll(l => l.ViewportId.IsNull);
                    locations.Segments.RemoveAll(l => l.ViewportId.IsNull);
                    locations.BoundingBoxGridLocations.RemoveAll(l => l.ViewportId.IsNull);
                }
                else
                {
                    // In counting mode the lists are left unchanged and distinct anchors are
                    // counted. For example, anchor X with two located points and anchor Y with one
                    // give 2.
                    countValid = locations.AllLocations
                                          .Where(i => !i.ViewportId.IsNull)
                                          .Select(p => p.AnchorId)
                                          .Distinct()
                                          .Count();
                }

                break;

            default:
                // Any LabelingType value outside the three handled cases is rejected.
                throw new ArgumentException("Invalid layout labeling type");
        }

        // Returns 0 except in counting mode within the layout branches.
        return countValid;
    }

    /// <summary>
    /// Converts the supplied point in Model/World space to Paper space *of that viewport* 
    ///   Note: This does not check if _this_ point is actually visible in the viewport - just converting is done here
    /// </summary>
    public static Autodesk.AutoCAD.Geometry.Matrix3d GetModelToPaperTransform(Autodesk.AutoCAD.DatabaseServices.Viewport vp)
    {
        // Perspective views are rejected; MatchToViewports skips them before calling.
        if (vp.PerspectiveOn)
        {
            throw new NotSupportedException();
        }

        // The right-most matrix is applied first. A point is taken into the view plane through
        // ViewTarget, rotated by the twist about the origin, scaled by CustomScale about the view
        // center, then shifted so the view center lands on the paper CenterPoint. For example, in
        // a plan view with target at the origin, no twist, scale 0.5, view center (100,100) and
        // paper center (10,8), the point (120,100) becomes (110,100) and then (20,8).
        var viewCenter = vp.ViewCenter.ToPoint3d();
        return Autodesk.AutoCAD.Geometry.Matrix3d
                       .Displacement(new Autodesk.AutoCAD.Geometry.Vector3d(vp.CenterPoint.X - viewCenter.X, vp.CenterPoint.Y - viewCenter.Y, 0))
             * Autodesk.AutoCAD.Geometry.Matrix3d.Scaling(vp.CustomScale, viewCenter)
             * Autodesk.AutoCAD.Geometry.Matrix3d.Rotation(vp.TwistAngle, Autodesk.AutoCAD.Geometry.Vector3d.ZAxis,
                                                          Autodesk.AutoCAD.Geometry.Point3d.Origin
                                                         )
             * Autodesk.AutoCAD.Geometry.Matrix3d.WorldToPlane(new Autodesk.AutoCAD.Geometry.Plane(vp.ViewTarget, vp.ViewDirection));
    }

    #endregion process methods
}
