// Stand-in for Revit's Autodesk.Revit.DB.SpatialElementBoundaryOptions: how a room's boundary is read.
namespace Autodesk.Revit.DB
{
    public class SpatialElementBoundaryOptions
    {
        public SpatialElementBoundaryLocation SpatialElementBoundaryLocation { get; set; } = SpatialElementBoundaryLocation.Finish;

        public bool StoreFreeBoundaryFaces { get; set; }
    }

    public enum SpatialElementBoundaryLocation { Finish, Center, CoreBoundary, CoreCenter }
}
