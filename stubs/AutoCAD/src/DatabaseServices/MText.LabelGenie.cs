// Stand-in for Autodesk.AutoCAD.DatabaseServices.MText: size, spacing, frame and background mask (LabelGenie).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class MText
    {
        public double TextHeight { get; set; } = 0.2;
        public double Width { get; set; }
        public double LineSpacingFactor { get; set; } = 1;
        public bool ShowBorders { get; set; }
        public bool BackgroundFill { get; set; }
        public bool UseBackgroundColor { get; set; }
        public double BackgroundScaleFactor { get; set; } = 1.5;
    }
}
