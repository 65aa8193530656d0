// Stand-in for Autodesk.Civil.DatabaseServices.Styles.MarkerSizeType: how a point marker is sized.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum MarkerSizeType
    {
        UseDrawingScale = 0,
        UseFixedScale = 1,
        UseSizeInAbsoluteUnits = 2,
        UseSizeRelativeToScreen = 3
    }
}
