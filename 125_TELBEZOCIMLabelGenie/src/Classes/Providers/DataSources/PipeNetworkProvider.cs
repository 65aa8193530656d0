/*
 * Builds label anchor locations for Civil 3D pipe-network parts (pipes and structures) for plan,
 * profile or section views. Filtering, selection and network IDs come from a shared-library
 * provider held as a field. GetLocations runs inside the database's current top transaction. It
 * collects the filtered and processing IDs, then produces one LinearLocation per part in plan
 * view, or one per part and matching view in profile and section views. Each location carries the
 * part's draw-order sort handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    /// <summary>
    /// Data source adapter that exposes pipes and structures to the labelling pipeline, passing
    /// most filter and selection calls through to the shared provider.
    /// </summary>
    internal class PipeNetworkProvider : DataSourceProvider
    {
        /// <summary>
        /// Created once in the constructor; FilterFields, GetFilterCriteria,
        /// GetManualObjectSelection and GetObjectIds all read from this instance.
        /// </summary>
        private readonly C3D.Shared.Classes.Providers.DataSources.PipeNetworkProvider _sharedProvider;

        public override string Name => @"Civil Pipe and Structure Networks";
        public override AnchorPoint AnchorPoints => AnchorPoint.Vertices;
        public override FilterFields FilterFields => _sharedProvider.FilterFields;
        public override List<Type> ObjectTypes => new List<Type> { typeof(Structure), typeof(Pipe) };
        public override ViewType ViewTypes => ViewType.Plan | ViewType.Profile;
        /// <summary>
        /// Lets this provider produce locations for profile and section views as well as plan view,
        /// so GetLocations branches on the requested view type.
        /// </summary>
        public override bool HandlesAlternateViewTypes => true;

        public PipeNetworkProvider()
        {
            _sharedProvider = new C3D.Shared.Classes.Providers.DataSources.PipeNetworkProvider();
        }

        public override FilterCriteria GetFilterCriteria(Database database, Transaction transaction, ObjectId id)
        {
            return _sharedProvider.GetFilterCriteria(database, transaction, id);
        }

        public override ObjectId GetSelection()
        {
            return GetEntitySelection(new[] {typeof(Structure), typeof(Pipe)});
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedHandleValues)
        {
            return _sharedProvider.GetManualObjectSelection(selectedHandleValues);
        }

        public override string GetObjectLayerName(Database database, Transaction transaction, ObjectId id)
        {
            // The part's network name is returned in place of a drawing layer, so callers grouping
            // by "layer" group parts by pipe network.
            using (var part = transaction.GetObject<Part>(id))
            {
                return part.NetworkName;
            }
        }

        public override List<ObjectId> GetObjectIds(Database database, Transaction transaction)
        {
            return _sharedProvider.GetObjectIds(database, transaction);
        }

        /// <summary>
        /// Requires an active top transaction on the database, because the transaction is taken
        /// from the transaction manager rather than passed in.
        /// </summary>
        internal override LocationsInfo GetLocations(Database database, ProcessingInfo info, C3D.Shared.Classes.FilterSettings filter)
        {
            var transaction = database.TransactionManager.TopTransaction;
            var filteredIds = GetFilteredIds(database, transaction, filter);
            // The filter's manual selection further narrows the filtered IDs; only the resulting
            // set is processed in every branch.
            var ids         = GetProcessingIds(database, transaction, filteredIds, filter.ManuallySelectedObjects);

            var pipeClass = RXObject.GetClass(typeof(Pipe));

            using var modelSpaceBundle = transaction.GetModelSpaceBundle(database, OpenMode.ForRead);
            // The draw order table supplies each part's sort handle, which is stored on its
            // location, presumably to keep drawing order.
            using var drawOrderTable   = transaction.GetObject<DrawOrderTable>(modelSpaceBundle.ModelSpace.DrawOrderTableId, OpenMode.ForRead);

            var locations = new List<LinearLocation>();

            if (info.LabelSettings.ViewType == ViewType.Plan)
            {
                foreach (var id in ids)
                {
                    // Any ID whose class is not derived from Pipe falls through to the Structure
                    // branch below.
                    if (id.ObjectClass.IsDerivedFrom(pipeClass))
                    {
                        using (var pipe = transaction.GetObject<Pipe>(id))
                        {
                            // The parameter midway along the pipe; for example, StartParam 0 and
                            // EndParam 10 give 5, the pipe's middle.
                            var midPoint = (pipe.StartParam + pipe.EndParam) / 2.0;
                            locations.Add(new LinearLocation(id, pipe.GetPointAtParam(midPoint), drawOrderTable.GetSortHandle(id).Value, 0.5d, VertexOptions.LineMidPoints));
                        }

                        // Skips the structure handling so a pipe is never also opened as a
                        // Structure.
                        continue;
                    }

                    using (var structure = transaction.GetObject<Structure>(id))
                    {
                        // Structures anchor at their insertion position, with a ratio of 0 and the
                        // point-of-intersection vertex option.
                        locations.Add(new LinearLocation(id, structure.Position, drawOrderTable.GetSortHandle(id).Value, 0.0d, VertexOptions.PointOfIntersection));
                    }
                }
            }
            else if (info.LabelSettings.ViewType == ViewType.Profile)
            {
                // Counts locations across all parts and views, so each location gets a distinct
                // point (0,0,0), (1,1,0), (2,2,0)… instead of part geometry; the view is
                // identified by ViewId.
                var cloneCount = 0;
                foreach (var id in ids)
                {
                    var isPipe = id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Pipe)));

                    using (var part = transaction.GetObject<Part>(id))
                    {
                        var profileViews = part.GetProfileViewsDisplayingMe();
                        foreach (var pv in profileViews)
                        {
                            // A part shown in several profile views yields one location per view,
                            // but only for views whose criteria pass the label settings' view
                            // filter.
                            if (info.LabelSettings.ViewFilter.Matches(ProfileViewProvider.Instance.GetFilterCriteria(database, transaction, pv)))
                            {
                                using (transaction.GetObject<ProfileView>(pv, OpenMode.ForRead))
                                {
                                    locations.Add(new LinearLocation(id, Point3d.Origin + new Vector3d(cloneCount, cloneCount, 0), drawOrderTable.GetSortHandle(id).Value, 0.5, isPipe ? VertexOptions.LineMidPoints : VertexOptions.PointOfIntersection) { ViewId = pv });
                                    cloneCount++;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                var linkedViewIds   = SectionViewProvider.Instance.GetFilteredIds(database, transaction, info.LabelSettings.ViewFilter);
                // Section views are narrowed first by the view filter, then by any manually
                // selected views; only views in this set receive locations.
                var manViewIds      = SectionViewProvider.Instance.GetProcessingIds(database, transaction, linkedViewIds, info.LabelSettings.ViewFilter.ManuallySelectedObjects);
                var partList        = new List<Part>();

                // These parts stay open until the disposal loop at the end of this branch.
                foreach (var partId in ids)
                {
                    partList.Add(transaction.GetObject<Part>(partId));
                }

                foreach (var viewId in manViewIds)
                {
                    using (transaction.GetObject<SectionView>(viewId, OpenMode.ForRead))
                    {
                    }
                }

                var cloneCount = 0;
                foreach (var id in ids)
                {
                    var isPipe = id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Pipe)));

                    using (var part = transaction.GetObject<Part>(id))
                    {
                        var sectionViews = part.GetSectionViewsDisplayingMe();
                        foreach (var view in sectionViews)
                        {
                            // Views displaying the part but absent from the processed set are
                            // skipped, so a part may produce no section locations.
                            if (manViewIds.Contains(view))
                            {
                                using (transaction.GetObject<SectionView>(view, OpenMode.ForRead))
                                {
                                    locations.Add(new LinearLocation(id, Point3d.Origin + new Vector3d(cloneCount, cloneCount, 0), drawOrderTable.GetSortHandle(id).Value, 0.5, isPipe ? VertexOptions.LineMidPoints : VertexOptions.PointOfIntersection) { ViewId = view });
                                    cloneCount++;
                                }
                            }
                        }
                    }
                }

                foreach (var part in partList)
                {
                    // The null-conditional call avoids an exception if a part could not be opened.
                    part?.Dispose();
                }
            }

            // In view types with no matching views, the list is empty rather than null.
            return new LocationsInfo(locations);
        }

        /// <summary>
        /// Restricts nested picks to the same two part types as GetSelection.
        /// </summary>
        public override ObjectId GetNestedSelection()
        {
            return GetNestedEntitySelection(new[] { typeof(Structure), typeof(Pipe) });
        }
    }
}
