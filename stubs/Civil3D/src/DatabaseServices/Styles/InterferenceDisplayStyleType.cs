// Stand-in for Autodesk.Civil.DatabaseServices.Styles.InterferenceDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum InterferenceDisplayStyleType
    {
        Default = 0
    }
}
