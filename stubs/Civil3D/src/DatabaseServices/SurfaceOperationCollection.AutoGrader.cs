// Part of the stand-in for Autodesk.Civil.DatabaseServices.SurfaceOperationCollection (members AutoGrader calls):
// exchanging the places of two operations in the build order.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class SurfaceOperationCollection
    {
        public void SwapAt(int index1, int index2)
        {
            var first = Items[index1];
            Items[index1] = Items[index2];
            Items[index2] = first;
        }
    }
}
