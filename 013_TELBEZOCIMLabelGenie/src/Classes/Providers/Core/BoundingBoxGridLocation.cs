/*
 * Holds a Location anchored at AnchorPoint.BoundingBox together with a GridIndex. GetMark stores
 * that index in the LabelMarker so a label can later be matched back to this position.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core
{
    internal class BoundingBoxGridLocation : Location
    {
        public double GridIndex { get; }

        public BoundingBoxGridLocation(ObjectId id, Point3d point, long drawOrder, double gridIndex, double rotation = 0) : base(id, point, drawOrder, AnchorPoint.BoundingBox, rotation) 
        {
            GridIndex = gridIndex;
        }

        public override LabelMarker GetMark(ObjectId labelId, string databaseFingerprint)
        {
            // GridIndex goes in the slot right after AnchorId.
            return new LabelMarker(labelId, AnchorId, GridIndex, ViewId, RequiredId, databaseFingerprint);
        }
    }
}
