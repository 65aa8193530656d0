// Stand-in for Autodesk.AutoCAD.DatabaseServices.Intersect: whether an intersection may lie on the extension of either
// entity; the stand-in extends neither.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum Intersect
    {
        OnBothOperands,
        ExtendNone,
        ExtendThis,
        ExtendArgument,
        ExtendBoth
    }
}
