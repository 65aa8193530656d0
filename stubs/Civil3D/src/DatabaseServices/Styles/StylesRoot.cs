// Stand-in for Autodesk.Civil.DatabaseServices.Styles.StylesRoot: a drawing's Civil styles.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class StylesRoot : StylesRootBase
    {
        internal StylesRoot(Autodesk.AutoCAD.DatabaseServices.Database db) { Db = db; }
    }
}
