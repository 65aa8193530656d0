// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStylesRoot.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesRoot
    {
        internal LabelStylesRoot(Autodesk.AutoCAD.DatabaseServices.Database db) { PointLabelStyles = new PointLabelStylesRoot(db); }

        public PointLabelStylesRoot PointLabelStyles { get; }
    }
}
