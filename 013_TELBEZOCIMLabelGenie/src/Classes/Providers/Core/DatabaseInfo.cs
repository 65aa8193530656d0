/*
 * Wraps an AutoCAD drawing database together with the xref databases placed in its model space,
 * and holds the candidate label positions found for it. These positions are points, positions
 * along linear objects and bounding box grid positions, and they can be merged and deduplicated by
 * point. TryMatch reads the marker stored on an existing label and, when that marker fits a
 * current location, claims the location by setting its LabelId. Otherwise it may queue the label
 * in ToDelete, looking for the marker's anchor object in the databases that DatabaseInfo supplies.
 * The host database comes first, and each xref database carries the transform that places it in
 * the host drawing.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using A = Autodesk.AutoCAD.ApplicationServices;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core
{
    class DatabaseInfo
    {
        /// <summary>
        /// Uses the document constructor and then replaces the display name, because the object
        /// initializer runs after the constructor has set it to the document name.
        /// </summary>
        public static DatabaseInfo GetCurrentDrawing()
        {
            return new DatabaseInfo(A.Core.Application.DocumentManager.CurrentDocument)
            {
                DisplayName = "<Current Drawing>"
            };
        }

        /// <summary>
        /// Builds from a bare database, so Document stays null. Here the display name is the
        /// database's original file name.
        /// </summary>
        public DatabaseInfo(Database db)
        {
            DisplayName = db.OriginalFileName;
            WriteDatabase = db;
            ReadDatabase = new ReadDatabaseInfo(WriteDatabase);
            // Xrefs are resolved before the xref graph is walked below, so the walk sees the state
            // after resolving.
            db.ResolveXrefs(true, false);

            // One xref node can yield several entries, one for each model space reference to it.
            // They are flattened and frozen into a read-only list once, at construction.
            this.XrefDatabases = db
                .GetXrefs()
                .SelectMany(xref => ReadDatabaseInfo.CreateAllXrefs(WriteDatabase, xref))                
                .ToList()
                .AsReadOnly();
        }

        /// <summary>
        /// Unlike the database constructor, this one does not resolve xrefs. It uses whatever xref
        /// state the document already has.
        /// </summary>
        public DatabaseInfo(A.Document doc)
        {
            this.Document = doc;
            this.DisplayName = doc.Name;
            this.WriteDatabase = doc.Database;
            this.ReadDatabase = new ReadDatabaseInfo(this.WriteDatabase);
            this.XrefDatabases = this.WriteDatabase
                .GetXrefs()
                .SelectMany(xref => ReadDatabaseInfo.CreateAllXrefs(this.WriteDatabase, xref))
                .ToList()
                .AsReadOnly();
        }

        /// <summary>
        /// The host database. Both constructors also wrap it as the first read database, with an
        /// identity transform.
        /// </summary>
        public Database WriteDatabase { get; }
        
        private ReadDatabaseInfo ReadDatabase { get; }
        private ReadOnlyCollection<ReadDatabaseInfo> XrefDatabases { get; }

        /// <summary>
        /// Yields the host first and then the xref entries in the order they were built. It is a
        /// lazy iterator, so each enumeration walks the lists again. TryMatch uses it to find the
        /// database that owns a marker's anchor.
        /// </summary>
        public IEnumerable<ReadDatabaseInfo> GetReadDatabases(bool includeXrefs)
        {
            yield return this.ReadDatabase;
            if (includeXrefs)
            {
                foreach (var xref in this.XrefDatabases)
                {
                    yield return xref;
                }
            }
        }

        public A.Document Document { get; }
        public string DisplayName { get; private set; }

        /// <summary>
        /// Assigned from outside; stays null until set.
        /// </summary>
        public LocationsInfo Locations { get; set; }
    }

    /// <summary>
    /// Pairs a database with the matrix that maps its coordinates into the host drawing: identity
    /// for the host, the block reference transform for an xref.
    /// </summary>
    class ReadDatabaseInfo
    {
        public ReadDatabaseInfo(Database db) : this(db, Matrix3d.Identity)
        {
        }

        public ReadDatabaseInfo(Database db, Matrix3d transform)
        {
            this.Database = db;
            this.Transform = transform;
        }

        public Database Database { get; }
        public Matrix3d Transform { get; }

        /// <summary>
        /// Opens the xref's block table record in a transaction on the host database. It creates
        /// one entry for each direct reference to that record whose owner is host model space.
        /// References nested in other blocks or placed on layouts are skipped. An xref with no such
        /// reference yields an empty sequence.
        /// </summary>
        public static IEnumerable<ReadDatabaseInfo> CreateAllXrefs(Database db, XrefGraphNode xrefNode)
        {
            using (var trans = db.TransactionManager.StartTransaction())
            using (var btr = trans.Get<BlockTableRecord>(xrefNode.BlockTableRecordId))
            using (var bt = trans.Get<BlockTable>(db.BlockTableId))
            {
                // The first argument asks for direct references only, so nested insertions are not
                // returned here.
                var ids = btr.GetBlockReferenceIds(true, false);
                List<ReadDatabaseInfo> refs = new List<ReadDatabaseInfo>();
                foreach (ObjectId id in ids)
                {
                    using (var br = trans.Get<BlockReference>(id))
                    {
                        // Owner is compared with the model space record id from the host block
                        // table, which filters out layout and block-definition references.
                        if (br.OwnerId.Equals(bt[BlockTableRecord.ModelSpace]))
                        {
                            // CompoundObjectTransform carries the reference's insertion point,
                            // scale and rotation, so xref coordinates can be mapped into the host.
                            refs.Add(new ReadDatabaseInfo(xrefNode.Database, br.CompoundObjectTransform));
                        }
                    }                    
                }
                // The result is a filled list, not a lazy query, so the caller can enumerate it
                // after the transaction and objects have been disposed.
                return refs;
            }
        }
    }


    /// <summary>
    /// A location on a linear object at a curve parameter. Which constructor is used decides
    /// whether it is a segment or a vertex anchor; the other option set keeps its default value.
    /// </summary>
    class LinearLocation : Location
    {
        public LinearLocation(ObjectId id, Point3d point, long drawOrder, double parameter, Enums.SegmentOptions segmentType, double rotation = 0) : base(id, point, drawOrder, Enums.AnchorPoint.Segments, rotation)
        {
            this.SegmentTypes = segmentType;
            this.Parameter = parameter;
        }

        public LinearLocation(ObjectId id, Point3d point, long drawOrder, double parameter, Enums.VertexOptions vertexTypes, double rotation = 0) : base(id, point, drawOrder, Enums.AnchorPoint.Vertices, rotation)
        {
            this.VertexTypes = vertexTypes;
            this.Parameter = parameter;
        }

        public Enums.VertexOptions VertexTypes { get; }
        public Enums.SegmentOptions SegmentTypes { get; }
        public double Parameter { get; }
        public Enums.ContourTypes ContourType { get; set; }

        /// <summary>
        /// Picks the marker overload by anchor kind. In both cases it stores the parameter with the
        /// segment or vertex options, which is what the parameter branch of TryMatch compares
        /// later.
        /// </summary>
        public override Settings.LabelMarker GetMark(ObjectId labelId, string databaseFingerprint)
        {
            if (this.AnchorPoint == Enums.AnchorPoint.Segments)
            {
                return new Settings.LabelMarker(labelId, this.AnchorId, this.Parameter, this.SegmentTypes, this.ViewId, this.RequiredId, databaseFingerprint);
            }
            else
            {
                return new Settings.LabelMarker(labelId, this.AnchorId, this.Parameter, this.VertexTypes, this.ViewId, this.RequiredId, databaseFingerprint);
            }
        }
    }

    /// <summary>
    /// A label position anchored to an object, with the rotation used for object-oriented
    /// placement.
    /// </summary>
    class Location
    {
        public Location(ObjectId id, Point3d point, long drawOrder, Enums.AnchorPoint anchorPoint, double rotation = 0)
        {
            this.AnchorId = id;
            this.Point = point;
            this.DrawOrder = drawOrder;
            this.AnchorPoint = anchorPoint;
            this.Rotation = rotation;
        }

        /// <summary>
        /// Stays a null id unless TryMatch finds an existing label for this location.
        /// </summary>
        public ObjectId LabelId { get; set; }
        public ObjectId AnchorId { get; }
        public ObjectId RequiredId { get; set; }
        public Point3d Point { get; set; }
        public long DrawOrder { get; }
        public Enums.AnchorPoint AnchorPoint { get; }
        public double Rotation { get; }

        /// <summary>
        /// Null when no view rotation is known. GetTranslation and GetViewTranslation then fall
        /// back to no rotation.
        /// </summary>
        public double? ViewRotation { get; set; }

        public ObjectId ViewportId { get; set; }
        public ObjectId ViewId { get; set; }

        public Settings.OverrideParts.PartReferences PartReferences { get; set; }

        public string LayoutName { get; set; }

        /// <summary>
        /// Rotates the offset about Z by the object rotation in radians. For example, offset (1, 0)
        /// with Rotation π/2 gives (0, 1, 0).
        /// </summary>
        public Vector3d GetObjectTranslation(double horizontalOffset, double verticalOffset)
        {
            return new Vector3d(horizontalOffset, verticalOffset, 0).RotateBy(this.Rotation, Vector3d.ZAxis);
        }

        /// <summary>
        /// A null ViewRotation counts as 0, so the offset comes back unrotated.
        /// </summary>
        public Vector3d GetViewTranslation(double horizontalOffset, double verticalOffset)
        {
            var vector = new Vector3d(horizontalOffset, verticalOffset, 0);
            return vector.RotateBy(this.ViewRotation ?? 0, Vector3d.ZAxis);
        }

        public void GetTranslation(Vector2d offset, Enums.Orientation orientation, out Vector3d orientationTranslation, out double orientationRotation)
        {
            this.GetTranslation(offset.X, offset.Y, orientation, out orientationTranslation, out orientationRotation);
        }

        /// <summary>
        /// Object orientation always uses the object rotation. View orientation uses the view
        /// rotation only when one is set, and otherwise breaks out to the default. Any other
        /// orientation also gets the default. For example, View with no ViewRotation and offset (2,
        /// 3) gives translation (2, 3, 0) and rotation 0.
        /// </summary>
        public void GetTranslation(double horizontal, double vertical, Enums.Orientation orientation, out Vector3d orientationTranslation, out double orientationRotation)
        {
            switch (orientation)
            {
                case Enums.Orientation.Object:
                    orientationRotation = this.Rotation;
                    orientationTranslation = this.GetObjectTranslation(horizontal, vertical);
                    return;
                case Enums.Orientation.View:
                    if (this.ViewRotation != null)
                    {
                        orientationRotation = this.ViewRotation.Value;
                        orientationTranslation = this.GetViewTranslation(horizontal, vertical);
                        return;
                    }
                    break;
            }

            orientationRotation = 0;
            orientationTranslation = new Vector3d(horizontal, vertical, 0);
        }

        /// <summary>
        /// The base marker passes no parameter or grid index, only the anchor kind, view and
        /// required id.
        /// </summary>
        public virtual Settings.LabelMarker GetMark(ObjectId labelId, string fingerprintGuid)
        {
            return new Settings.LabelMarker(labelId, this.AnchorId, this.AnchorPoint, this.ViewId, this.RequiredId, fingerprintGuid);
        }
    }

    /// <summary>
    /// Collects candidate label locations of three kinds, plus the labels that TryMatch decides to
    /// delete.
    /// </summary>
    class LocationsInfo
    {
        public List<LinearLocation> Segments { get; } = new List<LinearLocation>();

        public List<BoundingBoxGridLocation> BoundingBoxGridLocations { get; } = new List<BoundingBoxGridLocation>();
        
        public List<Location> Points { get; } = new List<Location>();

        public List<ObjectId> ToDelete { get; } = new List<ObjectId>();

        public LocationsInfo()
        {
        }

        /// <summary>
        /// Each of these constructors fills only one list and deduplicates it; the other lists stay
        /// empty.
        /// </summary>
        public LocationsInfo(IEnumerable<LinearLocation> segments)
        {
            this.Segments = segments.ToList();
            RemoveDuplicates(this.Segments);
        }

        public LocationsInfo(IEnumerable<Location> locations)
        {
            this.Points = locations.ToList();
            RemoveDuplicates(this.Points);
        }

        public LocationsInfo(IEnumerable<BoundingBoxGridLocation> boundingBoxGridLocations)
        {
            this.BoundingBoxGridLocations = boundingBoxGridLocations.ToList();
            RemoveDuplicates(this.BoundingBoxGridLocations);
        }

        /// <summary>
        /// Appends each list and then deduplicates each one separately. Duplicates are removed only
        /// within a list, so a point location and a segment location at the same spot both survive.
        /// </summary>
        public void Merge(LocationsInfo locations)
        {
            this.BoundingBoxGridLocations.AddRange(locations.BoundingBoxGridLocations);
            this.Segments.AddRange(locations.Segments);
            this.Points.AddRange(locations.Points);

            RemoveDuplicates(this.BoundingBoxGridLocations);
            RemoveDuplicates(this.Segments);
            RemoveDuplicates(this.Points);
        }

        /// <summary>
        /// Groups locations whose points PointToleranceEqualityComparer treats as equal, and keeps
        /// one per group. The winner has the lowest DrawOrder, with ties broken by the smallest
        /// absolute rotation. For example, two at one point with DrawOrder 5 and rotations 0.3 and
        /// -0.1 keep the -0.1 one. The list is refilled in place, because the properties have no
        /// setter and the list instance must stay the same.
        /// </summary>
        private static void RemoveDuplicates<T>(List<T> locations) where T : Location
        {
            List<T> newLocations = new List<T>();

            var points = locations.GroupBy(l => l.Point, new PointToleranceEqualityComparer());
            foreach (var pt in points)
            {
                var ordered = pt.OrderBy(l => l.DrawOrder).ThenBy(l => Math.Abs(l.Rotation));
                newLocations.Add(ordered.First());
            }

            locations.Clear();
            locations.AddRange(newLocations);
        }

        /// <summary>
        /// Covers points and segments only; bounding box grid anchors are not included.
        /// </summary>
        public IEnumerable<ObjectId> AnchorObjects
        {
            get
            {
                return this.Points.Concat(this.Segments).Select(l => l.AnchorId).Distinct();
            }
        }

        /// <summary>
        /// Lazily concatenates points, segments and grid locations, in that order.
        /// </summary>
        public IEnumerable<Location> AllLocations
        {
            get
            {
                return this.Points.Concat(this.Segments).Concat(this.BoundingBoxGridLocations);
            }
        }

        

        /// <summary>
        /// Returns true only when the label's marker matches a current location, which it then
        /// claims. Every other path returns false, sometimes after adding the label to ToDelete. A
        /// label with no marker is simply not matched.
        /// </summary>
        public bool TryMatch(DatabaseInfo dbInfo, Transaction trans, ProcessingInfo processInfo, ObjectId labelId, List<long> objectHandles)
        {
            Settings.LabelMarker marker;
            if (XData.TryGetMark(labelId, trans, out marker))
            {
                // The handle stored in the marker is not this label's own handle, so the marker is
                // erased and the label counts as not matched.
                if (labelId.Handle != new Handle(marker.SelfHandle))
                {
                    XData.EraseMark(labelId, trans);
                    return false;
                }

                // A marker with no attached object is deleted only when some current location
                // requires the same object; otherwise the label is left alone.
                if (marker.AttachedHandle == 0)
                {
                    if (this.AllLocations.Any(l => l.RequiredId.Handle.Value == marker.RequiredHandle))
                    {
                        this.ToDelete.Add(labelId);
                    }
                    return false;
                }
                var anchorPoint = processInfo.AnchorPoint;
                // A label made for a different anchor kind is neither matched nor deleted.
                if (marker.AnchorPoint != anchorPoint)
                {
                    return false;
                }

                if (processInfo.LabelSettings.DeletePreviouslyCreatedLabelsOnUpdate)
                {
                    // With this setting on, a label whose anchor is not in the supplied handle
                    // list is removed.
                    if (!objectHandles.Contains(marker.AttachedHandle))
                    {
                        this.ToDelete.Add(labelId);
                        return false;
                    }
                }

                // Grid labels match on anchor, view and grid index within the global point
                // tolerance.
                if (marker.AnchorPoint == Enums.AnchorPoint.BoundingBox && marker.GridIndex != null)
                {
                    var match = this.BoundingBoxGridLocations.FirstOrDefault(l =>
                        l.AnchorId.Handle.Value == marker.AttachedHandle
                        && l.ViewId.Handle.Value == marker.ViewHandle
                        && Math.Abs(l.GridIndex - marker.GridIndex.GetValueOrDefault()) < Tolerance.Global.EqualPoint
                    );
                    if (match != null)
                    {
                        match.LabelId = labelId;
                        return true;
                    }

                    // Checks whether the anchor still exists, unerased, in any host or xref
                    // database whose fingerprint equals either fingerprint stored in the marker. A
                    // label whose anchor is gone is deleted.
                    bool anyMatch = dbInfo
                        .GetReadDatabases(true)
                        .Select(rdb => rdb.Database)
                        .Any(db =>
                        {
                            if (db.FingerprintGuid == marker.DatabaseFingerprint || db.FingerprintGuid == marker.XrefDatabaseFingerprint)
                            {
                                if (db.TryGetObjectId(new Handle(marker.AttachedHandle), out ObjectId id))
                                {
                                    if (!id.IsNull && id.IsValid)
                                    {
                                        return !id.IsErased;
                                    }
                                }
                            }
                            return false;
                        });
                    if (!anyMatch)
                    {
                        this.ToDelete.Add(labelId);
                    }
                    else
                    {
                        // The anchor is alive but its grid may have shrunk. For example, a stored
                        // index of 3 with 3 grid locations for that anchor means the label is
                        // deleted. With no grid locations for the anchor, the label is kept.
                        var matchCount = this.BoundingBoxGridLocations.Where(l => l.AnchorId.Handle.Value == marker.AttachedHandle).Count();
                        if (matchCount > 0)
                        {
                            if (marker.GridIndex.GetValueOrDefault() >= matchCount)
                            {
                                this.ToDelete.Add(labelId);
                            }
                        }
                    }

                    // Grid labels that do not match are never claimed, whether or not they were
                    // queued for deletion.
                    return false;
                }

                // Parameter labels also need at least one shared segment option bit or vertex
                // option bit with the candidate.
                if (marker.Parameter != null)
                {
                    var match = this.Segments.FirstOrDefault(l =>
                        l.AnchorId.Handle.Value == marker.AttachedHandle
                        && l.ViewId.Handle.Value == marker.ViewHandle
                        && Math.Abs(l.Parameter - marker.Parameter.GetValueOrDefault()) < Tolerance.Global.EqualPoint
                        && ((marker.SegmentOptions & l.SegmentTypes) != 0 || (marker.VertexOptions & l.VertexTypes) != 0)
                    );
                    if (match != null)
                    {
                        match.LabelId = labelId;
                        return true;
                    }

                    // Same existence check as the grid branch: a missing or erased anchor gets the
                    // label deleted.
                    bool anyMatch = dbInfo
                        .GetReadDatabases(true)
                        .Select(rdb => rdb.Database)
                        .Any(db =>
                        {
                            if (db.FingerprintGuid == marker.DatabaseFingerprint || db.FingerprintGuid == marker.XrefDatabaseFingerprint)
                            {
                                if (db.TryGetObjectId(new Handle(marker.AttachedHandle), out ObjectId id))
                                {
                                    if (!id.IsNull && id.IsValid)
                                    {
                                        return !id.IsErased;
                                    }
                                }
                            }
                            return false;
                        });
                    if (!anyMatch)
                    {
                        this.ToDelete.Add(labelId);
                    }
                    return false;
                }
                else
                {
                    // Labels without a parameter are matched against point locations by anchor and
                    // view only.
                    var match = this.Points.FirstOrDefault(l =>
                        l.AnchorId.Handle.Value == marker.AttachedHandle
                        && l.ViewId.Handle.Value == marker.ViewHandle
                    );
                    if (match != null)
                    {
                        match.LabelId = labelId;
                        return true;
                    }

                    bool anyMatch = dbInfo
                        .GetReadDatabases(true)
                        .Select(rdb => rdb.Database)
                        .Any(db =>
                        {
                            if (db.FingerprintGuid == marker.DatabaseFingerprint || db.FingerprintGuid == marker.XrefDatabaseFingerprint)
                            {
                                if (db.TryGetObjectId(new Handle(marker.AttachedHandle), out ObjectId id))
                                {
                                    if (!id.IsNull && id.IsValid)
                                    {
                                        return !id.IsErased;
                                    }
                                }
                            }
                            return false;
                        });
                    if (!anyMatch)
                    {
                        this.ToDelete.Add(labelId);
                    }
                    return false;
                }



            }
            // Reached only when the label carries no marker.
            return false;
        }
    }    
}
