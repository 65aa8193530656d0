// Part of the Civil 3D stand-in (no Civil 3D counterpart): base of the style roots. A root hands out its
// collections and sub-roots by name; each collection's key is its path from StylesRoot ("AlignmentStyles",
// "LabelStyles.AlignmentLabelStyles.CurveLabelStyles"), which the styles of the drawing name in their Collection.
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public abstract class StylesRootBase
    {
        internal Database Db;
        internal string Path = string.Empty;

        internal T Collection<T>([CallerMemberName] string name = null) where T : StyleCollectionBase, new() =>
            new T { Db = Db, Key = Path + name };

        internal T Root<T>([CallerMemberName] string name = null) where T : StylesRootBase, new() =>
            new T { Db = Db, Path = Path + name + "." };
    }
}
