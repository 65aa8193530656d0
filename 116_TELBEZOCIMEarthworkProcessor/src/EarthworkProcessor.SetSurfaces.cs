/*
 * Finds, checks and erases the Civil 3D surfaces that belong to an earthwork set, and brings the
 * set's stored regions back in line with the drawing. GetEarthworkSetSurfaces scans the drawing's
 * surfaces and reads each one's XData. It keeps those whose stored id and handle, compared through
 * XDataBase.Equals, pair with the set id and the surface's own handle, keyed by surface type;
 * DeleteEarthworkSetSurfaces and CheckSurfaceVolumes act on that result. ValidateEarthworkSet
 * checks the cut value, rematches the surfaces through MatchSurface and rebuilds the region list
 * from stored handles or from the filter. Only when the set is valid and nothing has forced a
 * rerun does it go on to check surface volumes.
 */
#region ReferencesAndUsings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.EarthworkProcessor.Classes;
using TELBEZO.CIM.EarthworkProcessor.Classes.Constants;
using TELBEZO.CIM.EarthworkProcessor.Classes.Interfaces;
using TELBEZO.CIM.EarthworkProcessor.Classes.XData;
using TELBEZO.CIM.EarthworkProcessor.Data;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.UserControls;
using TELBEZO.CIM.EarthworkProcessor.UserControls.Common;
using TELBEZO.CIM.EarthworkProcessor.UserControls.Common.Settings;
using TELBEZO.CIM.LoggingTools;
using TELBEZO.Util.WPF;
using SpreadsheetGear;

using Region = TELBEZO.CIM.EarthworkProcessor.Models.Region;
using Surface = Autodesk.Civil.DatabaseServices.Surface;
using View = TELBEZO.CIM.EarthworkProcessor.UserControls.EarthworkProcessor;
using Win = System.Windows;

#endregion ReferencesAndUsings

namespace TELBEZO.CIM.EarthworkProcessor {
    internal partial class EarthworkProcessor : AddinHelper {
        /// <summary>
        /// Collects the surface vertices that lie inside a region by turning the region's points
        /// into a single bulged MPolygon loop and testing each vertex location against it. The loop
        /// stops one short of the last point and skips points whose bulge is NaN. On any exception
        /// the error is handled and the list gathered so far is returned, so callers may get an
        /// empty or partial list rather than an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<TinSurfaceVertex> GetVerticesInRegion(TinSurface surface, Region region) {
            var tinSurfaceVertexCollection = new List<TinSurfaceVertex>();

            try {
                MPolygonLoop mpolyLoop = new MPolygonLoop();
                for (int i = 0; i < region.Point3DCollection.Count - 1; i++) {
                    double bulge = region.GetBulgeAt(i);
                    if (!double.IsNaN(bulge)) {
                        mpolyLoop.Add(new BulgeVertex(new Point2d(region.Point3DCollection[i].X, region.Point3DCollection[i].Y), bulge));
                    }
                }
                // Closes the loop by repeating its first vertex; if every bulge was NaN the loop
                // is empty, this index throws, and the catch below returns an empty list.
                mpolyLoop.Add(mpolyLoop[0]);
                MPolygon p_regionPoly = new MPolygon();
                p_regionPoly.AppendMPolygonLoop(mpolyLoop, false, 0d);
                // Uses the global equal-point tolerance for the inside test, so vertices are
                // judged with the drawing's usual point tolerance.
                double eqPtTol = Tolerance.Global.EqualPoint;
                TinSurfaceVertexCollection tinSurfaceVertices = surface.Vertices;

                using (p_regionPoly) {
                    foreach (TinSurfaceVertex tinSurfaceVertex in tinSurfaceVertices) {
                        //check if vertex belongs within in polygon
                        if (p_regionPoly.IsPointInsideMPolygon(tinSurfaceVertex.Location, eqPtTol).Count == 1) {
                            tinSurfaceVertexCollection.Add(tinSurfaceVertex);
                        }
                    }
                    p_regionPoly.Dispose();
                }
            } catch (System.Exception e) {
                Common.HandleException(e, string.Format("Unable to get Tin Surface Vertices in closed area."), null);
            }
            return tinSurfaceVertexCollection;
        }

        /// <summary>
        /// Builds the XData record stored on a volume surface from its general properties. The
        /// handle is kept as the decimal text of the handle value, so a handle value of 42 is
        /// stored as "42". Any exception yields null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SurfacePropertiesBase CreateVolumeSurfaceProperties(TinVolumeSurface surface, string id, string surfaceType) {
            try {
                GeneralSurfaceProperties surfaceProperties = surface.GetGeneralProperties();
                return new SurfacePropertiesBase {
                    Id = id,
                    SurfaceType = surfaceType,
                    Handle = surface.Handle.Value.ToString(),
                    NumberOfPoints = surfaceProperties.NumberOfPoints,
                    MeanElevation = surfaceProperties.MeanElevation
                };
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Builds the richer record stored on a TIN surface, adding slope and 2D and 3D area from
        /// the terrain properties to the general ones. As with volume surfaces, the handle is kept
        /// as decimal text and any exception yields null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static TINSurfaceProperties CreateTinSurfaceProperties(TinSurface surface, string id, string surfaceType) {
            try {
                GeneralSurfaceProperties surfaceProperties = surface.GetGeneralProperties();
                TerrainSurfaceProperties terrainProperties = surface.GetTerrainProperties();

                return new TINSurfaceProperties {
                    Id = id,
                    SurfaceType = surfaceType,
                    Handle = surface.Handle.Value.ToString(),
                    NumberOfPoints = surfaceProperties.NumberOfPoints,
                    MeanElevation = surfaceProperties.MeanElevation,
                    MeanGradeOrSlope = terrainProperties.MeanGradeOrSlope,
                    SurfaceArea2D = terrainProperties.SurfaceArea2D,
                    SurfaceArea3D = terrainProperties.SurfaceArea3D
                };
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Maps surface type to ObjectId for every surface tagged as belonging to the given
        /// earthwork set. Volume and TIN surfaces are read with the record type that
        /// CreateVolumeSurfaceProperties or CreateTinSurfaceProperties writes for them, and
        /// surfaces without readable XData are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Dictionary<string, ObjectId> GetEarthworkSetSurfaces(string earthworkSetId) {
            var surfaces = new Dictionary<string, ObjectId>();

            using (Transaction transaction = GetActiveDocument().Database.TransactionManager.StartTransaction()) {
                foreach (ObjectId surfaceId in GetCivilDocument().GetSurfaceIds()) {
                    // Erased or invalid ids are passed over before any object is opened.
                    if (!surfaceId.IsEffectivelyErased && !surfaceId.IsErased && surfaceId.IsValid) {
                        using (Surface surface = surfaceId.GetObject(OpenMode.ForRead, false) as Surface) {
                            if (surface.IsVolumeSurface) {
                                var surfaceProperties = ReadXData(transaction, surfaceId, typeof(SurfacePropertiesBase)) as SurfacePropertiesBase;
                                if (surfaceProperties == null) continue;
                                var trackSurface = new XDataBase {
                                    Id = surfaceProperties.Id,
                                    Handle = surfaceProperties.Handle
                                };

                                var earthworkSet = new XDataBase {
                                    Id = earthworkSetId,
                                    Handle = surface.Handle.Value.ToString()
                                };
                                // Pairs the stored id and handle with the wanted set id and this
                                // surface's current handle, so the match depends on both the set
                                // and the surface itself.
                                if (trackSurface.Equals(earthworkSet)) {
                                    // Dictionary.Add throws if two matching surfaces carry the
                                    // same surface type, so each set may hold at most one surface
                                    // per type.
                                    surfaces.Add(surfaceProperties.SurfaceType, surfaceId);
                                }
                            } else {
                                var surfaceProperties = ReadXData(transaction, surfaceId, typeof(TINSurfaceProperties)) as TINSurfaceProperties;
                                if (surfaceProperties == null) continue;
                                var trackSurface = new XDataBase {
                                    Id = surfaceProperties.Id,
                                    Handle = surfaceProperties.Handle
                                };

                                var earthworkSet = new XDataBase {
                                    Id = earthworkSetId,
                                    Handle = surface.Handle.Value.ToString()
                                };

                                if (trackSurface.Equals(earthworkSet)) {
                                    surfaces.Add(surfaceProperties.SurfaceType, surfaceId);
                                }
                            }
                        }
                    }
                }
                transaction.Commit();
            }

            return surfaces;
        }

        /// <summary>
        /// Looks up the set's surfaces first, then erases them all in one transaction, and only
        /// after that commit removes the set's record from the database.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteEarthworkSetSurfaces(string earthworkSetId, string selfHandle) {
            var surfaces = GetEarthworkSetSurfaces(earthworkSetId).Values.ToList();

            var database = GetActiveDocument().Database;
            using (Transaction transaction = database.TransactionManager.StartTransaction()) {
                foreach (ObjectId surfaceId in surfaces) {
                    EraseObject(transaction, surfaceId);
                }

                transaction.Commit();
            }

            DeleteEarthworkSetRecord(earthworkSetId, database);
        }

        /// <summary>
        /// Quietly ignores null, erased or invalid ids, so a surface already removed from the
        /// drawing does not stop the erase of the rest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void EraseObject(Transaction transaction, ObjectId surfaceId) {
            if (surfaceId == ObjectId.Null || surfaceId.IsEffectivelyErased || surfaceId.IsErased || !surfaceId.IsValid) return;
            DBObject obj = transaction.GetObject(surfaceId, OpenMode.ForWrite);
            obj.Erase();
            obj.Dispose();
        }

        /// <summary>
        /// Brings an earthwork set in line with the drawing and reports through rerun whether its
        /// volumes must be computed again. The flags choose what is checked: surfaces, regions, or
        /// both. A cut that is empty or equal to the FileDialogName default makes the set invalid
        /// and forces a rerun from the start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ValidateEarthworkSet(EarthworkSet earthworkSet, out bool rerun, bool proposedSurface = false, bool existingSurface = false, bool breaklineSettings = false) {
            bool valid = !string.IsNullOrWhiteSpace(earthworkSet.Cut) && !earthworkSet.Cut.Equals(new FileDialogName().Default);
            rerun = string.IsNullOrWhiteSpace(earthworkSet.Cut) || earthworkSet.Cut.Equals(new FileDialogName().Default);

            if (proposedSurface || existingSurface) {
                bool proposedMatched;
                // MatchSurface replaces each surface with the current lookup item, or with the
                // first available one when it is gone; an unmatched surface makes the set invalid.
                earthworkSet.ProposedSurface = MatchSurface(earthworkSet.ProposedSurface, proposedSurface, out proposedMatched);
                bool existingMatched;
                // Passing existingSurface here means the existing surface is looked up in the
                // SurfacesLookupProvider list when that flag is set and in the shared Parameters
                // list otherwise.
                earthworkSet.ExistingSurface = MatchSurface(earthworkSet.ExistingSurface, existingSurface, out existingMatched);

                if (!proposedMatched || !existingMatched) valid = false;
            }

            if (proposedSurface || breaklineSettings) {
                // With BySelection the stored region handles are trusted and only resolved again;
                // otherwise the region list is rebuilt from the current filter.
                if (earthworkSet.SelectedFilterOption == FilterSelectionEnum.BySelection) {
                    bool changed;
                    List<Region> matchedRegions = GetMatchedRegions(earthworkSet, out changed);

                    if (changed) rerun = true;

                    earthworkSet.Regions.Clear();
                    earthworkSet.Regions.AddRange(matchedRegions);
                } else {
                    ObjectId[] selectedObjects;

                    Database database = GetActiveDocument().Database;
                    using (Transaction transaction = database.TransactionManager.StartTransaction()) {
                        // The filter query runs in its own transaction, which is disposed without
                        // a commit since nothing is written.
                        selectedObjects = GetFilteredObjectIds(database, transaction, earthworkSet.FilterSettings);
                    }

                    // A null result from the filter marks the set invalid but leaves rerun as it
                    // was.
                    if (selectedObjects != null) {
                        var filterSelectedRegions = new List<Region>();
                        using (Transaction transaction = database.TransactionManager.StartTransaction()) {
                            foreach (ObjectId objectId in selectedObjects) {
                                Region region = Region.Create(transaction, objectId);

                                // Only closed regions become candidates; open or unreadable
                                // objects picked by the filter are ignored.
                                if (region != null && region.IsClosed) {
                                    filterSelectedRegions.Add(region);
                                }
                            }
                        }

                        // Regions the filter no longer selects are dropped here, and any such
                        // region forces a rerun.
                        List<Region> items = earthworkSet.Regions.Where(x => !filterSelectedRegions.Any(y => y.Handle == x.Handle)).ToList();

                        if (items.Count > 0) {
                            rerun = true;
                            foreach (Region region in items) {
                                earthworkSet.Regions.Remove(region);
                            }
                        }

                        // Regions still picked by the filter and still in the drawing are kept
                        // here, with their settings copied from the old entries.
                        List<Region> matchedRegions = GetMatchedRegions(earthworkSet, out bool changed);  // remove deleted regions
                        if (changed) rerun = true;

                        earthworkSet.Regions.Clear();
                        earthworkSet.Regions.AddRange(matchedRegions);                               // add back old

                        // Filter-selected regions already kept above are skipped, so only newly
                        // selected regions are added.
                        filterSelectedRegions.RemoveAll(x => earthworkSet.Regions.Any(y => y.Handle == x.Handle)); //remove matched
                        earthworkSet.Regions.AddRange(filterSelectedRegions);                        // add newly added
                    } else {
                        valid = false;
                    }
                }
            }

            // Since && binds tighter than ||, this reads as valid, no rerun yet, and either
            // surface flag set. Surface volumes are therefore never checked when only
            // breaklineSettings is requested, and CheckSurfaceVolumes then overwrites rerun.
            if (valid && !rerun && proposedSurface || (valid && !rerun && existingSurface)) {
                CheckSurfaceVolumes(earthworkSet, out rerun);
            }

            // A set that stops matching the global breakline settings loses its MatchDefault mark;
            // nothing here sets it back to true.
            if (earthworkSet.MatchDefault && !earthworkSet.BreaklineSettings.Equals(BreaklineSettings)) {
                earthworkSet.MatchDefault = false;
            }
        }

        /// <summary>
        /// Loads the set's surfaces and decides whether the stored region volumes still stand. Too
        /// few surfaces clears the volumes without asking for a rerun, while any invalid surface
        /// asks for one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CheckSurfaceVolumes(EarthworkSet earthworkSet, out bool rerun) {
            rerun = false;
            Dictionary<string, ObjectId> surfaces = GetEarthworkSetSurfaces(earthworkSet.Id);
            SetSurfaceIds(earthworkSet, surfaces);

            // A region with no points needs at least six surfaces, otherwise four. For example,
            // five surfaces with one empty region clears the volumes, while five surfaces with all
            // regions having points goes on to ValidateSurfaces.
            if (earthworkSet.Regions.Any(x => x.Points.Count == 0) && surfaces.Count < 6) {
                ClearRegionVolumes(earthworkSet);
                return;
            } else if (surfaces.Count < 4) {
                ClearRegionVolumes(earthworkSet);
                return;
            }

            if (!ValidateSurfaces(surfaces)) {
                rerun = true;
            }
        }

        /// <summary>
        /// Resets each region's four volume values to the FileDialogName default, the same value
        /// ValidateEarthworkSet reads as an empty cut.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ClearRegionVolumes(EarthworkSet earthworkSet) {
            foreach (Region region in earthworkSet.Regions) {
                region.Cut = region.Fill = region.Net = region.StrippingVolume = new FileDialogName().Default;
            }
        }

        /// <summary>
        /// Finds the lookup item with the same key in one of two surface lists. With the flag set
        /// it uses a fresh SurfacesLookupProvider's selectable items; otherwise it uses the shared
        /// Parameters list. When no key matches, matched is false and the first item is returned,
        /// and First throws if the list is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static LookupItem MatchSurface(LookupItem lookupItem, bool proposedSurface, out bool matched) {
            if (proposedSurface) {
                IEnumerable<LookupItem> selectableSurfaces = new SurfacesLookupProvider().GetSelectableItems();
                if (selectableSurfaces.Any(x => x.Key.Equals(lookupItem.Key))) {
                    matched = true;
                    // The item returned here is found with LookupItem.Equals, while the check
                    // above compares keys only.
                    return selectableSurfaces.FirstOrDefault(x => x.Equals(lookupItem));
                } else {
                    matched = false;
                    return selectableSurfaces.First();
                }
            } else {
                if (Common.Parameters.Instance().SurfacesLookupProvider.Any(x => x.Key.Equals(lookupItem.Key))) {
                    matched = true;
                    return Common.Parameters.Instance().SurfacesLookupProvider.FirstOrDefault(x => x.Key.Equals(lookupItem.Key));
                } else {
                    matched = false;
                    return Common.Parameters.Instance().SurfacesLookupProvider.First();
                }
            }
        }

        /// <summary>
        /// Rebuilds each stored region from the drawing by its handle, keeping the stored order,
        /// and sets changed whenever a region is dropped or its boundary moved. The transaction
        /// only reads objects and is never committed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<Region> GetMatchedRegions(EarthworkSet earthworkSet, out bool changed) {
            changed = false;
            var selectedRegions = new List<Region>();

            Database database = GetActiveDocument().Database;
            using (Transaction transaction = database.TransactionManager.StartTransaction()) {
                foreach (Region region in earthworkSet.Regions) {
                    // A handle that no longer resolves drops the region and sets changed.
                    if (!database.TryGetObjectId(region.Handle, out ObjectId objectId)) {
                        changed = true;
                        continue;
                    }

                    if (objectId == ObjectId.Null || objectId.IsEffectivelyErased || objectId.IsErased || !objectId.IsValid) {
                        changed = true;
                    } else {
                        Region selectedRegion = Region.Create(transaction, objectId);

                        // Objects that can no longer be read as a closed region are dropped, just
                        // like those whose handles are gone.
                        if (selectedRegion == null || !selectedRegion.IsClosed) {
                            changed = true;
                        } else {
                            // The fresh region takes over the user's names, factors and volumes
                            // from the stored entry, and any change in its shape is reported
                            // through changed.
                            CopyRegionSettings(region, selectedRegion, out bool regionChanged);
                            if (regionChanged) changed = true;
                            selectedRegions.Add(selectedRegion);
                        }
                    }
                }
            }

            return selectedRegions;
        }

        /// <summary>
        /// Copies display, factor, stripping and label settings and the last volumes from the
        /// stored region to the fresh one. It then blanks the volumes if the boundary no longer
        /// matches. For example, a stored region of four points rebuilt with five gets its volumes
        /// reset and changed set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CopyRegionSettings(Region region, Region selectedRegion, out bool changed) {
            changed = false;

            selectedRegion.DisplayName = region.DisplayName;
            selectedRegion.CutFactor = region.CutFactor;
            selectedRegion.FillFactor = region.FillFactor;
            selectedRegion.StrippingDepth = region.StrippingDepth;
            selectedRegion.IncludeLabel = region.IncludeLabel;
            selectedRegion.IncludeShade = region.IncludeShade;
            selectedRegion.Cut = region.Cut;
            selectedRegion.Fill = region.Fill;
            selectedRegion.Net = region.Net;
            selectedRegion.StrippingVolume = region.StrippingVolume;

            if (region.Points.Count != selectedRegion.Points.Count) {
                selectedRegion.Cut = selectedRegion.Fill = selectedRegion.Net = selectedRegion.StrippingVolume = new FileDialogName().Default;
                changed = true;
            } else {
                // With equal counts, each stored point must have a new point with exactly equal X
                // and Y; order is ignored, and a vertex moved by even 0.001 resets the volumes.
                foreach (Points pt in region.Points) {
                    if (!selectedRegion.Points.Any(x => x.X.Equals(pt.X) && x.Y.Equals(pt.Y))) {
                        selectedRegion.Cut = selectedRegion.Fill = selectedRegion.Net = selectedRegion.StrippingVolume = new FileDialogName().Default;
                        changed = true;
                    }
                }
            }
        }

        /// <summary>
        /// Opens each surface for read and passes it with its type key to IsSurfaceValid, stopping
        /// with false at the first failure. An empty dictionary yields true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ValidateSurfaces(Dictionary<string, ObjectId> surfaces) {
            foreach (KeyValuePair<string, ObjectId> surface in surfaces) {
                using (var existingSurface = surface.Value.GetObject(OpenMode.ForRead) as Surface) {
                    if (!IsSurfaceValid(existingSurface, surface.Key)) return false;
                }
            }

            return true;
        }
    }
}
