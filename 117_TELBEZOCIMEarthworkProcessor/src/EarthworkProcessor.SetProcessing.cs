/*
 * Rebuilds the chain of Civil 3D surfaces that an earthwork set derives from its existing ground,
 * proposed ground and regions, then turns them into per-region cut, fill, net and stripping
 * volumes, labels and elevation shading. A subgrade depth TIN is built from region breaklines and
 * compared with the proposed surface in a volume surface. That volume surface is pasted into a
 * stripped TIN, which is compared with either the existing ground or a stripping-depth copy of it
 * that is lowered inside each region. Each stage runs in its own transaction and reuses the
 * surface held in the set's linked-surface map where one exists; volume surfaces are reused only
 * while their base and comparison surfaces still match. Every surface produced is recorded for
 * folder housekeeping, and the surface auto-rebuild default is switched on for the run and
 * switched back at the return points.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.C3D.Shared.Extension;
using TELBEZO.CIM.EarthworkProcessor.Classes.XData;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Windows = System.Windows;
using Color = Autodesk.AutoCAD.Colors.Color;

namespace TELBEZO.CIM.EarthworkProcessor
{
    internal partial class EarthworkProcessor : ProgressReporter
    {
        
        /// <summary>
        /// Processes one earthwork set; when isNew is true the set is first initialised as a
        /// one-item list. The stages must run in this order because each later surface is built
        /// from ids produced by earlier stages. The method returns early, leaving later surfaces
        /// untouched, when the two source surfaces do not overlap or when the subgrade checks fail.
        /// Exceptions are passed to the add-in's exception handler and do not propagate, and the
        /// finally block raises the last progress event on every path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ProcessEarthworkSet(EarthworkSetWrapper earthworkSet, bool isNew = false)
        {
            // One event-args object is shared by every RaiseProgressEvent call in this method,
            // including the call in the finally block.
            ProgressEventArgs progressEvent = new ProgressEventArgs(true, false);

            try
            {
                // Filled only after subgrade depth overrides are applied. It holds the other sets
                // that share an overridden region.
                List<EarthworkSetWrapper> parentEarthworkSets;

                if (isNew)
                {
                    InitializeEarthworkSets(new List<EarthworkSetWrapper> { earthworkSet });
                }

                // Resolves the stored handles to object ids in the active drawing's database.
                // Passing false means that no id is created for a handle that is not found.
                Database database = GetActiveDocument().Database;

                ObjectId existingSurfaceId = database.GetObjectId(false, earthworkSet.ExistingSurface.Handle, 0);
                ObjectId proposedSurfaceId = database.GetObjectId(false, earthworkSet.ProposedSurface.Handle, 0);
                
                // The HasData flags are set and announced before any early return, so listeners
                // see them even when processing stops at one of the checks below.
                earthworkSet.IsExistingSurfaceHasData = IsSurfaceHasData(database, existingSurfaceId);
                earthworkSet.OnPropertyChanged(nameof(earthworkSet.IsExistingSurfaceHasData));

                earthworkSet.IsProposedSurfaceHasData = IsSurfaceHasData(database, proposedSurfaceId);
                earthworkSet.OnPropertyChanged(nameof(earthworkSet.IsProposedSurfaceHasData));

                // Surface auto-rebuild default comes from the Civil document's surface settings.
                // If it is off, it is switched on for this run, and changedAutoRebuild records
                // that it must be switched back off at each return point below.
                var autoRebuildEn3 = GetCivilDocument().Settings.GetSettings<SettingsSurface>().Defaults.AutoRebuild;
                bool changedAutoRebuild = false;
                if (autoRebuildEn3.Value == false)
                {
                    changedAutoRebuild = true;
                    autoRebuildEn3.Value = true;
                }

                // When both source surfaces have data but do not overlap each other, no earthwork
                // can be computed. Both overlap flags are cleared, the auto-rebuild default is
                // restored, and the method returns before any surface is created or changed.
                if (earthworkSet.IsProposedSurfaceHasData && earthworkSet.IsExistingSurfaceHasData &&
                    !IsSurfacesOverlapping(proposedSurfaceId, existingSurfaceId, database))
                {
                    earthworkSet.IsExistingSurfaceOverlap = false;
                    earthworkSet.OnPropertyChanged(nameof(earthworkSet.IsExistingSurfaceOverlap));

                    earthworkSet.IsProposedSurfaceOverlap = false;
                    earthworkSet.OnPropertyChanged(nameof(earthworkSet.IsProposedSurfaceOverlap));

                    if (changedAutoRebuild)
                    {
                        autoRebuildEn3.Value = false;
                    }
                    return;
                }

                // Collects the id of every surface created or reused in this run. The folder
                // helpers at the end receive this list.
                List<ObjectId> surfaceIds = new List<ObjectId>();

                // Maps a surface role (a CommandNames key) to the surface already linked to this
                // set. A missing key means that the role's surface is created fresh in its stage.
                Dictionary<string, ObjectId> earthworkSetLinkedSurfaces = GetLinkedSurfaces(earthworkSet.Id);

                //new TINSurface
                ObjectId subgradeDepthTINSurfaceId = ObjectId.Null;
                
                //new VolumeSurface
                ObjectId subgradeVolumeSurfaceId = ObjectId.Null;
                
                // Set in the stripped-surface stage. It is the comparison surface of the earthwork
                // volume surface.
                ObjectId strippingTINSurfaceId = ObjectId.Null;

                ProgressReporter.RaiseProgressEvent(progressEvent,
                    $"Updating subgrade TIN surface...", CommandNames.ProcessingEarthworkSets, 18);

                // Declared outside the transaction because the override stage reopens the same
                // surface from its id later, once overrides have been committed.
                TinSurface existingSubgradeDepthTin = null;
                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    // On reuse, every breakline definition is removed and the surface is rebuilt,
                    // so that only the breaklines added below from the current regions remain. Any
                    // exception from the rename is swallowed, so the surface keeps its previous
                    // name and processing continues.
                    if (earthworkSetLinkedSurfaces.ContainsKey(CommandNames.SUBGRADE_DEPTH_TIN_SURFACE))
                    {
                        subgradeDepthTINSurfaceId = earthworkSetLinkedSurfaces[CommandNames.SUBGRADE_DEPTH_TIN_SURFACE];
                        existingSubgradeDepthTin = subgradeDepthTINSurfaceId.GetObject(OpenMode.ForWrite) as TinSurface;
                        while (existingSubgradeDepthTin.BreaklinesDefinition.Count > 0)
                        {
                            existingSubgradeDepthTin.BreaklinesDefinition.RemoveAt(0);
                        }
                        existingSubgradeDepthTin.Rebuild();
                        try { existingSubgradeDepthTin.Name = $"{earthworkSet.Name} {CommandNames.SUBGRADE_DEPTH_TIN_SURFACE}"; } catch { }
                        // The style is resolved from its stored handle on every run, so a style
                        // changed in the set's settings is applied to a reused surface as well.
                        existingSubgradeDepthTin.StyleId = database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.SubgradeDepthSurface), 0);
                    }
                    else
                    {
                        // A new TIN is named "<set name> <role>" and given the configured style,
                        // then opened for write in this transaction.
                        subgradeDepthTINSurfaceId = TinSurface.Create($"{earthworkSet.Name} {CommandNames.SUBGRADE_DEPTH_TIN_SURFACE}",
                        database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.SubgradeDepthSurface), 0));
                        existingSubgradeDepthTin = subgradeDepthTINSurfaceId.GetObject(OpenMode.ForWrite) as TinSurface;
                    }

                    // Each optional breakline value is passed only when its check flag is set; a
                    // cleared flag sends 0 in its place. For example, WeedingDistanceCheck false
                    // with WeedingDistance 2.5 passes 0 for the weeding distance.
                    double sppDistance = earthworkSet.BreaklineSettings.SuppDistanceCheck ? earthworkSet.BreaklineSettings.SuppDistance : 0d;
                    double weedingDistance = earthworkSet.BreaklineSettings.WeedingDistanceCheck ? earthworkSet.BreaklineSettings.WeedingDistance : 0d;
                    double weedingAngle = earthworkSet.BreaklineSettings.WeedingAngleCheck ? earthworkSet.BreaklineSettings.WeedingAngle : 0d;

                    // Collects the region ids that become breaklines, in the order of
                    // earthworkSet.Regions.
                    ObjectIdCollection objectIdCollection = new ObjectIdCollection();
                    foreach (RegionWrapper regionwrp in earthworkSet.Regions)
                    {
                        if (database.TryGetObjectId(regionwrp.Handle, out ObjectId regionId))
                        {
                            // Regions whose handle resolves but whose object is erased or invalid
                            // are skipped, so stale entries in the set's region list add no
                            // breaklines. Handles that do not resolve are skipped as well.
                            if (regionId.IsEffectivelyErased || regionId.IsErased || !regionId.IsValid)
                            {
                                continue;
                            }

                            // Region.Create is called with this transaction before the id is
                            // added. Its return value is not kept here.
                            Models.Region.Create(transaction, regionId);
                            objectIdCollection.Add(regionId);
                        }
                    }
                    // All region boundaries are added as one standard breakline group, using the
                    // set's mid-ordinate distance and the three values chosen above.
                    existingSubgradeDepthTin.BreaklinesDefinition.AddStandardBreaklines(objectIdCollection, earthworkSet.BreaklineSettings.SuppMidOrdDistance,
                        sppDistance, weedingDistance, weedingAngle);

                    // Rebuild before the overlap checks so that they test the TIN with its new
                    // breaklines.
                    existingSubgradeDepthTin.Rebuild();

                    // Overlap checks against the new subgrade TIN. They only clear flags; nothing
                    // in this method sets an overlap flag to true, so a true value must come from
                    // state held before the call.
                    if (earthworkSet.IsProposedSurfaceHasData && !IsSurfacesOverlapping(
                        subgradeDepthTINSurfaceId, proposedSurfaceId, database))
                    {
                        earthworkSet.IsProposedSurfaceOverlap = false;
                        earthworkSet.OnPropertyChanged(nameof(earthworkSet.IsProposedSurfaceOverlap));
                    }

                    if (earthworkSet.IsExistingSurfaceHasData && !IsSurfacesOverlapping(
                        subgradeDepthTINSurfaceId, existingSurfaceId, database))
                    {
                        earthworkSet.IsExistingSurfaceOverlap = false;
                        earthworkSet.OnPropertyChanged(nameof(earthworkSet.IsExistingSurfaceOverlap));
                    }

                    // Stops when either source surface lacks data or either overlap flag is false.
                    // The auto-rebuild default is restored first, and aborting rolls back the
                    // changes made through this transaction, including the breakline edits.
                    if (!earthworkSet.IsProposedSurfaceHasData || !earthworkSet.IsExistingSurfaceHasData
                        || !earthworkSet.IsProposedSurfaceOverlap
                        || !earthworkSet.IsExistingSurfaceOverlap)
                    {
                        if (changedAutoRebuild)
                        {
                            autoRebuildEn3.Value = false;
                        }
                        transaction.Abort();
                        return;
                    }

                    // Properties of the rebuilt TIN are gathered under this set's id and role,
                    // then attached to the surface by AddTINProperties before the commit.
                    TINSurfaceProperties existingSurfaceProperties = GetTINSurfaceProperties(existingSubgradeDepthTin,
                        earthworkSet.Id, CommandNames.SUBGRADE_DEPTH_TIN_SURFACE);

                    AddTINProperties(subgradeDepthTINSurfaceId, existingSurfaceProperties);

                    transaction.Commit();
                    // The id is added only after the commit, so on the abort path above it never
                    // reaches surfaceIds.
                    surfaceIds.Add(subgradeDepthTINSurfaceId);
                }

                ProgressReporter.RaiseProgressEvent(progressEvent,
                    $"Updating end result subgrade depths...", CommandNames.ProcessingEarthworkSets, 9);

                // Second pass over the regions, with one transaction per region. It applies
                // subgrade depth overrides and caches boundary points for the volume queries at
                // the end.
                foreach (RegionWrapper regionwrp in earthworkSet.Regions)
                {
                    if (database.TryGetObjectId(regionwrp.Handle, out ObjectId regionId))
                    {
                        if (regionId.IsEffectivelyErased || regionId.IsErased || !regionId.IsValid)
                        {
                            continue;
                        }

                        using (Transaction tx = database.TransactionManager.StartTransaction())
                        {
                            Models.Region regionmodel = Models.Region.Create(tx, regionId);

                            // An overridden depth is written through the region model, and the
                            // main view model is flagged. Otherwise the region's boundary points
                            // are cached on the wrapper's model, but only when none are cached
                            // yet; GetBoundedVolumes later reads this collection.
                            if (regionwrp.IsOverrideSubgradeDepth)
                            {
                                regionmodel.OverrideSubgradeDepth(regionwrp.OverridenSubgradeDepth);
                                MainWindow.GetInstance().GetViewModel().IsSubgradeDepthOverridden = true;
                            }
                            else if (regionwrp.Model.Point3DCollection == null)
                            {
                                regionwrp.Model.Point3DCollection = regionmodel.Point3DCollection;
                            }

                            tx.Commit();
                        }
                    }
                }

                // Snapshot of the regions still flagged as overridden. Their flag is cleared
                // further down, so this list drives the remaining override steps.
                List<RegionWrapper> subgradeDepthUpdatedRegions = earthworkSet.Regions.Where(x => x.IsOverrideSubgradeDepth).ToList();

                // When any override happened, the subgrade TIN is rebuilt in a fresh transaction
                // so that its stored properties reflect the committed overrides. It is reopened
                // because the earlier object belonged to a transaction that has already ended.
                if (subgradeDepthUpdatedRegions.Count > 0 && existingSubgradeDepthTin != null)
                {
                    using (Transaction tx2 = database.TransactionManager.StartTransaction())
                    {
                        existingSubgradeDepthTin = subgradeDepthTINSurfaceId.GetObject(OpenMode.ForWrite) as TinSurface;
                        existingSubgradeDepthTin.Rebuild();
                        TINSurfaceProperties existingSubgradeDepthTINSurfaceProperties = GetTINSurfaceProperties(existingSubgradeDepthTin,
                            earthworkSet.Id, CommandNames.SUBGRADE_DEPTH_TIN_SURFACE);
                        AddTINProperties(subgradeDepthTINSurfaceId, existingSubgradeDepthTINSurfaceProperties);
                        tx2.Commit();
                    }
                }

                // Other earthwork sets in the view model that contain any overridden region,
                // matched by region Id. This set is removed from the list because it is already
                // being updated here.
                parentEarthworkSets = MainWindow.GetInstance()
                    .GetViewModel().EarthworkSets.Where(x => x.Regions.Any(r => subgradeDepthUpdatedRegions.Any(u => u.Id == r.Id))).ToList();
                parentEarthworkSets.Remove(earthworkSet);

                // For each overridden region, the depth and boundary points are read back from the
                // region model into the wrapper, and the override flag is cleared. The new depth
                // is then copied to the same region in each parent set.
                foreach (RegionWrapper updatedRegionwrp in subgradeDepthUpdatedRegions)
                {
                    if (database.TryGetObjectId(updatedRegionwrp.Handle, out ObjectId regionId))
                    {
                        if (regionId.IsEffectivelyErased || regionId.IsErased || !regionId.IsValid)
                        {
                            continue;
                        }

                        using (Transaction tx = database.TransactionManager.StartTransaction())
                        {
                            Models.Region regionModel = Models.Region.Create(tx, regionId);
                            updatedRegionwrp.SubgradeDepth = regionModel.SubgradeDepth;
                            updatedRegionwrp.Model.Point3DCollection = regionModel.Point3DCollection;
                            updatedRegionwrp.IsOverrideSubgradeDepth = false;
                            tx.Commit();
                        }
                    }

                    // When the handle lookup gave no id, the region is not propagated to the
                    // parent sets.
                    if (regionId.IsNull)
                    {
                        continue;
                    }

                    foreach (var parentES in parentEarthworkSets)
                    {
                        // A parent set may not hold this particular region, because it matched on
                        // a different overridden region; such sets are skipped.
                        RegionWrapper parentERwrp = parentES.Regions.Where(x => x.Id == updatedRegionwrp.Id).FirstOrDefault();
                        if (parentERwrp != null)
                        {
                            using (Transaction tx = database.TransactionManager.StartTransaction())
                            {
                                Models.Region regionModel = Models.Region.Create(tx, regionId);
                                parentERwrp.SubgradeDepth = regionModel.SubgradeDepth;
                                // Assigning the property to itself runs its setter again without
                                // changing the value. OnPropertyChanged(null) tells binding
                                // listeners that every property of the parent set may have
                                // changed.
                                parentES.ProposedSurface = parentES.ProposedSurface;
                                parentES.OnPropertyChanged(null);
                                tx.Commit();
                            }
                        }
                    }
                }

                ProgressReporter.RaiseProgressEvent(progressEvent,
                    $"Updating subgrade volume surface...", CommandNames.ProcessingEarthworkSets, 27);

                // Subgrade volume surface: the subgrade depth TIN is the base and the proposed
                // surface is the comparison.
                using (Transaction transaction2 = database.TransactionManager.StartTransaction())
                {
                    if (!earthworkSetLinkedSurfaces.ContainsKey(CommandNames.SUBGRADE_VOL_VOLUME_SURFACE))
                    {
                        subgradeVolumeSurfaceId = TinVolumeSurface.Create($"{earthworkSet.Name} {CommandNames.SUBGRADE_VOL_VOLUME_SURFACE}", subgradeDepthTINSurfaceId,
                        proposedSurfaceId, database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.SubgradeVolSurface), 0));
                    }
                    else
                    {
                        subgradeVolumeSurfaceId = earthworkSetLinkedSurfaces[CommandNames.SUBGRADE_VOL_VOLUME_SURFACE];
                    }

                    // If the linked object is not a TinVolumeSurface, the as-cast yields null, and
                    // the object is trashed and replaced with a new volume surface.
                    TinVolumeSurface existingVolume = subgradeVolumeSurfaceId.GetObject(OpenMode.ForWrite) as TinVolumeSurface;
                    if (existingVolume == null)
                    {
                        TrashSurface(transaction2, subgradeVolumeSurfaceId);
                        subgradeVolumeSurfaceId = TinVolumeSurface.Create($"{earthworkSet.Name} {CommandNames.SUBGRADE_VOL_VOLUME_SURFACE}", subgradeDepthTINSurfaceId,
                            proposedSurfaceId, database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.SubgradeVolSurface), 0));
                        existingVolume = subgradeVolumeSurfaceId.GetObject(OpenMode.ForWrite) as TinVolumeSurface;
                    }
                    else
                    {
                        try
                        {
                            // A reused volume surface is kept only if its base and comparison
                            // handles equal the current ids. For example, if the set now points to
                            // a different proposed surface, the comparison handle differs, so the
                            // old surface is trashed and recreated. Any exception while reading
                            // the properties also leads to recreation.
                            VolumeSurfaceProperties props = existingVolume.GetVolumeProperties();
                            if (!props.BaseSurface.Handle.Equals(subgradeDepthTINSurfaceId.Handle) || !props.ComparisonSurface.Handle.Equals(proposedSurfaceId.Handle))
                            {
                                TrashSurface(transaction2, subgradeVolumeSurfaceId);
                                subgradeVolumeSurfaceId = TinVolumeSurface.Create($"{earthworkSet.Name} {CommandNames.SUBGRADE_VOL_VOLUME_SURFACE}", subgradeDepthTINSurfaceId,
                                proposedSurfaceId, database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.SubgradeVolSurface), 0));
                                existingVolume = subgradeVolumeSurfaceId.GetObject(OpenMode.ForWrite) as TinVolumeSurface;
                            }
                            else
                            {
                                existingVolume.StyleId = database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.SubgradeVolSurface), 0);
                                try { existingVolume.Name = $"{earthworkSet.Name} {CommandNames.SUBGRADE_VOL_VOLUME_SURFACE}"; } catch { }
                            }
                        }
                        catch
                        {
                            TrashSurface(transaction2, subgradeVolumeSurfaceId);
                            subgradeVolumeSurfaceId = TinVolumeSurface.Create($"{earthworkSet.Name} {CommandNames.SUBGRADE_VOL_VOLUME_SURFACE}", subgradeDepthTINSurfaceId,
                            proposedSurfaceId, database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.SubgradeVolSurface), 0));
                            existingVolume = subgradeVolumeSurfaceId.GetObject(OpenMode.ForWrite) as TinVolumeSurface;
                        }
                    }

                    // The surface is rebuilt before its properties are read, so the stored values
                    // match the current inputs.
                    existingVolume.Rebuild();
                    SurfacePropertiesBase volumeSurfaceProperties = GetVolumeSurfaceProperties(existingVolume,
                        earthworkSet.Id, CommandNames.SUBGRADE_VOL_VOLUME_SURFACE);
                    AddTINProperties(subgradeVolumeSurfaceId, volumeSurfaceProperties);
                    transaction2.Commit();
                    surfaceIds.Add(subgradeVolumeSurfaceId);
                }

                ProgressReporter.RaiseProgressEvent(progressEvent,
                    $"Updating stripping surfaces...", CommandNames.ProcessingEarthworkSets, 36);

                // Stripped TIN: a plain TIN that holds a pasted copy of the subgrade volume
                // surface.
                using (Transaction transaction3 = database.TransactionManager.StartTransaction())
                {
                    if (!earthworkSetLinkedSurfaces.ContainsKey(CommandNames.STRIPPED_SURFACE_TIN))
                    {
                        strippingTINSurfaceId = TinSurface.Create(
                        $"{earthworkSet.Name} {CommandNames.STRIPPED_SURFACE_TIN}", database.GetObjectId(false, 
                        new Handle(earthworkSet.SurfacesStyles.SubgradeTINSurface), 0));
                    }
                    else
                    {
                        strippingTINSurfaceId = earthworkSetLinkedSurfaces[CommandNames.STRIPPED_SURFACE_TIN];
                    }

                    TinSurface originalSurfaceClone = strippingTINSurfaceId.GetObject(OpenMode.ForWrite)
                        as TinSurface;
                    // Every edit operation is removed and the surface rebuilt, so it is empty
                    // before the paste. Without this step each run would stack another paste on
                    // top of earlier ones.
                    while (originalSurfaceClone.Operations.Count > 0)
                    {
                        originalSurfaceClone.Operations.RemoveAt(0);
                    }
                    originalSurfaceClone.Rebuild();
                    try { originalSurfaceClone.Name = $"{earthworkSet.Name} {CommandNames.STRIPPED_SURFACE_TIN}"; } catch { }
                    originalSurfaceClone.StyleId = database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.SubgradeTINSurface), 0);
                    // The paste must come after the subgrade volume stage has committed, because
                    // it reads that surface. The rebuild afterwards makes the properties reflect
                    // the pasted data.
                    originalSurfaceClone.PasteSurface(subgradeVolumeSurfaceId);
                    originalSurfaceClone.Rebuild();
                    TINSurfaceProperties subgradeSurfaceProperties = GetTINSurfaceProperties(originalSurfaceClone,
                        earthworkSet.Id, CommandNames.STRIPPED_SURFACE_TIN);
                    AddTINProperties(strippingTINSurfaceId, subgradeSurfaceProperties);
                    transaction3.Commit();
                    surfaceIds.Add(strippingTINSurfaceId);
                }

                ProgressReporter.RaiseProgressEvent(progressEvent,
                    $"Updating stripping depth surface...", CommandNames.ProcessingEarthworkSets, 45);

                // These stay Null when no region has a stripping depth. Later stages compare them
                // with ObjectId.Null to choose their base surface and to decide whether stripping
                // volumes are read.
                ObjectId strippingDepthTINSurfaceId = ObjectId.Null;
                TinSurface existingStrippingDepthTin = null;
                TinVolumeSurface strippingDepthVolSurface = null;
                ObjectId strippingDepthVolSurfaceId = ObjectId.Null;

                // The stripping stages run only when at least one region has a non-zero stripping
                // depth.
                if (earthworkSet.Regions.Any(x => x.StrippingDepth != 0))
                {
                    using (Transaction transaction4 = database.TransactionManager.StartTransaction())
                    {
                        if (!earthworkSetLinkedSurfaces.ContainsKey(CommandNames.STRIPPING_DEPTH_TIN_SURFACE))
                        {
                            strippingDepthTINSurfaceId = TinSurface.Create($"{earthworkSet.Name} {CommandNames.STRIPPING_DEPTH_TIN_SURFACE}", 
                                database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.StrippingDepthSurface), 0));
                        }
                        else
                        {
                            strippingDepthTINSurfaceId = earthworkSetLinkedSurfaces[CommandNames.STRIPPING_DEPTH_TIN_SURFACE];
                        }

                        // The stripping depth TIN is cleared of earlier operations and then filled
                        // by pasting the existing ground. Regions are lowered into it below.
                        existingStrippingDepthTin = strippingDepthTINSurfaceId.GetObject(OpenMode.ForWrite) as TinSurface;

                        while (existingStrippingDepthTin.Operations.Count > 0)
                        {
                            existingStrippingDepthTin.Operations.RemoveAt(0);
                        }

                        existingStrippingDepthTin.Rebuild();

                        existingStrippingDepthTin.PasteSurface(existingSurfaceId);
                        try { existingStrippingDepthTin.Name = $"{earthworkSet.Name} {CommandNames.STRIPPING_DEPTH_TIN_SURFACE}"; } catch { }
                        existingStrippingDepthTin.StyleId = database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.StrippingDepthSurface), 0);
                        existingStrippingDepthTin.Rebuild();

                        TINSurfaceProperties strippingDepthSurfaceProperties = GetTINSurfaceProperties(existingStrippingDepthTin,
                            earthworkSet.Id, CommandNames.STRIPPING_DEPTH_TIN_SURFACE);
                        AddTINProperties(strippingDepthTINSurfaceId, strippingDepthSurfaceProperties);
                        transaction4.Commit();
                        surfaceIds.Add(strippingDepthTINSurfaceId);
                    }

                    // Regions with a stripping depth are queued deepest first.
                    // possiblyUpdatedVertices records vertex locations that are already lowered,
                    // so a vertex shared by overlapping regions is lowered once, by the greatest
                    // depth. Example: with region A at 0.30 and region B at 0.15 overlapping, a
                    // shared vertex drops 0.30 through A and is skipped for B. The test uses exact
                    // Point3d equality.
                    Queue<RegionWrapper> regionswrps = new Queue<RegionWrapper>(earthworkSet.Regions.Where(x=>x.StrippingDepth != 0).
                        OrderByDescending(x => x.StrippingDepth).ToList());
                    List<Point3d> possiblyUpdatedVertices = new List<Point3d>();
                    while (regionswrps.Count > 0)
                    {
                        RegionWrapper regionwrp = regionswrps.Dequeue();
                        // Each region gets its own transaction, so the surface is reopened for
                        // write inside it.
                        using (Transaction tx2 = database.TransactionManager.StartTransaction())
                        {
                            if (database.TryGetObjectId(regionwrp.Handle, out ObjectId regionId))
                            {
                                if (regionId.IsEffectivelyErased || regionId.IsErased || !regionId.IsValid)
                                {
                                    // The continue leaves the using block, so the transaction is
                                    // still disposed.
                                    continue;
                                }
                                Models.Region regionModel = Models.Region.Create(tx2, regionId);
                                existingStrippingDepthTin = strippingDepthTINSurfaceId.GetObject(OpenMode.ForWrite) as TinSurface;
                                List<TinSurfaceVertex> vertices = GetVerticesInRegion(existingStrippingDepthTin,
                                    regionModel).Where(x => !possiblyUpdatedVertices.Contains(x.Location)).ToList();
                                possiblyUpdatedVertices.AddRange(vertices.Select(x => x.Location));

                                // Commit happens only when vertices were moved. Otherwise the
                                // transaction is disposed without a commit, which aborts it.
                                if (vertices.Count > 0)
                                {
                                    // The depth is negated so the vertices are lowered; a
                                    // StrippingDepth of 0.3 moves each vertex by -0.3.
                                    existingStrippingDepthTin.RaiseVertices(vertices, regionwrp.StrippingDepth * -1);
                                    existingStrippingDepthTin.Rebuild();
                                    TINSurfaceProperties strippingSurfacePropertiesFinal = GetTINSurfaceProperties(existingStrippingDepthTin,
                                        earthworkSet.Id, CommandNames.STRIPPING_DEPTH_TIN_SURFACE);
                                    AddTINProperties(strippingDepthTINSurfaceId, strippingSurfacePropertiesFinal);
                                    tx2.Commit();
                                }
                            }
                        }
                    }
                    
                    // Stripping volume surface: the existing ground is the base and the stripping
                    // depth TIN is the comparison. The same reuse, trash and recreate rules apply
                    // as for the subgrade volume surface.
                    using (Transaction transaction5 = database.TransactionManager.StartTransaction())
                    {
                        strippingDepthVolSurfaceId = ObjectId.Null;

                        if (!earthworkSetLinkedSurfaces.ContainsKey(CommandNames.STRIPPING_DEPTH_VOL_VOLUME_SURFACE))
                        {
                            strippingDepthVolSurfaceId = TinVolumeSurface.Create(
                                $"{earthworkSet.Name} {CommandNames.STRIPPING_DEPTH_VOL_VOLUME_SURFACE}",
                                existingSurfaceId, strippingDepthTINSurfaceId,
                                database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.StrippingVolSurface), 0));
                        }
                        else
                        {
                            strippingDepthVolSurfaceId = earthworkSetLinkedSurfaces[CommandNames.STRIPPING_DEPTH_VOL_VOLUME_SURFACE];
                        }

                        strippingDepthVolSurface = strippingDepthVolSurfaceId.GetObject(OpenMode.ForWrite) as TinVolumeSurface;
                        if (strippingDepthVolSurface == null)
                        {
                            TrashSurface(transaction5, strippingDepthVolSurfaceId);
                            strippingDepthVolSurfaceId = TinVolumeSurface.Create(
                                $"{earthworkSet.Name} {CommandNames.STRIPPING_DEPTH_VOL_VOLUME_SURFACE}",
                                existingSurfaceId, strippingDepthTINSurfaceId,
                                database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.StrippingVolSurface), 0));

                            strippingDepthVolSurface = strippingDepthVolSurfaceId.GetObject(OpenMode.ForWrite) as TinVolumeSurface;
                        }
                        else
                        {
                            try
                            {
                                VolumeSurfaceProperties props = strippingDepthVolSurface.GetVolumeProperties();
                                if (!props.BaseSurface.Handle.Equals(existingSurfaceId.Handle) || !props.ComparisonSurface.Handle.Equals(strippingDepthTINSurfaceId.Handle))
                                {
                                    TrashSurface(transaction5, strippingDepthVolSurfaceId);
                                    strippingDepthVolSurfaceId = TinVolumeSurface.Create(
                                        $"{earthworkSet.Name} {CommandNames.STRIPPING_DEPTH_VOL_VOLUME_SURFACE}",
                                        existingSurfaceId, strippingDepthTINSurfaceId,
                                        database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.StrippingVolSurface), 0));

                                    strippingDepthVolSurface = strippingDepthVolSurfaceId.GetObject(OpenMode.ForWrite) as TinVolumeSurface;
                                }
                                else
                                {
                                    strippingDepthVolSurface.StyleId = database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.StrippingVolSurface), 0);
                                    try { strippingDepthVolSurface.Name = $"{earthworkSet.Name} {CommandNames.STRIPPING_DEPTH_VOL_VOLUME_SURFACE}"; } catch { }
                                }
                            }
                            catch
                            {
                                TrashSurface(transaction5, strippingDepthVolSurfaceId);
                                strippingDepthVolSurfaceId = TinVolumeSurface.Create(
                                    $"{earthworkSet.Name} {CommandNames.STRIPPING_DEPTH_VOL_VOLUME_SURFACE}",
                                    existingSurfaceId, strippingDepthTINSurfaceId,
                                    database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.StrippingVolSurface), 0));

                                strippingDepthVolSurface = strippingDepthVolSurfaceId.GetObject(OpenMode.ForWrite) as TinVolumeSurface;
                            }
                        }

                        strippingDepthVolSurface.Rebuild();
                        SurfacePropertiesBase strippingVolumeSurfaceProperties = 
                            GetVolumeSurfaceProperties(strippingDepthVolSurface, earthworkSet.Id, CommandNames.STRIPPING_DEPTH_VOL_VOLUME_SURFACE);
                        AddTINProperties(strippingDepthVolSurfaceId, strippingVolumeSurfaceProperties);
                        transaction5.Commit();
                        surfaceIds.Add(strippingDepthVolSurfaceId);
                    }
                }
                else
                {
                    // With no stripping depths, any linked stripping depth TIN and stripping
                    // volume surface are trashed. strippingDepthTINSurfaceId stays Null, so the
                    // earthwork volume below uses the existing ground as its base.
                    using (Transaction tx = database.TransactionManager.StartTransaction())
                    {
                        if (earthworkSetLinkedSurfaces.ContainsKey(CommandNames.STRIPPING_DEPTH_TIN_SURFACE))
                        {
                            TrashSurface(tx, earthworkSetLinkedSurfaces[CommandNames.STRIPPING_DEPTH_TIN_SURFACE]);
                            strippingDepthTINSurfaceId = ObjectId.Null;
                        }

                        if (earthworkSetLinkedSurfaces.ContainsKey(CommandNames.STRIPPING_DEPTH_VOL_VOLUME_SURFACE))
                        {
                            TrashSurface(tx, earthworkSetLinkedSurfaces[CommandNames.STRIPPING_DEPTH_VOL_VOLUME_SURFACE]);
                        }
                        tx.Commit();
                    }
                }

                ProgressReporter.RaiseProgressEvent(progressEvent,
                    $"Updating earthwork surface...", CommandNames.ProcessingEarthworkSets, 54);

                // Earthwork volume surface. Its cut and fill values are the ones reported per
                // region.
                TinVolumeSurface earthworkVolSurface = null;
                ObjectId earthworkVolSurfaceId = ObjectId.Null;
                using (Transaction transaction6 = database.TransactionManager.StartTransaction())
                {
                    earthworkVolSurfaceId = ObjectId.Null;
                    // The base is the stripping depth TIN when it exists, otherwise the existing
                    // ground. The comparison is always the stripped TIN.
                    if (strippingDepthTINSurfaceId != ObjectId.Null)
                    {
                        if (!earthworkSetLinkedSurfaces.ContainsKey(CommandNames.EARTHWORK_VOL_VOLUME_SURFACE))
                        {
                            earthworkVolSurfaceId = TinVolumeSurface.Create($"{earthworkSet.Name} {CommandNames.EARTHWORK_VOL_VOLUME_SURFACE}",
                                strippingDepthTINSurfaceId, strippingTINSurfaceId, 
                                database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.EarthworkSurface), 0));
                        }
                        else
                        {
                            earthworkVolSurfaceId = earthworkSetLinkedSurfaces[CommandNames.EARTHWORK_VOL_VOLUME_SURFACE];
                        }
                    }
                    else if (!earthworkSetLinkedSurfaces.ContainsKey(CommandNames.EARTHWORK_VOL_VOLUME_SURFACE))
                    {
                        earthworkVolSurfaceId = TinVolumeSurface.Create($"{earthworkSet.Name} {CommandNames.EARTHWORK_VOL_VOLUME_SURFACE}", existingSurfaceId, strippingTINSurfaceId,
                            database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.EarthworkSurface), 0));
                    }
                    else
                    {
                        earthworkVolSurfaceId = earthworkSetLinkedSurfaces[CommandNames.EARTHWORK_VOL_VOLUME_SURFACE];
                    }

                    earthworkVolSurface = earthworkVolSurfaceId.GetObject(OpenMode.ForWrite)
                        as TinVolumeSurface;
                    if (earthworkVolSurface == null)
                    {
                        TrashSurface(transaction6, earthworkVolSurfaceId);
                        if (strippingDepthTINSurfaceId != ObjectId.Null)
                        {
                            earthworkVolSurfaceId = TinVolumeSurface.Create($"{earthworkSet.Name} {CommandNames.EARTHWORK_VOL_VOLUME_SURFACE}", strippingDepthTINSurfaceId, strippingTINSurfaceId,
                                database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.EarthworkSurface), 0));
                        }
                        else
                        {
                            earthworkVolSurfaceId = TinVolumeSurface.Create($"{earthworkSet.Name} {CommandNames.EARTHWORK_VOL_VOLUME_SURFACE}", existingSurfaceId, strippingTINSurfaceId,
                                database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.EarthworkSurface), 0));
                        }
                        earthworkVolSurface = earthworkVolSurfaceId.GetObject(OpenMode.ForWrite)
                            as TinVolumeSurface;
                    }
                    else
                    {
                        try
                        {
                            VolumeSurfaceProperties props = earthworkVolSurface.GetVolumeProperties();
                            // The expected base for the reuse check follows the same choice.
                            // Switching stripping on or off therefore makes a reused surface
                            // mismatch, and it is recreated.
                            ObjectId baseSurfaceHandle = strippingDepthTINSurfaceId != ObjectId.Null ? strippingDepthTINSurfaceId : existingSurfaceId;
                            if (!props.BaseSurface.Handle.Equals(baseSurfaceHandle.Handle) || !props.ComparisonSurface.Handle.Equals(strippingTINSurfaceId.Handle))
                            {
                                TrashSurface(transaction6, earthworkVolSurfaceId);
                                if (strippingDepthTINSurfaceId != ObjectId.Null)
                                {
                                    earthworkVolSurfaceId = TinVolumeSurface.Create($"{earthworkSet.Name} {CommandNames.EARTHWORK_VOL_VOLUME_SURFACE}", strippingDepthTINSurfaceId, strippingTINSurfaceId,
                                    database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.EarthworkSurface), 0));
                                }
                                else
                                {
                                    earthworkVolSurfaceId = TinVolumeSurface.Create($"{earthworkSet.Name} {CommandNames.EARTHWORK_VOL_VOLUME_SURFACE}", existingSurfaceId, strippingTINSurfaceId,
                                        database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.EarthworkSurface), 0));
                                }
                                earthworkVolSurface = earthworkVolSurfaceId.GetObject(OpenMode.ForWrite)
                                    as TinVolumeSurface;
                            }
                            else
                            {
                                earthworkVolSurface.StyleId = database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.EarthworkSurface), 0);
                                try { earthworkVolSurface.Name = $"{earthworkSet.Name} {CommandNames.EARTHWORK_VOL_VOLUME_SURFACE}"; } catch { }
                            }
                        }
                        catch
                        {
                            TrashSurface(transaction6, earthworkVolSurfaceId);
                            if (strippingDepthTINSurfaceId != ObjectId.Null)
                            {
                                earthworkVolSurfaceId = TinVolumeSurface.Create($"{earthworkSet.Name} {CommandNames.EARTHWORK_VOL_VOLUME_SURFACE}", strippingDepthTINSurfaceId, strippingTINSurfaceId,
                                database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.EarthworkSurface), 0));
                            }
                            else
                            {
                                earthworkVolSurfaceId = TinVolumeSurface.Create($"{earthworkSet.Name} {CommandNames.EARTHWORK_VOL_VOLUME_SURFACE}", existingSurfaceId, strippingTINSurfaceId,
                                database.GetObjectId(false, new Handle(earthworkSet.SurfacesStyles.EarthworkSurface), 0));
                            }
                            earthworkVolSurface = earthworkVolSurfaceId.GetObject(OpenMode.ForWrite)
                                as TinVolumeSurface;
                        }
                    }

                    earthworkVolSurface.Rebuild();
                    SurfacePropertiesBase volumeSurfaceProperties = GetVolumeSurfaceProperties(earthworkVolSurface,
                        earthworkSet.Id, CommandNames.EARTHWORK_VOL_VOLUME_SURFACE);
                    AddTINProperties(earthworkVolSurfaceId, volumeSurfaceProperties);
                    transaction6.Commit();
                    surfaceIds.Add(earthworkVolSurfaceId);
                }

                ProgressReporter.RaiseProgressEvent(progressEvent,
                    $"Cleaning up unused surfaces...", CommandNames.ProcessingEarthworkSets, 63);

                // The user setting chooses the folder handling. When it is on, the surfaces in
                // surfaceIds are added to a folder named after the set. When it is off, the
                // existing-surface helper receives surfaceIds and the folder helper receives the
                // set name.
                if (UserSettings.GetInstance().EarthworkProcessorSettings.CreateSurfaceFolder)
                {
                    AddNewSurfacesToEWPFolder(database, earthworkSet.Name, surfaceIds);
                }
                else
                {
                    TrashExistingSurfacesInEWPFolder(database, surfaceIds);
                    TrashSurfaceFolder(database, earthworkSet.Name);
                }

                // Restores the auto-rebuild default on the normal path, before the volume queries
                // and labels.
                if (changedAutoRebuild)
                {
                    autoRebuildEn3.Value = false;
                }

                // Regen redraws the drawing so the rebuilt surfaces are displayed.
                GetEditor().Regen();

                // Volumes are read in a new transaction, so the surfaces are reopened by id for
                // read.
                using (Transaction tx = database.TransactionManager.StartTransaction())
                {
                    earthworkVolSurface = earthworkVolSurfaceId.GetObject(OpenMode.ForRead) as TinVolumeSurface;
                    // The stripping volume surface is opened only when it exists. The zero-depth
                    // branch below never touches it.
                    if (strippingDepthVolSurfaceId != ObjectId.Null)
                    {
                        strippingDepthVolSurface = strippingDepthVolSurfaceId.GetObject(OpenMode.ForRead) as TinVolumeSurface;
                    }
                    // Surface-wide cut and fill factors of the earthwork volume surface. Each
                    // region's own factor is applied against these.
                    double cutFactor = earthworkVolSurface.CutFactor;
                    double fillFactor = earthworkVolSurface.FillFactor;

                    foreach (RegionWrapper regionwrp in earthworkSet.Regions)
                    {
                        try
                        {
                            // The volume is bounded by the region's cached boundary points.
                            SurfaceVolumeInfo earthWorkVolumes = earthworkVolSurface.GetBoundedVolumes(regionwrp.Model.Point3DCollection);
                            // This equals the reported volume times the region factor divided by
                            // the surface factor. Example: Cut 150, surface cutFactor 1.5 and
                            // region CutFactor 1.2 give 150 / (1.5 / 1.2) = 150 / 1.25 = 120.
                            double cut = earthWorkVolumes.Cut / (cutFactor / regionwrp.CutFactor);
                            double fill = earthWorkVolumes.Fill / (fillFactor / regionwrp.FillFactor);
                            regionwrp.Cut = cut.ToString();
                            regionwrp.Fill = fill.ToString();
                            // Net is fill minus cut; for example fill 80 and cut 120 give -40. All
                            // three values are stored as strings.
                            regionwrp.Net = (fill - cut).ToString();
                            // Regions without a stripping depth show "-" instead of a number.
                            if (regionwrp.StrippingDepth.Equals(0d))
                            {
                                regionwrp.StrippingVolume = "-";
                            }
                            else
                            {
                                SurfaceVolumeInfo strippingVols = strippingDepthVolSurface.GetBoundedVolumes(regionwrp.Model.Point3DCollection);
                                double strippingCut = strippingVols.Cut / (strippingDepthVolSurface.CutFactor / regionwrp.CutFactor);
                                double strippingFill = strippingVols.Fill / (strippingDepthVolSurface.FillFactor / regionwrp.FillFactor);
                                // Only the magnitude is stored. For example, strippingFill 0 and
                                // strippingCut 35.5 give -35.5, which is shown as "35.5".
                                double strippingVolCalc = strippingFill - strippingCut;
                                regionwrp.StrippingVolume = Math.Abs(strippingVolCalc).ToString();
                            }
                        }
                        catch (ArgumentException)
                        {
                            regionwrp.IsIllegalBoundedPolygon = true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    tx.Commit();
                }

                // The forced-update flag is reset, and OnPropertyChanged(null) tells listeners
                // that every property of the set may have changed.
                earthworkSet.ForceUpdateESCutFillNet = false;
                earthworkSet.OnPropertyChanged(null);

                ProgressReporter.RaiseProgressEvent(progressEvent,
                    $"Creating earthwork set markings...", CommandNames.ProcessingEarthworkSets, 72);

                // Candidate label entities tied to this set, each paired with a string key. A key
                // found here means that label is updated, not recreated.
                List<Tuple<string, ObjectId>> traceDeleteTargets = RemoveLabelFormTrace(earthworkSet.Id, database);
                // The label transaction runs only when the set or at least one region asks for a
                // label.
                if (earthworkSet.IncludeLabel || earthworkSet.Regions.Any(x => x.IncludeLabel))
                {
                    using (Transaction transaction7 = database.TransactionManager.StartTransaction())
                    {
                        string earthworkSetFormId = GetOrCREATEFormIdXData(database);
                        if (earthworkSet.IncludeLabel)
                        {
                            // The set label is keyed by the decimal handle value of the earthwork
                            // volume surface. A new mark is placed at the surface's true centroid;
                            // an existing one only has its text updated.
                            string earthworkVolSurfaceHandle = earthworkVolSurface.Handle.Value.ToString();
                            ObjectId existingEntity = FindExistingEntity(earthworkVolSurfaceHandle, traceDeleteTargets);
                            if (existingEntity == ObjectId.Null)
                            {
                                CreateMarkAndDimension(transaction7, database, earthworkVolSurface.GetTrueCentroid(), GetLabelText(earthworkSet),
                                    earthworkSet.Id, earthworkVolSurfaceHandle, earthworkSetFormId);
                            }
                            else
                            {
                                UpdateMarkAndDimension(transaction7, database, existingEntity, GetLabelText(earthworkSet),
                                    earthworkSetFormId);
                            }
                        }

                        foreach (RegionWrapper regionwrp in earthworkSet.Regions)
                        {
                            if (regionwrp.IncludeLabel)
                            {
                                string regionHandle = regionwrp.Handle.Value.ToString();
                                ObjectId existingEntity = FindExistingEntity(regionHandle, traceDeleteTargets);
                                if (existingEntity == ObjectId.Null)
                                {
                                    // The region entity is opened for read only to find its true
                                    // centroid for the new mark.
                                    Autodesk.AutoCAD.DatabaseServices.Entity region = transaction7.GetObject(
                                        database.GetObjectId(false, regionwrp.Handle, 0), OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;
                                    CreateMarkAndDimension(transaction7, database, region.GetTrueCentroid(), GetLabelText(regionwrp, earthworkSet)
                                        , earthworkSet.Id, regionHandle, earthworkSetFormId);
                                }
                                else
                                {
                                    UpdateMarkAndDimension(transaction7, database, existingEntity, GetLabelText(regionwrp, earthworkSet),
                                        earthworkSetFormId);
                                } 
                            }
                        }
                        transaction7.Commit();
                    }
                }
                // Every entry still in the trace list at this point is passed to TrashSurface in
                // one transaction.
                if (traceDeleteTargets.Count > 0)
                {
                    using (Transaction tx = database.TransactionManager.StartTransaction())
                    {
                        foreach (Tuple<string, ObjectId> target in traceDeleteTargets)
                        {
                            TrashSurface(tx, target.Item2);
                        }
                        tx.Commit();
                    }
                }

                ProgressReporter.RaiseProgressEvent(progressEvent,
                    $"Completing...", CommandNames.ProcessingEarthworkSets, 81);

                // Elevation shading is applied to the earthwork volume surface only when the set
                // asks for it.
                if (earthworkSet.IncludeShade)
                {
                    using (Transaction transaction8 = database.TransactionManager.StartTransaction())
                    {
                        List<Models.Shade> shades = UserSettings.GetInstance().EarthworkProcessorSettings.ShadeSettings;
                        // With no shade settings the transaction commits without changes to the
                        // surface.
                        if (shades != null && shades.Count > 0)
                        {
                            // One elevation range per shade, in the order of the settings list.
                            SurfaceAnalysisElevationData[] datas = new SurfaceAnalysisElevationData[shades.Count];
                            for (int i = 0; i < shades.Count; i++)
                            {
                                Color scheme;
                                try
                                {
                                    // The colour comes from a colour book when one is named, then
                                    // from the ACI index, and otherwise from an HTML colour string
                                    // such as "#FF0000". Any exception falls back to the ACI
                                    // index.
                                    if (shades[i].Color.HasBookName)
                                    {
                                        scheme = Color.FromNames(shades[i].Color.ColorBook.ColorName, shades[i].Color.ColorBook.BookName);
                                    }
                                    else if (shades[i].Color.IsByAci)
                                    {
                                        scheme = Color.FromColorIndex(ColorMethod.ByAci, shades[i].Color.Index);
                                    }
                                    else
                                    {
                                        scheme = Color.FromColor(System.Drawing.ColorTranslator.FromHtml(shades[i].Color.ColorValue));
                                    }
                                }
                                catch (Exception)
                                {
                                    scheme = Color.FromColorIndex(ColorMethod.ByAci, shades[i].Color.Index);
                                }

                                // RangeStart becomes the minimum elevation and RangeEnd the
                                // maximum for this band.
                                datas[i] =
                                new SurfaceAnalysisElevationData
                                {
                                    MinimumElevation = shades[i].RangeStart,
                                    MaximumElevation = shades[i].RangeEnd,
                                    Scheme = scheme
                                };
                            }

                            // The surface is reopened for write in this transaction, and its
                            // elevation analysis data is replaced by these ranges before the
                            // rebuild.
                            earthworkVolSurface = earthworkVolSurfaceId.GetObject(OpenMode.ForWrite) as TinVolumeSurface;
                            earthworkVolSurface.Analysis.SetElevationData(datas);
                            earthworkVolSurface.Rebuild();
                        }

                        transaction8.Commit();
                    }
                }

                // Last progress step on the success path; the finally block follows with its own
                // event.
                ProgressReporter.RaiseProgressEvent(progressEvent,
                     $"Completing...", CommandNames.ProcessingEarthworkSets, 90);
            }
            catch (Exception ex)
            {
                // The message is formatted from a resource string with the set's name, so the user
                // can see which set failed.
                Commands.GetAddIn().ExceptionHandler.Show(ex, 
                    string.Format(Resources.ProcessEarthworkSetException, earthworkSet.Name), null);
            }
            finally
            {
                // Runs after a success, an early return or a handled exception, so the progress
                // receiver always gets this final event.
                ProgressReporter.RaiseProgressEvent(progressEvent,
                     $"Completing...", CommandNames.ProcessingEarthworkSets, 98);
            }
        }
    }
}
