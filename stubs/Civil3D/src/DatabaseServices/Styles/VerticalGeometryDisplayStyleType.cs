// Stand-in for Autodesk.Civil.DatabaseServices.Styles.VerticalGeometryDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum VerticalGeometryDisplayStyleType
    {
        Default = 0
    }
}
