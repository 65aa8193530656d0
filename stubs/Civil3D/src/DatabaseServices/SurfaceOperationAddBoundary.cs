// Stand-in for Autodesk.Civil.DatabaseServices.SurfaceOperationAddBoundary: a boundary of a TIN surface (Points: its
// outline), with its name and kind.
namespace Autodesk.Civil.DatabaseServices
{
    public class SurfaceOperationAddBoundary : SurfaceOperation
    {
        public string Name { get; set; } = string.Empty;

        public SurfaceBoundaryType BoundaryType { get; set; }
    }
}
