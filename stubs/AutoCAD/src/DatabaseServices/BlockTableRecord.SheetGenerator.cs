// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.BlockTableRecord (members SheetGenerator calls): an
// external reference's kind (attached or overlaid) and state, and the extents of the block's entities.
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class BlockTableRecord
    {
        public bool IsFromOverlayReference { get; set; }
        public XrefStatus XrefStatus { get; set; } = XrefStatus.NotAnXref;

        [JsonIgnore]
        public Extents3d? Bounds
        {
            get
            {
                var extents = this.Select(id => (Db.Lookup(id.Handle.Value) as Entity)?.Bounds).Where(b => b.HasValue).Select(b => b.Value).ToList();
                if (extents.Count == 0) return null;
                var result = extents[0];
                foreach (var e in extents.Skip(1)) result.AddExtents(e);
                return result;
            }
        }
    }
}
