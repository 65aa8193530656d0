// Stand-in for Autodesk.Civil.DatabaseServices.Styles.MassHaulViewDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum MassHaulViewDisplayStyleType
    {
        Default = 0
    }
}
