// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStylesSurveyRoot: the survey label style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesSurveyRoot : StylesRootBase
    {
        public LabelStyleCollection LineLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection FigureLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection CurveLabelStyles => Collection<LabelStyleCollection>();
    }
}
