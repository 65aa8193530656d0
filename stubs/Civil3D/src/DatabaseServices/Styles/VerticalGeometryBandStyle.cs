// Stand-in for Autodesk.Civil.DatabaseServices.Styles.VerticalGeometryBandStyle: a band style with its display styles and the label styles of its band details.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class VerticalGeometryBandStyle : BandStyle
    {
        public DisplayStyle GetDisplayStylePlan(VerticalGeometryDisplayStyleType type) => GetDisplayStyle("Plan." + type);
        public ObjectId UphillTangentLabelStyleId { get; set; }
        public ObjectId DownhillTangentLabelStyleId { get; set; }
        public ObjectId CrestCurveLabelStyleId { get; set; }
        public ObjectId SagCurveLabelStyleId { get; set; }
    }
}
