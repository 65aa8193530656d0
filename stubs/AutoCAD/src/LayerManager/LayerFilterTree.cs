// Stand-in for Autodesk.AutoCAD.LayerManager.LayerFilterTree: a drawing's layer filters (kept in its
// drawing file) and the one in use (none: every layer shows).
namespace Autodesk.AutoCAD.LayerManager
{
    public class LayerFilterTree
    {
        public LayerFilter Root { get; set; } = new LayerFilter { Name = "All" };
        public LayerFilter Current { get; set; }
    }
}
