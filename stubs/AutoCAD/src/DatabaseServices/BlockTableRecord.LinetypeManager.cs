// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.BlockTableRecord: the layout that shows a space.
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class BlockTableRecord
    {
        /// <summary>The layout of the drawing's layouts whose block this is; null when none shows it.</summary>
        public ObjectId LayoutId
        {
            get
            {
                var named = (DBDictionary)Db?.Lookup(Db.NamedObjectsDictionaryId.Handle.Value);
                if (named == null || !named.Contains("ACAD_LAYOUT")) return ObjectId.Null;
                var layouts = (DBDictionary)Db.Lookup(named.GetAt("ACAD_LAYOUT").Handle.Value);
                return layouts.Select(e => e.Value)
                    .FirstOrDefault(id => Db.Lookup(id.Handle.Value) is Layout layout && layout.BlockTableRecordId == ObjectId);
            }
        }
    }
}
