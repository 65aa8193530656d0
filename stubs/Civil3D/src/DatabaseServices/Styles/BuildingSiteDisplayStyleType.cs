// Stand-in for Autodesk.Civil.DatabaseServices.Styles.BuildingSiteDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum BuildingSiteDisplayStyleType
    {
        Default = 0
    }
}
