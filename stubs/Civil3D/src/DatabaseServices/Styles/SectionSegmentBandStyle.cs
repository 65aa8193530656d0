// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SectionSegmentBandStyle: a band style with its display styles and the label styles of its band details.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SectionSegmentBandStyle : BandStyle
    {
        public DisplayStyle GetDisplayStylePlan(SectionSegmentDisplayStyleType type) => GetDisplayStyle("Plan." + type);
        public ObjectId SegmentsLabelStyleId { get; set; }
    }
}
