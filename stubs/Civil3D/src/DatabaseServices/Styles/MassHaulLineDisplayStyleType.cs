// Stand-in for Autodesk.Civil.DatabaseServices.Styles.MassHaulLineDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum MassHaulLineDisplayStyleType
    {
        Default = 0
    }
}
