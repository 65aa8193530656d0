/*
 * Supplies section views as the required source for labels. It collects the section views in model
 * space and builds filter criteria from a view's layer, the name of its sample line group, its
 * description and style, and the site of that group's alignment. RemoveDuplicateLocations drops
 * label locations whose marker points at a view outside the filtered set. It assigns each
 * remaining unassigned location to the first view whose area contains it, then queues the entities
 * of locations left unassigned for deletion. It reads the database's top transaction, so a
 * transaction must already be open.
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
    internal class SectionViewProvider : RequiredSourceProvider
    {
        /// <summary>
        /// Resolved through ProviderMapper by the SectionView name on every access; the cast yields
        /// null if the provider registered under that name is of another type.
        /// </summary>
        public static SectionViewProvider Instance => ProviderMapper.GetProvider(nameof( SectionView )) as SectionViewProvider;

        public override string Name => nameof(SectionView);
        public override AnchorPoint AnchorPoints => AnchorPoint.None;

        public override FilterFields FilterFields =>
            FilterFields.Layer | 
            FilterFields.LayerDesc | 
            FilterFields.ObjectName | 
            FilterFields.ObjectDesc | 
            FilterFields.ObjectStyle | 
            FilterFields.Site;

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId sourceId)
        {
            using (var view = trans.GetObject<SectionView>(sourceId))
            using (var layer = trans.GetObject<LayerTableRecord>(view.LayerId))
            using (var line = trans.GetObject<SampleLine>(view.ParentEntityId))
            using (var group = trans.GetObject<SampleLineGroup>(line.GroupId))
            {
                // The alignment id is read from the group's COM object through dynamic binding and
                // converted back to an ObjectId, so a wrong member name fails only at run time.
                dynamic acadGroup = group.AcadObject;
                ObjectId baselineId = DBObject.FromAcadObject( acadGroup.AlignmentId );
                using (var align = trans.GetObject<Alignment>(baselineId))
                {
                    return new FilterCriteria(layer)
                           {
                               ObjectName = group.Name,
                               ObjectDesc = view.Description,
                               ObjectStyle = view.StyleName,
                               Site = align.SiteName
                           };
                }
            }
        }

        public override ObjectId GetSelection()
        {
            return PromptSelection(typeof(SectionView));
        }

        public override void RemoveDuplicateLocations(Database db, ProcessingInfo info, LocationsInfo locInfo)
        {
            // GetObjectIds and every GetObject call below depend on this outer transaction.
            var trans = db.TransactionManager.TopTransaction;
            var ids = GetObjectIds(db,trans, info.LabelSettings.RequiredFilter);

            // Only locations that already have an entity carrying a LabelMarker are tested; one
            // whose RequiredHandle is not among the filtered views' handles is dropped from the
            // list. Locations without an entity or marker stay and are matched below.
            locInfo.PointLocations.RemoveAll(l => l.LocationId.IsNull == false && XData.TryGetXData( l.LocationId, trans, out LabelMarker lm ) && !ids.Select(x=>x.Handle.Value).Contains(lm.RequiredHandle));
            locInfo.Segments.RemoveAll(l => l.LocationId.IsNull == false && XData.TryGetXData( l.LocationId, trans, out LabelMarker lm ) && !ids.Select( x => x.Handle.Value ).Contains( lm.RequiredHandle ) );

            foreach (var id in ids)
            {
                using (var view = trans.GetObject<SectionView>(id))
                {
                    // Only still-unassigned locations are checked, and SetIds assigns one, so when
                    // views overlap the first view in ids keeps it.
                    foreach (var loc in locInfo.PointLocations.Where(l => l.RequiredId.IsNull))
                    {
                        if( SectionViewFindOffsetAndElevation( view, loc.RequiredLocation ) )
                            loc.SetIds( id );
                    }
                    foreach (var loc in locInfo.Segments.Where( l => l.RequiredId.IsNull ))
                    {
                        if (info.AnchorPoint == AnchorPoint.Segments)
                        {
                            using (var sView = trans.GetObject<Curve>(loc.CurveId))
                            {
                                sView.GetStartEndPoints(loc.AnchorPoint, out Point3d start, out Point3d end);
                                // A segment is assigned only if both its start and end points fall
                                // within this same view.
                                if (SectionViewFindOffsetAndElevation(view, start) && SectionViewFindOffsetAndElevation(view, end))
                                    loc.SetIds(id);
                            }
                        }
                        else
                        {
                            if (SectionViewFindOffsetAndElevation(view, loc.RequiredLocation))
                                loc.SetIds(id);
                        }
                    }
                }
            }
            // Must run before the two RemoveAll calls, which discard the unassigned locations
            // whose existing entities are collected here.
            locInfo.DeleteIds.AddRange(locInfo.AllLocations.Where( l => l.RequiredId.IsNull && !l.LocationId.IsNull ).Select( x => x.LocationId ));
            locInfo.PointLocations.RemoveAll( l => l.RequiredId.IsNull );
            locInfo.Segments.RemoveAll( l => l.RequiredId.IsNull );
            return;
        }


        private static bool SectionViewFindOffsetAndElevation(SectionView view, Point3d point)
        {
            double dOffset = 0.0;
            double dElevation = 0.0;
            // The computed offset and elevation are discarded; only the boolean, whether the XY
            // point lies within the view, is used.
            return view.FindOffsetAndElevationAtXY(point.X, point.Y, ref dOffset, ref dElevation);
        }



        protected override IEnumerable<ObjectId> GetObjectIds( Database db, Transaction trans )
        {
            using (var bun = ModelSpaceBundleExtensions.CreateBundle(trans, db))
            {
                var modelIds = bun.ModelSpace.Cast<ObjectId>();
                var rxClass = RXObject.GetClass( typeof( SectionView ) );
                // Filtering on ObjectClass avoids opening each entity, and ToList materializes the
                // ids before the bundle is disposed.
                return modelIds.Cast<ObjectId>().Where( id => id.ObjectClass.IsDerivedFrom( rxClass ) ).ToList();
            }
        }
    }
}
