// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PointLabelStylesRoot.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class PointLabelStylesRoot
    {
        internal PointLabelStylesRoot(Autodesk.AutoCAD.DatabaseServices.Database db) { LabelStyles = new LabelStyleCollection { Db = db }; }

        public LabelStyleCollection LabelStyles { get; }
    }
}
