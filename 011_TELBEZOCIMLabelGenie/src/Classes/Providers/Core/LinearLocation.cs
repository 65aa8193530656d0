/*
 * Holds a labelling location on a linear object, with its station position and either a segment
 * option or a vertex option. Each constructor fixes the anchor kind it passes to the base class.
 * ToLabelMarker later reads that anchor to choose which option to pass on, so it never uses the
 * option that was left unset.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core
{
    internal class LinearLocation : Location
    {
        private readonly VertexOptions _pointOption;
        private readonly SegmentOptions _segmentOption;
        private readonly double _staPos;
        /// <summary>
        /// Neither constructor sets this, so it holds the enum's default until SetContourType is
        /// called.
        /// </summary>
        private ContourTypes _contourType;

        /// <summary>
        /// Segment constructor: the anchor is Segments, and _pointOption keeps its default value.
        /// </summary>
        public LinearLocation(ObjectId id, Point3d position, long layerId, double stationPosition,
            SegmentOptions pointOption, double skewTangentAngle = 0.0)
            : base(
                id, position, layerId, AnchorPoint.Segments, skewTangentAngle)
        {
            _segmentOption = pointOption;
            _staPos = stationPosition;
        }

        /// <summary>
        /// Vertex constructor: the anchor is Vertices, and _segmentOption keeps its default value.
        /// </summary>
        public LinearLocation(ObjectId id, Point3d position, long layerId, double stationPosition,
            VertexOptions pointOption, double skewTangentAngle = 0.0)
            : base(
                id, position, layerId, AnchorPoint.Vertices, skewTangentAngle)
        {
            _pointOption = pointOption;
            _staPos = stationPosition;
        }

        public VertexOptions GetPointOption()
        {
            return _pointOption;
        }

        public SegmentOptions GetLineOption()
        {
            return _segmentOption;
        }

        public double GetStationPosition()
        {
            return _staPos;
        }

        public ContourTypes GetContourType()
        {
            return _contourType;
        }

        public void SetContourType(ContourTypes contourType)
        {
            _contourType = contourType;
        }

        public override LabelMarker ToLabelMarker(ObjectId viewportId)
        {
            // Chooses the LabelMarker overload by anchor: a segment location carries its segment
            // option, and any other anchor carries its vertex option.
            return AnchorPoint == AnchorPoint.Segments
                ? new LabelMarker(viewportId, GetPosition(), GetStationPosition(), GetLineOption(), GetLabelStyle(),
                    GetLocationProperties())
                : new LabelMarker(viewportId, GetPosition(), GetStationPosition(), GetPointOption(), GetLabelStyle(),
                    GetLocationProperties());
        }
    }
}
