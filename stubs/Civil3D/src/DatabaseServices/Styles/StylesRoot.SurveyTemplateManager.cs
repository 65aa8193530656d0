// Stand-in for Autodesk.Civil.DatabaseServices.Styles.StylesRoot: its point, survey figure and label styles.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class StylesRoot
    {
        public PointStyleCollection PointStyles => Collection<PointStyleCollection>();
        public SurveyFigureStyleCollection SurveyFigureStyles => Collection<SurveyFigureStyleCollection>();
        public LabelStylesRoot LabelStyles => Root<LabelStylesRoot>();
    }
}
