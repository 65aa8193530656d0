/*
 * Rebuilds the chain of Civil 3D TIN and volume surfaces for one earthwork set. It then writes
 * per-region cut, fill, net and stripping volumes back onto the set's wrappers and redraws labels
 * and elevation shading. Region subgrade depths are refreshed first. Next, a subgrade depth
 * surface is built from region breaklines and compared with the proposed surface, and that
 * comparison is pasted into a subgrade TIN. When stripping is needed, a lowered copy of the
 * existing ground is compared with the existing surface. Last, the existing or stripped ground is
 * compared with the subgrade TIN. Surfaces left by an earlier run are looked up by role key and
 * reused when their base and comparison surfaces still match; otherwise they are erased and
 * recreated. Later steps read ObjectIds that earlier steps produce, so the steps must run in this
 * order.
 */
#region Usings
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.EarthworkProcessor.Classes;
using TELBEZO.CIM.EarthworkProcessor.Classes.AppLicensing;
using TELBEZO.CIM.EarthworkProcessor.Classes.Spreadsheet;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Properties;
using TELBEZO.CIM.EarthworkProcessor.UI;
using TELBEZO.CIM.EarthworkProcessor.Utilities;
using TELBEZO.CIM.EarthworkProcessor.Utilities.Analytics;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using TELBEZO.Util.CommonDialogs.Concrete;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using ca = Common.CAUtilities;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using Region = TELBEZO.CIM.EarthworkProcessor.Models.Region;
using Res = TELBEZO.CIM.EarthworkProcessor.Properties.Resources;
#endregion Usings

namespace TELBEZO.CIM.EarthworkProcessor
{
    internal partial class EarthworkProcessor : AddinHelper
    {
        #region Methods

        /// <summary>
        /// Runs the whole surface pipeline for set ew and reports progress through pArgs. Any
        /// exception is caught at the bottom and passed to Common.HandleError with the set's name,
        /// so callers see a normal return whether or not every surface was built. Objects committed
        /// by earlier transactions stay in the drawing when a later step throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void HandleAddEarthworksBlock(EarthworkSetWrapper ew, bool ignoreNewSetCreationCheck = false)
        {
            // One progress object is shared by every UpdateProgress call below; the last argument
            // rises by nine per stage, from 9 to 90.
            var pArgs = new ProgressEventArgs(true, false);
            try
            {
                // These locals are declared up front because several, such as strippingSurface,
                // stripVolSurface and newTinVolSurfEarthworks, are set in one step and read again
                // in later steps or in the volume readout.
                List<EarthworkSetWrapper> sets;
                List<ObjectId> newIds;
                Dictionary<string, ObjectId> dictionary;
                ObjectId newTinSurf;
                ObjectId newTinVolSurf;
                ObjectId subgradeTinSurface;
                TinVolumeSurface newTinVolSurfStripping;
                ObjectId strippingSurface;
                ObjectId stripVolSurface;
                TinSurface tinSurfaceStripping;
                TinVolumeSurface newTinVolSurfEarthworks;
                ObjectId earthworkSurface;
                List<RegionWrapper> subgradeDepthUpdatedRegions;

                // ValidateNewEarthworkSet is called only when ignoreNewSetCreationCheck is true;
                // with the default false the set goes straight to the surface checks.
                if (ignoreNewSetCreationCheck)
                {
                    ValidateNewEarthworkSet(new List<EarthworkSetWrapper> { ew });
                }

                var db = GetActiveDocument().Database;

                // The stored handles are turned back into ObjectIds in this drawing; false asks
                // GetObjectId not to create an id for an unknown handle, and the check below then
                // catches an invalid or erased result.
                var existingId = db.GetObjectId(false, ew.ExistingSurface.Handle, 0);
                var proposedId = db.GetObjectId(false, ew.ProposedSurface.Handle, 0);

                // Exit because the surface objects no longer exist
                if (existingId.IsEffectivelyErased || existingId.IsErased || !existingId.IsValid ||
                    proposedId.IsEffectivelyErased || proposedId.IsErased || !proposedId.IsValid)
                {
                    // This early return happens before the AutoRebuild setting is touched, so
                    // nothing needs restoring.
                    return;
                }

                // Hidden setting that has to be turned off before creating surfaces
                var turnOffAutoRebuildOnCompletion = false;
                var settingsSurface = GetCivilDocument().Settings.GetSettings<SettingsSurface>();
                
                // When the surface AutoRebuild default is off, it is switched on for the build and
                // the flag records that it must be switched back off after step 5.
                if (!settingsSurface.Defaults.AutoRebuild.Value)
                {
                    turnOffAutoRebuildOnCompletion = true;
                    settingsSurface.Defaults.AutoRebuild.Value = true;
                }

                UpdateProgress(pArgs, Res.AEBTaskProgress_Region_Calc_Processing_Message, Res.AEBTaskProgressBarFormTitleHtml, 9);
                // 1. Get updated subgrade depth for all base regions
                var deleteIds = new ObjectIdCollection();
                // Each region that still resolves adds its ObjectId to deleteIds, which is passed
                // to AddStandardBreaklines in step 1, so the region outlines become the breaklines
                // of the subgrade depth surface. Regions whose handle no longer resolves are left
                // out of both the breaklines and the updates here.
                foreach (var regionWrapper in ew.Regions)
                {
                    ObjectId regionId;

                    if (!db.TryGetObjectId(regionWrapper.Handle, out regionId) || regionId.IsEffectivelyErased || regionId.IsErased || !regionId.IsValid)
                    {
                        continue;
                    }

                    using (var tr = db.TransactionManager.StartTransaction())
                    {
                        // Region.Create reads the drawing object inside this short transaction; an
                        // override depth is pushed onto it and the document-level
                        // SubgradeDepthOverridden flag is raised.
                        var region = Region.Create(tr, regionId);
                        deleteIds.Add(regionId);
                        if (regionWrapper.IsOverrideSubgradeDepth)
                        {
                            // If depth is override the depth accourdingly
                            region.OverrideSubgradeDepth(regionWrapper.OverridenSubgradeDepth);

                            Common.DocumentSettings.Current().SubgradeDepthOverridden = true;
                        }
                        else if (regionWrapper.Model.Point3DCollection == null) // Otherwise set the polyline if set to null
                        {
                            // Only a wrapper with no cached points takes the region's
                            // Point3DCollection; an existing collection is kept. These points
                            // later bound the per-region volume queries.
                            regionWrapper.Model.Point3DCollection = region.Point3DCollection;
                        }

                        tr.Commit();
                    }
                }

                // This list is captured after the loop above, so it holds exactly the regions
                // whose override was just applied. The loop below clears their flag, so an
                // override is applied once per run.
                subgradeDepthUpdatedRegions = ew.Regions.Where(a => a.IsOverrideSubgradeDepth).ToList();

                // These are all other earthwork sets in the document. A region handle may also
                // appear in them, and those sets need the depth that was just written.
                sets = Common.DocumentSettings.Current().EarthworkSets.Where(a => a != ew).ToList();
                sets.Remove(ew);

                // Filter out the updated subgrade depth regions and update the model object to that property. Do the same for all
                // other earthwork sets the higher priority base regions may also affect its subgrade depth
                foreach (var r in subgradeDepthUpdatedRegions)
                {
                    ObjectId regionId;
                    // If the handle no longer resolves, regionId stays unassigned, which is
                    // ObjectId.Null, and the loop over other sets is skipped for that region.
                    if (db.TryGetObjectId(r.Handle, out regionId))
                    {
                        if (regionId.IsEffectivelyErased || regionId.IsErased || !regionId.IsValid)
                        {
                            continue;
                        }

                        using (var tr = db.TransactionManager.StartTransaction())
                        {
                            var region = Region.Create(tr, regionId);
                            // The region is read back so the wrapper holds the depth the drawing
                            // object now reports. The override flag is then cleared.
                            r.SubgradeDepth = region.SubgradeDepth;
                            r.IsOverrideSubgradeDepth = false;
                            tr.Commit();
                        }
                    }

                    if (regionId.IsNull)
                    {
                        continue;
                    }

                    foreach (var set in sets)
                    {
                        // Wrappers in other sets are matched by handle; the first match in each
                        // set takes the updated depth.
                        var otherRegionWrapper = set.Regions.Where(a => a.Handle == r.Handle).FirstOrDefault();
                        if (otherRegionWrapper != null)
                        {
                            using (var tr = db.TransactionManager.StartTransaction())
                            {
                                var region = Region.Create(tr, regionId);
                                otherRegionWrapper.SubgradeDepth = region.SubgradeDepth;
                                // Assigning ProposedSurface its own value runs its setter again.
                                // OnPropertyChanged(null) then signals, by the usual null-name
                                // convention, that every property of that set changed.
                                set.ProposedSurface = set.ProposedSurface;
                                set.OnPropertyChanged(null);
                                tr.Commit();
                            }
                        }
                    }
                }

                newIds = new List<ObjectId>();

                // This dictionary maps role keys such as "newTinSurf", "newTinVolSurf",
                // "subgradeTinSurface", "strippingSurface", "newStrippingVolSurface" and
                // "earthworkSurface" to surfaces found for ew.Id. The same keys are written onto
                // each surface built below.
                dictionary = ValidateAndFetchDictionary(ew.Id);
                subgradeTinSurface = ObjectId.Null;
                newTinSurf = ObjectId.Null;
                newTinVolSurf = ObjectId.Null;

                UpdateProgress(pArgs, Res.AEBTaskProgress_TIN_Surf_Calc_Processing_Message, Res.AEBTaskProgressBarFormTitleHtml, 18);
                // Step 1. Generate the subgrade depth surface
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    // Try to use the existing subgrade depth surface to continue on its history
                    TinSurface newTinSurface = null;
                    // Reusing the surface keeps its ObjectId, so a volume surface from the
                    // previous run that references it can still pass the check in step 2. Its old
                    // breaklines are removed from index 0 until none remain, so the new breaklines
                    // are not stacked on the old ones.
                    if (dictionary.ContainsKey("newTinSurf"))
                    {
                        newTinSurf = dictionary["newTinSurf"];
                        newTinSurface = newTinSurf.GetObject(OpenMode.ForWrite) as TinSurface;

                        // Remove any breaklines
                        while (newTinSurface.BreaklinesDefinition.Count > 0)
                        {
                            newTinSurface.BreaklinesDefinition.RemoveAt(0);
                        }

                        newTinSurface.Rebuild();

                        // Rename and point to the new style
                        try
                        {
                            // A failed rename is swallowed and the surface keeps its previous
                            // name; the style below is still updated.
                            newTinSurface.Name = ew.Name + Res.AEBEarthworkSuffix_SGSurfaceName;
                        }
                        catch { }

                        // Each surface role has its own style handle in ew.SurfacesStyles, and
                        // that handle is resolved to an ObjectId here.
                        newTinSurface.StyleId = db.GetObjectId(false, new Handle(ew.SurfacesStyles.SubgradeDepthSurface), 0);
                    }
                    else
                    {
                        newTinSurf = TinSurface.Create(ew.Name + Res.AEBEarthworkSuffix_SGSurfaceName,
                                                       db.GetObjectId(false, new Handle(ew.SurfacesStyles.SubgradeDepthSurface), 0));
                        newTinSurface = newTinSurf.GetObject(OpenMode.ForWrite) as TinSurface;
                    }

                    // Each option passes its stored value only when its check flag is set,
                    // otherwise 0.0. Example: SuppDistanceCheck false with SuppDistance 5 gives
                    // deltaD 0.0.
                    var deltaD = ew.BreaklineSettings.SuppDistanceCheck
                                    ? ew.BreaklineSettings.SuppDistance
                                    : 0.0;

                    var deltaS = ew.BreaklineSettings.WeedingDistanceCheck
                                    ? ew.BreaklineSettings.WeedingDistance
                                    : 0.0;

                    var deltaA = ew.BreaklineSettings.WeedingAngleCheck
                                    ? ew.BreaklineSettings.WeedingAngle
                                    : 0.0;

                    // The region ids become standard breaklines with the mid-ordinate distance and
                    // the three values above. The rebuild applies them before step 2 compares
                    // against this surface.
                    newTinSurface.BreaklinesDefinition.AddStandardBreaklines(deleteIds, ew.BreaklineSettings.SuppMidOrdDistance, deltaD, deltaS, deltaA);
                    newTinSurface.Rebuild();

                    // The surface is tagged with the set id and the role key "newTinSurf", the
                    // same key the dictionary lookup uses on the next run.
                    var tinSurfaceProperties = GetTinSurfaceProperties(newTinSurface, ew.Id, "newTinSurf");
                    SetSurfacePropertiesAppData(newTinSurf, tinSurfaceProperties);

                    tr.Commit();

                    newIds.Add(newTinSurf);
                }

                UpdateProgress(pArgs, Res.AEBTaskProgress_TIN_Surf_Calc_Processing_Message, Res.AEBTaskProgressBarFormTitleHtml, 27);
                // Step 2. Generate the subgrade volume by comparing the subgrade depth surface to the proposed
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    // Step 2 uses the subgrade depth surface as the base and the proposed surface
                    // as the comparison.
                    if (!dictionary.ContainsKey("newTinVolSurf"))
                    {
                        newTinVolSurf = TinVolumeSurface.Create(ew.Name + Res.AEBEarthworkSuffix_Volume, newTinSurf, proposedId,
                                                        db.GetObjectId(false, new Handle(ew.SurfacesStyles.SubgradeVolSurface), 0));
                    }
                    else
                    {
                        newTinVolSurf = dictionary["newTinVolSurf"];
                    }

                    // newTinVolSurfStripping holds the subgrade volume surface here despite its
                    // name. It is reset to null before step 3.5 and reused for the stripping
                    // volume.
                    newTinVolSurfStripping = newTinVolSurf.GetObject(OpenMode.ForWrite) as TinVolumeSurface;

                    // A null cast means the stored id is not a volume surface; the object is
                    // erased and a fresh one is created with the expected inputs.
                    if (newTinVolSurfStripping == null)
                    {
                        // Something is wrong with the existing volume surface, erase it
                        EraseObject(tr, newTinVolSurf);

                        // Make a new one
                        newTinVolSurf = TinVolumeSurface.Create(ew.Name + Res.AEBEarthworkSuffix_Volume, newTinSurf, proposedId,
                                            db.GetObjectId(false, new Handle(ew.SurfacesStyles.SubgradeVolSurface), 0));
                        newTinVolSurfStripping = newTinVolSurf.GetObject(OpenMode.ForWrite) as TinVolumeSurface;
                    }
                    else
                    {
                        // Check to see if the existing surface matches what we want 
                        try
                        {
                            // A reused surface is kept only when its base is still newTinSurf and
                            // its comparison still the proposed surface. Any mismatch, or an
                            // exception while reading its properties, leads to erasing and
                            // recreating it. A surface that is kept only gets its style and name
                            // refreshed.
                            var volProperties = newTinVolSurfStripping.GetVolumeProperties();

                            if (!volProperties.BaseSurface.Handle.Equals(newTinSurf.Handle) ||
                                !volProperties.ComparisonSurface.Handle.Equals(proposedId.Handle))
                            {
                                // Something is wrong with the existing surface, erase it
                                EraseObject(tr, newTinVolSurf);

                                // Make a new one
                                newTinVolSurf = TinVolumeSurface.Create(ew.Name + Res.AEBEarthworkSuffix_Volume, newTinSurf, proposedId,
                                                                        db.GetObjectId(false, new Handle(ew.SurfacesStyles.SubgradeVolSurface), 0));

                                newTinVolSurfStripping = newTinVolSurf.GetObject(OpenMode.ForWrite) as TinVolumeSurface;
                            }
                            else
                            {
                                newTinVolSurfStripping.StyleId = db.GetObjectId(false, new Handle(ew.SurfacesStyles.SubgradeVolSurface), 0);

                                try
                                {
                                    newTinVolSurfStripping.Name = ew.Name + Res.AEBEarthworkSuffix_Volume;
                                }
                                catch { }
                            }
                        }
                        catch
                        {
                            // Something is wrong with the existing surface, erase it
                            EraseObject(tr, newTinVolSurf);

                            // Make a new one
                            newTinVolSurf = TinVolumeSurface.Create(ew.Name + Res.AEBEarthworkSuffix_Volume, newTinSurf, proposedId,
                                                                    db.GetObjectId(false, new Handle(ew.SurfacesStyles.SubgradeVolSurface), 0));
                            newTinVolSurfStripping = newTinVolSurf.GetObject(OpenMode.ForWrite) as TinVolumeSurface;
                        }
                    }

                    // The rebuild recomputes the volume from the updated subgrade depth surface
                    // before its cut and fill properties are recorded.
                    newTinVolSurfStripping.Rebuild();

                    var cutFillSurfaceProperties = GetCutFillSurfaceProperties(newTinVolSurfStripping, ew.Id, "newTinVolSurf");
                    SetSurfacePropertiesAppData(newTinVolSurf, cutFillSurfaceProperties);

                    tr.Commit();

                    newIds.Add(newTinVolSurf);
                }

                UpdateProgress(pArgs, Res.AEBTaskProgress_Stripping_Vol_Processing_Message, Res.AEBTaskProgressBarFormTitleHtml, 36);
                // Step 3. Generate the subgrade TIN surface from the subgrade volume surface
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    // Step 3 turns the volume surface into a plain TIN that serves as the
                    // comparison surface of the earthworks volume in step 5.
                    if (!dictionary.ContainsKey("subgradeTinSurface"))
                    {
                        subgradeTinSurface = TinSurface.Create(ew.Name + Res.AEBEarthworkSuffix_StrippingSurfaceName, db.GetObjectId(false, new Handle(ew.SurfacesStyles.SubgradeTINSurface), 0));
                    }
                    else
                    {
                        subgradeTinSurface = dictionary["subgradeTinSurface"];
                    }

                    var tinSurfaceSubgrade = subgradeTinSurface.GetObject(OpenMode.ForWrite) as TinSurface;

                    // Every operation is cleared first so a reused surface does not stack another
                    // paste on top of the last run's. The empty rebuild resets the surface before
                    // the new paste.
                    while (tinSurfaceSubgrade.Operations.Count > 0)
                    {
                        tinSurfaceSubgrade.Operations.RemoveAt(0);
                    }

                    tinSurfaceSubgrade.Rebuild();

                    try
                    {
                        tinSurfaceSubgrade.Name = ew.Name + Res.AEBEarthworkSuffix_StrippingSurfaceName;
                    }
                    catch { }

                    tinSurfaceSubgrade.StyleId = db.GetObjectId(false, new Handle(ew.SurfacesStyles.SubgradeTINSurface), 0);
                    // Pasting newTinVolSurf copies the volume surface's current triangulation into
                    // this TIN. The rebuild that follows applies it.
                    tinSurfaceSubgrade.PasteSurface(newTinVolSurf);
                    tinSurfaceSubgrade.Rebuild();

                    var tinSurfaceProperties = GetTinSurfaceProperties(tinSurfaceSubgrade, ew.Id, "subgradeTinSurface");
                    SetSurfacePropertiesAppData(subgradeTinSurface, tinSurfaceProperties);
                    tr.Commit();

                    newIds.Add(subgradeTinSurface);
                }

                UpdateProgress(pArgs, Res.AEBTaskProgress_Stripping_Vol_Processing_Message, Res.AEBTaskProgressBarFormTitleHtml, 45);

                // These are reset so later code can tell from ObjectId.Null or null whether
                // stripping surfaces were built in this run.
                strippingSurface = ObjectId.Null;
                stripVolSurface = ObjectId.Null;
                tinSurfaceStripping = null;
                newTinVolSurfStripping = null;

                // Step 3.5 Generate the stripping surface from the existing surface and lower it by the stripping depth of each region
                if (ew.Regions.Any(f => f.StrippingDepth > 0))
                {
                    using (var tr = db.TransactionManager.StartTransaction())
                    {
                        // Try to use the existing stripping surface
                        if (!dictionary.ContainsKey("strippingSurface"))
                        {
                            strippingSurface = TinSurface.Create(ew.Name + Res.AEBEarthworkSuffix_StrippingDepthSurfaceName, db.GetObjectId(false, new Handle(ew.SurfacesStyles.StrippingDepthSurface), 0));
                        }
                        else
                        {
                            strippingSurface = dictionary["strippingSurface"];
                        }

                        tinSurfaceStripping = strippingSurface.GetObject(OpenMode.ForWrite) as TinSurface;

                        // This uses the same clear-then-paste pattern as step 3. Pasting the
                        // existing ground means each run starts lowering from the unmodified
                        // existing surface.
                        while (tinSurfaceStripping.Operations.Count > 0)
                        {
                            tinSurfaceStripping.Operations.RemoveAt(0);
                        }

                        tinSurfaceStripping.Rebuild();
                        tinSurfaceStripping.PasteSurface(existingId);

                        try
                        {
                            tinSurfaceStripping.Name = ew.Name + Res.AEBEarthworkSuffix_StrippingDepthSurfaceName;
                        }
                        catch { }

                        tinSurfaceStripping.StyleId = db.GetObjectId(false, new Handle(ew.SurfacesStyles.StrippingDepthSurface), 0);
                        tinSurfaceStripping.Rebuild();

                        var tinSurfaceProperties = GetTinSurfaceProperties(tinSurfaceStripping, ew.Id, "strippingSurface");
                        SetSurfacePropertiesAppData(strippingSurface, tinSurfaceProperties);
                        tr.Commit();

                        newIds.Add(strippingSurface);
                    }

                    // Retrieve all vertexes
                    var possiblyAffectedVerticies = new List<Point3d>();

                    // Adjust the stripping surface's vertices, deepest stripping first
                    var regionQueue = new Queue<RegionWrapper>(ew.Regions.Where(a => a.StrippingDepth != 0.0).OrderByDescending(a => a.StrippingDepth).ToList());
                    while (regionQueue.Count > 0)
                    {
                        var region = regionQueue.Dequeue();

                        // Each region gets its own transaction. A region that is skipped or
                        // encloses no vertices leaves its transaction uncommitted, so nothing
                        // opened there is kept.
                        using (var tr2 = db.TransactionManager.StartTransaction())
                        {
                            // Check to make sure the object exists nothing was automatically purged or deleted by the user at this point because we are using multiple transactions
                            ObjectId regionId;
                            if (db.TryGetObjectId(region.Handle, out regionId))
                            {
                                if (regionId.IsEffectivelyErased || regionId.IsErased || !regionId.IsValid)
                                {
                                    continue;
                                }

                                Region baseRegion = Region.Create(tr2, regionId);
                                tinSurfaceStripping = strippingSurface.GetObject(OpenMode.ForWrite) as TinSurface;
                                // The Contains check compares Point3d locations exactly, so only
                                // vertices at identical coordinates count as already claimed.
                                var vertexes = GetVerticesInsideRegion(tinSurfaceStripping, baseRegion).Where(a => !possiblyAffectedVerticies.Contains(a.Location)).ToList();
                                // Locations are recorded before any commit, so they count as
                                // claimed even if no vertex is moved for this region.
                                possiblyAffectedVerticies.AddRange(vertexes.Select(b => b.Location));

                                if (vertexes.Count > 0)
                                {
                                    // Multiplying by -1 turns a positive stripping depth into a
                                    // downward move; a depth of 0.3 lowers each selected vertex by
                                    // 0.3.
                                    tinSurfaceStripping.RaiseVertices(vertexes, region.StrippingDepth * -1.0d);
                                    tinSurfaceStripping.Rebuild();

                                    var tinSurfaceProperties = GetTinSurfaceProperties(tinSurfaceStripping, ew.Id, "strippingSurface");
                                    SetSurfacePropertiesAppData(strippingSurface, tinSurfaceProperties);
                                    tr2.Commit();
                                }
                            }
                        }
                    }

                    // Step 4. Generate a volume surface between the existing and stripping surface
                    // Needed for the earthworks volume surface comparison
                    using (var tr2 = db.TransactionManager.StartTransaction())
                    {
                        stripVolSurface = ObjectId.Null;
                        // Step 4 uses the existing surface as the base and the lowered stripping
                        // surface as the comparison. It applies the same reuse, mismatch and
                        // exception checks as step 2.
                        if (!dictionary.ContainsKey("newStrippingVolSurface"))
                        {
                            stripVolSurface = TinVolumeSurface.Create(ew.Name + Res.AEBEarthworkSuffix_StrippingVolume, existingId, strippingSurface, db.GetObjectId(false, new Handle(ew.SurfacesStyles.StrippingVolSurface), 0));
                        }
                        else
                        {
                            stripVolSurface = dictionary["newStrippingVolSurface"];
                        }

                        newTinVolSurfStripping = stripVolSurface.GetObject(OpenMode.ForWrite) as TinVolumeSurface;

                        if (newTinVolSurfStripping == null)
                        {
                            // Something is wrong with the existing volume surface, erase it
                            EraseObject(tr2, stripVolSurface);

                            // Make a new one
                            stripVolSurface = TinVolumeSurface.Create(ew.Name + Res.AEBEarthworkSuffix_StrippingVolume, existingId, strippingSurface, db.GetObjectId(false, new Handle(ew.SurfacesStyles.StrippingVolSurface), 0));
                            newTinVolSurfStripping = stripVolSurface.GetObject(OpenMode.ForWrite) as TinVolumeSurface;
                        }
                        else
                        {
                            // Check to see if the existing surface matches what we want 
                            try
                            {
                                var volProperties = newTinVolSurfStripping.GetVolumeProperties();

                                if (!volProperties.BaseSurface.Handle.Equals(existingId.Handle) ||
                                    !volProperties.ComparisonSurface.Handle.Equals(strippingSurface.Handle))
                                {
                                    // Something is wrong with the existing surface, erase it
                                    EraseObject(tr2, stripVolSurface);

                                    // Make a new one
                                    stripVolSurface = TinVolumeSurface.Create(ew.Name + Res.AEBEarthworkSuffix_StrippingVolume, existingId, strippingSurface, db.GetObjectId(false, new Handle(ew.SurfacesStyles.StrippingVolSurface), 0));
                                    newTinVolSurfStripping = stripVolSurface.GetObject(OpenMode.ForWrite) as TinVolumeSurface;
                                }
                                else
                                {
                                    newTinVolSurfStripping.StyleId = db.GetObjectId(false, new Handle(ew.SurfacesStyles.StrippingVolSurface), 0);
                                    try
                                    {
                                        newTinVolSurfStripping.Name = ew.Name + Res.AEBEarthworkSuffix_StrippingVolume;
                                    }
                                    catch { }
                                }
                            }
                            catch
                            {
                                // Something is wrong with the existing surface, erase it
                                EraseObject(tr2, stripVolSurface);

                                // Make a new one
                                stripVolSurface = TinVolumeSurface.Create(ew.Name + Res.AEBEarthworkSuffix_StrippingVolume, existingId, strippingSurface, db.GetObjectId(false, new Handle(ew.SurfacesStyles.StrippingVolSurface), 0));
                                newTinVolSurfStripping = stripVolSurface.GetObject(OpenMode.ForWrite) as TinVolumeSurface;
                            }
                        }

                        newTinVolSurfStripping.Rebuild();

                        var cutFillSurfaceProperties = GetCutFillSurfaceProperties(newTinVolSurfStripping, ew.Id, "newStrippingVolSurface");
                        SetSurfacePropertiesAppData(stripVolSurface, cutFillSurfaceProperties);
                        tr2.Commit();
                        newIds.Add(stripVolSurface);
                    }
                }
                else
                {
                    // Transaction specifically for deleting the outdated stripping surfaces
                    using (var tr = db.TransactionManager.StartTransaction())
                    {
                        // If we have a statically placed stripping surface erase it
                        if (dictionary.ContainsKey("strippingSurface"))
                        {
                            EraseObject(tr, dictionary["strippingSurface"]);
                            strippingSurface = ObjectId.Null;
                        }

                        if (dictionary.ContainsKey("newStrippingVolSurface"))
                        {
                            EraseObject(tr, dictionary["newStrippingVolSurface"]);
                        }

                        tr.Commit();
                    }
                }

                UpdateProgress(pArgs, Res.AEBTaskProgress_Pad_Construct_Processing_Message, Res.AEBTaskProgressBarFormTitleHtml, 54);

                // Step 5. Generate the rough earthworks surface
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    // In step 5 the base is the stripping surface when step 3.5 built one,
                    // otherwise the existing surface. The comparison is the subgrade TIN from step
                    // 3 in both cases.
                    if (strippingSurface != ObjectId.Null)
                    {
                        if (!dictionary.ContainsKey("earthworkSurface"))
                        {
                            earthworkSurface = TinVolumeSurface.Create(ew.Name + Res.AEBEarthworkSuffix_EarthworksSurface, strippingSurface, subgradeTinSurface, db.GetObjectId(false, new Handle(ew.SurfacesStyles.EarthworkSurface), 0));
                        }
                        else
                        {
                            earthworkSurface = dictionary["earthworkSurface"];
                        }
                    }
                    else
                    {
                        if (!dictionary.ContainsKey("earthworkSurface"))
                        {
                            earthworkSurface = TinVolumeSurface.Create(ew.Name + Res.AEBEarthworkSuffix_EarthworksSurface, existingId, subgradeTinSurface, db.GetObjectId(false, new Handle(ew.SurfacesStyles.EarthworkSurface), 0));
                        }
                        else
                        {
                            earthworkSurface = dictionary["earthworkSurface"];
                        }
                    }

                    newTinVolSurfEarthworks = earthworkSurface.GetObject(OpenMode.ForWrite) as TinVolumeSurface;

                    if (newTinVolSurfEarthworks == null)
                    {
                        // Something is wrong with the existing volume surface, erase it
                        EraseObject(tr, earthworkSurface);

                        // Make a new one
                        if (strippingSurface != ObjectId.Null) // Use the stripping surface if it was created
                        {
                            earthworkSurface = TinVolumeSurface.Create(ew.Name + Res.AEBEarthworkSuffix_EarthworksSurface, strippingSurface, subgradeTinSurface, db.GetObjectId(false, new Handle(ew.SurfacesStyles.EarthworkSurface), 0));
                        }
                        else
                        {
                            earthworkSurface = TinVolumeSurface.Create(ew.Name + Res.AEBEarthworkSuffix_EarthworksSurface, existingId, subgradeTinSurface, db.GetObjectId(false, new Handle(ew.SurfacesStyles.EarthworkSurface), 0));
                        }
                        newTinVolSurfEarthworks = earthworkSurface.GetObject(OpenMode.ForWrite) as TinVolumeSurface;

                    }
                    else
                    {
                        // Check to see if the existing surface matches what we want 
                        try
                        {
                            var volProperties = newTinVolSurfEarthworks.GetVolumeProperties();

                            Handle baseSurfaceHandle;
                            // The expected handles follow the choice made above. A surface reused
                            // from a run with stripping is recreated when stripping is now off,
                            // and the other way round.
                            Handle comparisonSurfaceHandle = subgradeTinSurface.Handle;

                            if (strippingSurface != ObjectId.Null)
                            {
                                baseSurfaceHandle = strippingSurface.Handle;
                            }
                            else
                            {
                                baseSurfaceHandle = existingId.Handle;
                            }

                            if (!volProperties.BaseSurface.Handle.Equals(baseSurfaceHandle) ||
                                !volProperties.ComparisonSurface.Handle.Equals(comparisonSurfaceHandle))
                            {
                                // Something is wrong with the existing surface, erase it
                                EraseObject(tr, earthworkSurface);

                                // Make a new one
                                if (strippingSurface != ObjectId.Null) // Use the stripping surface if it was created
                                {
                                    earthworkSurface = TinVolumeSurface.Create(ew.Name + Res.AEBEarthworkSuffix_EarthworksSurface, strippingSurface, subgradeTinSurface, db.GetObjectId(false, new Handle(ew.SurfacesStyles.EarthworkSurface), 0));
                                }
                                else
                                {
                                    earthworkSurface = TinVolumeSurface.Create(ew.Name + Res.AEBEarthworkSuffix_EarthworksSurface, existingId, subgradeTinSurface, db.GetObjectId(false, new Handle(ew.SurfacesStyles.EarthworkSurface), 0));
                                }

                                newTinVolSurfEarthworks = earthworkSurface.GetObject(OpenMode.ForWrite) as TinVolumeSurface;
                            }
                            else
                            {
                                newTinVolSurfEarthworks.StyleId = db.GetObjectId(false, new Handle(ew.SurfacesStyles.EarthworkSurface), 0);
                                try
                                {
                                    newTinVolSurfEarthworks.Name = ew.Name + Res.AEBEarthworkSuffix_EarthworksSurface;
                                }
                                catch { }
                            }
                        }
                        catch
                        {
                            // Something is wrong with the existing surface, erase it
                            EraseObject(tr, earthworkSurface);

                            // Make a new one
                            if (strippingSurface != ObjectId.Null) // Use the stripping surface if it was created
                            {
                                earthworkSurface = TinVolumeSurface.Create(ew.Name + Res.AEBEarthworkSuffix_EarthworksSurface, strippingSurface, subgradeTinSurface, db.GetObjectId(false, new Handle(ew.SurfacesStyles.EarthworkSurface), 0));
                            }
                            else
                            {
                                earthworkSurface = TinVolumeSurface.Create(ew.Name + Res.AEBEarthworkSuffix_EarthworksSurface, existingId, subgradeTinSurface, db.GetObjectId(false, new Handle(ew.SurfacesStyles.EarthworkSurface), 0));
                            }
                            newTinVolSurfEarthworks = earthworkSurface.GetObject(OpenMode.ForWrite) as TinVolumeSurface;
                        }
                    }

                    // The rebuild updates the volume before its cut and fill factors and bounded
                    // volumes are read below.
                    newTinVolSurfEarthworks.Rebuild();

                    var cutFillSurfaceProperties = GetCutFillSurfaceProperties(newTinVolSurfEarthworks, ew.Id, "earthworkSurface");
                    SetSurfacePropertiesAppData(earthworkSurface, cutFillSurfaceProperties);

                    tr.Commit();
                    newIds.Add(earthworkSurface);
                }

                UpdateProgress(pArgs, Res.AEBTaskProgress_Other_Vol_Processing_Message, Res.AEBTaskProgressBarFormTitleHtml, 63);

                // Restores the AutoRebuild default after the last surface is built, but only when
                // this method turned it on.
                if (turnOffAutoRebuildOnCompletion)
                {
                    settingsSurface.Defaults.AutoRebuild.Value = false;
                }

                // Volumes are read in a read-only transaction. The stripping volume surface is
                // opened only when step 4 produced one.
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    newTinVolSurfEarthworks = earthworkSurface.GetObject(OpenMode.ForRead) as TinVolumeSurface;
                    if (stripVolSurface != ObjectId.Null)
                    {
                        newTinVolSurfStripping = stripVolSurface.GetObject(OpenMode.ForRead) as TinVolumeSurface;
                    }

                    var cutFactor = newTinVolSurfEarthworks.CutFactor;
                    var fillFactor = newTinVolSurfEarthworks.FillFactor;

                    foreach (var r in ew.Regions)
                    {
                        // Each region's cached Point3DCollection bounds the volume query, so the
                        // region's boundary comes from the points set during the first loop or
                        // kept from before.
                        var volumes = newTinVolSurfEarthworks.GetBoundedVolumes(r.Model.Point3DCollection);

                        // The surface's own factor is divided out and the region's factor applied
                        // instead. Example: bounded cut 120, surface CutFactor 1.2 and region
                        // CutFactor 1.5 give 120 / (1.2 / 1.5) = 150.
                        var cut = volumes.Cut / (cutFactor / r.CutFactor);
                        var fill = volumes.Fill / (fillFactor / r.FillFactor);

                        r.Cut = cut.ToString();
                        r.Fill = fill.ToString();
                        // Net is fill minus cut; fill 80 and cut 150 give -70. All three values
                        // are stored as the text from ToString.
                        r.Net = (fill - cut).ToString();

                        // Only an exact zero depth skips the stripping query and reports "0".
                        if (r.StrippingDepth.Equals(0.0))
                        {
                            r.StrippingVolume = "0"; //No stripping
                        }
                        else
                        {
                            var vs = newTinVolSurfStripping.GetBoundedVolumes(r.Model.Point3DCollection);
                            var cut2 = vs.Cut / (newTinVolSurfStripping.CutFactor / r.CutFactor);
                            var fill2 = vs.Fill / (newTinVolSurfStripping.FillFactor / r.FillFactor);

                            // Math.Abs reports the size of the stripping volume whatever its sign.
                            // Example: cut2 40 and fill2 0 give "40".
                            r.StrippingVolume = Math.Abs(fill2 - cut2).ToString();
                        }
                    }

                    tr.Commit();
                }

                // Turn this off after the first creation in case we are updating an earthwork surface and this was set to true
                ew.ForceUpdateESCutFillNet = false;
                // A null property name tells listeners that every property of ew changed, so the
                // new volumes and the cleared flag are picked up.
                ew.OnPropertyChanged(null);

                UpdateProgress(pArgs, Res.AEBTaskProgress_Other_Vol_Processing_Message, Res.AEBTaskProgressBarFormTitleHtml, 72);

                // Delete existing labels
                DeleteDependents(ew.Id, db);

                // Add new volume labels to the volume surface
                if (ew.IncludeLabel)
                {
                    // The set label is placed at the centre of the earthworks volume surface
                    // extents and uses the set's table style.
                    CreateLabel(newTinVolSurfEarthworks.GeometricExtents.GetCenterPoint(), GetESTableStyleId(ew), ew.Id);
                }

                // Each region that asks for a label gets one at its model centroid, with a table
                // style chosen from both the region and the set.
                foreach (var r in ew.Regions)
                {
                    if (r.IncludeLabel)
                    {
                        CreateLabel(r.Model.Centroid, GetCutFillTableStyleId(r, ew), ew.Id);
                    }
                }

                UpdateProgress(pArgs, Res.AEBTaskProgress_Other_Vol_Processing_Message, Res.AEBTaskProgressBarFormTitleHtml, 81);

                // Shade bands come from user settings, one elevation band per entry. A null or
                // empty list commits the transaction without touching the surface.
                if (ew.IncludeShade)
                {
                    using (var tr = db.TransactionManager.StartTransaction())
                    {
                        var shades = UserSettings.Current().EarthworkProcessorSettings.ShadeSettings;
                        if (shades != null && shades.Count > 0)
                        {
                            var shadeElevationDatas = new SurfaceAnalysisElevationData[shades.Count];

                            for (var i = 0; i < shades.Count; i++)
                            {
                                Autodesk.AutoCAD.Colors.Color acadColor;
                                try
                                {
                                    // autocad BookName and ColorName
                                    if (shades[i].Color.HasBookName)
                                    {
                                        acadColor = Autodesk.AutoCAD.Colors.Color.FromNames(shades[i].Color.ColorBook.ColorName, shades[i].Color.ColorBook.BookName);
                                    }
                                    else if (shades[i].Color.IsByAci)// autocad Color Index
                                    {
                                        acadColor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, shades[i].Color.Index);
                                    }
                                    else // RGB
                                    {
                                        acadColor = Autodesk.AutoCAD.Colors.Color.FromColor(System.Drawing.ColorTranslator.FromHtml(shades[i].Color.ColorValue));
                                    }
                                }
                                catch (System.Exception)
                                {
                                    acadColor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, shades[i].Color.Index);
                                }

                                // Each band spans RangeStart to RangeEnd and draws in the colour
                                // resolved above; bands keep the order of the settings list.
                                shadeElevationDatas[i] = new SurfaceAnalysisElevationData
                                {
                                    MinimumElevation = shades[i].RangeStart,
                                    MaximumElevation = shades[i].RangeEnd,
                                    Scheme = acadColor
                                };
                            }

                            newTinVolSurfEarthworks = earthworkSurface.GetObject(OpenMode.ForWrite) as TinVolumeSurface;
                            // The bands are set on the earthworks volume surface's elevation
                            // analysis, and the rebuild applies them.
                            newTinVolSurfEarthworks.Analysis.SetElevationData(shadeElevationDatas);
                            newTinVolSurfEarthworks.Rebuild();
                        }

                        tr.Commit();
                    }
                }

                UpdateProgress(pArgs, Res.AEBTaskProgress_Other_Vol_Processing_Message, Res.AEBTaskProgressBarFormTitleHtml, 90);
            }
            catch (System.Exception eee)
            {
                // The error is reported with the set's name and not rethrown, so the caller
                // continues after a failed build.
                Common.HandleError(eee, string.Format(Res.AEBMsg_EarthworkSetError_DetailedExceptionMessage, ew.Name), null);
            }
        }
        #endregion Methods
    }
}
