// Stand-in for Autodesk.Civil.DatabaseServices.Styles.AssemblyDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum AssemblyDisplayStyleType
    {
        Default = 0
    }
}
