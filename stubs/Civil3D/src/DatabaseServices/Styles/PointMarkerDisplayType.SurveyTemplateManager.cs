// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PointMarkerDisplayType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum PointMarkerDisplayType
    {
        UseAutoCADPoint = 0,
        UseCustomMarker = 1,
        UseSymbolForMarker = 2
    }
}
