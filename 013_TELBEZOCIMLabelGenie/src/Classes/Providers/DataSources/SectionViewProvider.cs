/*
 * Makes Civil 3D section views a required source that filters label locations created by other
 * data sources instead of anchoring labels itself. MatchExistingLabels combines the views that
 * pass the required filter with any picked by hand. It discards labeled locations whose mark names
 * a view outside that set, and ties each location that has no view yet to the first section view
 * covering it. Locations left without a view have their labels queued for deletion and are then
 * removed. Filtering, object lookup and manual selection are forwarded to a shared-library
 * provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Enums;
using ACADApp = Autodesk.AutoCAD.ApplicationServices.Application;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal class SectionViewProvider : RequiredSourceProvider
    {
        /// <summary>
        /// Fetched from ProviderMapper under the exact text that Name returns. A mismatch, or a
        /// provider of another type under that name, gives null through the as cast.
        /// </summary>
        public static SectionViewProvider Instance => ProviderMapper.GetDataSourceProvider("Section Views") as SectionViewProvider;

        public override string Name { get => "Section Views"; }

        /// <summary>
        /// No anchors are offered here, because this provider only assigns views to locations
        /// supplied to MatchExistingLabels.
        /// </summary>
        public override AnchorPoint AnchorPoints => AnchorPoint.None;

        public override FilterFields FilterFields => _sectionViewProvider.FilterFields;

        public override List<Type> ObjectTypes => new List<Type> { typeof(SectionView) };

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id) => _sectionViewProvider.GetFilterCriteria(db, trans, id);

        /// <summary>
        /// Backs FilterFields, GetFilterCriteria, GetManualObjectSelection and GetObjectIds, and
        /// lives as long as this provider.
        /// </summary>
        readonly C3D.Shared.Classes.Providers.DataSources.SectionViewProvider _sectionViewProvider = new C3D.Shared.Classes.Providers.DataSources.SectionViewProvider();

        public override ObjectId GetSelection() => GetEntitySelection(new[] { typeof(SectionView) });

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles) => _sectionViewProvider.GetManualObjectSelection(selectedObjectHandles);

        public override void MatchExistingLabels(Database db, ProcessingInfo processInfo, LocationsInfo locations)
        {
            // Uses the transaction the caller already has open rather than starting its own.
            var trans = db.TransactionManager.TopTransaction;
            var filteredIds = GetFilteredIds(db, trans, processInfo.LabelSettings.RequiredFilter);
            // This view set drives every check below. A labeled location is discarded only when
            // its mark can be read and its RequiredHandle matches none of these views' handles.
            // For example, views with handles 0x10 and 0x11 keep a label marked 0x11 and drop one
            // marked 0x12. Those dropped labels are not queued in ToDelete, and a label whose mark
            // cannot be read survives.
            var filteredLabelIds = AddManualSelectionIds(db, trans, filteredIds, processInfo.LabelSettings.RequiredFilter.ManuallySelectedObjects);

            // Remove points that don't match the selected objects
            locations.Points.RemoveAll(l => !l.LabelId.IsNull && XData.TryGetMark(l.LabelId, trans, out var mark) && !filteredLabelIds.Select(id => id.Handle.Value).Contains(mark.RequiredHandle));

            // Remove locations that don't match the selected objects
            locations.Segments.RemoveAll(l => !l.LabelId.IsNull && XData.TryGetMark(l.LabelId, trans, out var mark) && !filteredLabelIds.Select(id => id.Handle.Value).Contains(mark.RequiredHandle));

            // Add missing filter criterias to locations
            foreach (var sectionViewId in filteredLabelIds)
            {
                // The view is disposed at the end of each pass. Because only locations without a
                // RequiredId are examined, earlier views in filteredLabelIds take priority where
                // views overlap.
                using var view = trans.Get<SectionView>(sectionViewId);

                // Add points that are contained in the view
                foreach (var pointLocation in locations.Points.Where(l => l.RequiredId.IsNull))
                {
                    // The Where filters above are evaluated as the loop advances. Setting
                    // RequiredId does not add to or remove from the lists, so the enumeration is
                    // not disturbed.
                    if (ContainedInView(view, pointLocation.Point))
                        pointLocation.RequiredId = sectionViewId;
                }

                // Add Lines that are contained in the view
                foreach (var pointLocation in locations.Segments.Where(l => l.RequiredId.IsNull))
                {
                    // In segment mode both ends of the segment, taken from the anchor curve at the
                    // location's parameter, must fall inside the view. A segment with only one end
                    // inside is not assigned to that view.
                    if (processInfo.AnchorPoint == AnchorPoint.Segments)
                    {
                        using var curve = trans.Get<Curve>(pointLocation.AnchorId);
                        curve.GetSegmentEnds(pointLocation.Parameter, out var start, out var end);
                        if (ContainedInView(view, start) && ContainedInView(view, end))
                            pointLocation.RequiredId = sectionViewId;
                    }
                    else
                    {
                        // In any other mode the location's single stored point decides, as it does
                        // for point locations.
                        if (ContainedInView(view, pointLocation.Point))
                            pointLocation.RequiredId = sectionViewId;
                    }
                }
            }

            // Delete any locations that don't have a required ID left
            locations.ToDelete.AddRange(locations.AllLocations.Where(l => l.RequiredId.IsNull && !l.LabelId.IsNull).Select(l => l.LabelId).ToList());
            // Comes after the ToDelete collection above so that label ids are gathered before
            // their unassigned locations leave Points and Segments.
            locations.Points.RemoveAll(l => l.RequiredId.IsNull);
            locations.Segments.RemoveAll(l => l.RequiredId.IsNull);
        }

        /// <summary>
        /// Counts a true result from FindOffsetAndElevationAtXY as containment. Only the X and Y
        /// coordinates are passed, and the offset and elevation outputs are ignored.
        /// </summary>
        static bool ContainedInView(SectionView view, Point3d point)
        {
            double offset = 0;
            double elevation = 0;
            return view.FindOffsetAndElevationAtXY(point.X, point.Y, ref offset, ref elevation);
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans) => _sectionViewProvider.GetObjectIds(db, trans);

        /// <summary>
        /// Limits the nested-entity pick to SectionView objects.
        /// </summary>
        public override ObjectId GetNestedSelection()
            => GetNestedEntitySelection(new[] { typeof(SectionView) });
    }
}
