// Part of the stand-in for Autodesk.Civil.DatabaseServices.Surface: rebuilding, properties, elevation analysis and
// its triangles (made from the surface's points).
using System.Linq;
using Autodesk.Civil.StandIn;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Surface
    {
        [JsonIgnore] public virtual bool IsVolumeSurface => false;

        public SurfaceAnalysis Analysis { get; set; } = new SurfaceAnalysis();

        /// <summary>Brings the surface's points up to date with its definition.</summary>
        public virtual void Rebuild() { }

        public GeneralSurfaceProperties GetGeneralProperties()
        {
            return new GeneralSurfaceProperties
            {
                NumberOfPoints = Triangles.Points.Count,
                MeanElevation = Triangles.Points.Count == 0 ? 0 : Triangles.Points.Average(p => p.Z),
                MinimumElevation = Triangles.Points.Count == 0 ? 0 : Triangles.Points.Min(p => p.Z),
                MaximumElevation = Triangles.Points.Count == 0 ? 0 : Triangles.Points.Max(p => p.Z)
            };
        }

        public TerrainSurfaceProperties GetTerrainProperties()
        {
            Triangles.Areas(out double area2d, out double area3d);
            return new TerrainSurfaceProperties
            {
                SurfaceArea2D = area2d,
                SurfaceArea3D = area3d,
                MeanGradeOrSlope = area2d == 0 ? 0 : System.Math.Sqrt(System.Math.Max(0, area3d * area3d - area2d * area2d)) / area2d
            };
        }

        internal Triangulation Triangles => new Triangulation(Points);
    }
}
