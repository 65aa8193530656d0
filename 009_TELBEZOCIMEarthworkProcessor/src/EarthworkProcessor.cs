/*
 * Rebuilds a chain of Civil 3D surfaces for one earthwork set, then fills the set's region
 * wrappers with cut, fill, net and stripping volumes, adds or updates labels, and applies an
 * elevation shade. Data moves from the region outlines into a subgrade depth TIN, then into a
 * subgrade volume surface against the proposed surface, then into a subgrade TIN pasted from that
 * volume, then into an optional stripping depth TIN and its stripping volume, and last into an
 * earthwork volume surface. Each stage runs in its own transaction and reuses the surfaces found
 * through the set's stored surface references.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Runtime.CompilerServices;
using TELBEZO.C3D.Shared.Extension;
using TELBEZO.C3D.Shared.Plotting;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Components.Tabs;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;

namespace TELBEZO.CIM.EarthworkProcessor
{
    internal partial class EarthworkProcessor : ProgressReporter
    {
        /// <summary>
        /// Runs the whole rebuild for earthworkSet. With refreshFirst, the set is first passed
        /// alone in a list to RefreshEarthworkSets. The stages must run in the order written,
        /// because each later surface is created from the ids that the earlier stages produce.
        /// Progress is raised after stages with the percentages given. The finally block always
        /// reports 98, including after the early return and after a caught exception.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void ProcessEarthworkSet(TELBEZO.CIM.EarthworkProcessor.Wrappers.EarthworkSetWrapper earthworkSet, bool refreshFirst = false)
        {
            ProgressEventArgs progressEventArgs = new ProgressEventArgs(true, false);
            try
            {
                if (refreshFirst)
                {
                    List<EarthworkSetWrapper> earthworkSetWrappers = new List<EarthworkSetWrapper>()
                    {
                        earthworkSet
                    };
                    EarthworkProcessor.RefreshEarthworkSets(earthworkSetWrappers);
                }
                // The wrapper's surface handles are resolved to ids in the active drawing's
                // database. These two ids feed every overlap check and every volume surface built
                // below.
                Autodesk.AutoCAD.DatabaseServices.Database docMgr = EarthworkProcessor.GetActiveDocument().Database;
                ObjectId existingSurfaceId = docMgr.GetObjectId(false, earthworkSet.ExistingSurface.Handle, 0);
                ObjectId proposedSurfaceId = docMgr.GetObjectId(false, earthworkSet.ProposedSurface.Handle, 0);
                // Each has-data flag is stored on the wrapper and followed at once by a change
                // notification. The abort check after the depth surface is built reads these same
                // flags.
                earthworkSet.IsExistingSurfaceHasData = EarthworkProcessor.SurfaceHasData(docMgr, existingSurfaceId);
                earthworkSet.OnPropertyChanged(StringTable.Get(2510));
                earthworkSet.IsProposedSurfaceHasData = EarthworkProcessor.SurfaceHasData(docMgr, proposedSurfaceId);
                earthworkSet.OnPropertyChanged(StringTable.Get(2562));
                // The AutoRebuild surface default is switched on for the run when it was off.
                // autoRebuildChanged records that, so the paths that finish the run switch it back
                // off. When the default was already on, it is left as it is.
                bool autoRebuildChanged = false;
                SettingsSurface settings = EarthworkProcessor.GetCivilDocument().Settings.GetSettings<SettingsSurface>();
                if (!settings.Defaults.AutoRebuild.Value)
                {
                    autoRebuildChanged = true;
                    settings.Defaults.AutoRebuild.Value = true;
                }
                // This is an early exit for the case where both surfaces have data but do not
                // overlap each other: both overlap flags are cleared and nothing is built. If
                // either surface lacks data, execution still enters the else branch and is stopped
                // by the check that follows the depth surface build.
                if (earthworkSet.IsProposedSurfaceHasData && earthworkSet.IsExistingSurfaceHasData && !EarthworkProcessor.SurfacesOverlap(proposedSurfaceId, existingSurfaceId, docMgr))
                {
                    earthworkSet.IsExistingSurfaceOverlap = false;
                    earthworkSet.OnPropertyChanged(StringTable.Get(2614));
                    earthworkSet.IsProposedSurfaceOverlap = false;
                    earthworkSet.OnPropertyChanged(StringTable.Get(2666));
                    if (autoRebuildChanged)
                    {
                        settings.Defaults.AutoRebuild.Value = false;
                    }
                }
                else
                {
                    // objectIds collects, in build order, each surface that was built or reused,
                    // so they can all be moved into or out of the set's folder at the end.
                    List<ObjectId> objectIds = new List<ObjectId>();
                    // surfaceReferences maps a role key to a surface id stored for this set. The
                    // same StringTable keys are later passed to the Create...SurfaceProperties
                    // calls, so a rerun finds the existing surfaces and updates them instead of
                    // adding new ones.
                    Dictionary<string, ObjectId> surfaceReferences = EarthworkProcessor.GetSurfaceReferences(earthworkSet.Id);
                    ObjectId subgradeDepthSurfaceId = ObjectId.Null;
                    ObjectId subgradeVolumeSurfaceId = ObjectId.Null;
                    ObjectId subgradeTinSurfaceId = ObjectId.Null;
                    ProgressReporter.RaiseProgressEvent(progressEventArgs, StringTable.Get(2718), StringTable.Get(2788), 18);
                    TinSurface tinSurface = null;
                    using (Transaction transaction = docMgr.TransactionManager.StartTransaction())
                    {
                        // When no depth surface is stored, a new TIN is created with the set name
                        // plus a suffix and the configured style. Otherwise the stored TIN is
                        // emptied, renamed and restyled.
                        if (!surfaceReferences.ContainsKey(StringTable.Get(2820)))
                        {
                            subgradeDepthSurfaceId = Autodesk.Civil.DatabaseServices.TinSurface.Create(string.Concat(earthworkSet.Name, StringTable.Get(2864)), docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.SubgradeDepthSurface), 0));
                            tinSurface = subgradeDepthSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinSurface;
                        }
                        else
                        {
                            subgradeDepthSurfaceId = surfaceReferences[StringTable.Get(2820)];
                            tinSurface = subgradeDepthSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinSurface;
                            // All old breaklines are removed one at a time from index 0 and the
                            // surface is rebuilt. Without this, each rerun would stack another
                            // copy of every region's breaklines onto the surface.
                            while (tinSurface.BreaklinesDefinition.Count > 0)
                            {
                                tinSurface.BreaklinesDefinition.RemoveAt(0);
                            }
                            tinSurface.Rebuild();
                            // Renaming can throw, and the catch ignores it. The surface then keeps
                            // its current name and the run goes on.
                            try
                            {
                                tinSurface.Name = string.Concat(earthworkSet.Name, StringTable.Get(2864));
                            }
                            catch
                            {
                            }
                            tinSurface.StyleId = docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.SubgradeDepthSurface), 0);
                        }
                        // Each unchecked breakline option is passed as 0. For example, with the
                        // weeding angle box unchecked, weedingAngle is 0 whatever WeedingAngle
                        // holds. SuppMidOrdDistance has no checkbox and is always passed as it is.
                        double suppDistance = (earthworkSet.BreaklineSettings.SuppDistanceCheck ? earthworkSet.BreaklineSettings.SuppDistance : 0);
                        double weedingDistance = (earthworkSet.BreaklineSettings.WeedingDistanceCheck ? earthworkSet.BreaklineSettings.WeedingDistance : 0);
                        double weedingAngle = (earthworkSet.BreaklineSettings.WeedingAngleCheck ? earthworkSet.BreaklineSettings.WeedingAngle : 0);
                        ObjectIdCollection objectIdCollections = new ObjectIdCollection();
                        foreach (RegionWrapper region in earthworkSet.Regions)
                        {
                            // A region is skipped, and adds no breaklines, when its handle no
                            // longer resolves or when its object is erased or invalid.
                            if (!docMgr.TryGetObjectId(region.Handle, out ObjectId regionId) || regionId.IsEffectivelyErased || regionId.IsErased || !regionId.IsValid)
                            {
                                continue;
                            }
                            TELBEZO.CIM.EarthworkProcessor.Models.Region.Create(transaction, regionId);
                            objectIdCollections.Add(regionId);
                        }
                        // The kept region outlines become standard breaklines in a single call.
                        // The rebuild makes the surface current before the overlap tests read it.
                        tinSurface.BreaklinesDefinition.AddStandardBreaklines(objectIdCollections, earthworkSet.BreaklineSettings.SuppMidOrdDistance, suppDistance, weedingDistance, weedingAngle);
                        tinSurface.Rebuild();
                        // The new depth surface is tested against each input surface that has
                        // data. This method only ever clears the overlap flags and never sets
                        // them.
                        if (earthworkSet.IsProposedSurfaceHasData && !EarthworkProcessor.SurfacesOverlap(subgradeDepthSurfaceId, proposedSurfaceId, docMgr))
                        {
                            earthworkSet.IsProposedSurfaceOverlap = false;
                            earthworkSet.OnPropertyChanged(StringTable.Get(2666));
                        }
                        if (earthworkSet.IsExistingSurfaceHasData && !EarthworkProcessor.SurfacesOverlap(subgradeDepthSurfaceId, existingSurfaceId, docMgr))
                        {
                            earthworkSet.IsExistingSurfaceOverlap = false;
                            earthworkSet.OnPropertyChanged(StringTable.Get(2614));
                        }
                        // Processing stops when either surface lacks data or either overlap flag
                        // is false, whether it was cleared just above or was already false on
                        // entry. AutoRebuild is restored and the transaction is aborted, so the
                        // changes made in it, including the new or emptied depth surface, are
                        // rolled back. The finally block still reports progress.
                        if (!earthworkSet.IsProposedSurfaceHasData || !earthworkSet.IsExistingSurfaceHasData || !earthworkSet.IsProposedSurfaceOverlap || !earthworkSet.IsExistingSurfaceOverlap)
                        {
                            if (autoRebuildChanged)
                            {
                                settings.Defaults.AutoRebuild.Value = false;
                            }
                            transaction.Abort();
                            return;
                        }
                        // The depth surface's properties are saved under the same role key that
                        // was looked up above, and this happens before the commit so they are part
                        // of it.
                        TELBEZO.CIM.EarthworkProcessor.Classes.XData.TINSurfaceProperties tinSurfaceProperties = EarthworkProcessor.CreateTinSurfaceProperties(tinSurface, earthworkSet.Id, StringTable.Get(2820));
                        EarthworkProcessor.SaveSurfaceProperties(subgradeDepthSurfaceId, tinSurfaceProperties);
                        transaction.Commit();
                        objectIds.Add(subgradeDepthSurfaceId);
                    }
                    ProgressReporter.RaiseProgressEvent(progressEventArgs, StringTable.Get(2884), StringTable.Get(2788), 9);
                    // This second pass over the regions opens one transaction per region. A region
                    // flagged for an override gets its subgrade depth overridden, and the view
                    // model is told that an override happened. Any other region gets its point
                    // collection cached on the model, but only when none is cached yet. The volume
                    // reads later use Model.Point3DCollection as the bounding polygon.
                    foreach (RegionWrapper regionWrapper in earthworkSet.Regions)
                    {
                        if (!docMgr.TryGetObjectId(regionWrapper.Handle, out ObjectId regionObjectId) || regionObjectId.IsEffectivelyErased || regionObjectId.IsErased || !regionObjectId.IsValid)
                        {
                            continue;
                        }
                        using (Transaction transaction1 = docMgr.TransactionManager.StartTransaction())
                        {
                            TELBEZO.CIM.EarthworkProcessor.Models.Region region1 = TELBEZO.CIM.EarthworkProcessor.Models.Region.Create(transaction1, regionObjectId);
                            if (regionWrapper.IsOverrideSubgradeDepth)
                            {
                                region1.OverrideSubgradeDepth(regionWrapper.OverridenSubgradeDepth);
                                MainWindow.GetInstance().GetViewModel().IsSubgradeDepthOverridden = true;
                            }
                            else if (regionWrapper.Model.Point3DCollection == null)
                            {
                                regionWrapper.Model.Point3DCollection = region1.Point3DCollection;
                            }
                            transaction1.Commit();
                        }
                    }
                    // These are the regions whose depth was overridden in this run. They drive the
                    // second rebuild of the depth surface and the sync with other sets below.
                    List<RegionWrapper> subgradeDepthUpdatedRegions = (
                        from i in earthworkSet.Regions
                        where i.IsOverrideSubgradeDepth
                        select i).ToList<RegionWrapper>();
                    // The subgrade depth surface is rebuilt once more only when some region
                    // overrode its depth, because the breaklines were added before the overrides
                    // were applied. tinSurface was opened in a transaction that has already been
                    // committed, so it is opened again in this one.
                    if (subgradeDepthUpdatedRegions.Count > 0 && tinSurface != null)
                    {
                        using (Transaction transaction2 = docMgr.TransactionManager.StartTransaction())
                        {
                            tinSurface = subgradeDepthSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinSurface;
                            tinSurface.Rebuild();
                            TELBEZO.CIM.EarthworkProcessor.Classes.XData.TINSurfaceProperties tinSurfaceProperties1 = EarthworkProcessor.CreateTinSurfaceProperties(tinSurface, earthworkSet.Id, StringTable.Get(2820));
                            EarthworkProcessor.SaveSurfaceProperties(subgradeDepthSurfaceId, tinSurfaceProperties1);
                            transaction2.Commit();
                        }
                    }
                    // Other earthwork sets that share at least one overridden region, matched by
                    // region Id, need the new depth as well. The current set is removed from the
                    // list because its own wrappers are updated directly.
                    List<EarthworkSetWrapper> list = (
                        from i in MainWindow.GetInstance().GetViewModel().EarthworkSets
                        where i.Regions.Any<RegionWrapper>((RegionWrapper r) => subgradeDepthUpdatedRegions.Any<RegionWrapper>((RegionWrapper u) => u.Id == r.Id))
                        select i).ToList<EarthworkSetWrapper>();
                    list.Remove(earthworkSet);
                    // For each overridden region, the new depth and outline points are read back
                    // from the drawing and the override flag is cleared, so the check in the
                    // second region pass does not apply the same override on the next run. Regions
                    // that are erased or invalid skip both the read-back and the copy to other
                    // sets, and they keep their flag set.
                    foreach (RegionWrapper regionWrapper1 in subgradeDepthUpdatedRegions)
                    {
                        if (docMgr.TryGetObjectId(regionWrapper1.Handle, out ObjectId updatedRegionId))
                        {
                            if (updatedRegionId.IsEffectivelyErased || updatedRegionId.IsErased || !updatedRegionId.IsValid)
                            {
                                continue;
                            }
                            using (Transaction transaction3 = docMgr.TransactionManager.StartTransaction())
                            {
                                TELBEZO.CIM.EarthworkProcessor.Models.Region region2 = TELBEZO.CIM.EarthworkProcessor.Models.Region.Create(transaction3, updatedRegionId);
                                regionWrapper1.SubgradeDepth = region2.SubgradeDepth;
                                regionWrapper1.Model.Point3DCollection = region2.Point3DCollection;
                                regionWrapper1.IsOverrideSubgradeDepth = false;
                                transaction3.Commit();
                            }
                        }
                        // The new depth is copied into the matching region wrapper of each other
                        // set. ProposedSurface is reassigned its own value so that its setter
                        // runs. OnPropertyChanged(null) then tells the bindings that every
                        // property of that set changed. A set that lacks this region is passed
                        // over.
                        foreach (EarthworkSetWrapper earthworkSetWrapper in list)
                        {
                            RegionWrapper regionWrapper2 = (
                                from i in earthworkSetWrapper.Regions
                                where i.Id == regionWrapper1.Id
                                select i).FirstOrDefault<RegionWrapper>();
                            if (regionWrapper2 == null)
                            {
                                continue;
                            }
                            using (Transaction transaction4 = docMgr.TransactionManager.StartTransaction())
                            {
                                TELBEZO.CIM.EarthworkProcessor.Models.Region region3 = TELBEZO.CIM.EarthworkProcessor.Models.Region.Create(transaction4, updatedRegionId);
                                regionWrapper2.SubgradeDepth = region3.SubgradeDepth;
                                earthworkSetWrapper.ProposedSurface = earthworkSetWrapper.ProposedSurface;
                                earthworkSetWrapper.OnPropertyChanged(null);
                                transaction4.Commit();
                            }
                        }
                    }
                    ProgressReporter.RaiseProgressEvent(progressEventArgs, StringTable.Get(2936), StringTable.Get(2788), 27);

                    // The subgrade volume surface uses the depth surface as its base and the
                    // proposed surface as its comparison. A stored surface is reused only when it
                    // is still a TinVolumeSurface with exactly that base and comparison, and a
                    // reused one just gets the current style and name. Otherwise, or when reading
                    // its volume properties throws, it is erased and created anew.
                    using (Transaction transaction5 = docMgr.TransactionManager.StartTransaction())
                    {
                        if (!surfaceReferences.ContainsKey(StringTable.Get(3008)))
                        {
                            subgradeVolumeSurfaceId = Autodesk.Civil.DatabaseServices.TinVolumeSurface.Create(string.Concat(earthworkSet.Name, StringTable.Get(3054)), subgradeDepthSurfaceId, proposedSurfaceId, docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.SubgradeVolSurface), 0));
                        }
                        else
                        {
                            subgradeVolumeSurfaceId = surfaceReferences[StringTable.Get(3008)];
                        }
                        TinVolumeSurface subgradeVolumeSurface = subgradeVolumeSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinVolumeSurface;
                        // A null here means the stored id does not hold a volume surface, so it is
                        // erased and replaced.
                        if (subgradeVolumeSurface == null)
                        {
                            EarthworkProcessor.EraseObject(transaction5, subgradeVolumeSurfaceId);
                            subgradeVolumeSurfaceId = Autodesk.Civil.DatabaseServices.TinVolumeSurface.Create(string.Concat(earthworkSet.Name, StringTable.Get(3054)), subgradeDepthSurfaceId, proposedSurfaceId, docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.SubgradeVolSurface), 0));
                            subgradeVolumeSurface = subgradeVolumeSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinVolumeSurface;
                        }
                        else
                        {
                            try
                            {
                                VolumeSurfaceProperties volumeProperties = subgradeVolumeSurface.GetVolumeProperties();
                                // Base and comparison are matched by handle. For example, if the
                                // set's proposed surface was switched to another surface, the
                                // comparison handle no longer matches and the volume surface is
                                // recreated from scratch.
                                if (!volumeProperties.BaseSurface.Handle.Equals(subgradeDepthSurfaceId.Handle) || !volumeProperties.ComparisonSurface.Handle.Equals(proposedSurfaceId.Handle))
                                {
                                    EarthworkProcessor.EraseObject(transaction5, subgradeVolumeSurfaceId);
                                    subgradeVolumeSurfaceId = Autodesk.Civil.DatabaseServices.TinVolumeSurface.Create(string.Concat(earthworkSet.Name, StringTable.Get(3054)), subgradeDepthSurfaceId, proposedSurfaceId, docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.SubgradeVolSurface), 0));
                                    subgradeVolumeSurface = subgradeVolumeSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinVolumeSurface;
                                }
                                else
                                {
                                    subgradeVolumeSurface.StyleId = docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.SubgradeVolSurface), 0);
                                    try
                                    {
                                        subgradeVolumeSurface.Name = string.Concat(earthworkSet.Name, StringTable.Get(3054));
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {
                                EarthworkProcessor.EraseObject(transaction5, subgradeVolumeSurfaceId);
                                subgradeVolumeSurfaceId = Autodesk.Civil.DatabaseServices.TinVolumeSurface.Create(string.Concat(earthworkSet.Name, StringTable.Get(3054)), subgradeDepthSurfaceId, proposedSurfaceId, docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.SubgradeVolSurface), 0));
                                subgradeVolumeSurface = subgradeVolumeSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinVolumeSurface;
                            }
                        }
                        // The rebuild comes before the properties are read, so the saved values
                        // describe the current volume.
                        subgradeVolumeSurface.Rebuild();
                        TELBEZO.CIM.EarthworkProcessor.Classes.XData.SurfacePropertiesBase surfaceProperties = EarthworkProcessor.CreateVolumeSurfaceProperties(subgradeVolumeSurface, earthworkSet.Id, StringTable.Get(3008));
                        EarthworkProcessor.SaveSurfaceProperties(subgradeVolumeSurfaceId, surfaceProperties);
                        transaction5.Commit();
                        objectIds.Add(subgradeVolumeSurfaceId);
                    }
                    ProgressReporter.RaiseProgressEvent(progressEventArgs, StringTable.Get(3092), StringTable.Get(2788), 36);
                    // The subgrade TIN is cleared of all its operations and rebuilt empty. The
                    // subgrade volume surface is then pasted in and the TIN is rebuilt again.
                    // Clearing first keeps a rerun from pasting the volume on top of the earlier
                    // paste.
                    using (Transaction transaction6 = docMgr.TransactionManager.StartTransaction())
                    {
                        if (!surfaceReferences.ContainsKey(StringTable.Get(3156)))
                        {
                            subgradeTinSurfaceId = Autodesk.Civil.DatabaseServices.TinSurface.Create(string.Concat(earthworkSet.Name, StringTable.Get(3196)), docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.SubgradeTINSurface), 0));
                        }
                        else
                        {
                            subgradeTinSurfaceId = surfaceReferences[StringTable.Get(3156)];
                        }
                        Autodesk.Civil.DatabaseServices.TinSurface subgradeTinSurface = subgradeTinSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinSurface;
                        while (subgradeTinSurface.Operations.Count > 0)
                        {
                            subgradeTinSurface.Operations.RemoveAt(0);
                        }
                        subgradeTinSurface.Rebuild();
                        try
                        {
                            subgradeTinSurface.Name = string.Concat(earthworkSet.Name, StringTable.Get(3196));
                        }
                        catch
                        {
                        }
                        subgradeTinSurface.StyleId = docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.SubgradeTINSurface), 0);
                        subgradeTinSurface.PasteSurface(subgradeVolumeSurfaceId);
                        subgradeTinSurface.Rebuild();
                        TELBEZO.CIM.EarthworkProcessor.Classes.XData.TINSurfaceProperties tinSurfaceProperties2 = EarthworkProcessor.CreateTinSurfaceProperties(subgradeTinSurface, earthworkSet.Id, StringTable.Get(3156));
                        EarthworkProcessor.SaveSurfaceProperties(subgradeTinSurfaceId, tinSurfaceProperties2);
                        transaction6.Commit();
                        objectIds.Add(subgradeTinSurfaceId);
                    }
                    ProgressReporter.RaiseProgressEvent(progressEventArgs, StringTable.Get(3222), StringTable.Get(2788), 45);
                    // These stay Null when no region has a stripping depth. The earthwork volume
                    // stage and the per-region volume reads below branch on that.
                    ObjectId strippingDepthSurfaceId = ObjectId.Null;
                    TinSurface strippingDepthSurface = null;
                    TinVolumeSurface strippingVolumeSurface = null;
                    ObjectId strippingVolumeSurfaceId = ObjectId.Null;
                    // The stripping surfaces are built only when at least one region has a
                    // non-zero stripping depth.
                    if (earthworkSet.Regions.Any<RegionWrapper>((RegionWrapper i) => !i.StrippingDepth.Equals(0)))
                    {
                        using (Transaction transaction7 = docMgr.TransactionManager.StartTransaction())
                        {
                            if (!surfaceReferences.ContainsKey(StringTable.Get(3282)))
                            {
                                strippingDepthSurfaceId = Autodesk.Civil.DatabaseServices.TinSurface.Create(string.Concat(earthworkSet.Name, StringTable.Get(3328)), docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.StrippingDepthSurface), 0));
                            }
                            else
                            {
                                strippingDepthSurfaceId = surfaceReferences[StringTable.Get(3282)];
                            }
                            // The stripping depth surface starts as a copy of the existing
                            // surface. Its operations are cleared, it is rebuilt, and the existing
                            // surface is pasted in before any vertex is lowered.
                            strippingDepthSurface = strippingDepthSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinSurface;
                            while (strippingDepthSurface.Operations.Count > 0)
                            {
                                strippingDepthSurface.Operations.RemoveAt(0);
                            }
                            strippingDepthSurface.Rebuild();
                            strippingDepthSurface.PasteSurface(existingSurfaceId);
                            try
                            {
                                strippingDepthSurface.Name = string.Concat(earthworkSet.Name, StringTable.Get(3328));
                            }
                            catch
                            {
                            }
                            strippingDepthSurface.StyleId = docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.StrippingDepthSurface), 0);
                            strippingDepthSurface.Rebuild();
                            TELBEZO.CIM.EarthworkProcessor.Classes.XData.TINSurfaceProperties tinSurfaceProperties3 = EarthworkProcessor.CreateTinSurfaceProperties(strippingDepthSurface, earthworkSet.Id, StringTable.Get(3282));
                            EarthworkProcessor.SaveSurfaceProperties(strippingDepthSurfaceId, tinSurfaceProperties3);
                            transaction7.Commit();
                            objectIds.Add(strippingDepthSurfaceId);
                        }
                        // Regions with a stripping depth are queued deepest first. For example,
                        // depths 0.5, 0.2 and 0.3 are processed in the order 0.5, 0.3, 0.2.
                        Queue<RegionWrapper> regionWrappers = new Queue<RegionWrapper>((
                            from i in (
                                from i in earthworkSet.Regions
                                where i.StrippingDepth != 0
                                select i).OrderByDescending<RegionWrapper, double>((RegionWrapper i) => i.StrippingDepth)
                            select i).ToList<RegionWrapper>());
                        // This list holds the vertex locations taken by earlier regions. Each
                        // location is recorded as it was read, before that region lowered it.
                        List<Point3d> possiblyUpdatedVertices = new List<Point3d>();
                        while (regionWrappers.Count > 0)
                        {
                            RegionWrapper regionWrapper3 = regionWrappers.Dequeue();
                            // Each region gets its own transaction. A continue inside the using
                            // disposes the transaction without a commit, so nothing from that
                            // region is kept.
                            using (Transaction transaction8 = docMgr.TransactionManager.StartTransaction())
                            {
                                if (!docMgr.TryGetObjectId(regionWrapper3.Handle, out ObjectId strippingRegionId))
                                {
                                    continue;
                                }
                                if (strippingRegionId.IsEffectivelyErased || strippingRegionId.IsErased || !strippingRegionId.IsValid)
                                {
                                    continue;
                                }
                                TELBEZO.CIM.EarthworkProcessor.Models.Region region4 = TELBEZO.CIM.EarthworkProcessor.Models.Region.Create(transaction8, strippingRegionId);
                                // The surface is reopened in every iteration, because an object
                                // opened in the previous transaction cannot be used once that
                                // transaction has ended.
                                strippingDepthSurface = strippingDepthSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinSurface;
                                // A vertex inside the region outline is kept only when no recorded
                                // location lies within the 0.001 tolerance of its own location.
                                // The kept vertices are recorded before they are moved.
                                List<TinSurfaceVertex> list1 = (
                                    from v in EarthworkProcessor.GetVerticesInsideRegion(strippingDepthSurface, region4)
                                    where !possiblyUpdatedVertices.Any<Point3d>((Point3d p) => p.IsEqualTo(v.Location, new Tolerance(0.001, 0.001)))
                                    select v).ToList<TinSurfaceVertex>();
                                possiblyUpdatedVertices.AddRange(
                                    from v in list1
                                    select v.Location);
                                // When every vertex inside this region was already taken, the
                                // region is skipped without a rebuild or a save.
                                if (list1.Count <= 0)
                                {
                                    continue;
                                }
                                // The depth is negated, so a positive stripping depth lowers the
                                // vertices. For example, a depth of 0.3 moves each kept vertex by
                                // -0.3. The surface properties are saved again after every region.
                                strippingDepthSurface.RaiseVertices(list1, regionWrapper3.StrippingDepth * -1);
                                strippingDepthSurface.Rebuild();
                                TELBEZO.CIM.EarthworkProcessor.Classes.XData.TINSurfaceProperties tinSurfaceProperties4 = EarthworkProcessor.CreateTinSurfaceProperties(strippingDepthSurface, earthworkSet.Id, StringTable.Get(3282));
                                EarthworkProcessor.SaveSurfaceProperties(strippingDepthSurfaceId, tinSurfaceProperties4);
                                transaction8.Commit();
                            }
                        }
                        // The stripping volume uses the existing surface as its base and the
                        // stripping depth surface as its comparison. It follows the same
                        // reuse-or-recreate rule as the subgrade volume: wrong type, handle
                        // mismatch or an exception leads to erase and recreate.
                        using (Transaction transaction9 = docMgr.TransactionManager.StartTransaction())
                        {
                            strippingVolumeSurfaceId = ObjectId.Null;
                            if (!surfaceReferences.ContainsKey(StringTable.Get(3356)))
                            {
                                strippingVolumeSurfaceId = Autodesk.Civil.DatabaseServices.TinVolumeSurface.Create(string.Concat(earthworkSet.Name, StringTable.Get(3404)), existingSurfaceId, strippingDepthSurfaceId, docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.StrippingVolSurface), 0));
                            }
                            else
                            {
                                strippingVolumeSurfaceId = surfaceReferences[StringTable.Get(3356)];
                            }
                            strippingVolumeSurface = strippingVolumeSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinVolumeSurface;
                            if (strippingVolumeSurface == null)
                            {
                                EarthworkProcessor.EraseObject(transaction9, strippingVolumeSurfaceId);
                                strippingVolumeSurfaceId = Autodesk.Civil.DatabaseServices.TinVolumeSurface.Create(string.Concat(earthworkSet.Name, StringTable.Get(3404)), existingSurfaceId, strippingDepthSurfaceId, docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.StrippingVolSurface), 0));
                                strippingVolumeSurface = strippingVolumeSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinVolumeSurface;
                            }
                            else
                            {
                                try
                                {
                                    VolumeSurfaceProperties volumeSurfaceProperty = strippingVolumeSurface.GetVolumeProperties();
                                    if (!volumeSurfaceProperty.BaseSurface.Handle.Equals(existingSurfaceId.Handle) || !volumeSurfaceProperty.ComparisonSurface.Handle.Equals(strippingDepthSurfaceId.Handle))
                                    {
                                        EarthworkProcessor.EraseObject(transaction9, strippingVolumeSurfaceId);
                                        strippingVolumeSurfaceId = Autodesk.Civil.DatabaseServices.TinVolumeSurface.Create(string.Concat(earthworkSet.Name, StringTable.Get(3404)), existingSurfaceId, strippingDepthSurfaceId, docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.StrippingVolSurface), 0));
                                        strippingVolumeSurface = strippingVolumeSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinVolumeSurface;
                                    }
                                    else
                                    {
                                        strippingVolumeSurface.StyleId = docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.StrippingVolSurface), 0);
                                        try
                                        {
                                            strippingVolumeSurface.Name = string.Concat(earthworkSet.Name, StringTable.Get(3404));
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                catch
                                {
                                    EarthworkProcessor.EraseObject(transaction9, strippingVolumeSurfaceId);
                                    strippingVolumeSurfaceId = Autodesk.Civil.DatabaseServices.TinVolumeSurface.Create(string.Concat(earthworkSet.Name, StringTable.Get(3404)), existingSurfaceId, strippingDepthSurfaceId, docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.StrippingVolSurface), 0));
                                    strippingVolumeSurface = strippingVolumeSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinVolumeSurface;
                                }
                            }
                            strippingVolumeSurface.Rebuild();
                            TELBEZO.CIM.EarthworkProcessor.Classes.XData.SurfacePropertiesBase surfaceProperties1 = EarthworkProcessor.CreateVolumeSurfaceProperties(strippingVolumeSurface, earthworkSet.Id, StringTable.Get(3356));
                            EarthworkProcessor.SaveSurfaceProperties(strippingVolumeSurfaceId, surfaceProperties1);
                            transaction9.Commit();
                            objectIds.Add(strippingVolumeSurfaceId);
                        }
                    }
                    else
                    {
                        // When no region has a stripping depth, any stored stripping depth and
                        // stripping volume surfaces are erased in one transaction.
                        using (Transaction transaction10 = docMgr.TransactionManager.StartTransaction())
                        {
                            if (surfaceReferences.ContainsKey(StringTable.Get(3282)))
                            {
                                EarthworkProcessor.EraseObject(transaction10, surfaceReferences[StringTable.Get(3282)]);
                                // The id is set to Null here as well, so the earthwork volume
                                // below takes the existing surface as its base.
                                strippingDepthSurfaceId = ObjectId.Null;
                            }
                            if (surfaceReferences.ContainsKey(StringTable.Get(3356)))
                            {
                                EarthworkProcessor.EraseObject(transaction10, surfaceReferences[StringTable.Get(3356)]);
                            }
                            transaction10.Commit();
                        }
                    }
                    ProgressReporter.RaiseProgressEvent(progressEventArgs, StringTable.Get(3444), StringTable.Get(2788), 54);
                    TinVolumeSurface earthworkVolumeSurface = null;
                    ObjectId earthworkSurfaceId = ObjectId.Null;
                    // The earthwork volume compares against the subgrade TIN. Its base is the
                    // stripping depth surface when one was built in this run, and the existing
                    // surface otherwise. The stored surface is checked against that pair of
                    // handles and recreated on a mismatch, a wrong type or an exception.
                    using (Transaction simpleTransaction = docMgr.TransactionManager.StartTransaction())
                    {
                        earthworkSurfaceId = ObjectId.Null;
                        if (strippingDepthSurfaceId != ObjectId.Null)
                        {
                            if (!surfaceReferences.ContainsKey(StringTable.Get(3504)))
                            {
                                earthworkSurfaceId = Autodesk.Civil.DatabaseServices.TinVolumeSurface.Create(string.Concat(earthworkSet.Name, StringTable.Get(3540)), strippingDepthSurfaceId, subgradeTinSurfaceId, docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.EarthworkSurface), 0));
                            }
                            else
                            {
                                earthworkSurfaceId = surfaceReferences[StringTable.Get(3504)];
                            }
                        }
                        else if (!surfaceReferences.ContainsKey(StringTable.Get(3504)))
                        {
                            earthworkSurfaceId = Autodesk.Civil.DatabaseServices.TinVolumeSurface.Create(string.Concat(earthworkSet.Name, StringTable.Get(3540)), existingSurfaceId, subgradeTinSurfaceId, docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.EarthworkSurface), 0));
                        }
                        else
                        {
                            earthworkSurfaceId = surfaceReferences[StringTable.Get(3504)];
                        }
                        earthworkVolumeSurface = earthworkSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinVolumeSurface;
                        if (earthworkVolumeSurface == null)
                        {
                            EarthworkProcessor.EraseObject(simpleTransaction, earthworkSurfaceId);
                            if (strippingDepthSurfaceId != ObjectId.Null)
                            {
                                earthworkSurfaceId = Autodesk.Civil.DatabaseServices.TinVolumeSurface.Create(string.Concat(earthworkSet.Name, StringTable.Get(3540)), strippingDepthSurfaceId, subgradeTinSurfaceId, docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.EarthworkSurface), 0));
                            }
                            else
                            {
                                earthworkSurfaceId = Autodesk.Civil.DatabaseServices.TinVolumeSurface.Create(string.Concat(earthworkSet.Name, StringTable.Get(3540)), existingSurfaceId, subgradeTinSurfaceId, docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.EarthworkSurface), 0));
                            }
                            earthworkVolumeSurface = earthworkSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinVolumeSurface;
                        }
                        else
                        {
                            try
                            {
                                VolumeSurfaceProperties volumeSurfaceProperty1 = earthworkVolumeSurface.GetVolumeProperties();
                                Autodesk.AutoCAD.DatabaseServices.Handle comparisonHandle = subgradeTinSurfaceId.Handle;
                                // For example, with stripping in use, baseHandle is the stripping
                                // depth surface's handle. A stored volume that was based on the
                                // existing surface, from a run without stripping, then fails the
                                // match and is recreated.
                                Autodesk.AutoCAD.DatabaseServices.Handle baseHandle = (strippingDepthSurfaceId != ObjectId.Null ? strippingDepthSurfaceId.Handle : existingSurfaceId.Handle);
                                if (!volumeSurfaceProperty1.BaseSurface.Handle.Equals(baseHandle) || !volumeSurfaceProperty1.ComparisonSurface.Handle.Equals(comparisonHandle))
                                {
                                    EarthworkProcessor.EraseObject(simpleTransaction, earthworkSurfaceId);
                                    if (strippingDepthSurfaceId != ObjectId.Null)
                                    {
                                        earthworkSurfaceId = Autodesk.Civil.DatabaseServices.TinVolumeSurface.Create(string.Concat(earthworkSet.Name, StringTable.Get(3540)), strippingDepthSurfaceId, subgradeTinSurfaceId, docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.EarthworkSurface), 0));
                                    }
                                    else
                                    {
                                        earthworkSurfaceId = Autodesk.Civil.DatabaseServices.TinVolumeSurface.Create(string.Concat(earthworkSet.Name, StringTable.Get(3540)), existingSurfaceId, subgradeTinSurfaceId, docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.EarthworkSurface), 0));
                                    }
                                    earthworkVolumeSurface = earthworkSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinVolumeSurface;
                                }
                                else
                                {
                                    earthworkVolumeSurface.StyleId = docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.EarthworkSurface), 0);
                                    try
                                    {
                                        earthworkVolumeSurface.Name = string.Concat(earthworkSet.Name, StringTable.Get(3540));
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {
                                EarthworkProcessor.EraseObject(simpleTransaction, earthworkSurfaceId);
                                if (strippingDepthSurfaceId != ObjectId.Null)
                                {
                                    earthworkSurfaceId = Autodesk.Civil.DatabaseServices.TinVolumeSurface.Create(string.Concat(earthworkSet.Name, StringTable.Get(3540)), strippingDepthSurfaceId, subgradeTinSurfaceId, docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.EarthworkSurface), 0));
                                }
                                else
                                {
                                    earthworkSurfaceId = Autodesk.Civil.DatabaseServices.TinVolumeSurface.Create(string.Concat(earthworkSet.Name, StringTable.Get(3540)), existingSurfaceId, subgradeTinSurfaceId, docMgr.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(earthworkSet.SurfacesStyles.EarthworkSurface), 0));
                                }
                                earthworkVolumeSurface = earthworkSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinVolumeSurface;
                            }
                        }
                        earthworkVolumeSurface.Rebuild();
                        TELBEZO.CIM.EarthworkProcessor.Classes.XData.SurfacePropertiesBase surfaceProperties2 = EarthworkProcessor.CreateVolumeSurfaceProperties(earthworkVolumeSurface, earthworkSet.Id, StringTable.Get(3504));
                        EarthworkProcessor.SaveSurfaceProperties(earthworkSurfaceId, surfaceProperties2);
                        simpleTransaction.Commit();
                        objectIds.Add(earthworkSurfaceId);
                    }
                    ProgressReporter.RaiseProgressEvent(progressEventArgs, StringTable.Get(3568), StringTable.Get(2788), 63);
                    // When the folder setting is on, every surface collected in objectIds is
                    // placed in a folder named after the set. When it is off, they are taken out
                    // of any folder and that folder is removed.
                    if (UserSettings.GetInstance().EarthworkProcessorSettings.CreateSurfaceFolder)
                    {
                        EarthworkProcessor.PlaceSurfacesInFolder(docMgr, earthworkSet.Name, objectIds);
                    }
                    else
                    {
                        EarthworkProcessor.RemoveSurfacesFromFolder(docMgr, objectIds);
                        EarthworkProcessor.RemoveSurfaceFolder(docMgr, earthworkSet.Name);
                    }
                    // AutoRebuild is switched back off before the regen and the volume reads.
                    if (autoRebuildChanged)
                    {
                        settings.Defaults.AutoRebuild.Value = false;
                    }
                    EarthworkProcessor.GetEditor().Regen();
                    // The volumes are read in a separate read-only pass. The earthwork surface's
                    // own cut and fill factors are captured once for all regions.
                    using (Transaction transaction11 = docMgr.TransactionManager.StartTransaction())
                    {
                        // Both volume surfaces are reopened for read in this new transaction.
                        // strippingVolumeSurface stays null only when the stripping branch did not
                        // run.
                        earthworkVolumeSurface = earthworkSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.TinVolumeSurface;
                        if (strippingVolumeSurfaceId != ObjectId.Null)
                        {
                            strippingVolumeSurface = strippingVolumeSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.TinVolumeSurface;
                        }
                        double cutFactor = earthworkVolumeSurface.CutFactor;
                        double fillFactor = earthworkVolumeSurface.FillFactor;
                        foreach (RegionWrapper region1 in earthworkSet.Regions)
                        {
                            try
                            {
                                SurfaceVolumeInfo volumeInfo = earthworkVolumeSurface.GetBoundedVolumes(region1.Model.Point3DCollection);
                                // The surface volume is rescaled from the surface's factor to the
                                // region's own factor, which works out to bounded cut × region
                                // factor ÷ surface factor. For example, a bounded cut of 100 with
                                // a surface cut factor of 1.25 and a region cut factor of 1.0
                                // gives 100 / (1.25 / 1.0) = 80. Because this is double division,
                                // a zero factor yields 0 or infinity instead of throwing.
                                double cut = volumeInfo.Cut / (cutFactor / region1.CutFactor);
                                double fill = volumeInfo.Fill / (fillFactor / region1.FillFactor);
                                region1.Cut = cut.ToString();
                                region1.Fill = fill.ToString();
                                // Net is fill minus cut, so a region that needs more fill than cut
                                // gets a positive net. All three values are stored as strings.
                                region1.Net = (fill - cut).ToString();
                                // A region with zero stripping depth gets a fixed StringTable text
                                // instead of a volume. Any other region means the stripping branch
                                // ran, so strippingVolumeSurface was opened above. The stripping
                                // volume is the absolute difference of the rescaled fill and cut;
                                // for example, fill1 of 2 and cut1 of 12 give 10.
                                if (region1.StrippingDepth.Equals(0))
                                {
                                    region1.StrippingVolume = StringTable.Get(3614);
                                }
                                else
                                {
                                    SurfaceVolumeInfo strippingVolumeInfo = strippingVolumeSurface.GetBoundedVolumes(region1.Model.Point3DCollection);
                                    double cut1 = strippingVolumeInfo.Cut / (strippingVolumeSurface.CutFactor / region1.CutFactor);
                                    double fill1 = strippingVolumeInfo.Fill / (strippingVolumeSurface.FillFactor / region1.FillFactor);
                                    region1.StrippingVolume = Math.Abs(fill1 - cut1).ToString();
                                }
                            }
                            catch (ArgumentException)
                            {
                                // An ArgumentException from the volume reads marks the region's
                                // outline as an illegal bounding polygon. Any other exception is
                                // ignored, and that region keeps whatever values it had before.
                                region1.IsIllegalBoundedPolygon = true;
                            }
                            catch (Exception)
                            {
                            }
                        }
                        transaction11.Commit();
                    }
                    // The forced cut/fill/net update flag is cleared, and a change is raised for
                    // every property of the set.
                    earthworkSet.ForceUpdateESCutFillNet = false;
                    earthworkSet.OnPropertyChanged(null);
                    ProgressReporter.RaiseProgressEvent(progressEventArgs, StringTable.Get(3624), StringTable.Get(2788), 72);
                    // These are the labels already in the drawing for this set, each keyed by a
                    // handle value string. Whatever is still in this list after the label pass is
                    // erased further down.
                    List<Tuple<string, ObjectId>> tuples = EarthworkProcessor.GetExistingLabels(earthworkSet.Id, docMgr);
                    // The label pass runs when the set or any of its regions asks for a label. It
                    // uses one transaction and one label style name for all of them.
                    if (earthworkSet.IncludeLabel || earthworkSet.Regions.Any<RegionWrapper>((RegionWrapper r) => r.IncludeLabel))
                    {
                        using (Transaction transaction12 = docMgr.TransactionManager.StartTransaction())
                        {
                            string str = EarthworkProcessor.GetLabelStyleName(docMgr);
                            if (earthworkSet.IncludeLabel)
                            {
                                // The set's label is keyed by the handle value of the earthwork
                                // volume surface. A new one is placed at that surface's centroid,
                                // and an existing one is updated in place.
                                string value = earthworkVolumeSurface.Handle.Value.ToString();
                                ObjectId objectId3 = EarthworkProcessor.FindLabel(value, tuples);
                                if (objectId3 == ObjectId.Null)
                                {
                                    EarthworkProcessor.CreateLabel(transaction12, docMgr, earthworkVolumeSurface.GetTrueCentroid(false), EarthworkProcessor.GetLabelText(earthworkSet), earthworkSet.Id, value, str);
                                }
                                else
                                {
                                    EarthworkProcessor.UpdateLabel(transaction12, docMgr, objectId3, EarthworkProcessor.GetLabelText(earthworkSet), str);
                                }
                            }
                            foreach (RegionWrapper region2 in earthworkSet.Regions)
                            {
                                if (!region2.IncludeLabel)
                                {
                                    continue;
                                }
                                // A region label is keyed by the region handle value. A new one is
                                // placed at the centroid of the region entity read from the
                                // drawing.
                                string str1 = region2.Handle.Value.ToString();
                                ObjectId objectId4 = EarthworkProcessor.FindLabel(str1, tuples);
                                if (objectId4 == ObjectId.Null)
                                {
                                    Autodesk.AutoCAD.DatabaseServices.Entity regionEntity = transaction12.GetObject(docMgr.GetObjectId(false, region2.Handle, 0), Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;
                                    EarthworkProcessor.CreateLabel(transaction12, docMgr, regionEntity.GetTrueCentroid(false), EarthworkProcessor.GetLabelText(region2, earthworkSet), earthworkSet.Id, str1, str);
                                }
                                else
                                {
                                    EarthworkProcessor.UpdateLabel(transaction12, docMgr, objectId4, EarthworkProcessor.GetLabelText(region2, earthworkSet), str);
                                }
                            }
                            transaction12.Commit();
                        }
                    }
                    // Every entry left in tuples is erased. When no label was wanted, the pass
                    // above is skipped, so this removes each label that GetExistingLabels
                    // returned.
                    if (tuples.Count > 0)
                    {
                        using (Transaction transaction13 = docMgr.TransactionManager.StartTransaction())
                        {
                            foreach (Tuple<string, ObjectId> tuple in tuples)
                            {
                                EarthworkProcessor.EraseObject(transaction13, tuple.Item2);
                            }
                            transaction13.Commit();
                        }
                    }
                    ProgressReporter.RaiseProgressEvent(progressEventArgs, StringTable.Get(3660), StringTable.Get(2788), 81);
                    // The shade writes one elevation analysis range per configured shade entry
                    // onto the earthwork volume surface. With no shade settings, or an empty list,
                    // the transaction commits without changes.
                    if (earthworkSet.IncludeShade)
                    {
                        using (Transaction transaction14 = docMgr.TransactionManager.StartTransaction())
                        {
                            List<TELBEZO.CIM.EarthworkProcessor.Models.Shade> shadeSettings = UserSettings.GetInstance().EarthworkProcessorSettings.ShadeSettings;
                            if (shadeSettings != null && shadeSettings.Count > 0)
                            {
                                SurfaceAnalysisElevationData[] surfaceAnalysisElevationDataArray = new SurfaceAnalysisElevationData[shadeSettings.Count];
                                for (int i = 0; i < shadeSettings.Count; i++)
                                {
                                    Autodesk.AutoCAD.Colors.Color by;
                                    // The colour comes from a colour book when the entry has one,
                                    // otherwise from its ACI index, otherwise from its HTML colour
                                    // string. If any of these throws, the ACI index is used
                                    // instead.
                                    try
                                    {
                                        by = (shadeSettings[i].Color.HasBookName ? Autodesk.AutoCAD.Colors.Color.FromNames(shadeSettings[i].Color.ColorBook.ColorName, shadeSettings[i].Color.ColorBook.BookName) : (shadeSettings[i].Color.IsByAci ? Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, shadeSettings[i].Color.Index) : Autodesk.AutoCAD.Colors.Color.FromColor(System.Drawing.ColorTranslator.FromHtml(shadeSettings[i].Color.ColorValue))));
                                    }
                                    catch (Exception)
                                    {
                                        by = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, shadeSettings[i].Color.Index);
                                    }
                                    // Each range uses RangeStart as its minimum elevation and
                                    // RangeEnd as its maximum, in the order of the settings list.
                                    surfaceAnalysisElevationDataArray[i] = new SurfaceAnalysisElevationData()
                                    {
                                        MinimumElevation = shadeSettings[i].RangeStart,
                                        MaximumElevation = shadeSettings[i].RangeEnd,
                                        Scheme = by
                                    };
                                }
                                // The surface is reopened for write here, because the earlier
                                // reference was opened read-only in a transaction that has already
                                // ended.
                                earthworkVolumeSurface = earthworkSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinVolumeSurface;
                                earthworkVolumeSurface.Analysis.SetElevationData(surfaceAnalysisElevationDataArray);
                                earthworkVolumeSurface.Rebuild();
                            }
                            transaction14.Commit();
                        }
                    }
                    ProgressReporter.RaiseProgressEvent(progressEventArgs, StringTable.Get(3660), StringTable.Get(2788), 90);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the stages is shown with the set name formatted into a
                // StringTable message, and it does not propagate. Transactions that were committed
                // before the failure stay in the drawing.
                Commands.GetAddIn().ExceptionHandler.Show(ex, string.Format(StringTable.Get(3700), earthworkSet.Name), null);
            }
            finally
            {
                ProgressReporter.RaiseProgressEvent(progressEventArgs, StringTable.Get(3660), StringTable.Get(2788), 98);
            }
        }
    }
}
