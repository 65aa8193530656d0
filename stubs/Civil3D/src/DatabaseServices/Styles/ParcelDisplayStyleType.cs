// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ParcelDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum ParcelDisplayStyleType
    {
        Boundary = 0,
        AreaFill = 1
    }
}
