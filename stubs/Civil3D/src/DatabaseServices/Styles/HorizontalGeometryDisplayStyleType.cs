// Stand-in for Autodesk.Civil.DatabaseServices.Styles.HorizontalGeometryDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum HorizontalGeometryDisplayStyleType
    {
        Default = 0
    }
}
