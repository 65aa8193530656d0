// Stand-in for Autodesk.Civil.DatabaseServices.Styles.CantViewDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum CantViewDisplayStyleType
    {
        Default = 0
    }
}
