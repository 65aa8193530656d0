// Stand-in for Revit's Autodesk.Revit.DB.ViewDisplayBackground: a view's own background: host colours or a gradient of three colours.
namespace Autodesk.Revit.DB
{
    public class ViewDisplayBackground
    {
        public ViewDisplayModeType Type { get; set; } = ViewDisplayModeType.UseHostColors;

        public Color BackgroundColor { get; set; } = new Color(255, 255, 255);

        public Color GroundColor { get; set; } = new Color(255, 255, 255);

        public Color SkyColor { get; set; } = new Color(255, 255, 255);
    }
}
