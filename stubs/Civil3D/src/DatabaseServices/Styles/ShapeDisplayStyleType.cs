// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ShapeDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum ShapeDisplayStyleType
    {
        Default = 0
    }
}
