// Part of the Civil 3D stand-in: a collection of styles of a kind the stand-in has no class for; its styles
// are read from the drawing (any style class), and none is added through it.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class StyleCollection : StyleCollectionBase
    {
        internal override StyleBase NewStyle() => throw new System.NotSupportedException("No style of this kind can be added here.");
    }
}
