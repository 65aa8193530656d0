/*
 * Brings stored earthwork sets back in line with the drawing: regions are rebuilt from the objects
 * their handles resolve to, keeping user settings and resetting cached volumes when an outline
 * changed. Surface style handles and XData snapshots are compared with the live surfaces.
 * GetUpdatedRegions relies on CopyRegionSettings to decide whether a region changed,
 * SurfacesMatchXData calls SurfaceMatchesXData per surface, and SyncSurfaceStyles feeds
 * GetEarthworkSurfaces output into UpdateSurfaceStyles. OffsetRegions drives the OFFSET command
 * per region, and PlaceEarthworkTable asks for an insertion point with the main window hidden
 * before inserting a table.
 */
namespace TELBEZO.CIM.EarthworkProcessor
{
    using Autodesk.AutoCAD.ApplicationServices.Core;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.Runtime;
    using Autodesk.Civil.DatabaseServices;
    using TELBEZO.CIM.EarthworkProcessor.Classes;
    using TELBEZO.CIM.EarthworkProcessor.Classes.Bundles;
    using TELBEZO.CIM.EarthworkProcessor.Classes.XData;
    using TELBEZO.CIM.EarthworkProcessor.Enums;
    using TELBEZO.CIM.EarthworkProcessor.Models;
    using TELBEZO.CIM.EarthworkProcessor.Wrappers;
    using TELBEZO.Wpf.Shared;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Region = TELBEZO.CIM.EarthworkProcessor.Models.Region;
    using Surface = Autodesk.Civil.DatabaseServices.Surface;

    internal partial class EarthworkProcessor : ProgressReporter
    {
        /// <summary>
        /// Builds a fresh region list from the drawing and flags modified whenever a stored region
        /// is dropped or its outline changed. A region is dropped when its handle does not resolve,
        /// the object is erased or invalid, or it no longer yields a closed region. Kept entries
        /// are new objects carrying the old settings, so the list can be shorter than
        /// earthworkSet.Regions but never longer. An empty set returns an empty list with modified
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<Region> GetUpdatedRegions(EarthworkSet earthworkSet, out bool modified)
        {
            modified = false;
            var regions = new List<Region>();
            var db = GetActiveDocument().Database;

            // The transaction only reads the boundary objects and is disposed without a commit, so
            // the drawing is not changed.
            using (var tr = db.TransactionManager.StartTransaction())
            {
                foreach (var region in earthworkSet.Regions)
                {
                    // A handle that cannot be resolved counts as a deleted boundary and is handled
                    // in the else branch.
                    if (db.TryGetObjectId(region.Handle, out ObjectId objId))
                    {
                        // A resolved id can still point to an erased or invalid object; such
                        // regions are dropped rather than rebuilt.
                        if (objId == ObjectId.Null || objId.IsEffectivelyErased || objId.IsErased || !objId.IsValid)
                        {
                            modified = true;
                            continue;
                        }

                        // regionB = gets updated region from model
                        var regionB = Region.Create(tr, objId);

                        // A null result or an open outline means the object can no longer serve as
                        // a region, so it is dropped and the set is marked modified.
                        if (regionB == null || !regionB.IsClosed)
                        {
                            modified = true;
                            continue;
                        }

                        // done to update custom settings to updated boundary - does not modify drawing object
                        CopyRegionSettings(region, regionB, out bool regionModified);
                        if (regionModified)
                        {
                            modified = true;
                        }

                        // regionB, not the stored region, is kept, so callers get the current
                        // vertices.
                        regions.Add(regionB);
                    }
                    else
                    {
                        modified = true;
                    }
                }
            }

            return regions;
        }

        /// <summary>
        /// Carries the user settings and last computed volumes from oldRegion onto regionB, then
        /// compares the outlines. If they differ, Cut, Fill, Net and StrippingVolume are all
        /// overwritten with one shared value and modified is set. Example: an old region with 4
        /// points and a new one with 5 is reset at the count check without any coordinate
        /// comparison.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CopyRegionSettings(Region oldRegion, Region regionB, out bool modified)
        {
            modified = false;

            // custom settings for required region
            regionB.DisplayName = oldRegion.DisplayName;
            regionB.CutFactor = oldRegion.CutFactor;
            regionB.FillFactor = oldRegion.FillFactor;
            regionB.StrippingDepth = oldRegion.StrippingDepth;
            regionB.IncludeLabel = oldRegion.IncludeLabel;
            regionB.IncludeShade = oldRegion.IncludeShade;
            regionB.Cut = oldRegion.Cut;
            regionB.Fill = oldRegion.Fill;
            regionB.Net = oldRegion.Net;
            regionB.StrippingVolume = oldRegion.StrippingVolume;

            // A different vertex count already means a changed outline, so the per-point search is
            // skipped.
            if (oldRegion.Points.Count != regionB.Points.Count)
            {
                regionB.Cut = regionB.Fill = regionB.Net = regionB.StrippingVolume = 3846.Gc1BIpJj7RJM();
                modified = true;
                return;
            }
                
            // Each old vertex needs some new vertex within 0.000001 in both X and Y; order is
            // ignored and Z is not compared. For instance old (10, 5) matches new (10.0000004, 5)
            // but not (10.00001, 5).
            foreach (var pt in oldRegion.Points)
            {
                if (!regionB.Points.Any(x => Math.Abs(x.X - pt.X) < 0.000001 && Math.Abs(x.Y - pt.Y) < 0.000001))
                {
                    regionB.Cut = regionB.Fill = regionB.Net = regionB.StrippingVolume = 3846.Gc1BIpJj7RJM();
                    modified = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Returns false at the first surface whose stored XData differs from its live properties,
        /// and true when all match or the dictionary is empty. Each surface is opened for read and
        /// disposed after its check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SurfacesMatchXData(Dictionary<string, ObjectId> surfaces)
        {
            foreach (var pair in surfaces)
            {
                using (var surface = pair.Value.GetObject(OpenMode.ForRead) as Surface)
                {
                    if (!SurfaceMatchesXData(surface, pair.Key))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Copies the style handle of each recognised surface key into its own SurfacesStyles field
        /// and clears MatchDefault whenever a stored handle differed. Keys matching none of the six
        /// constants are ignored, and MatchDefault is never set back to true here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void UpdateSurfaceStyles(EarthworkSet earthworkSet, Dictionary<string, ObjectId> surfaces)
        {
            foreach (var pair in surfaces)
            {
                var key = pair.Key;

                if (key == 2836.Gc1BIpJj7RJM())
                {
                    using (var surface = pair.Value.GetObject(OpenMode.ForRead) as Surface)
                    {
                        // Only a differing handle triggers a write, so an unchanged style leaves
                        // MatchDefault as it was.
                        if (earthworkSet.SurfacesStyles.SubgradeDepthSurface != surface.StyleId.Handle.Value)
                        {
                            earthworkSet.SurfacesStyles.SubgradeDepthSurface = surface.StyleId.Handle.Value;
                            earthworkSet.MatchDefault = false;
                        }
                    }
                }
                else if (key == 3024.Gc1BIpJj7RJM())
                {
                    using (var surface = pair.Value.GetObject(OpenMode.ForRead) as Surface)
                    {
                        if (earthworkSet.SurfacesStyles.SubgradeVolSurface != surface.StyleId.Handle.Value)
                        {
                            earthworkSet.SurfacesStyles.SubgradeVolSurface = surface.StyleId.Handle.Value;
                            earthworkSet.MatchDefault = false;
                        }
                    }
                }
                else if (key == 3172.Gc1BIpJj7RJM())
                {
                    using (var surface = pair.Value.GetObject(OpenMode.ForRead) as Surface)
                    {
                        if (earthworkSet.SurfacesStyles.SubgradeTINSurface != surface.StyleId.Handle.Value)
                        {
                            earthworkSet.SurfacesStyles.SubgradeTINSurface = surface.StyleId.Handle.Value;
                            earthworkSet.MatchDefault = false;
                        }
                    }
                }
                else if (key == 3298.Gc1BIpJj7RJM())
                {
                    using (var surface = pair.Value.GetObject(OpenMode.ForRead) as Surface)
                    {
                        if (earthworkSet.SurfacesStyles.StrippingDepthSurface != surface.StyleId.Handle.Value)
                        {
                            earthworkSet.SurfacesStyles.StrippingDepthSurface = surface.StyleId.Handle.Value;
                            earthworkSet.MatchDefault = false;
                        }
                    }
                }
                else if (key == 3372.Gc1BIpJj7RJM())
                {
                    using (var surface = pair.Value.GetObject(OpenMode.ForRead) as Surface)
                    {
                        if (earthworkSet.SurfacesStyles.StrippingVolSurface != surface.StyleId.Handle.Value)
                        {
                            earthworkSet.SurfacesStyles.StrippingVolSurface = surface.StyleId.Handle.Value;
                            earthworkSet.MatchDefault = false;
                        }
                    }
                }
                else if (key == 3520.Gc1BIpJj7RJM())
                {
                    using (var surface = pair.Value.GetObject(OpenMode.ForRead) as Surface)
                    {
                        if (earthworkSet.SurfacesStyles.EarthworkSurface != surface.StyleId.Handle.Value)
                        {
                            earthworkSet.SurfacesStyles.EarthworkSurface = surface.StyleId.Handle.Value;
                            earthworkSet.MatchDefault = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the property snapshot stored in the surface's XData, rebuilds the same kind of
        /// snapshot from the live surface using the stored Id and the given key, and returns true
        /// only when the two are equal. Volume surfaces use SurfacePropertiesBase with
        /// GetVolumeSurfaceProperties; other surfaces use TINSurfaceProperties with
        /// GetTinSurfaceProperties. Missing XData, unequal snapshots and any exception all give
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SurfaceMatchesXData(Surface surface, string surfaceKey)
        {
            try
            {
                if (surface.IsVolumeSurface)
                {
                    using (var tr = GetActiveDocument().Database.TransactionManager.StartTransaction())
                    {
                        // load xdata info
                        var surfaceProps = ReadXData(tr, surface.ObjectId, typeof(SurfacePropertiesBase)) as SurfacePropertiesBase;
                        // A surface without readable XData of this type counts as a mismatch.
                        if (surfaceProps == null)
                        {
                            return false;
                        }

                        // load drawing info for testing
                        var surfaceProps2 = GetVolumeSurfaceProperties(surface as TinVolumeSurface, surfaceProps.Id, surfaceKey);

                        if (surfaceProps.Equals(surfaceProps2))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    using (var tr = GetActiveDocument().Database.TransactionManager.StartTransaction())
                    {
                        // load xdata info
                        var surfaceProps = ReadXData(tr, surface.ObjectId, typeof(TINSurfaceProperties)) as TINSurfaceProperties;
                        if (surfaceProps == null)
                        {
                            return false;
                        }

                        // load drawing info for testing
                        var surfaceProps2 = GetTinSurfaceProperties(surface as TinSurface, surfaceProps.Id, surfaceKey);

                        if (surfaceProps.Equals(surfaceProps2))
                        {
                            return true;
                        }
                    } 
                }
            }
            catch { return false; }

            return false;
        }

        /// <summary>
        /// For each wrapper, refreshes its model through RefreshEarthworkSet with the flags false,
        /// true, false and copies the resulting modified flag into ForceUpdateESCutFillNet. It
        /// resets the region display when something changed and raises a property change with a
        /// null name, which by the usual INotifyPropertyChanged convention means every property
        /// should be re-read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshEarthworkSets(List<EarthworkSetWrapper> earthworkSets)
        {
            var db = GetActiveDocument().Database;

            using (var tr = db.TransactionManager.StartTransaction())
            {
                foreach (var item in earthworkSets)
                {
                    RefreshEarthworkSet(item.Model, out bool modified, false, true, false);

                    foreach (var region in item.Model.Regions)
                    {
                        var wrapper = item.Regions
                            .Where(x => x.Model.Handle == region.Handle).FirstOrDefault();

                        // Update Net Cut Fill Natural Values
                        item.ForceUpdateESCutFillNet = modified;
                    }

                    // The display is reset only when the refresh reported a change, so unchanged
                    // sets keep their current display.
                    if (modified) // region modified
                    {
                        item.ResetRegionDisplay();
                    }

                    item.OnPropertyChanged(null);
                }
                
                // The transaction is aborted rather than committed, so anything done through it is
                // rolled back.
                tr.Abort();
            }
        }

        /// <summary>
        /// Replaces the Points of each stored region in place with the vertices read from its
        /// drawing object. Regions whose handle does not resolve, or whose object yields no region,
        /// keep their old points. Unlike GetUpdatedRegions, nothing is removed, no modified flag is
        /// reported and no volumes are reset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshRegionPoints(List<EarthworkSet> earthworkSets)
        {
            foreach (var item in earthworkSets)
            {
                var db = GetActiveDocument().Database;

                using (var tr = db.TransactionManager.StartTransaction())
                {
                    foreach (var region in item.Regions)
                    {
                        if (db.TryGetObjectId(region.Handle, out ObjectId objId))
                        {
                            var regionUpdated = Region.Create(tr, objId);

                            if (regionUpdated != null)
                            {
                                region.Points = regionUpdated.Points;
                            }
                        }
                    }

                    // The transaction only served for reading and is aborted; one is opened per
                    // earthwork set.
                    tr.Abort();
                }                
            }
        }

        /// <summary>
        /// Looks up the surfaces belonging to the set by its Id and records their current style
        /// handles on the set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SyncSurfaceStyles(EarthworkSet earthworkSet)
        {
            var surfaces = GetEarthworkSurfaces(earthworkSet.Id);
            UpdateSurfaceStyles(earthworkSet, surfaces);
        }

        /// <summary>
        /// Runs the OFFSET command once per region toward the side chosen by settings.Direction and
        /// returns the regions whose offset added a polyline, feature line or survey figure to
        /// model space. Progress runs over regions.Count + 1 steps: with 3 regions, total is 4 and
        /// reports go 25, 50, 75, 100 percent. Any exception inside the try clears the result, so
        /// callers get either the successful offsets or an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Region> OffsetRegions(List<Region> regions, RegionCreationSettings settings)
        {
            var progressArgs = new ProgressEventArgs(true, false);
            var total = regions.Count + 1;
            var num = 1;

            RaiseProgressEvent(progressArgs, 3876.Gc1BIpJj7RJM(), 2804.Gc1BIpJj7RJM(), num * 100 / total);

            var offsets = new List<Region>();
            var resetBlipMode = false;
            // The value is saved so it can be put back afterwards; if bit 16384 is clear, the
            // variable is set to exactly 16384 while the commands run.
            object blipmode = Application.GetSystemVariable(3918.Gc1BIpJj7RJM());

            if (((short)blipmode & 16384) == 0)
            {
                Application.SetSystemVariable(3918.Gc1BIpJj7RJM(), 16384);
                resetBlipMode = true;
            }

            var db = GetActiveDocument().Database;

            // Enum.Parse ignores case here but throws for text that names no OffsetDirection, and
            // this happens before the try block, so that exception is not caught below.
            var direction = (OffsetDirection)Enum.Parse(typeof(OffsetDirection), settings.Direction, true);

            try
            {
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    using (var btr = tr.GetModelSpaceBundle(db, OpenMode.ForRead, OpenMode.ForRead))
                    {
                        foreach (var region in regions)
                        {
                            var objId = GetActiveDocument().Database.GetObjectId(false, region.Handle, 0);

                            // Regions whose handle gives ObjectId.Null are skipped and, because of
                            // the continue, do not advance the progress count.
                            if (objId == ObjectId.Null) { continue; }

                            // When no point on the requested side is found, no offset is
                            // attempted, but progress still advances.
                            if (region.GetPointOnSideOfLine(direction, out Point3d pt))
                            {
                                var rxPolyClass = RXObject.GetClass(typeof(Polyline));
                                var rxFLineClass = RXObject.GetClass(typeof(FeatureLine));
                                var rxSurFigClass = RXObject.GetClass(typeof(SurveyFigure));

                                // Counting matching model-space entities before and after the
                                // command is how success is detected; an increase means the offset
                                // produced a new curve.
                                var objIds = btr.ModelSpace.Cast<ObjectId>()
                                    .Where(x => x.ObjectClass.IsDerivedFrom(rxPolyClass) || x.ObjectClass.IsDerivedFrom(rxFLineClass) || x.ObjectClass.IsDerivedFrom(rxSurFigClass)).ToList();

                                // The arguments answer the command prompts in order: distance,
                                // object to offset, side point, then 0 and an empty string.
                                GetEditor().Command(new object[] { "_OFFSET", settings.Offset, objId, pt, 0, "" });

                                var objIds2 = btr.ModelSpace.Cast<ObjectId>()
                                    .Where(x => x.ObjectClass.IsDerivedFrom(rxPolyClass) || x.ObjectClass.IsDerivedFrom(rxFLineClass) || x.ObjectClass.IsDerivedFrom(rxSurFigClass)).ToList();

                                if (objIds2.Count > objIds.Count)
                                {
                                    offsets.Add(region);

                                    // The source boundary is erased only after a confirmed offset,
                                    // so a failed offset never removes it.
                                    if (settings.DeleteExisting)
                                    {
                                        EraseObject(tr, objId);
                                    }
                                }
                            }

                            num++;
                            RaiseProgressEvent(progressArgs, 3876.Gc1BIpJj7RJM(), 2804.Gc1BIpJj7RJM(), num * 100 / total);
                        }

                        // Committing keeps the erasures made for DeleteExisting; an exception
                        // before this point leaves the transaction uncommitted.
                        tr.Commit();
                    }
                }
            }
            catch { offsets.Clear(); }

            // The saved value is restored only when it was changed above, and because this runs
            // after the catch it is also restored when the offsets failed.
            if (resetBlipMode)
            {
                Application.SetSystemVariable(3918.Gc1BIpJj7RJM(), blipmode);
            }
            
            return offsets;
        }

        /// <summary>
        /// Hides the main window while the user picks an insertion point, then inserts the table
        /// for the given sets. Returns false and inserts nothing when the prompt is cancelled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool PlaceEarthworkTable(List<EarthworkSetWrapper> earthworkSets)
        {
            var insertionPoint = Point3d.Origin; var canceled = false;
            
            ControlsHelpers.RunWithWindowHidden(MainWindow.GetInstance(), () =>
            {
                // Request user input
                if (!insertionPoint.PromptForPoint(out insertionPoint))
                {
                    canceled = true;
                }
            });

            if (!canceled)
            {
                InsertEarthworkTable(insertionPoint, earthworkSets);
            }

            return !canceled;
        }
    }
}
