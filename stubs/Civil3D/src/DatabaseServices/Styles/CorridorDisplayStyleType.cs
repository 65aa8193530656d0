// Stand-in for Autodesk.Civil.DatabaseServices.Styles.CorridorDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum CorridorDisplayStyleType
    {
        Default = 0
    }
}
