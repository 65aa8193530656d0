// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProjectionLabelStylesRoot: its label style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class ProjectionLabelStylesRoot : StylesRootBase
    {
        public LabelStyleCollection ProfileViewProjectionLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection SectionViewProjectionLabelStyles => Collection<LabelStyleCollection>();
    }
}
