/*
 * Supplies label anchor locations for Civil 3D alignments in model space and links label positions
 * back to the alignment they sit beside. GetLocations gathers the alignment ids that pass the
 * filter or were picked by hand, pairs each with its draw-order sort handle, and passes them to
 * one of four builders chosen by the anchor point setting: centroid, start point, vertices or
 * segment midpoints. The vertex and segment builders walk each alignment's geometry and classify
 * every point, either by entity type or through GetVertexType and GetEntityInfo. They keep only
 * the kinds enabled in the label settings. ModifyLocations later gives unowned locations to the
 * nearest alignment by absolute offset and drops those no alignment reaches. Apart from
 * GetManualObjectSelection, which starts its own transaction, the methods read through a
 * transaction the caller already has open.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    // ReSharper disable once InconsistentNaming
    internal sealed class AlignmentProvider : RequiredSourceProvider
    {
        /// <summary>
        /// Registers the ten override field definitions this provider exposes, in the order
        /// AddRange adds them to FieldDefinitions.
        /// </summary>
        public AlignmentProvider()
        {
            FieldDefinitions.AddRange(new List<AcadFieldDefinition>
            {
                OverridePartDefinition.Create(this, "", "", AcadFieldCustomizationDefinition.Default, null),
                OverridePartDefinition.Create(this, "", AcadFieldCustomizationDefinition.Default, null),
                OverridePartDefinition.Create(this, "", AcadFieldCustomizationDefinition.Default, null),
                OverridePartDefinition.Create(this, "", AcadFieldCustomizationDefinition.Default, null),
                OverridePartDefinition.Create(this, "", "", AcadFieldCustomizationDefinition.Distance, null),
                OverridePartDefinition.Create(this, "", AcadFieldCustomizationDefinition.Station, null),
                OverridePartDefinition.Create(this, "", AcadFieldCustomizationDefinition.Default, null),
                OverridePartDefinition.Create(this, "", "", AcadFieldCustomizationDefinition.Default, null),
                OverridePartDefinition.Create(this, "", "", AcadFieldCustomizationDefinition.Default, ""),
                OverridePartDefinition.Create(this, "", "", AcadFieldCustomizationDefinition.Default, null)
            });
        }

        public override string Name => "Alignments";
        /// <summary>
        /// Every anchor point kind is offered, but GetLocations handles only Centroid, Origin,
        /// Vertices and Segments and throws on any other value.
        /// </summary>
        public override AnchorPoint AnchorPoints => AnchorPoint.All;
        public override SegmentOptions SegmentOptions => SegmentOptions.All;

        /// <summary>
        /// Each of the eleven kinds listed is one that GetVertices can emit, either directly or
        /// through GetVertexType.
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

        /// <summary>
        /// ObjectName, ObjectDesc, ObjectStyle and Site are the fields GetFilterCriteria sets
        /// explicitly for an alignment.
        /// </summary>
        public override FilterFields FilterFields => FilterFields.Layer |
                                                     FilterFields.LayerDesc |
                                                     FilterFields.ObjectName |
                                                     FilterFields.ObjectDesc |
                                                     FilterFields.ObjectStyle |
                                                     FilterFields.Site;

        /// <summary>
        /// Opens the alignment and its layer only for this call. An alignment with no site gets the
        /// text "None", so site filters can still match it.
        /// </summary>
        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            using (Alignment alignment = trans.GetObjectSafe<Alignment>(id))
            using (LayerTableRecord layer = trans.GetObjectSafe<LayerTableRecord>(alignment.LayerId))
            {
                return new FilterCriteria(layer)
                {
                    ObjectName = alignment.Name,
                    ObjectDesc = alignment.Description,
                    ObjectStyle = alignment.StyleName,
                    Site = alignment.SiteName ?? "None"
                };
            }
        }

        internal override LocationsInfo GetLocations(Database db, ProcessingInfo settings, FilterSettings filter)
        {
            // Relies on an enclosing transaction; none is started here.
            Transaction trans = db.TransactionManager.TopTransaction;
            ObjectId[] objectIds = GetObjectIds(db, trans, filter).ToArray();

            // The filtered ids are passed with the manual selection to GetManualObjectIds, and its
            // result replaces them.
            objectIds = GetManualObjectIds(db, trans, objectIds, filter.ManuallySelectedObjects);

            List<Tuple<ObjectId, long>> objectIdData = new List<Tuple<ObjectId, long>>();
            
            // AddRange enumerates the Select inside the using blocks, so the draw-order table is
            // still open when each sort handle is read. A deferred query here would read the table
            // after it is disposed.
            using (ModelSpaceBundle bundle = trans.GetModelSpaceBundle(db))
            using (DrawOrderTable drawOrderTable = trans.GetObjectSafe<DrawOrderTable>(bundle.ModelSpace.DrawOrderTableId))
                objectIdData.AddRange(objectIds.Select(id => Tuple.Create(id, drawOrderTable.GetSortHandle(id).Value)));

            // The same id and draw-order pairs feed whichever builder the anchor point selects,
            // and every location that builder makes carries that draw order.
            switch (settings.AnchorPoint)
            {
                case AnchorPoint.Centroid:
                    return GetCentroids(trans, objectIdData);
                case AnchorPoint.Origin:
                    return GetOrigins(trans, objectIdData);
                case AnchorPoint.Vertices:
                    return GetVertices(trans, objectIdData, settings);
                case AnchorPoint.Segments:
                    return GetSegments(trans, objectIdData, settings);
                default:
                    throw new ArgumentException("Unhandled Enum Exception");
            }
        }

        /// <summary>
        /// Builds one location per alignment segment, placed at the segment's midpoint at zero
        /// offset, then keeps only the segment types enabled in the label settings.
        /// </summary>
        private LocationsInfo GetSegments(Transaction trans, List<Tuple<ObjectId, long>> objectIdData, ProcessingInfo settings)
        {
            List<LinearLocation> locations = new List<LinearLocation>();

			SegmentOptions allowedSegmentTypes = settings.LabelSettings.SegmentOptions;

            foreach (Tuple<ObjectId, long> data in objectIdData)
            {
                ObjectId alignId = data.Item1;
                long drawOrder = data.Item2;

                using (Alignment alignment = trans.GetObjectSafe<Alignment>(alignId))
                {
                    // The walk starts at the entity whose id is FirstEntity and follows each
                    // EntityAfter link, looking up the next entity by id in the collection at
                    // every step.
                    AlignmentEntity entity = alignment.Entities.FirstOrDefault(e => e.EntityId == alignment.Entities.FirstEntity);
                    while (entity != null)
                    {
                        if (entity is AlignmentLine line)
                        {
                            // A line's own 2D midpoint is used directly, lifted to 3D at elevation
                            // zero.
                            var centroid = line.MidPoint.ConvertToPoint3D(0);
                            var parameter = alignment.GetParameterAtPoint(centroid);
                            var offset = alignment.GetStationOffset(centroid);
                            var segmentType = SegmentOptions.Line;
                            locations.Add(new LinearLocation(alignId, centroid, drawOrder, parameter, segmentType, offset));
                        }
                        else if (entity is AlignmentArc line1)
                        {
                            // The midpoint station is the average of start and end station, turned
                            // into coordinates with PointLocation at offset 0. For example, an arc
                            // from station 100 to 160 is placed at station 130.
                            double parameter = (line1.StartStation + line1.EndStation) / 2;

                            double x = 0;
                            double y = 0;
                            alignment.PointLocation(parameter, 0, ref x, ref y);
                            var centroid = new Point3d(x, y, 0);

                            // The stored parameter is derived again from the computed point, not
                            // taken from the station.
                            var parameter1 = alignment.GetParameterAtPoint(centroid);
                            var offset = alignment.GetStationOffset(centroid);
                            var segmentType = SegmentOptions.Curve;
                            locations.Add(new LinearLocation(alignId, centroid, drawOrder, parameter1, segmentType, offset));
                        }
                        else if (entity is AlignmentSpiral line2)
                        {
                            // Spirals are placed the same way as arcs.
                            double parameter = (line2.StartStation + line2.EndStation)/2;

                            double x = 0;
                            double y = 0;
                            alignment.PointLocation(parameter, 0, ref x, ref y);
                            var centroid = new Point3d(x, y, 0);

                            var parameter1 = alignment.GetParameterAtPoint(centroid);
                            var offset = alignment.GetStationOffset(centroid);
                            var segmentType = SegmentOptions.Spiral;
                            locations.Add(new LinearLocation(alignId, centroid, drawOrder, parameter1, segmentType, offset));
                        }
                        else
                        {
                            // Any other entity is split into its sub-entities. Each one gives its
                            // own location at its midpoint station and is typed by its sub-entity
                            // type.
                            for (int i = 0; i < entity.SubEntityCount; i++)
                            {
                                AlignmentSubEntity subEntity = entity[i];
                                double parameter = (subEntity.StartStation + subEntity.EndStation) / 2.0;

                                SegmentOptions segmentType;
                                switch (subEntity.SubEntityType)
                                {
                                    case AlignmentSubEntityType.Line:
                                        segmentType = SegmentOptions.Line;
                                        break;
                                    case AlignmentSubEntityType.Arc:
                                        segmentType = SegmentOptions.Curve;
                                        break;
                                    case AlignmentSubEntityType.Spiral:
                                    // Any sub-entity type other than line or arc is treated as a
                                    // spiral.
                                    default:
                                        segmentType = SegmentOptions.Spiral;
                                        break;
                                }

                                double x = 0;
                                double y = 0;
                                alignment.PointLocation(parameter, 0, ref x, ref y);
                                var centroid = new Point3d(x, y, 0);

                                var parameter1 = alignment.GetParameterAtPoint(centroid);
                                var offset = alignment.GetStationOffset(centroid);
                                locations.Add(new LinearLocation(alignId, centroid, drawOrder, parameter1, segmentType, offset));
                            }
                        }

                        // The walk ends after the entity whose id is LastEntity. It also ends if
                        // no entity matches EntityAfter, because FirstOrDefault then yields null.
                        entity = entity.EntityId == alignment.Entities.LastEntity ?
                            null :
                            alignment.Entities.FirstOrDefault(e => e.EntityId == entity.EntityAfter);
                    }
                }
            }
            // HasFlag keeps a location only when all of its SegmentType bits are set in the
            // allowed options.
            return new LocationsInfo(locations.Where(l => allowedSegmentTypes.HasFlag(l.SegmentType)));
        }

        /// <summary>
        /// For each alignment, emits a vertex at each whole-number parameter step, a line or curve
        /// midpoint half a step past it, and optional interval points. It then keeps only the
        /// vertex kinds enabled in the label settings.
        /// </summary>
        private LocationsInfo GetVertices(Transaction trans, List<Tuple<ObjectId, long>> objectIdData, ProcessingInfo settings)
        {
            LabelSettings labelSettings = settings.LabelSettings;
            List<LinearLocation> locations = new List<LinearLocation>();

            var allowedVertexTypes = labelSettings.VertexOptions;

            foreach (Tuple<ObjectId, long> data in objectIdData)
            {
                ObjectId alignId = data.Item1;
                long drawOrder = data.Item2;

                using (Alignment alignment = trans.GetObjectSafe<Alignment>(alignId))
                {
                    // Parameters advance by one from StartParam. With StartParam 0 and EndParam 3,
                    // vertices are made at 0, 1, 2 and 3 and midpoints at 0.5, 1.5 and 2.5.
                    for (double parameter = alignment.StartParam; parameter <= alignment.EndParam; parameter++)
                    {
                        // The end step is checked first and breaks out of the loop, so no midpoint
                        // is added beyond EndParam.
                        if (parameter == alignment.EndParam)
                        {
                            Point3d centroid = alignment.EndPoint;
                            double offset = alignment.GetStationOffset(centroid);
                            locations.Add(new LinearLocation(alignId, centroid, drawOrder, parameter, VertexOptions.EndOfObject, offset));
                            break;
                        }
                        // The start uses StartPoint directly as BeginOfObject rather than being
                        // classified.
                        if (parameter == alignment.StartParam)
                        {
                            Point3d centroid = alignment.StartPoint;
                            double offset = alignment.GetStationOffset(centroid);
                            locations.Add(new LinearLocation(alignId, centroid, drawOrder, parameter, VertexOptions.BeginOfObject, offset));
                        }
                        else
                        {
                            Point3d centroid = alignment.GetPointAtParameter(parameter);
                            double stationOffset = double.NaN;
                            double alignOffset = double.NaN;
                            alignment.StationOffset(centroid.X, centroid.Y, ref alignOffset, ref stationOffset);
                            double offset = alignment.GetStationOffset(centroid);

                            // Interior vertices are typed by how the geometry changes from one
                            // side of the point to the other.
                            VertexOptions pvi = GetVertexType(alignment, centroid);

                            locations.Add(new LinearLocation(alignId, centroid, drawOrder, parameter, pvi, offset));
                        }

                        // The midpoint sits half a parameter step past the current vertex, between
                        // it and the next one.
                        double midParameter = parameter + 0.5;
                        Point3d midPoint = alignment.GetPointAtParameter(midParameter);
                        double midStaOffset = double.NaN;
                        double midAlignOffset = double.NaN;
                        alignment.StationOffset(midPoint.X, midPoint.Y, ref midAlignOffset, ref midStaOffset);
                        // The value StationOffset wrote into midAlignOffset is passed to
                        // EntityAtStation to find the entity under the midpoint.
                        AlignmentEntity midStaEntity = alignment.Entities.EntityAtStation(midAlignOffset);

                        VertexOptions type;

                        if (midStaEntity is AlignmentLine)
                        {
                            type = VertexOptions.LineMidPoints;
                        }
                        else if (midStaEntity is AlignmentArc || midStaEntity is AlignmentSpiral)
                        {
                            type = VertexOptions.CurveMidPoints;
                        }
                        else
                        {
                            AlignmentSubEntity subEntity = null;
                            // The search starts at index 1 and accepts a sub-entity whose range
                            // includes its end station but not its start. If none matches, it
                            // falls back to index 0. With parts spanning 0–50 and 50–120, a
                            // station of 50 picks part 0 and 80 picks part 1.
                            for (int i = 1; i < midStaEntity.SubEntityCount; i++)
                            {
                                AlignmentSubEntity sub = midStaEntity[i];
                                if (sub.StartStation < midAlignOffset && sub.EndStation >= midAlignOffset)
                                {
                                    subEntity = sub;
                                    break;
                                }
                            }
                            subEntity = subEntity ?? midStaEntity[0];
                            // Every sub-entity that is not a line, arcs and spirals alike, counts
                            // as a curve midpoint.
                            if (subEntity is AlignmentSubEntityLine)
                            {
                                type = VertexOptions.LineMidPoints;
                            }
                            else
                            {
                                type = VertexOptions.CurveMidPoints;
                            }
                        }

                        locations.Add(new LinearLocation(alignId, midPoint, drawOrder, midParameter, type, alignment.GetStationOffset(midPoint)));
                    }

                    // Interval points start one interval in and stop short of the full length, so
                    // the start and end are not repeated as interval points. A VertexInterval of
                    // zero or less adds none.
                    for (double index = settings.LabelSettings.VertexInterval; settings.LabelSettings.VertexInterval > 0 && index < alignment.Length; index += settings.LabelSettings.VertexInterval)
                    {
                        // For example, a Length of 100 with VertexInterval 30 gives points at
                        // distances 30, 60 and 90. Each is typed Interval and uses the parameter
                        // found at that distance.
                        Point3d coord = alignment.GetPointAtDist(index);

                        locations.Add(new LinearLocation(alignId, coord, drawOrder, alignment.GetParameterAtDistance(index), VertexOptions.Interval, alignment.GetStationOffset(coord)));
                    }

                }
            }
            // As with segments, a location survives only if all of its VertexOptions bits are
            // enabled.
            return new LocationsInfo(locations.Where(l => allowedVertexTypes.HasFlag(l.VertexOptions)));
        }

        /// <summary>
        /// Compares the entity after the point with the one before it. Two tangents give
        /// ThroughPoints when their directions are equal and PointOfIntersection otherwise. A curve
        /// then a tangent gives PointOfTangency, and a tangent then a curve gives PointOfCurvature.
        /// Two curves give compound or reverse curvature, depending on whether they turn the same
        /// way.
        /// </summary>
        private static VertexOptions GetVertexType(Alignment alignment, Point3d point)
        {
            // A point equal to the start or end point returns before any entity lookup.
            if (point == alignment.StartPoint) return VertexOptions.BeginOfObject;
            if (point == alignment.EndPoint) return VertexOptions.EndOfObject;

            double stationOffset = double.NaN;
            double alignOffset = double.NaN;
            alignment.StationOffset(point.X, point.Y, ref alignOffset, ref stationOffset);
            AlignmentEntity entity = alignment.Entities.EntityAtStation(alignOffset);
            AlignmentEntity nextEntity;

            // When the station equals the end of the found entity's last sub-entity, the point
            // lies at that entity's end. The found entity becomes the preceding one, held in
            // nextEntity, and the entity named by EntityAfter becomes entity. If no entity
            // matches, both stay the same.
            if (entity[entity.SubEntityCount - 1].EndStation == alignOffset)
            {
                nextEntity = entity;
                foreach (AlignmentEntity e in alignment.Entities)
                {
                    if (e.EntityId == entity.EntityAfter)
                    {
                        entity = e;
                        break;
                    }
                }
            }
            else
            {
                // The first entity is the fallback when no entity precedes, which can only happen
                // on the first entity.
                nextEntity = alignment.Entities.First();
                // Otherwise the found entity is taken as the one following the point, and its
                // EntityBefore link names the preceding one.
                foreach (AlignmentEntity e in alignment.Entities)
                {
                    if (e.EntityId == entity.EntityBefore)
                    {
                        nextEntity = e;
                        break;
                    }
                }
            }


            // After either branch, entity is the geometry after the point and nextEntity the
            // geometry before it; the a and b results below stand for these.
            GetEntityInfo(entity, alignOffset, out bool aIsTangent, out bool aIsClockwise, out double aDirection);
            // The station is clamped to the preceding entity's end, so the sub-entity search
            // inside it looks at its last stretch instead of past it.
            GetEntityInfo(nextEntity, Math.Min(alignOffset, nextEntity[nextEntity.SubEntityCount - 1].EndStation), out bool bIsTangent, out bool bIsClockwise, out double bDirection);

            if (aIsTangent)
            {
                if (bIsTangent) //tan-tan
                {
                    // Directions are compared exactly, so only identical bearings count as a
                    // through point.
                    if (bDirection == aDirection)
                        return VertexOptions.ThroughPoints;
                    return VertexOptions.PointOfIntersection;
                }

                //tan-curve
                return VertexOptions.PointOfTangency;
            }

            if (bIsTangent) //curve-tan
            {
                return VertexOptions.PointOfCurvature;
            }

            if (aIsClockwise == bIsClockwise) //curve-curve
            {
                return VertexOptions.PointOfCompoundCurvature;
            }

            return VertexOptions.PointOfReverseCurvature; //curve-curve using dif direction
        }

        /// <summary>
        /// Reports whether the geometry at a station is a straight tangent, which way it turns, and
        /// its direction, which is NaN for curves. For entities made of several parts, it uses the
        /// part holding the station, found with the same range search as GetVertices.
        /// </summary>
        private static void GetEntityInfo(AlignmentEntity entity, double alignOffset, out bool isTangent, out bool isClockwise, out double direction)
        {
            if (entity is AlignmentLine line)
            {
                isTangent = true;
                isClockwise = false;
                direction = line.Direction;
            }
            else if (entity is AlignmentArc arc)
            {
                isTangent = false;
                isClockwise = arc.Clockwise;
                direction = double.NaN;
            }
            else if (entity is AlignmentSpiral spiral)
            {
                isTangent = false;
                // A right-hand spiral counts as clockwise, matching an arc's Clockwise flag.
                isClockwise = spiral.Direction == SpiralDirectionType.DirectionRight;
                direction = double.NaN;
            }
            else
            {
                AlignmentSubEntity subEntity = null;
                for (int i = 1; i < entity.SubEntityCount; i++)
                {
                    AlignmentSubEntity sub = entity[i];
                    if (sub.StartStation < alignOffset && sub.EndStation >= alignOffset)
                    {
                        subEntity = sub;
                        break;
                    }
                }
                subEntity = subEntity ?? entity[0];
                if (subEntity is AlignmentSubEntityLine line1)
                {
                    isTangent = true;
                    isClockwise = false;
                    direction = line1.Direction;
                }
                else if (subEntity is AlignmentSubEntityArc subArc)
                {
                    isTangent = false;
                    isClockwise = subArc.Clockwise;
                    direction = double.NaN;
                }
                else if (subEntity is AlignmentSubEntitySpiral subSpiral)
                {
                    isTangent = false;
                    isClockwise = subSpiral.Direction == SpiralDirectionType.DirectionRight;
                    direction = double.NaN;
                }
                else
                {
                    // An unknown sub-entity type reads as a counter-clockwise curve with no
                    // direction.
                    isTangent = false;
                    isClockwise = false;
                    direction = double.NaN;
                }
            }
        }

        /// <summary>
        /// Gives one location per alignment at the point returned by GetTrueCentroid, with its
        /// offset fixed at zero.
        /// </summary>
        private LocationsInfo GetCentroids(Transaction trans, IEnumerable<Tuple<ObjectId, long>> obIdDrawOrder)
        {
            List<Location> locations = new List<Location>();

            foreach (var data in obIdDrawOrder)
            {
                ObjectId alignId = data.Item1;
                long drawOrder = data.Item2;

                using (Alignment alignment = trans.GetObjectSafe<Alignment>(alignId))
                {
                    locations.Add(
                        new Location(alignId, alignment.GetTrueCentroid(), drawOrder, AnchorPoint.Centroid, 0));
                }
            }
            return new LocationsInfo(locations);
        }

        /// <summary>
        /// Gives one location per alignment at its StartPoint, carrying that point's station
        /// offset.
        /// </summary>
        private LocationsInfo GetOrigins(Transaction trans, IEnumerable<Tuple<ObjectId, long>> obIdDrawOrder)
        {
            List<Location> locations = new List<Location>();

            foreach (var data in obIdDrawOrder)
            {
                ObjectId alignId = data.Item1;
                long drawOrder = data.Item2;

                using (Alignment alignment = trans.GetObjectSafe<Alignment>(alignId))
                {
                    locations.Add(
                        new Location(
                            alignId,
                            alignment.StartPoint,
                            drawOrder,
                            AnchorPoint.Origin,
                            alignment.GetStationOffset(alignment.StartPoint)));
                }
            }
            return new LocationsInfo(locations);
        }

        /// <summary>
        /// Assigns each location that has no owning object to the alignment beside it, then drops
        /// segments and vertices still left without one.
        /// </summary>
        public override void ModifyLocations(Database db, ProcessingInfo settings, LocationsInfo info)
        {
            //Find the locations that match the override filters
            Transaction trans = db.TransactionManager.TopTransaction;
            FilterSettings filter = settings.LabelSettings.RequiredFilter;

            List<Alignment> alignments = new List<Alignment>();

            try
            {
                // Alignments from the required filter are opened once and kept open for the whole
                // loop. The finally block disposes each of them, even when an exception is thrown.
                alignments.AddRange(GetObjectIds(db, trans, filter).Select(id => trans.GetObjectSafe<Alignment>(id)));

                foreach (Location location in info.Locations.Where(l => l.MyObjectId.IsNull))
                {
                    // Alignments the point does not project onto (NaN) are skipped. The rest are
                    // assigned in order of decreasing absolute offset, so each overwrites the last
                    // and the closest one wins. With offsets 12 and 3, the id ends up as that of
                    // the alignment at 3.
                    foreach (Alignment alignment in alignments.Select(a => new { Alignment = a, Offset = GetOffset(location.Coordinate, a) }).Where(p => !double.IsNaN(p.Offset)).OrderByDescending(p => p.Offset).Select(p=>p.Alignment))
                    {
                        location.MyObjectId = alignment.Id;
                    }
                }
                // Locations that no alignment could take still have a null id and are removed
                // here.
                info.Segments.RemoveAll(ll => ll.MyObjectId.IsNull);
                info.Vertices.RemoveAll(l => l.MyObjectId.IsNull);

            }
            finally
            {
                foreach (Alignment a in alignments)
                {
                    a?.Dispose();
                }
            }
        }

        public override ObjectId GetSelection()
        {
            return GetSelection(typeof(Alignment));
        }

        /// <summary>
        /// Narrows picked handles to alignments of non-zero length. The base overload filters by
        /// type first, then each handle is resolved inside a transaction started here.
        /// </summary>
        public override IEnumerable<Handle> GetManualObjectSelection(IEnumerable<Handle> handles)
        {
            IEnumerable<Handle> allowedTypes = GetManualObjectSelection(handles, typeof(Alignment));
            List<Handle> validObjects = new List<Handle>();

            using (Transaction trans = GetDatabase().TransactionManager.StartTransaction())
            {
                foreach (var handle in allowedTypes)
                {
                    // Only handles that resolve to a non-null id are opened and checked.
                    GetDatabase().TryGetObjectId(handle, out ObjectId id);
                    if (id != ObjectId.Null)
                    {
                        Alignment alignment = trans.GetObjectSafe<Alignment>(id);
                        if (alignment.Length > 0)
                            validObjects.Add(handle);
                    }
                }
                // The transaction only reads objects; committing it ends it.
                trans.Commit();
            }

            return validObjects;
        }

        /// <summary>
        /// Returns the alignment's Name, not the name of its layer record.
        /// </summary>
        public override string GetObjectLayerName(Database db, Transaction trans, ObjectId id)
        {
            using (Alignment alignment = trans.GetObjectSafe<Alignment>(id))
            {
                return alignment.Name;
            }
        }

        /// <summary>
        /// Collects model-space objects whose class is exactly Alignment (Equals, not derivation)
        /// and whose Length is above zero, so zero-length alignments never get locations.
        /// </summary>
        protected override IEnumerable<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            using (var bundle = trans.GetModelSpaceBundle(db))
            {
                var rxClass = RXObject.GetClass(typeof(Alignment));
                // ToList runs the query before the bundle is disposed. GetObject opens each
                // alignment through the database's top transaction, so one must be active.
                return bundle.ModelSpace
                             .Cast<ObjectId>()
                             .Where(id => id.ObjectClass.Equals(rxClass)
                                          && (id.GetObject(OpenMode.ForRead) as Alignment).Length > 0)
                             .ToList();
            }
        }

        /// <summary>
        /// Returns the absolute sideways distance from the alignment, so points to the left and
        /// right compare equally. When StationOffset throws PointNotOnEntityException, it returns
        /// NaN, which ModifyLocations treats as no match.
        /// </summary>
        internal static double GetOffset(Point3d point, Alignment alignment)
        {
            double crap = 0, offset = 0;

            try
            {
                // crap receives the value StationOffset writes to its third argument, which is
                // discarded. offset receives the fourth.
                alignment.StationOffset(point.X, point.Y, ref crap, ref offset);
                return Math.Abs(offset);
            }
            catch (PointNotOnEntityException)
            {
                return double.NaN;
            }
        }
    }
}
