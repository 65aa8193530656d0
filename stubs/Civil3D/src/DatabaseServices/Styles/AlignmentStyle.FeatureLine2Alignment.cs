// Stand-in for Autodesk.Civil.DatabaseServices.Styles.AlignmentStyle: the marker styles of its points and its radius snap.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class AlignmentStyle
    {
        public ObjectId BeginPointMarkerStyle { get; set; }
        public ObjectId CompoundCurveIntersectPointMarkerStyle { get; set; }
        public ObjectId CurveLineIntersectPointMarkerStyle { get; set; }
        public ObjectId CurveSpiralIntersectPointMarkerStyle { get; set; }
        public bool EnableRadiusSnap { get; set; }
        public ObjectId EndPointMarkerStyle { get; set; }
        public ObjectId IntersectionPointMarkerStyle { get; set; }
        public ObjectId LineCurveIntersectPointMarkerStyle { get; set; }
        public ObjectId LineSpiralIntersectPointMarkerStyle { get; set; }
        public ObjectId MidPointMarkerStyle { get; set; }
        public ObjectId ReverseCurveIntersectPointMarkerStyle { get; set; }
        public ObjectId ReverseSpiralIntersectPointMarkerStyle { get; set; }
        public ObjectId SpiralCurveIntersectPointMarkerStyle { get; set; }
        public ObjectId SpiralLineIntersectPointMarkerStyle { get; set; }
        public ObjectId SpiralSpiralIntersectPointMarkerStyle { get; set; }
        public ObjectId StationReferencePointMarkerStyle { get; set; }
        public ObjectId ThroughPointMarkerStyle { get; set; }
    }
}
