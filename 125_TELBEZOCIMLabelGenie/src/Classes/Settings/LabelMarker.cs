/*
 * Records where a placed label sits and what it is attached to, in a form that can be saved as
 * JSON and read back. The constructors turn the ObjectIds of the label, the attached object, a
 * view and a required object into handle values, and take the fingerprint of the label's own
 * database. The overloads differ in which anchor kind they set and which extra value they keep.
 * Overloads ending in a string also record an xref database fingerprint, and properties left at
 * their default are omitted from the JSON.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Enums;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    [JsonObject]
    internal class LabelMarker : SettingsBase
    {
        #region Ctor

        /// <summary>
        /// Leaves every property at its default, so any property missing from the JSON stays zero,
        /// null or the enum's zero member.
        /// </summary>
        public LabelMarker()
        { }

        public LabelMarker(ObjectId selfId, ObjectId attachedId, AnchorPoint anchorPoint, ObjectId viewId, ObjectId requiredId)
        {
            // Handles are stored rather than ObjectIds because a handle stays fixed in the drawing
            // file, while an ObjectId holds only for the current session.
            SelfHandle = selfId.Handle.Value;
            AttachedHandle = attachedId.Handle.Value;
            RequiredHandle = requiredId.Handle.Value;
            ViewHandle = viewId.Handle.Value;

            AnchorPoint = anchorPoint;
            // Always taken from the label's own database, not from the attached object's database.
            DatabaseFingerprint = selfId.Database.FingerprintGuid;
        }
        /// <summary>
        /// Chains to the base overload first, which sets AnchorPoint to Segments; this body then
        /// adds the parameter and the segment options.
        /// </summary>
        public LabelMarker(ObjectId selfId, ObjectId attachedId, double parameter, SegmentOptions segments, ObjectId viewId, ObjectId requiredId) : this(selfId, attachedId, AnchorPoint.Segments, viewId, requiredId)
        {
            Parameter = parameter;
            SegmentOptions = segments;
        }

        /// <summary>
        /// Works like the segment overload, but the chained call sets AnchorPoint to Vertices.
        /// </summary>
        public LabelMarker(ObjectId selfId, ObjectId attachedId, double parameter, VertexOptions vertices, ObjectId viewId, ObjectId requiredId) : this(selfId, attachedId, AnchorPoint.Vertices, viewId, requiredId)
        {
            Parameter = parameter;
            VertexOptions = vertices;
        }

        /// <summary>
        /// ctor when an xref is involved
        /// </summary>
        /// <param name="selfId"></param>
        /// <param name="attachedId"></param>
        /// <param name="anchorPoint"></param>
        /// <param name="viewId"></param>
        /// <param name="requiredId"></param>
        /// <param name="xrefDbFingurePrint"></param>
        public LabelMarker(ObjectId selfId, ObjectId attachedId, AnchorPoint anchorPoint, ObjectId viewId, ObjectId requiredId, string xrefDbFingurePrint)
        {
            SelfHandle = selfId.Handle.Value;
            AttachedHandle = attachedId.Handle.Value;
            RequiredHandle = requiredId.Handle.Value;
            ViewHandle = viewId.Handle.Value;

            AnchorPoint = anchorPoint;
            DatabaseFingerprint = selfId.Database.FingerprintGuid;
            // Stored as given. DatabaseFingerprint still comes from selfId's database, so the two
            // fingerprints are kept side by side.
            XrefDatabaseFingerprint = xrefDbFingurePrint;
        }

        /// <summary>
        /// ctor when an xref is involved
        /// </summary>
        /// <param name="selfId"></param>
        /// <param name="attachedId"></param>
        /// <param name="parameter"></param>
        /// <param name="segments"></param>
        /// <param name="viewId"></param>
        /// <param name="requiredId"></param>
        /// <param name="xrefDbFingurePrint"></param>
        public LabelMarker(ObjectId selfId, ObjectId attachedId, double parameter, SegmentOptions segments, ObjectId viewId, ObjectId requiredId, string xrefDbFingurePrint) : this(selfId, attachedId, AnchorPoint.Segments, viewId, requiredId, xrefDbFingurePrint)
        {
            Parameter = parameter;
            SegmentOptions = segments;
        }

        /// <summary>
        /// ctor when an xref is involved
        /// </summary>
        /// <param name="selfId"></param>
        /// <param name="attachedId"></param>
        /// <param name="parameter"></param>
        /// <param name="vertices"></param>
        /// <param name="viewId"></param>
        /// <param name="requiredId"></param>
        /// <param name="xrefDbFingurePrint"></param>
        public LabelMarker(ObjectId selfId, ObjectId attachedId, double parameter, VertexOptions vertices, ObjectId viewId, ObjectId requiredId, string xrefDbFingurePrint) : this(selfId, attachedId, AnchorPoint.Vertices, viewId, requiredId, xrefDbFingurePrint)
        {
            Parameter = parameter;
            VertexOptions = vertices;
        }

        /// <summary>
        /// ctor when an xref is involved
        /// </summary>
        /// <param name="selfId"></param>
        /// <param name="attachedId"></param>
        /// <param name="gridIndex"></param>
        /// <param name="viewId"></param>
        /// <param name="requiredId"></param>
        /// <param name="xrefDbFingurePrint"></param>
        public LabelMarker(ObjectId selfId, ObjectId attachedId, double gridIndex, ObjectId viewId, ObjectId requiredId, string xrefDbFingurePrint) : this(selfId, attachedId, AnchorPoint.BoundingBox, viewId, requiredId, xrefDbFingurePrint)
        {
            // GridIndex is set instead of Parameter, so Parameter stays null and is left out of
            // the JSON, while AnchorPoint is BoundingBox.
            GridIndex = gridIndex;
        }

        #endregion Ctor

        #region Properties

        /// <summary>
        /// The private setters here are still written on deserialization because each property
        /// carries JsonProperty.
        /// </summary>
        [JsonProperty]
        public long SelfHandle { get; private set; }

        [JsonProperty]
        public long AttachedHandle { get; private set; }

        /// <summary>
        /// Ignore omits a value equal to its type's default, such as a RequiredHandle of 0, a null
        /// Parameter or an enum at its zero member. Reading back leaves that same default in place.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public long RequiredHandle { get; private set; }

        [JsonProperty]
        public long ViewHandle { get; private set; }

        /// <summary>
        /// Nullable, so markers built without a parameter, such as bounding-box ones, write nothing
        /// instead of 0.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double? Parameter { get; private set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double? GridIndex { get; private set; }

        /// <summary>
        /// Has a public setter, so AnchorPoint, VertexOptions and SegmentOptions can be changed
        /// after construction, unlike the handles.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public AnchorPoint AnchorPoint { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public VertexOptions VertexOptions { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public SegmentOptions SegmentOptions { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string DatabaseFingerprint { get; internal set; }

        /// <summary>
        /// Stays null for markers built without an xref fingerprint, and is then left out of the
        /// JSON.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string XrefDatabaseFingerprint { get; internal set; }

        #endregion Properties
    }
}
