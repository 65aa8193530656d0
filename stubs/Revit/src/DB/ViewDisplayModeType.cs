// Stand-in for Revit's Autodesk.Revit.DB.ViewDisplayModeType: how a view's background is drawn.
namespace Autodesk.Revit.DB
{
    public enum ViewDisplayModeType
    {
        UseHostColors,
        GradientBackground
    }
}
