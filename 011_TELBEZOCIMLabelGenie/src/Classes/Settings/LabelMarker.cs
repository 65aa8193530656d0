/*
 * Stores where a label sits as long handle values rather than ObjectIds, together with the
 * FingerprintGuid of the label's database, in a JSON-serializable form. The core constructor fills
 * the handles and anchor. The two parameter overloads chain to it with AnchorPoint.Segments or
 * AnchorPoint.Vertices and then add the parameter and matching options.
 */
using Autodesk.AutoCAD.DatabaseServices;

using TELBEZO.CIM.LabelGenie.Enums;

using Newtonsoft.Json;


using TELBEZO.C3D.Shared.Classes;
namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    [JsonObject]
    internal class LabelMarker : SettingsBase
    {
        #region Properties

        [JsonProperty]
        public long SelfHandle { get; private set; }

        [JsonProperty]
        public long AttachedHandle { get; private set; }

        /// <summary>
        /// With DefaultValueHandling.Ignore, a value of 0 is left out of the written JSON, and
        /// reading JSON without it leaves 0.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public long RequiredHandle { get; private set; }

        [JsonProperty]
        public long ViewHandle { get; private set; }


        /// <summary>
        /// Null is the default here, so markers built by the core constructor write no Parameter at
        /// all.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double? Parameter { get; private set; }

        /// <summary>
        /// The enum member with value 0 counts as the default, so that anchor is omitted from the
        /// JSON.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public AnchorPoint AnchorPoint { get; set; }


        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public VertexOptions VertexOptions { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public SegmentOptions SegmentOptions { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string DatabaseFingerprint { get; internal set; }
        #endregion

        #region Constructors

        public LabelMarker() { }

        public LabelMarker(ObjectId selfId, ObjectId attachedId, AnchorPoint anchorPoint, ObjectId viewId, ObjectId requiredId)
        {
            // Handle.Value is stored as long, which serializes as a plain number instead of an
            // ObjectId.
            SelfHandle = selfId.Handle.Value;
            AttachedHandle = attachedId.Handle.Value;
            RequiredHandle = requiredId.Handle.Value;
            ViewHandle = viewId.Handle.Value;

            AnchorPoint = anchorPoint;
            // The fingerprint comes only from selfId's database; attachedId, viewId and requiredId
            // are assumed to share it.
            DatabaseFingerprint = selfId.Database.FingerprintGuid;
        }

        public LabelMarker(ObjectId selfId, ObjectId attachedId, double parameter, SegmentOptions segments, ObjectId viewId, ObjectId requiredId)
            : this(selfId, attachedId, AnchorPoint.Segments, viewId, requiredId)
        {
            Parameter = parameter;
            SegmentOptions = segments;
        }

        public LabelMarker(ObjectId selfId, ObjectId attachedId, double parameter, VertexOptions vertices, ObjectId viewId, ObjectId requiredId)
            : this(selfId, attachedId, AnchorPoint.Vertices, viewId, requiredId)
        {
            Parameter = parameter;
            VertexOptions = vertices;
        }
        #endregion
    }
}
