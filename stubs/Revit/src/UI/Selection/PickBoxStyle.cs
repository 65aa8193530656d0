// Stand-in for Revit's Autodesk.Revit.UI.Selection.PickBoxStyle: how a picked box is drawn while the user drags it.
namespace Autodesk.Revit.UI.Selection
{
    public enum PickBoxStyle
    {
        Crossing,
        Enclosing,
        Directional
    }
}
