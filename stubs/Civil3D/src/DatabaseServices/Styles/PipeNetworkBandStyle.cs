// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PipeNetworkBandStyle: a band style with its display styles and the label styles of its band details.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PipeNetworkBandStyle : BandStyle
    {
        public DisplayStyle GetDisplayStylePlan(PipeNetworkDisplayStyleType type) => GetDisplayStyle("Plan." + type);
        public ObjectId StructureLabelStyleId { get; set; }
        public ObjectId PipeLabelStyleId { get; set; }
    }
}
