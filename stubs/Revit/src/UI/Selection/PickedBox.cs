// Stand-in for Revit's Autodesk.Revit.UI.Selection.PickedBox: the two corners of a box the user dragged.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Selection
{
    public class PickedBox
    {
        public PickedBox(XYZ min, XYZ max) { Min = min; Max = max; }

        public XYZ Min { get; }

        public XYZ Max { get; }
    }
}
