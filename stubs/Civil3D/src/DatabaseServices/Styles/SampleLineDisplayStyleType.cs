// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SampleLineDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum SampleLineDisplayStyleType
    {
        Default = 0
    }
}
