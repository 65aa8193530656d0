// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SectionDataBandStyle: a band style with its display styles and the label styles of its band details.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SectionDataBandStyle : BandStyle
    {
        public DisplayStyle GetDisplayStylePlan(SectionDataDisplayStyleType type) => GetDisplayStyle("Plan." + type);
        public ObjectId MajorIncrementLabelStyleId { get; set; }
        public ObjectId MinorIncrementLabelStyleId { get; set; }
        public ObjectId CenterlineLabelStyleId { get; set; }
        public ObjectId SampleLineVerticesLabelStyleId { get; set; }
        public ObjectId GradeBreaksLabelStyleId { get; set; }
        public ObjectId IncrementalDistanceLabelStyleId { get; set; }
    }
}
