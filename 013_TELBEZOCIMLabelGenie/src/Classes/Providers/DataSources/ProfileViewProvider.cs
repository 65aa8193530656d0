/*
 * Makes Civil 3D profile views act as a required source. Instead of supplying anchor points, it
 * narrows label locations produced elsewhere to those that lie inside chosen profile views.
 * MatchExistingLabels first builds the set of views that pass the required filter, plus any picked
 * by hand. It then drops labeled locations whose stored mark points to a view outside that set,
 * and gives each unassigned location the first view that contains it. Finally it queues the labels
 * of locations still without a view for deletion and removes those locations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Enums;
using ACADApp = Autodesk.AutoCAD.ApplicationServices.Application;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal class ProfileViewProvider : RequiredSourceProvider
    {
        /// <summary>
        /// Looks the provider up by the same string that Name returns. If either string changes, or
        /// a provider of another type is registered under that name, the as cast makes this return
        /// null.
        /// </summary>
        public static ProfileViewProvider Instance => ProviderMapper.GetDataSourceProvider("Profile Views") as ProfileViewProvider;


        public override string Name { get => "Profile Views"; }

        /// <summary>
        /// This source offers no anchor points of its own. Its work is done in MatchExistingLabels,
        /// on locations it is handed.
        /// </summary>
        public override AnchorPoint AnchorPoints => AnchorPoint.None;


        public override FilterFields FilterFields => _profileViewProvider.FilterFields;

        public override List<Type> ObjectTypes => new List<Type> { typeof(ProfileView) };

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id) => _profileViewProvider.GetFilterCriteria(db, trans, id);

        /// <summary>
        /// Shared-library counterpart used by FilterFields, GetFilterCriteria,
        /// GetManualObjectSelection and GetObjectIds. It is created together with this instance.
        /// </summary>
        readonly C3D.Shared.Classes.Providers.DataSources.ProfileViewProvider _profileViewProvider = new C3D.Shared.Classes.Providers.DataSources.ProfileViewProvider();

        public override ObjectId GetSelection() => GetEntitySelection(new[] { typeof(ProfileView) });

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles) => _profileViewProvider.GetManualObjectSelection(selectedObjectHandles);

        public override void MatchExistingLabels(Database db, ProcessingInfo processInfo, LocationsInfo locations)
        {
            // Relies on a top transaction that the caller has already opened. Every view and curve
            // read below goes through it.
            var trans = db.TransactionManager.TopTransaction;
            var filteredIds = GetFilteredIds(db, trans, processInfo.LabelSettings.RequiredFilter);
            // Merges manual picks into the filtered ids to form the view set used by every check
            // below. In the two removals that follow, a labeled location is dropped only when its
            // mark can be read and its RequiredHandle is not among the handle values of those
            // views. For example, with views whose handles are 0x2A and 0x2B, a label marked 0x2C
            // is removed, while a label whose mark cannot be read is kept. Labels removed this way
            // are not added to ToDelete.
            var filteredLabelIds = AddManualSelectionIds(db, trans, filteredIds, processInfo.LabelSettings.RequiredFilter.ManuallySelectedObjects);

            // Remove points that don't match the selected objects, or if selected objects is empty, remove labeled points
            locations.Points.RemoveAll(l => !l.LabelId.IsNull && XData.TryGetMark(l.LabelId, trans, out var mark) && !filteredLabelIds.Select(id => id.Handle.Value).Contains(mark.RequiredHandle));

            // Remove locations that don't match the selected objects, or if selected objects is empty, remove labeled points
            locations.Segments.RemoveAll(l => !l.LabelId.IsNull && XData.TryGetMark(l.LabelId, trans, out var mark) && !filteredLabelIds.Select(id => id.Handle.Value).Contains(mark.RequiredHandle));

            // Add missing filter criterias to locations
            foreach (var profileViewId in filteredLabelIds)
            {
                // The view is disposed at the end of each iteration. Views are processed in the
                // order of filteredLabelIds, and only locations without a RequiredId are
                // considered, so a location inside two overlapping views keeps the first one.
                using var view = trans.Get<ProfileView>(profileViewId);

                // Add points that are contained in the view
                foreach (var pointLocation in locations.Points.Where(l => l.RequiredId.IsNull).ToList())
                {
                    if (ContainedInView(view, pointLocation.Point))
                        pointLocation.RequiredId = profileViewId;
                }

                // Add segments that are contained in the view
                foreach (var pointLocation in locations.Segments.Where(l => l.RequiredId.IsNull).ToList())
                {
                    // In segment mode a segment counts only when both of its ends, read from the
                    // anchor curve at the location's parameter, lie inside the view. For example,
                    // a segment that starts inside the view and ends past its right edge is not
                    // assigned to that view.
                    if (processInfo.AnchorPoint == AnchorPoint.Segments)
                    {
                        using var curve = trans.Get<Curve>(pointLocation.AnchorId);
                        curve.GetSegmentEnds(pointLocation.Parameter, out var start, out var end);
                        if (ContainedInView(view, start) && ContainedInView(view, end))
                            pointLocation.RequiredId = profileViewId;
                    }
                    else
                    {
                        // In any other mode the segment is judged by its single stored point, the
                        // same way point locations are.
                        if (ContainedInView(view, pointLocation.Point))
                            pointLocation.RequiredId = profileViewId;
                    }
                }
            }

            // Delete any locations that don't have a required ID left
            locations.ToDelete.AddRange(locations.AllLocations.Where(l => l.RequiredId.IsNull && !l.LabelId.IsNull).Select(l => l.LabelId).ToList());
            // Runs after the ToDelete collection above, so those label ids are taken while the
            // unassigned locations are still in Points and Segments. Any location without a view,
            // labeled or not, is dropped here.
            locations.Points.RemoveAll(l => l.RequiredId.IsNull);
            locations.Segments.RemoveAll(l => l.RequiredId.IsNull);
        }

        /// <summary>
        /// Treats a true result from FindStationAndElevationAtXY as the point lying inside the
        /// view. Only X and Y are passed, so Z is ignored, and the station and elevation written
        /// back are discarded.
        /// </summary>
        static bool ContainedInView(ProfileView view, Point3d point)
        {
            double station = 0;
            double elevation = 0;
            return view.FindStationAndElevationAtXY(point.X, point.Y, ref station, ref elevation);
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans) => _profileViewProvider.GetObjectIds(db, trans);

        /// <summary>
        /// Limits the nested-entity pick to ProfileView objects.
        /// </summary>
        public override ObjectId GetNestedSelection()
            => GetNestedEntitySelection(new[] { typeof(ProfileView) });
    }
}
