// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStylesAlignmentRoot: its label style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesAlignmentRoot : StylesRootBase
    {
        public LabelStyleCollection CantCriticalPointsLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection CurveLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection DesignSpeedLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection GeometryPointLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection LineLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection MajorStationLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection MinorStationLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection PointOfIntersectionLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection SpiralLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection StationEquationLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection StationOffsetLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection SuperelevationCriticalPointsLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection TangentIntersectionLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection VerticalGeometryPointLabelStyles => Collection<LabelStyleCollection>();
    }
}
