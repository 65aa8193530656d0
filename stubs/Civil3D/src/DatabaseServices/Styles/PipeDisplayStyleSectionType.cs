// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PipeDisplayStyleSectionType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum PipeDisplayStyleSectionType
    {
        Default = 0
    }
}
