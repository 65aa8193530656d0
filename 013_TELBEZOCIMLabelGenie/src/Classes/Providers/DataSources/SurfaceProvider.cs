/*
 * Makes Civil 3D TIN, TIN volume and grid surfaces the required source that labels must lie on.
 * GetLocations and MatchExistingLabels both start from the same set of surfaces: the filter
 * results plus the manually selected objects. MatchExistingLabels prunes labels marked for
 * surfaces outside that set. It then gives each unclaimed location the first surface that contains
 * it, queues labels of locations with no surface for deletion and drops those locations.
 * Filtering, selection and object listing are handed to a shared
 * TinTinVolumeAndGridSurfaceProvider.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;

using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources;
using TELBEZO.C3D.Shared.Enums;

using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Enums;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal sealed class SurfaceProvider : RequiredSourceProvider
    {
        /// <summary>
        /// Wrapped provider that supplies FilterFields, filter criteria, manual selection and the
        /// object id list for the three surface types.
        /// </summary>
        private readonly TinTinVolumeAndGridSurfaceProvider _surfaceProvider;
        public SurfaceProvider()
        {
            _surfaceProvider = new TinTinVolumeAndGridSurfaceProvider();
            // Override fields offered for surface labels; only Show Tooltips has a non-null last
            // argument.
            _FieldDefinitions.AddRange(new List<AcadFieldDefinition>
            {
                OverridePartDefinition.CreateField(this, "Color", "color", AcadFieldCustomizationDefinition.StandardText, null),
                OverridePartDefinition.CreateField(this, "Description", AcadFieldCustomizationDefinition.StandardText, null),
                OverridePartDefinition.CreateField(this, "Layer", AcadFieldCustomizationDefinition.StandardText, null),
                OverridePartDefinition.CreateField(this, "Linetype", AcadFieldCustomizationDefinition.StandardText, null),
                OverridePartDefinition.CreateField(this, "Linetype Scale", "LinetypeScale", AcadFieldCustomizationDefinition.StandardLength, null),
                OverridePartDefinition.CreateField(this, "Lineweight", AcadFieldCustomizationDefinition.StandardShortLength, null),
                OverridePartDefinition.CreateField(this, "Name", AcadFieldCustomizationDefinition.StandardText, null),
                OverridePartDefinition.CreateField(this, "Plot Style", "PlotStyleName", AcadFieldCustomizationDefinition.StandardText, null),
                OverridePartDefinition.CreateField(this, "Show Tooltips", "ShowTooltip", AcadFieldCustomizationDefinition.StandardText, "bl0"),
                OverridePartDefinition.CreateField(this, "True Color", "TrueColor", AcadFieldCustomizationDefinition.StandardText, null)
            });
        }

        public override string Name => "Surface";

        public override AnchorPoint AnchorPoints => AnchorPoint.None;

        public override FilterFields FilterFields => _surfaceProvider.FilterFields;

        public override List<Type> ObjectTypes => new List<Type> { typeof(TinSurface), typeof(TinVolumeSurface), typeof(GridSurface) };

        /// <summary>
        /// Expects an open top transaction on db. Changes locations in place: RequiredId is filled
        /// in, unmatched entries are removed and their label ids are appended to ToDelete.
        /// </summary>
        public override void MatchExistingLabels(Database db, ProcessingInfo processInfo, LocationsInfo locations)
        {
            Transaction trans = db.TransactionManager.TopTransaction;

            ObjectId[] filteredIds = GetFilteredIds(db, trans, processInfo.LabelSettings.RequiredFilter);
            // Manual picks are merged into the filtered ids, and this array is the full set of
            // acceptable surfaces for this run.
            ObjectId[] surfaceIds = AddManualSelectionIds(db, trans, filteredIds, processInfo.LabelSettings.RequiredFilter.ManuallySelectedObjects);
            // A point location whose existing label carries a marker for a surface outside
            // surfaceIds is dropped outright. Locations with no label, or whose label has no
            // marker, are kept.
            locations.Points.RemoveAll(l =>
            {
                if ((l.LabelId.IsNull == false) && XData.TryGetMark(l.LabelId, trans, out LabelMarker mark))
                {
                    // Compares handle values: a label whose RequiredHandle is 0x2A1 is kept only
                    // if some id in surfaceIds has that handle.
                    return (surfaceIds.Select(id => id.Handle.Value).Contains(mark.RequiredHandle) == false);
                }

                return false;
            });

            // Same pruning for segment locations.
            locations.Segments.RemoveAll((l) =>
            {
                if ((l.LabelId.IsNull == false) && XData.TryGetMark(l.LabelId, trans, out LabelMarker mark))
                {
                    return (surfaceIds.Select(id => id.Handle.Value).Contains(mark.RequiredHandle) == false);
                }

                return false;
            });

            // Same pruning for bounding-box grid locations.
            locations.BoundingBoxGridLocations.RemoveAll((l) =>
            {

                if ((l.LabelId.IsNull == false) && XData.TryGetMark(l.LabelId, trans, out LabelMarker mark))
                {
                    return (surfaceIds.Select(id => id.Handle.Value).Contains(mark.RequiredHandle) == false);
                }

                return false;
            });

            // Surfaces are tried in surfaceIds order. The Where below is re-evaluated for each
            // surface and skips locations that already have a RequiredId, so the first surface
            // that contains a location claims it.
            foreach (ObjectId surfaceId in surfaceIds)
            {
                using (Autodesk.Civil.DatabaseServices.Surface surface = trans.Get<Autodesk.Civil.DatabaseServices.Surface>(surfaceId))
                {
                    foreach (Location location in locations.AllLocations.Where(l => l.RequiredId.IsNull))
                    {
                        var point = location.Point;

                        // In Segments mode a linear location needs its whole segment on the
                        // surface, so both segment ends are tested instead of the single point.
                        if (processInfo.AnchorPoint == AnchorPoint.Segments)
                        {
                            if (location is LinearLocation linearLocation)
                            {
                                using (var curve = trans.Get<Curve>(linearLocation.AnchorId))
                                {
                                    // Ends of the segment of the anchor curve that holds
                                    // linearLocation.Parameter.
                                    curve.GetSegmentEnds(linearLocation.Parameter, out Autodesk.AutoCAD.Geometry.Point3d start, out Autodesk.AutoCAD.Geometry.Point3d end);

                                    if (surface.Contains(start.ToPoint2d()) && surface.Contains(end.ToPoint2d()))
                                    {
                                        linearLocation.RequiredId = surface.Id;
                                    }

                                    // Skips the point test. A segment with only one end on this
                                    // surface stays unclaimed here and can still be claimed by a
                                    // later surface.
                                    continue;
                                }
                            }
                        }

                        // Any other location is tested by its XY point alone.
                        if (surface.Contains(point.ToPoint2d()))
                        {
                            location.RequiredId = surface.Id;
                        }
                    }
                }
            }

            // Must run before the removals below: each location that no surface claimed but that
            // already has a label queues that label for deletion.
            locations.ToDelete.AddRange(locations.AllLocations.Where(l => l.RequiredId.IsNull && l.LabelId.IsNull == false).Select(l => l.LabelId));
            // Drops every location left without a surface, whether or not it had a label.
            locations.Points.RemoveAll(location => location.RequiredId.IsNull);
            locations.Segments.RemoveAll(location => location.RequiredId.IsNull);
            locations.BoundingBoxGridLocations.RemoveAll(location => location.RequiredId.IsNull);
        }

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            return _surfaceProvider.GetFilterCriteria(db, trans, id);
        }

        /// <summary>
        /// Returns one placeholder Location per selected surface, anchored at AnchorPoint.Origin
        /// with draw order and rotation 0.
        /// </summary>
        internal override LocationsInfo GetLocations(Database db, ProcessingInfo processInfo, FilterSettings filter)
        {
            using (CivilDocument.GetCivilDocument(db))
            {
                Transaction trans = db.TransactionManager.TopTransaction;
                ObjectId[] filteredIds = GetFilteredIds(db, trans, processInfo.LabelSettings.RequiredFilter);
                ObjectId[] surfaceIds = AddManualSelectionIds(db, trans, filteredIds, processInfo.LabelSettings.RequiredFilter.ManuallySelectedObjects);
                var dummyPoint = Autodesk.AutoCAD.Geometry.Point3d.Origin;
                // The compound assignment advances dummyPoint before each Location is built. The
                // first surface gets (1,1,1), the second (2,2,2) and so on, so each has a distinct
                // point.
                return new LocationsInfo(surfaceIds.Select(id => new Location(id, dummyPoint += new Autodesk.AutoCAD.Geometry.Vector3d(1, 1, 1), 0, AnchorPoint.Origin, 0)));
            }
        }

        public override ObjectId GetSelection()
        {
            return GetEntitySelection(typeof(TinSurface), typeof(TinVolumeSurface), typeof(GridSurface));
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            return _surfaceProvider.GetManualObjectSelection(selectedObjectHandles);
        }

        public override string GetObjectLayerName(Database db, Transaction trans, ObjectId id)
        {
            // The value returned is the surface's Name.
            using (Autodesk.Civil.DatabaseServices.Surface surface = trans.Get<Autodesk.Civil.DatabaseServices.Surface>(id))
            {
                return surface.Name;
            }
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            return _surfaceProvider.GetObjectIds(db, trans);
        }

        public override ObjectId GetNestedSelection()
        {
            return GetNestedEntitySelection(typeof(TinSurface), typeof(TinVolumeSurface), typeof(GridSurface));
        }
    }
}
