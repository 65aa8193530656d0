// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProfileStyle: the marker styles of its points and its 3D chain
// tessellation.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class ProfileStyle
    {
        public ObjectId BeginPointMarkerStyle { get; set; }
        public double ChainTessellationDistance3D { get; set; }
        public ObjectId EndPointMarkerStyle { get; set; }
        public ObjectId HighPointMarkerStyle { get; set; }
        public ObjectId LowPointMarkerStyle { get; set; }
        public ObjectId ProfileMarkerSectionViewMarkerStyle { get; set; }
        public ObjectId VIntersectionPointMarkerStyle { get; set; }
        public ObjectId VReverseCurveIntersectPointMarkerStyle { get; set; }
        public ObjectId VTangentCurveIntersectPointMarkerStyle { get; set; }
    }
}
