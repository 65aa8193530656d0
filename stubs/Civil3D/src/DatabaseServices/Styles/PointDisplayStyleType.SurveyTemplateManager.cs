// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PointDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum PointDisplayStyleType
    {
        Marker = 0,
        Label = 1
    }
}
