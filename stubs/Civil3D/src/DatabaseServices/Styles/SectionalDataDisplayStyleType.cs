// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SectionalDataDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum SectionalDataDisplayStyleType
    {
        Default = 0
    }
}
