// Stand-in for Autodesk.Civil.DatabaseServices.Styles.CustomMarkerType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum CustomMarkerType
    {
        CustomMarkerDot = 0,
        CustomMarkerNone = 1,
        CustomMarkerPlus = 2,
        CustomMarkerX = 3,
        CustomMarkerVerticalLine = 4,
        // The name DataWizard (114) gives the vertical line marker.
        CustomMarkerVLine = CustomMarkerVerticalLine
    }
}
