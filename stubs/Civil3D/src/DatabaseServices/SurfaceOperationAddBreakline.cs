// Stand-in for Autodesk.Civil.DatabaseServices.SurfaceOperationAddBreakline: a group of breaklines added to a TIN
// surface in one step (Points: the points the group adds), with its description.
namespace Autodesk.Civil.DatabaseServices
{
    public class SurfaceOperationAddBreakline : SurfaceOperation
    {
        public string Description { get; set; } = string.Empty;
    }
}
