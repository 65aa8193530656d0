/*
 * Makes Civil 3D profile views the required source for label placement. A shared provider created
 * in the constructor handles filter fields, filter criteria, manual selection and object ids; this
 * class adds only the geometric test of whether a point lies on a view. MatchExistingLabels first
 * removes existing labels whose recorded profile view is outside the filtered set. It then tests
 * every unassigned label location against each remaining view and queues text that found no view
 * for erasure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    /// <summary>
    /// Provides access to Civil 3D Profile View data sources for label generation
    /// </summary>
    internal class ProfileViewProvider : RequiredSourceProvider
    {
        #region Singleton

        /// <summary>
        /// Geerntes a static instance of ProfileViewProvider
        /// </summary>
        public static ProfileViewProvider Instance()
        {
            // The instance comes from ProviderMapper under the ProfileView key, so the `as` cast
            // yields null if that key maps to a different provider type.
            return ProviderMapper.Instance(KeyGenerator.ProfileView) as ProfileViewProvider;
        }
        #endregion

        #region Overrides
        public override string Name
        {
            get { return KeyGenerator.ProfileView; }
        }
        public override AnchorPoint AnchorPoints
        {
            get { return AnchorPoint.None; }
        }
        #endregion

        /// <summary>
        /// Every call forwarded below goes to this one shared instance, which lives as long as this
        /// provider.
        /// </summary>
        private readonly C3D.Shared.Classes.Providers.DataSources.ProfileViewProvider _sharedProviderInstance;

        public ProfileViewProvider()
        {
            _sharedProviderInstance = new C3D.Shared.Classes.Providers.DataSources.ProfileViewProvider();
        }

        #region - Provider Actions -

        public override TELBEZO.C3D.Shared.Enums.FilterFields FilterFields => _sharedProviderInstance.FilterFields;

        public override List<Type> ObjectTypes
        {
            get { return new List<Type> { typeof(ProfileView) }; }
        }

        public override FilterCriteria GetFilterCriteria(Database database, Transaction trans, ObjectId label)
        {
            return _sharedProviderInstance.GetFilterCriteria(database, trans, label);
        }

        public override ObjectId GetSelection()
        {
            return GetEntitySelection(new[] { typeof(ProfileView) });
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> handles)
        {
            return _sharedProviderInstance.GetManualObjectSelection(handles);
        }

        public override void MatchExistingLabels(Database database, ProcessingInfo info, LocationsInfo locations)
        {
            // Relies on a transaction the caller has already started; every object read below goes
            // through it.
            var trans = database.TransactionManager.TopTransaction;
            var requiredIds = GetFilteredIds(database, trans, info.LabelSettings.RequiredFilter);
            // The set of profile views is narrowed in two steps: first by the required filter's
            // criteria, then by any manually selected objects.
            var ids = FilterObjectIds(database, trans, requiredIds, info.LabelSettings.RequiredFilter.ManuallySelectedObjects);

            //Remove labels whose profile view is not part of the filtered selection
            locations.ParcelLabelLocations.RemoveAll(
                l => !l.TextId.IsNull && XData.GetData(l.TextId, trans, out LabelMarker mData) && !ids.Select(x => x.Handle.Value).Contains(mData.RequiredHandle));
            // A label is dropped here only when it has text, its marker XData can be read and the
            // marker's RequiredHandle matches no handle in ids. Labels without text or without a
            // marker stay for the matching below.
            locations.Segments.RemoveAll(l => !l.TextId.IsNull && XData.GetData(l.TextId, trans, out LabelMarker mData) && !ids.Select(x => x.Handle.Value).Contains(mData.RequiredHandle));

            foreach (var profileViewId in ids)
            {
                using (var profileView = trans.GetObject<ProfileView>(profileViewId, OpenMode.ForRead))
                {
                    // ToList takes a snapshot before AppendLocation runs. The Where is rebuilt for
                    // each view, so only locations whose RequiredId is still null are tested
                    // against the next view.
                    foreach (var label in locations.ParcelLabelLocations.Where(l => l.RequiredId.IsNull).ToList())
                    {
                        if (FindStationAndElevationAtXY(profileView, label.BasePoint)) label.AppendLocation(profileViewId);
                    }
                    foreach (var label in locations.Segments.Where(l => l.RequiredId.IsNull).ToList())
                    {
                        // In segment anchor mode both curve extents of the leader line must fall
                        // on the view. In other modes the base point alone decides.
                        if (info.AnchorPoint == AnchorPoint.Segments)
                        {
                            using (var curve = trans.GetObject<Curve>(label.LeaderLineId, OpenMode.ForRead))
                            {
                                // Which two points come back depends on the label's
                                // LabelLocationType.
                                curve.GetCurveExtents(label.LabelLocationType, out var locOne, out var locTwo);
                                if (FindStationAndElevationAtXY(profileView, locOne) && FindStationAndElevationAtXY(profileView, locTwo))
                                {
                                    label.AppendLocation(profileViewId);
                                }
                            }
                        }
                        else
                        {
                            if (FindStationAndElevationAtXY(profileView, label.BasePoint)) label.AppendLocation(profileViewId);
                        }
                    }
                }
            }

            //Queue labels not placed on any profile view for removal
            locations.LabelsToErase.AddRange(locations.AllLocations.Where(l => l.RequiredId.IsNull && !l.TextId.IsNull)
                .Select(l => l.TextId));

            // Unassigned locations are dropped so that later steps see only labels tied to a
            // profile view.
            locations.ParcelLabelLocations.RemoveAll(l => l.RequiredId.IsNull);
            locations.Segments.RemoveAll(l => l.RequiredId.IsNull);
        }

        private static bool FindStationAndElevationAtXY(ProfileView profileView, Autodesk.AutoCAD.Geometry.Point3d point)
        {
            // Station and elevation are thrown away; only the success flag from the Civil 3D call
            // is used.
            double elevation = 0, station = 0;
            return profileView.FindStationAndElevationAtXY(point.X, point.Y, ref station, ref elevation);
        }

        public override List<ObjectId> GetObjectIds(Database database, Transaction trans)
        {
            return _sharedProviderInstance.GetObjectIds(database, trans);
        }

        /// <summary>
        /// Nested selection accepts only ProfileView entities, the same type GetSelection uses.
        /// </summary>
        public override ObjectId GetNestedSelection() => GetNestedEntitySelection(new[] { typeof(ProfileView) });
        #endregion
    }
}
