/*
 * Collects candidate label locations in three lists (vertex points, linear segment positions and
 * bounding-box grid cells) and keeps each list down to one location per point. Merging another
 * instance appends its lists and deduplicates them again. RegisterReadLocation takes the id of an
 * existing object and reads the marker in its XData. It matches the marker to a location of the
 * same kind by attached multiline, view and parameter or grid index, then assigns the label there.
 * If it cannot match, it queues the object in ToBeDeleted when its source is gone or it cannot be
 * reused.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.LabelGenie.Classes.Extensions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Enums;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core
{
    internal class LocationsInfo
    {
        readonly List<LinearLocation> segments;
        readonly List<BoundingBoxGridLocation> gridLocations;
        readonly List<Location> vertices;
        readonly List<ObjectId> toBeDeleted;

        /// <summary>
        /// Each list is deduplicated after appending, so when both instances hold a location at the
        /// same point only the preferred one survives.
        /// </summary>
        public void Merge(LocationsInfo other)
        {
            gridLocations.AddRange(other.gridLocations);
            segments.AddRange(other.segments);
            vertices.AddRange(other.vertices);

            VerifyUnique(gridLocations);
            VerifyUnique(segments);
            VerifyUnique(vertices);
        }

        /// <summary>
        /// Groups locations whose points are equal within tolerance and keeps one per group: the
        /// lowest Priority, then the smallest absolute Rotation. For example, priorities 1 and 0
        /// keep the 0; two with priority 0 and rotations -30 and 10 keep the 10. Groups come out in
        /// order of first appearance, and the list is refilled in place, so anyone holding the list
        /// sees the change.
        /// </summary>
        static void VerifyUnique<T>(List<T> list) where T : Location
        {
            var unique = new List<T>();

            foreach (var grouping in list.GroupBy(l => l.Point, new PointToleranceEqualityComparer()))
            {
                var vertexFirst = grouping.OrderBy(l => l.Priority).ThenBy(l => Math.Abs(l.Rotation)).First();
                unique.Add(vertexFirst);
            }

            list.Clear();
            list.AddRange(unique);
        }

        public LocationsInfo()
        {
            segments = new List<LinearLocation>();
            gridLocations = new List<BoundingBoxGridLocation>();
            vertices = new List<Location>();
            toBeDeleted = new List<ObjectId>();
        }

        public LocationsInfo(IEnumerable<LinearLocation> segments)
        {
            this.segments = new List<LinearLocation>();
            gridLocations = new List<BoundingBoxGridLocation>();
            vertices = new List<Location>();
            toBeDeleted = new List<ObjectId>();

            // Replaces the empty list with a copy of the input, so deduplication never alters the
            // caller's sequence.
            this.segments = segments.ToList();

            // Verify there aren't any duplicate locations.
            VerifyUnique(Segments);
        }

        public LocationsInfo(IEnumerable<Location> bases)
        {
            this.segments = new List<LinearLocation>();
            gridLocations = new List<BoundingBoxGridLocation>();
            vertices = new List<Location>();
            toBeDeleted = new List<ObjectId>();

            vertices = bases.ToList();

            // Verify there aren't any duplicate locations.
            VerifyUnique(vertices);
        }

        public LocationsInfo(IEnumerable<BoundingBoxGridLocation> gridLocations)
        {
            segments = new List<LinearLocation>();
            this.gridLocations = new List<BoundingBoxGridLocation>();
            vertices = new List<Location>();
            toBeDeleted = new List<ObjectId>();

            this.gridLocations = gridLocations.ToList();

            // Verify there aren't any duplicate locations.
            VerifyUnique(GridLocations);
        }



        /// <summary>
        /// Distinct works on ObjectId values, so a multiline shared by several locations appears
        /// once.
        /// </summary>
        public IEnumerable<ObjectId> AttachedTextMultilines
        {
            get
            {
                var all = vertices.Concat(segments); // Intentionally not including gridLocations.
                return all.Select(l => l.AttachedTextMultiline).Distinct();
            }
        }


        public List<LinearLocation> Segments
        {
            get { return this.segments; }
        }

        public List<BoundingBoxGridLocation> GridLocations
        {
            get { return this.gridLocations; }
        }

        public List<Location> Vertices
        {
            get { return this.vertices; }
        }

        /// <summary>
        /// Concatenated lazily, so enumeration reflects the lists as they are at that moment.
        /// </summary>
        public IEnumerable<Location> AllLocations
        {
            get { return vertices.Concat(Segments).Concat(GridLocations); }
        }

        public List<ObjectId> ToBeDeleted
        {
            get { return toBeDeleted; }
        }


        /// <summary>
        /// Returns true only when the label was assigned to a matching location. Otherwise it
        /// returns false, and the id may have been added to ToBeDeleted or had its XData removed.
        /// unusedMultilines holds raw handle values compared against the marker's AttachedHandle.
        /// </summary>
        public bool RegisterReadLocation(DatabaseInfo currentDatabaseInfo, Transaction tr, ProcessingInfo processingInfo, ObjectId id, List<long> unusedMultilines)
        {
            LabelMarker marker;

            if (!XData.TryGetMarker(id, tr, out marker))
                return false;

            if (id.Handle.Value != marker.SelfHandle)
            {
                // A label that exists, has a valid marker, but where the marker says the handle of the label is different than the actual...
                XData.RemoveAllData(id, tr);
                // The XData is stripped, so the object carries no marker on later passes.
                return false;
            }

            // A zero attached handle means no multiline is recorded. Such a label is queued only
            // when some current location has the same required object; otherwise it is left
            // untouched.
            if (marker.AttachedHandle == 0)
            {
                if (AllLocations.Any(l => l.RequiredObject.Handle.Value == marker.RequiredHandle))
                    ToBeDeleted.Add(id);

                return false;
            }

            var anchor = processingInfo.AnchorPoint;
            // Markers for another anchor kind are skipped without being queued for deletion.
            if (marker.AnchorPoint != anchor)
                return false; // This marker is not for this type of label.

            if (processingInfo.LabelSettings.DeletePreviouslyCreatedLabelsOnUpdate && !unusedMultilines.Contains(marker.AttachedHandle))
            {
                // The multiline no longer exists and we don't re-use old multilines...
                // This means this text should be deleted too.
                ToBeDeleted.Add(id);
                return false;
            }

            // Only bounding-box markers with a grid index are matched against grid cells. Those
            // without an index fall through to vertex or segment matching below.
            if (marker.AnchorPoint == AnchorPoint.BoundingBox)
            {
                if (marker.GridIndex.HasValue)
                {
                    // The grid index is compared within the global point tolerance rather than for
                    // exact equality.
                    var gridLocation = GridLocations.FirstOrDefault(l => l.AttachedTextMultiline.Handle.Value == marker.AttachedHandle
                                                                        && l.View.Handle.Value == marker.ViewHandle
                                                                        && Math.Abs(l.GridIndex - marker.GridIndex.GetValueOrDefault()) < Tolerance.Global.EqualPoint);

                    if (gridLocation != null)
                    {
                        gridLocation.AssignLabel(id);
                        return true;
                    }

                    // We might have to delete this label. Maybe it is obsolete...
                    if (!currentDatabaseInfo.GetReadDatabases(true).Select(rdb => rdb.Database).Any(db => (db.FingerprintGuid == marker.DatabaseFingerprint || db.FingerprintGuid == marker.XrefDatabaseFingerprint) && db.TryGetObjectId(new Handle(marker.AttachedHandle), out var ln) && !ln.IsNull && ln.IsValid && !ln.IsErased))
                    {
                        // Reached when no read database, matched by either fingerprint, resolves
                        // the attached handle to a valid, non-erased object.
                        ToBeDeleted.Add(id);
                    }
                    else
                    {
                        // The source still exists, so the label is dropped only if its grid index
                        // is beyond the cells now on that multiline. For example, with 3 cells
                        // (indices 0 to 2), a marker index of 3 is queued; with 0 cells the label
                        // is kept.
                        var numberOfOtherGridLocationsOnParent = gridLocations.Where(l => l.AttachedTextMultiline.Handle.Value == marker.AttachedHandle).Count();
                        if (numberOfOtherGridLocationsOnParent > 0 && marker.GridIndex >= numberOfOtherGridLocationsOnParent)
                            ToBeDeleted.Add(id);
                    }

                    // An unmatched grid label never falls through to vertex or segment matching.
                    return false;
                }
            }

            if (!marker.Parameter.HasValue)
            {
                // Without a parameter the marker belongs to a vertex, which is matched only by
                // multiline and view.
                var vertex = Vertices.FirstOrDefault(l => l.AttachedTextMultiline.Handle.Value == marker.AttachedHandle && l.View.Handle.Value == marker.ViewHandle);

                if (vertex != null)
                {
                    vertex.AssignLabel(id);
                    return true;
                }

                // We might have to delete this label. Maybe it is obsolete...
                if (!currentDatabaseInfo.GetReadDatabases(true).Select(rdb => rdb.Database).Any(db => (db.FingerprintGuid == marker.DatabaseFingerprint || db.FingerprintGuid == marker.XrefDatabaseFingerprint) && db.TryGetObjectId(new Handle(marker.AttachedHandle), out var ln) && !ln.IsNull && ln.IsValid && !ln.IsErased))
                    ToBeDeleted.Add(id);

                return false;
            }
            else
            {
                // A segment matches when multiline and view agree, the parameter is within
                // tolerance, and the marker shares at least one SegmentOptions or VertexOptions
                // flag with the location.
                var segment = Segments.FirstOrDefault(l => l.AttachedTextMultiline.Handle.Value == marker.AttachedHandle
                                                        && l.View.Handle.Value == marker.ViewHandle
                                                        && Math.Abs(l.Parameter - marker.Parameter.GetValueOrDefault()) < Tolerance.Global.EqualPoint
                                                        && (((marker.SegmentOptions & l.SegmentOptions) != 0) || ((marker.VertexOptions & l.VertexOptions) != 0)));
                if (segment != null)
                {
                    segment.AssignLabel(id);
                    return true;
                }

                // We might have to delete this label. Maybe it is obsolete...
                if (!currentDatabaseInfo.GetReadDatabases(true).Select(rdb => rdb.Database).Any(db => (db.FingerprintGuid == marker.DatabaseFingerprint || db.FingerprintGuid == marker.XrefDatabaseFingerprint) && db.TryGetObjectId(new Handle(marker.AttachedHandle), out var ln) && !ln.IsNull && ln.IsValid && !ln.IsErased))
                    ToBeDeleted.Add(id);

                return false;
            }
        }
    }
}
