/*
 * Supplies TIN, TIN volume and grid surfaces as the required source for labels. Filter fields,
 * filter criteria, object enumeration and manual selection are handed to a shared
 * TinTinVolumeAndGridSurfaceProvider. GetLocations makes one placeholder location per filtered
 * surface. MatchExistingLabels then drops labels keyed to other surfaces, ties each remaining
 * location to a surface it lies on, and moves labels it cannot place into MissingLocations. Both
 * methods read the database's top transaction, so the caller must already have one open.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal sealed class SurfaceProvider : RequiredSourceProvider
    {
        /// <summary>
        /// Helper created once per provider; every member that needs the surface filter fields,
        /// criteria, ids or manual selection goes through it.
        /// </summary>
        private readonly TinTinVolumeAndGridSurfaceProvider tinTinVolumeAndGridSurfaceProvider;

        #region Constructor

        public SurfaceProvider()
        {
            tinTinVolumeAndGridSurfaceProvider = new TinTinVolumeAndGridSurfaceProvider();

            // Registers the override parts a surface label can show; some entries pass the display
            // name twice and one also passes a description string.
            OverridePartDefinitions.AddRange(new List<AcadFieldDefinition>
            {
                new OverridePartDefinition(this, Resources.Strings.TiedToPointFieldDisplayName, Resources.Strings.TiedToPointFieldDisplayName, AcadFieldCustomizationDefinition.TiedToTextStyle, null),
                new OverridePartDefinition(this, Resources.Strings.SurfaceFieldDisplayName, AcadFieldCustomizationDefinition.TiedToTextStyle, null),
                new OverridePartDefinition(this, Resources.Strings.RangeAreaOfIndividualTriangleFieldDisplayName, AcadFieldCustomizationDefinition.TiedToTextStyle, null),
                new OverridePartDefinition(this, Resources.Strings.TinTinVolumeAndGridSurfaceProviderZMinFieldName, AcadFieldCustomizationDefinition.TiedToTextStyle, null),
                new OverridePartDefinition(this, Resources.Strings.TotalTrisWithinAreaRangeFieldDisplayName, Resources.Strings.TotalTrisWithinAreaRangeFieldDisplayName, AcadFieldCustomizationDefinition.Unitless, null),
                new OverridePartDefinition(this, Resources.Strings.AreaFieldDisplayName, AcadFieldCustomizationDefinition.SurfacePropertyDefinitionOverride, null),
                new OverridePartDefinition(this, Resources.Strings.SURFACE_AREA_3D_RAW_Name, AcadFieldCustomizationDefinition.TiedToTextStyle, null),
                new OverridePartDefinition(this, Resources.Strings.UNDECLAREDTinSurfaceUPPERZMinEarthVolumeTopFieldDisplayName, Resources.Strings.UNDECLAREDTinSurfaceUPPERZMinEarthVolumeTopFieldDisplayName, AcadFieldCustomizationDefinition.TiedToTextStyle, null),
                new OverridePartDefinition(this, Resources.Strings.SURFACE_VOLUME_3D_ZERO_Name, Resources.Strings.SURFACE_VOLUME_3D_ZERO_Name, AcadFieldCustomizationDefinition.TiedToTextStyle, Resources.Strings.SegmentBoundaryIntersectionPointLabelDescription),
                new OverridePartDefinition(this, Resources.Strings.SURFACE_VOLUME_3D_DESIGN_Name, Resources.Strings.SURFACE_VOLUME_3D_DESIGN_Name, AcadFieldCustomizationDefinition.TiedToTextStyle, null),
            });
        }

        #endregion

        #region DataSourceProvider

        public override string Name => Resources.Strings.Surface;

        public override AnchorPoint AnchorPoints => AnchorPoint.None;

        public override FilterFields FilterFields => tinTinVolumeAndGridSurfaceProvider.FilterFields;

        /// <summary>
        /// Builds a new list on each access; it holds the same three types that GetSelection and
        /// GetNestedSelection accept.
        /// </summary>
        public override List<Type> ObjectTypes => new List<Type>
        {
            typeof(TinSurface),
            typeof(TinVolumeSurface),
            typeof(GridSurface)
        };

        public override void MatchExistingLabels(Database db, ProcessingInfo processingInfo, LocationsInfo locationsInfo)
        {
            // TopTransaction is used without a null check, so this fails unless the caller has
            // started a transaction.
            Transaction trans = db.TransactionManager.TopTransaction;
            var entityIds = GetFilteredIds(db, trans, processingInfo.LabelSettings.RequiredFilter);
            // surfaceIds is the set of surfaces the rest of this method treats as valid owners for
            // labels.
            var surfaceIds = GetManuallySelectedObjects(db, trans, entityIds, processingInfo.LabelSettings.RequiredFilter.ManuallySelectedObjects);

            #region Remove Labels from the LocationsInfo that aren't created by this surface

            // A location is removed only if it has a label, the label's key can be read from
            // XData, and the key's RequiredHandle matches no selected surface handle. For example,
            // with selected handles 2A and 2B, a label keyed to 2C is dropped, while a label whose
            // key cannot be read is kept.
            locationsInfo.Locations.RemoveAll(
                l => !l.LabelId.IsNull
                    && XData.GetLabelKey(l.LabelId, trans, out var labelKey)
                    && !surfaceIds
                        .Select(id => id.Handle.Value)
                        .Contains(labelKey.RequiredHandle)
            );

            // Applies the same ownership rule to segment entries.
            locationsInfo.Segments.RemoveAll(
                l => !l.LabelId.IsNull 
                    && XData.GetLabelKey(l.LabelId, trans, out var labelKey) 
                    && !surfaceIds
                        .Select(id => id.Handle.Value)
                        .Contains(labelKey.RequiredHandle)
            );

            // Applies the same ownership rule to bounding-box grid entries.
            locationsInfo.BoundingBoxGridLocations.RemoveAll(
                l => !l.LabelId.IsNull 
                    && XData.GetLabelKey(l.LabelId, trans, out var labelKey) 
                    && !surfaceIds
                        .Select(id => id.Handle.Value)
                        .Contains(labelKey.RequiredHandle)
            );

            #endregion

            #region Add the ids for the labels that exist on the locations

            // Each surface is opened read-only and tested against the locations that still have no
            // required object.
            foreach (var id in surfaceIds)
            {
                using (var surface = trans.GetObject<Surface>(id, OpenMode.ForRead))
                {
                    foreach (var location in locationsInfo.Locations.Where(l => l.RequiredId.IsNull))
                    {
                        var position = location.Position;

                        // With segment anchoring, a linear location is judged by its boundary
                        // curve and not by its own position.
                        if (processingInfo.AnchorPoint == AnchorPoint.Segments)
                        {
                            if (location is LinearLocation linearLocation)
                            {
                                using (var curve = trans.GetObject<Curve>(linearLocation.BoundaryId, OpenMode.ForRead))
                                {
                                    // Both closest points are flattened to XY before HasOnSurface,
                                    // so the check is planar. The label is added only when both
                                    // points fall on the surface.
                                    curve.GetClosestPointToGeometry(linearLocation.RequestedPosition, out var pt1, out var pt2);

                                    // If the two segment intersection points are on the surface, place the label there.
                                    if (surface.HasOnSurface(pt1.GetXyPoint3d()) && surface.HasOnSurface(pt2.GetXyPoint3d()))
                                    {
                                        linearLocation.AddLabel(surface.Id);
                                    }

                                    // Skips the position test for this linear location even when
                                    // the check above fails; leaving the using block still
                                    // disposes the curve.
                                    continue;
                                }
                            }
                        }

                        // Every other location, or every location when the anchor is not Segments,
                        // is tested at its own position projected to XY.
                        if (surface.HasOnSurface(position.GetXyPoint3d()))
                        {
                            location.AddLabel(surface.Id);
                        }
                    }
                }
            }
            #endregion

            #region Put the Remainder of the Labels on the missing locations

            // Locations that found no surface but already carry a label report that label as
            // missing before the location is discarded; locations without a label add nothing.
            locationsInfo.MissingLocations.AddRange(
                locationsInfo.Locations
                    .Where(l => l.RequiredId.IsNull && !l.LabelId.IsNull)
                    .Select(l => l.LabelId)
            );

            // Unmatched entries are cleared from all three lists, so only locations tied to a
            // surface remain for later steps.
            locationsInfo.Locations.RemoveAll(l => l.RequiredId.IsNull);

            locationsInfo.Segments.RemoveAll(l => l.RequiredId.IsNull);

            locationsInfo.BoundingBoxGridLocations.RemoveAll(l => l.RequiredId.IsNull);

            #endregion
        }

        public override FilterCriteria GetFilterCriteria(Database db, Transaction tr, ObjectId requiredId)
        {
            return tinTinVolumeAndGridSurfaceProvider.GetFilterCriteria(db, tr, requiredId);
        }

        internal override LocationsInfo GetLocations(Database db, ProcessingInfo processingInfo, FilterSettings filterSettings)
        {
            // The civil document is held only for the scope of this block.
            using (CivilDocument.GetCivilDocument(db))
            {
                Transaction trans = db.TransactionManager.TopTransaction;
                var entityIds = GetFilteredIds(db, trans, processingInfo.LabelSettings.RequiredFilter);
                var surfaceIds = GetManuallySelectedObjects(db, trans, entityIds, processingInfo.LabelSettings.RequiredFilter.ManuallySelectedObjects);
                var dummyPoint = Point3d.Origin;

                // The assignment inside the lambda moves the dummy point by (1,1,1) for each
                // surface, so the first surface gets (1,1,1) and the second (2,2,2). This gives
                // each location a distinct placeholder position, not real geometry.
                return new LocationsInfo(surfaceIds.Select(id => new Location(id, dummyPoint = dummyPoint + new Vector3d(1, 1, 1), 0, AnchorPoint.Origin, 0)));
            }
        }

        public override ObjectId GetSelection()
        {
            // Interactive picking is limited to the same three surface types listed in
            // ObjectTypes.
            return GetEntitySelection(new[]
            {
                typeof(TinSurface),
                typeof(TinVolumeSurface),
                typeof(GridSurface)
            });
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedHandles)
        {
            return tinTinVolumeAndGridSurfaceProvider.GetManualObjectSelection(selectedHandles);
        }

        public override string GetObjectLayerName(Database db, Transaction trans, ObjectId id)
        {
            // Returns the surface's own name and not a layer name.
            using (var surface = trans.GetObject<Surface>(id, OpenMode.ForRead))
            {
                return surface.Name;
            }
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            return tinTinVolumeAndGridSurfaceProvider.GetObjectIds(db, trans);
        }

        public override ObjectId GetNestedSelection()
        {
            // The nested pick accepts the same three surface types as the direct selection.
            return GetNestedEntitySelection(new[]
            {
                typeof(TinSurface),
                typeof(TinVolumeSurface),
                typeof(GridSurface)
            });
        }

        #endregion
    }
}
