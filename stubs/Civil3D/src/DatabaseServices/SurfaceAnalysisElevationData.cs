// Stand-in for Autodesk.Civil.DatabaseServices.SurfaceAnalysisElevationData: one shaded elevation range.
namespace Autodesk.Civil.DatabaseServices
{
    public class SurfaceAnalysisElevationData
    {
        public double MinimumElevation { get; set; }
        public double MaximumElevation { get; set; }
        public Autodesk.AutoCAD.Colors.Color Scheme { get; set; }
    }
}
