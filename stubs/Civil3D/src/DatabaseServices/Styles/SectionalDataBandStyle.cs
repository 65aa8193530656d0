// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SectionalDataBandStyle: a band style with its display styles and the label styles of its band details.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SectionalDataBandStyle : BandStyle
    {
        public DisplayStyle GetDisplayStylePlan(SectionalDataDisplayStyleType type) => GetDisplayStyle("Plan." + type);
        public ObjectId SampleLineStationLabelStyleId { get; set; }
        public ObjectId IncrementalSectionDataLabelStyleId { get; set; }
    }
}
