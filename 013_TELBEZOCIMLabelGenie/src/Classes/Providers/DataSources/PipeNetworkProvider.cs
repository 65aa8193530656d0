/*
 * Supplies labeling locations for Civil 3D pipe network parts (pipes and structures). Filtering,
 * object enumeration and manual selection are forwarded to a shared pipe network provider, while
 * the locations are built here. GetLocations gathers the filtered and manually picked part ids,
 * then branches on the label view type. In plan it places one location per part; in profile and
 * section views it places one location per part for each qualifying view that displays it. Every
 * location carries the part's sort handle from the model space draw order table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.CIM.LabelGenie.Classes;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.C3D.Shared.Classes.Providers;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using C3DNetworkProvider = TELBEZO.C3D.Shared.Classes.Providers.DataSources.PipeNetworkProvider;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;

/// <summary>
/// Each override either answers with a fixed value or forwards to _pipeNetworkProvider, except
/// GetObjectLayerName, GetLocations and the selection prompts, which work on the parts directly.
/// </summary>
internal class PipeNetworkProvider : DataSourceProvider
{
    public override string Name => "Pipe Networks";

    public override AnchorPoint AnchorPoints => AnchorPoint.Vertices;

    /// <summary>
    /// A single shared-library instance is reused by every delegating member, so filter fields,
    /// criteria, object ids and manual selection all come from the same source.
    /// </summary>
    private readonly C3DNetworkProvider _pipeNetworkProvider = new();

    public override FilterFields FilterFields => _pipeNetworkProvider.FilterFields;

    public override List<Type> ObjectTypes
        => new() { typeof(Structure), typeof(Pipe) };

    public override ViewType ViewTypes => ViewType.Plan | ViewType.Profile;

    public override bool HandlesAlternateViewTypes => true;

    public override FilterCriteria GetFilterCriteria(Database db,
        Transaction trans,
        ObjectId id)
    {
        return _pipeNetworkProvider.GetFilterCriteria(db, trans, id);
    }

    public override ObjectId GetSelection()
    {
        return GetEntitySelection(typeof(Structure), typeof(Pipe));
    }

    public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
    {
        return _pipeNetworkProvider.GetManualObjectSelection(selectedObjectHandles);
    }

    /// <summary>
    /// Returns the part's network name rather than an AutoCAD layer, so grouping by layer groups
    /// parts by pipe network; the part is disposed when the using block exits.
    /// </summary>
    public override string GetObjectLayerName(Database db, Transaction trans, ObjectId id)
    {
        using (var part = trans.Get<Part>(id))
        {
            return part.NetworkName;
        }
    }

    public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
    {
        return _pipeNetworkProvider.GetObjectIds(db, trans);
    }

    /// <summary>
    /// Needs a transaction already open on the database, since it reads the top transaction instead
    /// of starting one; the draw order table is opened once and reused for every sort handle
    /// lookup.
    /// </summary>
    internal override LocationsInfo GetLocations(Database db, ProcessingInfo processInfo, FilterSettings filter)
    {
        var trans = db.TransactionManager.TopTransaction;

        var ids = GetFilteredIds(db, trans, filter);
        ids = AddManualSelectionIds(db, trans, ids, filter.ManuallySelectedObjects);

        // Resolved once outside the loop so each id's runtime class can be tested for Pipe without
        // opening the object; any id that is not a pipe is opened as a structure.
        var pipeRxClass = RXObject.GetClass(typeof(Pipe));

        using (var modelSpaceBundle = trans.GetModelSpaceBundle(db))
        using (var drawOrderTable = trans.Get<DrawOrderTable>(modelSpaceBundle.ModelSpace.DrawOrderTableId))
        {
            var rawLocations = new List<LinearLocation>();

            if (processInfo.LabelSettings.ViewType == ViewType.Plan)
            {
                foreach (var id in ids)
                {
                    if (id.ObjectClass.IsDerivedFrom(pipeRxClass))
                    {
                        using var pipe = trans.Get<Pipe>(id);
                        // Averaging the start and end parameters gives the mid parameter, e.g.
                        // StartParam 0 and EndParam 10 give 5, which fits the LineMidPoints option
                        // used below.
                        var paramIndex = (pipe.StartParam + pipe.EndParam) / 2;

                        rawLocations.Add(new LinearLocation(
                            id,
                            pipe.GetPointAtParam(paramIndex),
                            drawOrderTable.GetSortHandle(id).Value,
                            0.5,
                            VertexOptions.LineMidPoints,
                            0));
                    }
                    else
                    {
                        // Structures are labeled at their Position point, with 0 in the slot where
                        // pipes pass 0.5.
                        using var structure = trans.Get<Structure>(id);
                        rawLocations.Add(new LinearLocation(
                            id,
                            structure.Position,
                            drawOrderTable.GetSortHandle(id).Value,
                            0,
                            VertexOptions.PointOfIntersection,
                            0));
                    }
                }
            }
            else if (processInfo.LabelSettings.ViewType == ViewType.Profile)
            {
                // A single counter runs across all parts and views, so each location gets its own
                // point on the XY diagonal, e.g. the third location added sits at (2, 2, 0).
                var index = 0;
                foreach (var id in ids)
                {
                    var isPipe = id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Pipe)));
                    using var part = trans.Get<Part>(id);

                    foreach (var viewId in part.GetProfileViewsDisplayingMe())
                    {
                        // Profile views are checked against the label settings' view filter, using
                        // criteria from the profile view provider. A part shown in several
                        // matching views yields one location per view, each tagged with that
                        // view's id.
                        if (!processInfo.LabelSettings.ViewFilter
                            .Matches(ProfileViewProvider.Instance.GetFilterCriteria(db, trans, viewId)))
                        {
                            continue;
                        }

                        using var profileView = trans.Get<ProfileView>(viewId);
                        var viewPoint = Point3d.Origin + new Vector3d(index, index, 0);

                        rawLocations.Add(new LinearLocation(
                            id,
                            viewPoint,
                            drawOrderTable.GetSortHandle(id).Value,
                            0.5,
                            isPipe ? VertexOptions.EndOfObject : VertexOptions.BeginOfObject,
                            0)
                        {
                            ViewId = viewId
                        });
                        index++;
                    }
                }
            }
            else
            {
                // Any view type other than plan or profile reaches this branch, which limits
                // locations to section views that pass the view filter or were picked by hand.
                var sectionViewFilteredIds =
                    SectionViewProvider.Instance.GetFilteredIds(db, trans, processInfo.LabelSettings.ViewFilter);

                sectionViewFilteredIds = SectionViewProvider.Instance.AddManualSelectionIds(db, trans,
                    sectionViewFilteredIds, processInfo.LabelSettings.ViewFilter.ManuallySelectedObjects);

                var parts = new List<Part>();
                foreach (var id in ids)
                {
                    parts.Add(trans.Get<Part>(id));
                }

                foreach (var sectionViewId in sectionViewFilteredIds)
                {
                    using var sectionView = trans.Get<SectionView>(sectionViewId);
                }

                var index2 = 0;
                foreach (var id in ids)
                {
                    var isPipe = id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Pipe)));
                    using var part = trans.Get<Part>(id);

                    // One location is added for each section view that shows the part and is in
                    // the filtered or manually picked set of section views.
                    foreach (var sectionViewId in part.GetSectionViewsDisplayingMe())
                    {
                        if (!sectionViewFilteredIds.Contains(sectionViewId))
                        {
                            continue;
                        }

                        using var sectionView = trans.Get<SectionView>(sectionViewId);
                        // Points follow the same running-counter scheme as the profile branch,
                        // using the separate counter index2, which only advances when a location
                        // is added.
                        var viewPoint = Point3d.Origin + new Vector3d(index2, index2, 0);
                        rawLocations.Add(new LinearLocation(
                            id,
                            viewPoint,
                            drawOrderTable.GetSortHandle(id).Value,
                            0.5,
                            isPipe ? VertexOptions.EndOfObject : VertexOptions.BeginOfObject,
                            0)
                        {
                            ViewId = sectionViewId
                        });
                        index2++;
                    }
                }

                foreach (var pa in parts)
                {
                    pa?.Dispose();
                }
            }

            // Locations are returned in the order the ids were visited; in profile and section
            // modes an id can appear several times, once per view.
            return new LocationsInfo(rawLocations);
        }
    }

    /// <summary>
    /// Nested picks accept the same two part types as GetSelection.
    /// </summary>
    public override ObjectId GetNestedSelection()
        => GetNestedEntitySelection(typeof(Structure), typeof(Pipe));
}
