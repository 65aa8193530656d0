// Stand-in for Autodesk.AutoCAD.DatabaseServices.DrawOrderTable: the drawing order of a block's entities. An entity
// with no sort handle of its own sorts by its handle, as AutoCAD does.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DrawOrderTable : DBObject
    {
        public Dictionary<long, long> SortHandles { get; set; } = new Dictionary<long, long>();

        public Handle GetSortHandle(ObjectId id) => new Handle(SortHandles.TryGetValue(id.Handle.Value, out var h) ? h : id.Handle.Value);
    }
}
