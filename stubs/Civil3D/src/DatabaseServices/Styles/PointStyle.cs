// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PointStyle.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class PointStyle : StyleBase
    {
    }
}
