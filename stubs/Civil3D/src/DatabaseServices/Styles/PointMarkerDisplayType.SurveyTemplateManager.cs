// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PointMarkerDisplayType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum PointMarkerDisplayType
    {
        UseAutoCADPoint = 0,
        UseCustomMarker = 1,
        UseSymbolForMarker = 2,
        // The name DataWizard (114) gives a marker drawn from a block.
        UseSymbol = UseSymbolForMarker
    }
}
