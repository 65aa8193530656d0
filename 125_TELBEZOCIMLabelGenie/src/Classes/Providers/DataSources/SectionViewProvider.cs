/*
 * Acts as the label-side data source for Civil 3D section views. Filter fields, filter criteria,
 * object ids and manual selection are handed to a shared section view provider. Its own work is in
 * MatchExistingLabels, which drops labels tied to objects outside the filter. It then attaches
 * each remaining location and segment to a section view that contains it and discards whatever
 * stays unattached. It never builds locations itself, so GetLocations only throws.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal class SectionViewProvider : RequiredSourceProvider
    {
        /// <summary>
        /// Shared provider that holds the filter and selection logic the overrides below forward
        /// to.
        /// </summary>
        private readonly TELBEZO.C3D.Shared.Classes.Providers.DataSources.SectionViewProvider sectionViewProvider = new TELBEZO.C3D.Shared.Classes.Providers.DataSources.SectionViewProvider();

        /// <summary>
        /// Fetches the instance registered under "SectionView"; the as-cast yields null if the
        /// mapper returns a provider of another type.
        /// </summary>
        public static SectionViewProvider Instance()
        {
            return ProviderMapper.GetDataSourceProvider("SectionView") as SectionViewProvider;
        }

        public override string Name => "SectionView";

        /// <summary>
        /// Section views supply no anchor points of their own.
        /// </summary>
        public override AnchorPoint AnchorPoints => AnchorPoint.None;

        public override FilterFields FilterFields => sectionViewProvider.FilterFields;

        public override List<Type> ObjectTypes => new List<Type>()
            {
                typeof(Autodesk.Civil.DatabaseServices.SectionView)
            };

        public override FilterCriteria GetFilterCriteria(Database database, Transaction trans, ObjectId objId)
        {
            return this.sectionViewProvider.GetFilterCriteria(database, trans, objId);
        }

        public override ObjectId GetSelection()
        {
            return GetEntitySelection(new Type[] { typeof(Autodesk.Civil.DatabaseServices.SectionView) });
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> handles)
        {
            return this.sectionViewProvider.GetManualObjectSelection(handles);
        }

        public override void MatchExistingLabels(Database database, ProcessingInfo processingInfo, LocationsInfo locationsInfo)
        {
            // Relies on a transaction already being open on the database.
            var trans = database.TransactionManager.TopTransaction;

            // The first pass applies the required filter; the second keeps only ids that are also
            // among the manually selected objects.
            var ids = this.GetFilteredIds(database, trans, processingInfo.LabelSettings.RequiredFilter);
            //Both the ids and the manually selected objects must exist
            ids = this.GetFilteredIds(database, trans, ids, processingInfo.LabelSettings.RequiredFilter.ManuallySelectedObjects);

            // Drops a location only if it has a label whose marker names a required handle outside
            // the filtered ids; entries without a label or without a readable marker stay.
            locationsInfo.Locations.RemoveAll(l => !l.LabelId.IsNull && XData.GetLabelMarker(l.LabelId, trans, out var labelMarker)
                                                                    && !ids.Select(id => id.Handle.Value).Contains(labelMarker.RequiredHandle));

            locationsInfo.Segments.RemoveAll(l => !l.LabelId.IsNull && XData.GetLabelMarker(l.LabelId, trans, out var labelMarker)
                                                                    && !ids.Select(id => id.Handle.Value).Contains(labelMarker.RequiredHandle));
            // Locations and segments are filtered on a null Id lazily, so once one is assigned
            // later views skip it and the first containing view in id order wins.
            foreach (var id in ids)
            {
                using (var sectionView = trans.GetObject<Autodesk.Civil.DatabaseServices.SectionView>(id, OpenMode.ForRead))
                {
                    foreach (var location in locationsInfo.Locations.Where(l => l.Id.IsNull))
                    {
                        if (IsPointOnView(sectionView, location.Position))
                        {
                            location.Id = id;
                        }
                    }
                    foreach (var segment in locationsInfo.Segments.Where(l => l.Id.IsNull))
                    {
                        // In segment mode both ends of the curve piece at the segment's parameter
                        // must lie on the same view; otherwise only the segment position is
                        // tested.
                        if (processingInfo.AnchorPoint == AnchorPoint.Segments)
                        {
                            using (var curve = trans.GetObject<Curve>(segment.GetObjectId(), OpenMode.ForRead))
                            {
                                curve.GetStartEndPointsAtParam(segment.GetParameter(), out var start, out var end);

                                if (IsPointOnView(sectionView, start) && IsPointOnView(sectionView, end))
                                {
                                    segment.Id = id;
                                }
                            }
                        }
                        else
                        {
                            if (IsPointOnView(sectionView, segment.Position))
                            {
                                segment.Id = id;
                            }
                        }
                    }
                }
            }
            // Labels whose location found no view are kept as historical ids before the unassigned
            // locations are removed; segment labels are not collected here.
            locationsInfo.HistoricalIds.AddRange(locationsInfo.Locations.Where(l => l.Id.IsNull && !l.LabelId.IsNull)
                                                                           .Select(l => l.LabelId));
            locationsInfo.Locations.RemoveAll(l => l.Id.IsNull);
            locationsInfo.Segments.RemoveAll(l => l.Id.IsNull);
        }

        /// <summary>
        /// Uses only the success flag of FindOffsetAndElevationAtXY; the offset and elevation it
        /// writes are thrown away.
        /// </summary>
        private static bool IsPointOnView(Autodesk.Civil.DatabaseServices.SectionView sectionView, Point3d position)
        {
            double offset = 0;
            double elevation = 0;
            return sectionView.FindOffsetAndElevationAtXY(position.X, position.Y, ref offset, ref elevation);
        }

        public override List<ObjectId> GetObjectIds(Database database, Transaction trans)
        {
            return this.sectionViewProvider.GetObjectIds(database, trans);
        }

        /// <summary>
        /// Locations come from other sources and are only matched here, so generating them is
        /// rejected.
        /// </summary>
        internal override LocationsInfo GetLocations(Database database, ProcessingInfo processingInfo, FilterSettings filterSettings)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Nested selection is limited to section views, like GetSelection.
        /// </summary>
        public override ObjectId GetNestedSelection()
        {
            return GetNestedEntitySelection(new Type[] { typeof(Autodesk.Civil.DatabaseServices.SectionView) });
        }
    }
}
