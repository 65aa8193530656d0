// Stand-in for Autodesk.AutoCAD.DatabaseServices.Layout: its place among the layout tabs and the viewports on it (the
// viewports of its block, in drawing order; on a paper layout the first is the sheet's own).
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Layout
    {
        public int TabOrder { get; set; }

        public ObjectIdCollection GetViewports()
        {
            var block = (BlockTableRecord)Db.Lookup(BlockTableRecordId.Handle.Value);
            return new ObjectIdCollection(block.Where(id => Db.Lookup(id.Handle.Value) is Viewport).ToArray());
        }
    }
}
