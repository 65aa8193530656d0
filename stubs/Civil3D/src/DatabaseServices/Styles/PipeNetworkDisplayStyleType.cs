// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PipeNetworkDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum PipeNetworkDisplayStyleType
    {
        Default = 0
    }
}
