// Stand-in for Autodesk.Civil.DatabaseServices.Styles.HorizontalGeometryBandStyle: a band style with its display styles and the label styles of its band details.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class HorizontalGeometryBandStyle : BandStyle
    {
        public DisplayStyle GetDisplayStylePlan(HorizontalGeometryDisplayStyleType type) => GetDisplayStyle("Plan." + type);
        public ObjectId TangentLabelStyleId { get; set; }
        public ObjectId CurveLabelStyleId { get; set; }
        public ObjectId SpiralLabelStyleId { get; set; }
        public ObjectId PointOfIntersectionLabelStyleId { get; set; }
    }
}
