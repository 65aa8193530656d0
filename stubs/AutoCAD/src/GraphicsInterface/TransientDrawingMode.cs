// Stand-in for Autodesk.AutoCAD.GraphicsInterface.TransientDrawingMode.
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum TransientDrawingMode
    {
        DirectShortTerm = 0,
        Highlight = 1,
        DirectTopmost = 2,
        Main = 3,
        Sprite = 4,
        Contrast = 5
    }
}
