// Stand-in for Autodesk.Civil.DatabaseServices.Styles.TableDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum TableDisplayStyleType
    {
        Default = 0
    }
}
