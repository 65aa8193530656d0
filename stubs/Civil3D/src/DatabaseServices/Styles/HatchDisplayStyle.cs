// Stand-in for Autodesk.Civil.DatabaseServices.Styles.HatchDisplayStyle: a style's hatch: its pattern, scale, angle and
// (for a user-defined one) line spacing, doubled or not.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class HatchDisplayStyle
    {
        public HatchType HatchType { get; set; } = HatchType.Solid;
        public string Pattern { get; set; } = "SOLID";
        public double ScaleFactor { get; set; } = 1;
        public double Angle { get; set; }
        public double Spacing { get; set; } = 1;
        public bool IsDoubleHatch { get; set; }
    }
}
