// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PressureNetworkBandStyle: a band style with its display styles and the label styles of its band details.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PressureNetworkBandStyle : BandStyle
    {
        public DisplayStyle GetDisplayStylePlan(PressureNetworkDisplayStyleType type) => GetDisplayStyle("Plan." + type);
        public ObjectId PressurePipeLabelStyleId { get; set; }
        public ObjectId FittingLabelStyleId { get; set; }
        public ObjectId AppurtenanceLabelStyleId { get; set; }
    }
}
