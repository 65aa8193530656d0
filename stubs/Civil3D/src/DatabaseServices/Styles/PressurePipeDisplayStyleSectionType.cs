// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PressurePipeDisplayStyleSectionType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum PressurePipeDisplayStyleSectionType
    {
        Default = 0
    }
}
