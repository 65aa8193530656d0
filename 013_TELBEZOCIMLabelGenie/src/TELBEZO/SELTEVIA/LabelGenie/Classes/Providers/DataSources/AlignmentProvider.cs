/*
 * Supplies Civil 3D alignments as the required source objects for label placement, turning each
 * filtered or manually selected alignment into anchor locations and later linking label locations
 * back to alignments. GetLocations gathers the alignment ids, pairs each with its draw-order sort
 * handle as a rank, and hands them to one of four builders chosen by the anchor point: centroid,
 * origin, vertices or segment midpoints. The vertex builder relies on GetVertexType and
 * GetEntityDetails to classify each join from the line, arc or spiral pieces on either side of it.
 * MatchExistingLabels fills the required id of unlinked locations with the alignment nearest by
 * offset. Filter fields, filter criteria, object ids and manual selection are passed through to a
 * shared alignment provider held in one field, and both public entry points work in the database's
 * top transaction, so one must already be open.
 */
#nullable enable

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.C3D.Shared.Extension;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;

internal sealed class AlignmentProvider : RequiredSourceProvider
{
    #region Variables

    /// <summary>
    /// Shared provider that the filter-field, filter-criteria, manual-selection and object-id
    /// members delegate to; it is created once per instance in the constructor.
    /// </summary>
    private readonly C3D.Shared.Classes.Providers.DataSources.AlignmentProvider _alignmentProvider;

    #endregion Variables

    #region Constructors

    public AlignmentProvider()
    {
        _alignmentProvider = new C3D.Shared.Classes.Providers.DataSources.AlignmentProvider();

        // Adds the alignment property fields to the inherited field list when the provider is
        // built. Each entry is made through OverridePartDefinition.CreateField with this provider
        // as its owner.
        _FieldDefinitions.AddRange(new List<AcadFieldDefinition>
        {
            OverridePartDefinition.CreateField(this, "Color", "color", AcadFieldCustomizationDefinition.StandardText),
            OverridePartDefinition.CreateField(this, "Description", AcadFieldCustomizationDefinition.StandardText),
            OverridePartDefinition.CreateField(this, "Layer", AcadFieldCustomizationDefinition.StandardText),
            OverridePartDefinition.CreateField(this, "Linetype", AcadFieldCustomizationDefinition.StandardText),
            OverridePartDefinition.CreateField(this, "Linetype Scale", "LinetypeScale", AcadFieldCustomizationDefinition.StandardLength),
            OverridePartDefinition.CreateField(this, "Lineweight", AcadFieldCustomizationDefinition.StandardShortLength),
            OverridePartDefinition.CreateField(this, "Name", AcadFieldCustomizationDefinition.StandardText),
            OverridePartDefinition.CreateField(this, "Plot Style", "PlotStyleName", AcadFieldCustomizationDefinition.StandardText),
            OverridePartDefinition.CreateField(this, "Show Tooltips", "ShowToolTip", AcadFieldCustomizationDefinition.StandardText, "bl0"),
            OverridePartDefinition.CreateField(this, "True Color", "TrueColor", AcadFieldCustomizationDefinition.StandardText)
        });
    }

    #endregion Constructors

    #region Properties

    public override string Name => "Alignments";

    public override AnchorPoint AnchorPoints => AnchorPoint.All;

    public override SegmentOptions SegmentOptions => SegmentOptions.All;

    /// <summary>
    /// Lists exactly the eleven kinds that GetVertices can tag a location with, so any vertex
    /// location this provider produces can be requested.
    /// </summary>
    public override VertexOptions VertexOptions => VertexOptions.PointOfIntersection |
                                                   VertexOptions.ThroughPoints |
                                                   VertexOptions.BeginOfObject |
                                                   VertexOptions.EndOfObject |
                                                   VertexOptions.PointOfCurvature |
                                                   VertexOptions.PointOfTangency |
                                                   VertexOptions.PointOfCompoundCurvature |
                                                   VertexOptions.PointOfReverseCurvature |
                                                   VertexOptions.CurveMidPoints |
                                                   VertexOptions.LineMidPoints |
                                                   VertexOptions.Interval;

    public override FilterFields FilterFields => _alignmentProvider.FilterFields;

    /// <summary>
    /// Alignment is the only entity type this provider accepts.
    /// </summary>
    public override List<Type> ObjectTypes => [typeof(Alignment)];

    #endregion Properties

    public override FilterCriteria? GetFilterCriteria(Database db, Transaction trans, ObjectId id) => _alignmentProvider.GetFilterCriteria(db, trans, id);

    /// <summary>
    /// Collects the alignment ids, ranks them by draw order and builds the locations for the
    /// requested anchor point. Nothing is opened or committed here; the caller's open transaction
    /// is reused.
    /// </summary>
    internal override LocationsInfo GetLocations(Database db, ProcessingInfo processInfo, FilterSettings filter)
    {
        var trans = db.TransactionManager.TopTransaction;
        var matchedIds = GetFilteredIds(db, trans, filter);
        // Manually selected alignments are merged with the filter matches before ranking, so both
        // kinds get locations.
        var ids = AddManualSelectionIds(db, trans, matchedIds, filter.ManuallySelectedObjects);

        var idsWithRank = new List<Tuple<ObjectId, long>>();
        using (var modelSpaceData = trans.GetModelSpaceBundle(db))
        using (var drawOrderTable = trans.Get<DrawOrderTable>(modelSpaceData.ModelSpace.DrawOrderTableId))
        {
            // The rank is the long value of each id's sort handle in the model space draw order
            // table. It is carried on every location built below.
            idsWithRank.AddRange(ids.Select(id => Tuple.Create(id, drawOrderTable.GetSortHandle(id)!.Value)));
        }

        // Anchor points other than these four raise an ArgumentException.
        return processInfo.AnchorPoint switch
        {
            AnchorPoint.Centroid => GetCentroids(trans, idsWithRank),
            AnchorPoint.Origin => GetOrigins(trans, idsWithRank),
            AnchorPoint.Vertices => GetVertices(trans, idsWithRank, processInfo),
            AnchorPoint.Segments => GetSegments(trans, idsWithRank, processInfo),
            _ => throw new ArgumentException("Invalid Anchor Point")
        };
    }

    /// <summary>
    /// Builds one location at the middle of each line, arc and spiral piece, walking every
    /// alignment's entities in linked order. Pieces of compound entities each get their own
    /// location, and the result is then reduced to the requested segment kinds.
    /// </summary>
    private LocationsInfo GetSegments(Transaction trans, List<Tuple<ObjectId, long>> idsWithRank, ProcessingInfo processInfo)
    {
        var points = new List<LinearLocation>();

        foreach (var tuple in idsWithRank)
        {
            var id = tuple.Item1;
            var rank = tuple.Item2;
            using var alignment = trans.Get<Alignment>(id);
            // The walk follows the entity links, starting from the entity whose id matches
            // FirstEntity, so locations come out in the order the pieces are linked.
            var entity = alignment.Entities.FirstOrDefault(e => e.EntityId == alignment.Entities.FirstEntity);
            while (entity is not null)
            {
                if (entity is AlignmentLine line)
                {
                    // A line uses its own midpoint; the parameter and rotation are then read back
                    // from the alignment at that point.
                    var point = line.MidPoint.ToPoint3d();
                    var param = alignment.GetParameterAtPoint(point);
                    var rotation = alignment.GetRotationAt(point);
                    var type = SegmentOptions.Line;
                    points.Add(new LinearLocation(id, point, rank, param, type, rotation));
                }
                else if (entity is AlignmentArc arc)
                {
                    // An arc's midpoint is found by station. For example, an arc from station 100
                    // to 160 gives 130, and PointLocation at offset 0 turns that into easting and
                    // northing on the alignment, with Z set to 0.
                    var midStation = (((AlignmentCurve)arc).StartStation + ((AlignmentCurve)arc).EndStation) / 2;
                    var midEasting = 0.0;
                    var midNorthing = 0.0;
                    alignment.PointLocation(midStation, 0, ref midEasting, ref midNorthing);
                    var point = new Point3d(midEasting, midNorthing, 0);
                    var param = alignment.GetParameterAtPoint(point);
                    var rotation = alignment.GetRotationAt(point);
                    var type = SegmentOptions.Curve;
                    points.Add(new LinearLocation(id, point, rank, param, type, rotation));
                }
                else if (entity is AlignmentSpiral spiral)
                {
                    // Spirals use the same station-midpoint method as arcs but are tagged as
                    // Spiral.
                    var midStation = (((AlignmentCurve)spiral).StartStation + ((AlignmentCurve)spiral).EndStation) / 2;
                    var midEasting = 0.0;
                    var midNorthing = 0.0;
                    alignment.PointLocation(midStation, 0, ref midEasting, ref midNorthing);
                    var point = new Point3d(midEasting, midNorthing, 0);
                    var param = alignment.GetParameterAtPoint(point);
                    var rotation = alignment.GetRotationAt(point);
                    var type = SegmentOptions.Spiral;
                    points.Add(new LinearLocation(id, point, rank, param, type, rotation));
                }
                else
                {
                    // Any other entity is handled through its sub-entities, and each sub-entity
                    // gets its own midpoint location.
                    for (var j = 0; j < entity.SubEntityCount; j++)
                    {
                        var subEntity = entity[j];
                        var midStation = (subEntity.StartStation + subEntity.EndStation) / 2;
                        // Sub-entity kinds other than Line and Arc are all reported as Spiral.
                        var type = subEntity.SubEntityType switch
                        {
                            AlignmentSubEntityType.Line => SegmentOptions.Line,
                            AlignmentSubEntityType.Arc => SegmentOptions.Curve,
                            _ => SegmentOptions.Spiral
                        };
                        var midEasting = 0.0;
                        var midNorthing = 0.0;
                        alignment.PointLocation(midStation, 0, ref midEasting, ref midNorthing);
                        var point = new Point3d(midEasting, midNorthing, 0);
                        var param = alignment.GetParameterAtPoint(point);
                        var rotation = alignment.GetRotationAt(point);
                        points.Add(new LinearLocation(id, point, rank, param, type, rotation));
                    }
                }

                // The walk ends after the entity whose id is LastEntity. Otherwise it moves to the
                // entity named by EntityAfter, and a null from FirstOrDefault also ends the loop.
                if (entity.EntityId == alignment.Entities.LastEntity)
                {
                    entity = null;
                }
                else
                {
                    entity = alignment.Entities.FirstOrDefault(e => e.EntityId == entity.EntityAfter);
                }
            }
        }

        var allowedSegmentTypes = processInfo.SegmentOptions;
        // HasFlag keeps a location only when all bits of its segment type are set in the requested
        // options; for example, a Curve location survives only when the options include Curve.
        return new LocationsInfo(points.Where(l => allowedSegmentTypes.HasFlag(l.SegmentTypes)));
    }

    /// <summary>
    /// Builds begin, end, join, midpoint and interval locations for each alignment, then keeps only
    /// the requested vertex kinds.
    /// </summary>
    private LocationsInfo GetVertices(Transaction trans, List<Tuple<ObjectId, long>> idsWithRank, ProcessingInfo processInfo)
    {
        var vertices = new List<LinearLocation>();

        foreach (var tuple in idsWithRank)
        {
            var id = tuple.Item1;
            var rank = tuple.Item2;
            using var alignment = trans.Get<Alignment>(id);

            // Start and End and Through Points
            for (var i = alignment.StartParam; i <= alignment.EndParam; i += 1)
            {
                // The parameter steps by whole units. When i equals EndParam exactly, the end
                // point is added and the loop stops, so no midpoint is made past the end.
                if (i == alignment.EndParam)
                {
                    var point = alignment.EndPoint;
                    var rotation = alignment.GetRotationAt(point);

                    vertices.Add(new LinearLocation(id, point, rank, i, VertexOptions.EndOfObject, rotation));
                    break;
                }

                // The start parameter is always the begin point; interior whole parameters are
                // joins that GetVertexType classifies from the pieces meeting there.
                if (i == alignment.StartParam)
                {
                    var point = alignment.StartPoint;
                    var rotation = alignment.GetRotationAt(point);

                    vertices.Add(new LinearLocation(id, point, rank, i, VertexOptions.BeginOfObject, rotation));
                }
                else
                {
                    var point = alignment.GetPointAtParameter(i);
                    var offsetValue = double.NaN;
                    var stationValue = double.NaN;
                    alignment.StationOffset(point.X, point.Y, ref stationValue, ref offsetValue);
                    var rotation = alignment.GetRotationAt(point);
                    var type = GetVertexType(alignment, point);

                    vertices.Add(new LinearLocation(id, point, rank, i, type, rotation));
                }

                // Mid points
                var midParam = i + 0.5;
                // The point half a parameter step after each vertex is taken as the midpoint of
                // the piece that follows it, and its station selects the entity that decides the
                // midpoint kind.
                var midPoint = alignment.GetPointAtParameter(midParam);
                var midStation = double.NaN;
                var midOffset = double.NaN;
                alignment.StationOffset(midPoint.X, midPoint.Y, ref midStation, ref midOffset);
                var entity = alignment.Entities.EntityAtStation(midStation);
                VertexOptions vertexType;

                if (entity is AlignmentLine)
                {
                    vertexType = VertexOptions.LineMidPoints;
                }
                else if (entity is AlignmentArc or AlignmentSpiral)
                {
                    vertexType = VertexOptions.CurveMidPoints;
                }
                else
                {
                    // For compound entities the sub-entity whose station range holds midStation is
                    // searched from index 1, with StartStation exclusive and EndStation inclusive.
                    // If none matches, sub-entity 0 is used, and any sub-entity that is not a line
                    // counts as a curve.
                    AlignmentSubEntity? subEntity = null;
                    for (var j = 1; j < entity.SubEntityCount; j++)
                    {
                        var alignmentSubEntity = entity[j];
                        if (alignmentSubEntity.StartStation < midStation && alignmentSubEntity.EndStation >= midStation)
                        {
                            subEntity = alignmentSubEntity;
                            break;
                        }
                    }

                    subEntity ??= entity[0];

                    if (subEntity is AlignmentSubEntityLine)
                    {
                        vertexType = VertexOptions.LineMidPoints;
                    }
                    else
                    {
                        vertexType = VertexOptions.CurveMidPoints;
                    }
                }

                vertices.Add(new LinearLocation(id, midPoint, rank, midParam, vertexType, alignment.GetRotationAt(midPoint)));
            }

            // Interval
            for (var j = processInfo.LabelSettings.VertexInterval; processInfo.LabelSettings.VertexInterval > 0 && j < alignment.Length; j += processInfo.LabelSettings.VertexInterval)
            {
                // Interval points are measured as distance along the alignment, starting one
                // interval in and stopping before the full length. A length of 250 with an
                // interval of 100 gives distances 100 and 200, and an interval of 0 or less gives
                // none.
                var point = alignment.GetPointAtDist(j);
                vertices.Add(new LinearLocation(id, point, rank, alignment.GetParameterAtDistance(j), VertexOptions.Interval, alignment.GetRotationAt(point)));
            }
        }

        var allowedVertexTypes = processInfo.VertexOptions;
        // Same HasFlag filtering as for segments, this time against the requested vertex kinds.
        return new LocationsInfo(vertices.Where(l => allowedVertexTypes.HasFlag(l.VertexTypes)));
    }

    /// <summary>
    /// Returns the kind of vertex where two entities meet. The entity that holds the point's
    /// station is compared with the entity linked on the other side of the point.
    /// </summary>
    private static VertexOptions GetVertexType(Alignment alignment, Point3d point)
    {
        // Exact equality with the start or end point skips the join analysis.
        if (point == alignment.StartPoint)
        {
            return VertexOptions.BeginOfObject;
        }

        if (point == alignment.EndPoint)
        {
            return VertexOptions.EndOfObject;
        }

        var xStation = double.NaN;
        var xOffset = double.NaN;
        // The point's station selects the entity found at the join.
        alignment.StationOffset(point.X, point.Y, ref xStation, ref xOffset);

        var entity = alignment.Entities.EntityAtStation(xStation);
        AlignmentEntity? entityAfter;
        // If the station equals the end station of the found entity's last sub-entity, the point
        // closes that entity. The found entity is then kept in entityAfter and entity moves to the
        // next linked one, so both sides are still compared. This comparison is exact.
        if (entity[entity.SubEntityCount - 1].EndStation == xStation)
        {
            entityAfter = entity;
            foreach (AlignmentEntity entAfter in alignment.Entities)
            {
                if (entAfter.EntityId == entity.EntityAfter)
                {
                    entity = entAfter;
                    break;
                }
            }
        }
        else
        {
            // Otherwise the entity found at that station starts at the join, so it stays the
            // current side and the one linked before it is used as the "after" side. When no
            // linked entity precedes, the first entity stands in, so the classification still has
            // two entities.
            entityAfter = alignment.Entities.First();
            foreach (AlignmentEntity entAfter in alignment.Entities)
            {
                if (entAfter.EntityId == entity.EntityBefore)
                {
                    entityAfter = entAfter;
                    break;
                }
            }
        }

        GetEntityDetails(entity, xStation, out var isEntityLinear, out var isEntityClockwise, out var entityDirection);
        // The station is clamped to the other side's last end station so the sub-entity lookup
        // stays within that entity. For example, with xStation 200 and an entityAfter ending at
        // 180, station 180 is used.
        GetEntityDetails(entityAfter, Math.Min(xStation, entityAfter[entityAfter.SubEntityCount - 1].EndStation), out var isEntityAfterLinear, out var isEntityAfterClockWise, out var entityAfterDirection);

        // Two lines with equal direction give a through point and with different directions a
        // point of intersection. A straight entity beside a curved entityAfter gives a point of
        // tangency, and the reverse gives a point of curvature. Two curves give a compound point
        // when their turn sense matches, otherwise a reverse point.
        if (isEntityLinear)
        {
            if (isEntityAfterLinear)
            {
                if (entityAfterDirection == entityDirection)
                {
                    return VertexOptions.ThroughPoints;
                }

                return VertexOptions.PointOfIntersection;
            }

            return VertexOptions.PointOfTangency;
        }

        if (isEntityAfterLinear)
        {
            return VertexOptions.PointOfCurvature;
        }

        if (isEntityClockwise == isEntityAfterClockWise)
        {
            return VertexOptions.PointOfCompoundCurvature;
        }

        return VertexOptions.PointOfReverseCurvature;
    }

    /// <summary>
    /// Reduces an entity at a station to three values: whether it is straight, its turn sense, and,
    /// for straight pieces only, its direction. Direction is NaN for curves, and lines always
    /// report clockwise as false.
    /// </summary>
    private static void GetEntityDetails(AlignmentEntity ent, double station, out bool isLinear, out bool isClockwise, out double direction)
    {
        if (ent is AlignmentLine line)
        {
            isLinear = true;
            isClockwise = false;
            direction = line.Direction;
            return;
        }

        if (ent is AlignmentArc arc)
        {
            isLinear = false;
            isClockwise = arc.Clockwise;
            direction = double.NaN;
            return;
        }
        if (ent is AlignmentSpiral spiral)
        {
            isLinear = false;
            // A right-hand spiral is reported with the clockwise flag set. Turn sense is only
            // compared between entities, never read on its own.
            isClockwise = spiral.Direction == SpiralDirectionType.DirectionRight;
            direction = double.NaN;
            return;
        }

        // Compound entities use the same sub-entity search as GetVertices. With sub-entities
        // spanning 0–50, 50–80 and 80–120, station 80 picks index 1, while stations 30 and 50 both
        // fall back to index 0.
        AlignmentSubEntity? subEntity = null;
        for (var j = 1; j < ent.SubEntityCount; j++)
        {
            var alignmentSubEntity = ent[j];
            if (alignmentSubEntity.StartStation < station && alignmentSubEntity.EndStation >= station)
            {
                subEntity = alignmentSubEntity;
                break;
            }
        }

        subEntity ??= ent[0];

        if (subEntity is AlignmentSubEntityLine line1)
        {
            isLinear = true;
            isClockwise = false;
            direction = line1.Direction;
            return;
        }

        if (subEntity is AlignmentSubEntityArc arc1)
        {
            isLinear = false;
            isClockwise = arc1.Clockwise;
            direction = double.NaN;
            return;
        }

        if (subEntity is AlignmentSubEntitySpiral spiral1)
        {
            isLinear = false;
            isClockwise = spiral1.Direction == SpiralDirectionType.DirectionRight;
            direction = double.NaN;
            return;
        }

        // A sub-entity of no recognised kind is reported as a non-linear, counter-clockwise piece
        // with no direction.
        isLinear = false;
        isClockwise = false;
        direction = double.NaN;
    }

    private LocationsInfo GetCentroids(Transaction trans, IEnumerable<Tuple<ObjectId, long>> idsWithRank)
    {
        var locations = new List<Location>();
        foreach (var tuple in idsWithRank)
        {
            var id = tuple.Item1;
            var rank = tuple.Item2;
            using var alignment = trans.Get<Alignment>(id);
            // Centroid anchors use GetTrueCentroid(false) and a fixed rotation of 0.
            locations.Add(new Location(id, alignment.GetTrueCentroid(false), rank, AnchorPoint.Centroid, 0));
        }

        return new LocationsInfo(locations);
    }

    private LocationsInfo GetOrigins(Transaction trans, IEnumerable<Tuple<ObjectId, long>> idsWithRank)
    {
        var locations = new List<Location>();
        foreach (var tuple in idsWithRank)
        {
            var id = tuple.Item1;
            var rank = tuple.Item2;
            using var alignment = trans.Get<Alignment>(id);
            // Origin anchors sit at the alignment's start point, rotated to match the alignment
            // there.
            locations.Add(new Location(id, alignment.StartPoint, rank, AnchorPoint.Origin, alignment.GetRotationAt(alignment.StartPoint)));
        }

        return new LocationsInfo(locations);
    }

    /// <summary>
    /// Links each location that has no required id to an alignment matched by the label settings'
    /// required filter. Locations that no alignment can take are removed.
    /// </summary>
    public override void MatchExistingLabels(Database db, ProcessingInfo processInfo, LocationsInfo locations)
    {
        var trans = db.TransactionManager.TopTransaction;
        var requiredFilter = processInfo.LabelSettings.RequiredFilter;
        var matchingAlignments = new List<Alignment>();

        try
        {
            var matchedIds = GetFilteredIds(db, trans, requiredFilter);
            var ids = AddManualSelectionIds(db, trans, matchedIds, requiredFilter.ManuallySelectedObjects);
            // Every matching alignment is opened before matching starts and stays open for the
            // whole pass; the finally block disposes those in the list even if matching throws.
            matchingAlignments.AddRange(ids.Select(id => trans.Get<Alignment>(id)));

            // Only locations without a required id are matched; locations that are already linked
            // keep their id.
            foreach (
                var location in
                    locations.AllLocations
                        .Where(l => l.RequiredId.IsNull))
            {
                // Alignments that return a NaN offset are skipped. The rest are visited from
                // largest to smallest absolute offset, and each one overwrites RequiredId, so the
                // closest one wins: offsets 9, 5 and 2 are assigned in that order, leaving the
                // alignment at 2.
                foreach (var alignment in matchingAlignments.Select(a => new { Alignment = a, Offset = GetAbsoluteOffset(location.Point, a) })
                                                .Where(p => !double.IsNaN(p.Offset))
                                                .OrderByDescending(p => p.Offset)
                                                .Select(p => p.Alignment))
                {
                    location.RequiredId = alignment.Id;
                }
            }
            // Locations still unlinked are dropped from both the segment list and the point list.
            locations.Segments.RemoveAll(ll => ll.RequiredId.IsNull);
            locations.Points.RemoveAll(ll => ll.RequiredId.IsNull);
        }
        finally
        {
            foreach (var alignment in matchingAlignments)
            {
                alignment?.Dispose();
            }
        }
    }

    /// <summary>
    /// The variables named easting and northing receive StationOffset's station and offset outputs,
    /// so the method returns the absolute offset. A PointNotOnEntityException is turned into NaN,
    /// which callers filter out.
    /// </summary>
    internal static double GetAbsoluteOffset(Point3d point, Alignment alignment)
    {
        var easting = 0.0;
        var northing = 0.0;

        try
        {
            alignment.StationOffset(point.X, point.Y, ref easting, ref northing);
            return Math.Abs(northing);
        }
        catch (Autodesk.Civil.PointNotOnEntityException)
        {
            return double.NaN;
        }
    }
    
    /// <summary>
    /// Delegates to the base selection helper, restricted to the Alignment type.
    /// </summary>
    public override ObjectId GetSelection() => GetEntitySelection(typeof(Alignment));

    #region Manual Object Selection

    public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles) => _alignmentProvider.GetManualObjectSelection(selectedObjectHandles);

    #endregion Manual Object Selection

    /// <summary>
    /// Returns the alignment's Name, read through the given transaction; the opened object is
    /// disposed on return.
    /// </summary>
    public override string GetObjectLayerName(Database db, Transaction trans, ObjectId id)
    {
        using var alignment = trans.Get<Alignment>(id);
        return alignment.Name;
    }

    public override List<ObjectId> GetObjectIds(Database db, Transaction trans) => _alignmentProvider.GetObjectIds(db, trans);

    /// <summary>
    /// Nested selection goes through the base helper, also restricted to Alignment.
    /// </summary>
    public override ObjectId GetNestedSelection() => GetNestedEntitySelection(typeof(Alignment));
}
