// Stand-in for Autodesk.Civil.DatabaseServices.Styles.StylesRoot: its label set styles (the same collections as its
// AlignmentLabelSetStyles and ProfileLabelSetStyles) and its alignment design check sets.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class StylesRoot
    {
        public LabelSetStylesRoot LabelSetStyles => new LabelSetStylesRoot { Db = Db, Path = Path };
        public AlignmentDesignCheckSetCollection AlignmentDesignCheckSets => Collection<AlignmentDesignCheckSetCollection>();
    }
}
