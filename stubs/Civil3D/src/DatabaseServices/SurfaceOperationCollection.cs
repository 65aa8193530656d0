// Stand-in for Autodesk.Civil.DatabaseServices.SurfaceOperationCollection: a TIN surface's operations in order.
using System.Collections.Generic;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class SurfaceOperationCollection
    {
        public List<SurfaceOperation> Items { get; set; } = new List<SurfaceOperation>();

        public int Count => Items.Count;

        public SurfaceOperation this[int index] => Items[index];

        public void RemoveAt(int index) => Items.RemoveAt(index);

        internal void Add(SurfaceOperation operation) => Items.Add(operation);
    }
}
