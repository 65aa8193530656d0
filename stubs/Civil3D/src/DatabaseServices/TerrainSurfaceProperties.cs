// Stand-in for Autodesk.Civil.DatabaseServices.TerrainSurfaceProperties (plan and sloped area, mean grade).
namespace Autodesk.Civil.DatabaseServices
{
    public class TerrainSurfaceProperties
    {
        public double SurfaceArea2D { get; internal set; }
        public double SurfaceArea3D { get; internal set; }
        public double MeanGradeOrSlope { get; internal set; }
    }
}
