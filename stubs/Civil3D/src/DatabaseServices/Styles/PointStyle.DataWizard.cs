// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PointStyle: how its marker is sized (its size, or its fixed scale
// along X, Y and Z) and what a custom marker draws around its lines.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class PointStyle
    {
        public MarkerSizeType SizeType { get; set; }
        public double MarkerSize { get; set; } = 1;
        public Vector3d MarkerFixedScale { get; set; } = new Vector3d(1, 1, 1);
        public CustomMarkerSuperimposeType CustomMarkerSuperimposeStyle { get; set; }
    }
}
