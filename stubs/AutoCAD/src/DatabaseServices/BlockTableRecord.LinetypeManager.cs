// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.BlockTableRecord: the layout that shows a space.
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class BlockTableRecord
    {
        /// <summary>The layout of the layout dictionary whose block this is; null when none shows it.</summary>
        public ObjectId LayoutId
        {
            get
            {
                var layouts = (DBDictionary)Db.Lookup(Db.LayoutDictionaryId.Handle.Value);
                return layouts.Select(e => e.Value)
                    .FirstOrDefault(id => Db.Lookup(id.Handle.Value) is Layout layout && layout.BlockTableRecordId == ObjectId);
            }
        }
    }
}
