// Part of the stand-in for Autodesk.AutoCAD.EditorInput.PromptPointOptions (members SheetGenerator calls): the base
// point a rubber-band line is drawn from, and whether typed text is taken as input.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public partial class PromptPointOptions
    {
        public Point3d BasePoint { get; set; }
        public bool UseBasePoint { get; set; }
        public bool UseDashedLine { get; set; }
        public bool AllowArbitraryInput { get; set; }
    }
}
