/*
 * Supplies Civil 3D profile views as the required host objects for labels. For a view, it builds
 * filter criteria from its layer, name, description and style, plus the site of the view's
 * alignment. It collects candidate view ids from model space. UpdateLocationsInfo then assigns
 * each point or segment location to the first filtered view whose grid contains it, queues the
 * labels of unmatched locations for erasure and drops those locations. All work runs in the
 * database's top transaction, so one must already be open.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal class ProfileViewProvider : RequiredSourceProvider
    {
        #region Public Constructor
        /// <summary>
        /// Returns the instance registered under this provider's name; the as-cast yields null if
        /// the mapper returns some other provider type.
        /// </summary>
        public new static ProfileViewProvider AccessUnqiueInstance()
            => ProviderMapper.MapProvider<LabelMarker>(nameof(ProfileViewProvider)) as ProfileViewProvider;
        #endregion

        #region Public Override Properties
        public override string Name => nameof(ProfileViewProvider);
        public override AnchorPoint AnchorPoints => AnchorPoint.None;
        /// <summary>
        /// These flags match the fields GetFilterCriteria fills in: layer data through the
        /// FilterCriteria constructor, the object fields and the site explicitly.
        /// </summary>
        public override FilterFields FilterFields => FilterFields.Layer | FilterFields.LayerDesc | FilterFields.ObjectName | FilterFields.ObjectDesc | FilterFields.ObjectStyle | FilterFields.Site;

        #endregion

        #region Public Override Methods
        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            // The site is read from the view's alignment, not from the view itself; all three
            // opened objects are disposed once the criteria are built.
            using (ProfileView entity = trans.GetEntity<ProfileView>(id, OpenMode.ForRead))
            using (LayerTableRecord layer = trans.GetEntity<LayerTableRecord>(entity.LayerId, OpenMode.ForRead))
            using (Alignment align = trans.GetEntity<Alignment>(entity.AlignmentId, OpenMode.ForRead))
                return new FilterCriteria(layer)
                {
                    ObjectName = entity.Name,
                    ObjectDesc = entity.Description,
                    ObjectStyle = entity.StyleName,
                    Site = align.SiteName
                };
        }


        public override ObjectId GetSelection() => GetSelection(typeof(ProfileView));

        public override IEnumerable<Handle> GetManualObjectSelection(IEnumerable<Handle> selectedHandles)
            => GetManualObjectSelection(selectedHandles, typeof(ProfileView));

        public override void UpdateLocationsInfo(Database db, ProcessingInfo pInfo, LocationsInfo lInfo)
        {
            var tr = db.TransactionManager.TopTransaction;
            var ids = GetFilteredObjectIds(db, tr, pInfo.LabelSettings.RequiredFilter);

            // Because the conditions short-circuit, a location is dropped only if it already has a
            // label whose readable marker names a handle outside the filtered view ids. Unlabelled
            // locations, and those without a marker, stay.
            lInfo.GetPointLocations().RemoveAll(l => !l.GetLabelId().IsNull
                                                     && XData.TryGetLabelMarker(l.GetLabelId(), tr, out LabelMarker marker)
                                                     && !ids.Select(objId => objId.Handle.Value).Contains(marker.RequiredHandle));
            lInfo.Segments.RemoveAll(l => !l.GetLabelId().IsNull
                                                     && XData.TryGetLabelMarker(l.GetLabelId(), tr, out LabelMarker marker)
                                                     && !ids.Select(objId => objId.Handle.Value).Contains(marker.RequiredHandle));

            foreach (var id in ids)
            {
                using (var profile = tr.GetEntity<ProfileView>(id, OpenMode.ForRead))
                {
                    // ToList snapshots the unassigned locations for this view. Once a view claims
                    // a location, its required id is no longer null, so later views in the loop
                    // skip it and the first containing view wins.
                    foreach (var loc in lInfo.GetPointLocations().Where(l => l.GetRequiredId().IsNull).ToList())
                    {
                        if (FindStationAndElevationAtXY(profile, loc.GetPoint()))
                        {
                            loc.SetRequiredId(id);
                        }
                    }

                    foreach (var seg in lInfo.Segments.Where(l => l.GetRequiredId().IsNull).ToList())
                    {
                        // In segment mode, both end points of the curve segment must fall inside
                        // the same view. Otherwise only the segment's single reference point is
                        // tested.
                        if (pInfo.AnchorPoint == AnchorPoint.Segments)
                        {
                            using (var curve = tr.GetEntity<Curve>(seg.GetCurveId(), OpenMode.ForRead))
                            {
                                curve.GetEndPoint(seg.GetSegmentIndex(), out var s, out var e);

                                if (FindStationAndElevationAtXY(profile, s) && FindStationAndElevationAtXY(profile, e))
                                {
                                    seg.SetRequiredId(id);
                                }
                            }
                        }
                        else if (FindStationAndElevationAtXY(profile, seg.GetPoint()))
                        {
                            seg.SetRequiredId(id);
                        }
                    }
                }
            }

            // This runs before the removals below, while unmatched locations are still in the
            // lists. Only locations that already carry a label add an id to erase.
            lInfo.GetLabelsToErase().AddRange(lInfo.GetAllLocations()
                                                    .Where(l => l.GetRequiredId().IsNull && !l.GetLabelId().IsNull)
                                                    .Select(l => l.GetLabelId()));

            // Every location left without a required view is discarded after its label, if any,
            // has been queued above.
            lInfo.GetPointLocations().RemoveAll(l => l.GetRequiredId().IsNull);
            lInfo.Segments.RemoveAll(l => l.GetRequiredId().IsNull);
        }

        private static bool FindStationAndElevationAtXY(ProfileView profileView, Point3d point)
        {
            // The station and elevation outputs are thrown away; only whether the point lies
            // within the view matters.
            double s = 0.0, e = 0.0;
            return profileView.FindStationAndElevationAtXY(point.X, point.Y, ref s, ref e);
        }

        protected override IEnumerable<ObjectId> GetObjectIds(Database db, Transaction tr)
        {
            using (var bundle = tr.GetModelSpaceBundle(db, OpenMode.ForRead, OpenMode.ForRead))
            {
                var ids = bundle.ModelSpace.Cast<ObjectId>();
                var rxClass = RXObject.GetClass(typeof(ProfileView));
                // The RX-class test also accepts classes derived from ProfileView. ToList
                // materializes the result before the model-space bundle is disposed.
                return ids.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(rxClass)).ToList();
            }
        }
        #endregion

    }
}
