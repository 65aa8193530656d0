// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SuperelevationDataBandStyle: a band style with its display styles and the label styles of its band details.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SuperelevationDataBandStyle : BandStyle
    {
        public DisplayStyle GetDisplayStylePlan(SuperelevationDataDisplayStyleType type) => GetDisplayStyle("Plan." + type);
        public ObjectId NormalCrownLabelStyleId { get; set; }
        public ObjectId LevelCrownLabelStyleId { get; set; }
        public ObjectId ReverseCrownLabelStyleId { get; set; }
        public ObjectId FullSuperLabelStyleId { get; set; }
        public ObjectId ShoulderCriticalPointsLabelStyleId { get; set; }
        public ObjectId SlopeTransitionRegionLabelStyleId { get; set; }
    }
}
