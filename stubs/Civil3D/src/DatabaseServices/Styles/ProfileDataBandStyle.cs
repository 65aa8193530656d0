// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProfileDataBandStyle: a band style with its display styles and the label styles of its band details.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class ProfileDataBandStyle : BandStyle
    {
        public DisplayStyle GetDisplayStylePlan(ProfileDataDisplayStyleType type) => GetDisplayStyle("Plan." + type);
        public ObjectId MajorIncrementLabelStyleId { get; set; }
        public ObjectId MinorIncrementLabelStyleId { get; set; }
        public ObjectId HGPLabelStyleId { get; set; }
        public ObjectId VGPLabelStyleId { get; set; }
        public ObjectId StationEquationLabelStyleId { get; set; }
        public ObjectId IncrementalDistanceLabelStyleId { get; set; }
    }
}
