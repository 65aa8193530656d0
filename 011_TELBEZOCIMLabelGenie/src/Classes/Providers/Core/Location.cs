/*
 * Describes where a label goes for one feature: the drawing entity, insertion point, anchor,
 * rotation and an optional mask rotation, plus settable ids and tags. Translate turns a local x/y
 * offset into a drawing vector and a rotation, using the feature rotation, the mask rotation or
 * none depending on orientation. ConvertToLabelMarker passes the ids and anchor on to a
 * LabelMarker.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core
{
    /// <summary>
    /// Defines a location for a label where features exist
    /// </summary>
    internal class Location
    {
        public Location(ObjectId entityId, Point3d position, long oid, AnchorPoint anchorPoint, double rotation = default(double))
        {
            EntityId = entityId;
            Position = position;
            Oid = oid;
            AnchorPoint = anchorPoint;
            Rotation = rotation;
        }

        public ObjectId EntityId { get; set; }
        public ObjectId LabelStyleId { get; }
        public ObjectId FeatureClassId { get; set; }

        public Point3d Position { get; set; }
        public long Oid { get; }

        public AnchorPoint AnchorPoint { get; }
        public double Rotation { get; }
        /// <summary>
        /// Null means no mask rotation is known, and a View orientation then falls back to an
        /// unrotated offset.
        /// </summary>
        public double? MaskRotation { get; set; }

        public ObjectId BaseMarkerId { get; set; }
        public ObjectId DisplayableId { get; set; }

        public PartReferences Tags { get; set; }

        public string MapKeyValue { get; set; }

        public Vector3d GetOffset(double x, double y)
        {
            var offset = new Vector3d(x, y, 0);
            // RotateBy takes radians about Z, so with Rotation = π/2 an offset of (1, 0) becomes
            // (0, 1).
            return offset.RotateBy(Rotation, Vector3d.ZAxis);
        }

        public Vector3d GetMaskOffset(double x, double y)
        {
            var offset = new Vector3d(x, y, 0);
            // A null MaskRotation counts as 0 here, leaving the offset unchanged.
            return offset.RotateBy(MaskRotation.GetValueOrDefault(), Vector3d.ZAxis);
        }

        public void Translate(Vector2d offset, Orientation orientation, out Vector3d translation, out double translatedRotation)
        {
            Translate(offset.X, offset.Y, orientation, out translation, out translatedRotation);
        }

        public void Translate(double x, double y, Orientation orientation, out Vector3d translation, out double translatedRotation)
        {
            // Horizontal follows the feature rotation. View uses the mask rotation only when it is
            // set. Any other case returns the raw offset with rotation 0.
            switch (orientation)
            {
                case Orientation.Horizontal:
                    translatedRotation = Rotation;
                    translation = GetOffset(x, y);
                    break;

                case Orientation.View when MaskRotation.HasValue:
                    translatedRotation = MaskRotation.GetValueOrDefault();
                    translation = GetMaskOffset(x, y);
                    break;

                default:
                    translatedRotation = 0;
                    translation = new Vector3d(x, y, 0);
                    break;
            }
        }

        public virtual LabelMarker ConvertToLabelMarker(ObjectId extensionDictionaryId)
        {
            // Position, Rotation and Oid are not passed to the marker. Derived locations can
            // override this to build a different marker.
            return new LabelMarker(extensionDictionaryId, LabelStyleId, AnchorPoint, DisplayableId, FeatureClassId);
        }
    }
}
