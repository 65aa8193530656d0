// Stand-in for Autodesk.AutoCAD.DatabaseServices.Layout: a layout and the block (space) it shows.
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("LAYOUT")]
    public partial class Layout : DBObject
    {
        public const string ModelLayoutName = "Model";

        public string LayoutName { get; set; } = string.Empty;
        public ObjectId BlockTableRecordId { get; set; }
    }
}
