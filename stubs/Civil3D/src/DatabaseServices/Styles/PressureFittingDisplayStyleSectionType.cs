// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PressureFittingDisplayStyleSectionType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum PressureFittingDisplayStyleSectionType
    {
        Default = 0
    }
}
