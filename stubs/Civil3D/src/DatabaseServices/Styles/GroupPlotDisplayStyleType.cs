// Stand-in for Autodesk.Civil.DatabaseServices.Styles.GroupPlotDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum GroupPlotDisplayStyleType
    {
        Default = 0
    }
}
