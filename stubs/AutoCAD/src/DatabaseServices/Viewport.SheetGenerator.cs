// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Viewport (members SheetGenerator calls): on, locked,
// the display update (nothing to redraw here), and the inverses of its view transforms.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Viewport
    {
        public bool On { get; set; } = true;
        public bool Locked { get; set; }

        public void UpdateDisplay() { }

        public Matrix3d DCS2WCS() => WCS2DCS().Inverse();
        public Matrix3d PSDCS2DCS() => DCS2PSDCS().Inverse();
    }
}
