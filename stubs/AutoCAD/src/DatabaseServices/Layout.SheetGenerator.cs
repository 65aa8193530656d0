// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Layout (members SheetGenerator calls): the sheet's
// limits, and whether its tab is selected (the current layout's is).
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Layout
    {
        public Extents2d Limits { get; set; }

        [JsonIgnore]
        public bool TabSelected => Db != null && string.Equals(Db.CurrentLayout, LayoutName, System.StringComparison.OrdinalIgnoreCase);
    }
}
