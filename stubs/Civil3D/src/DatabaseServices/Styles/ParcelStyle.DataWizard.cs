// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ParcelStyle: the hatch its area fill shows in plan.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class ParcelStyle
    {
        public HatchDisplayStyle AreaFillHatch { get; set; } = new HatchDisplayStyle();

        public HatchDisplayStyle GetAreaFillHatchDisplayStylePlan() => AreaFillHatch;
    }
}
