// Stand-in for Autodesk.AutoCAD.DatabaseServices.DBText: single-line text with its text style.
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("TEXT")]
    public partial class DBText : Entity
    {
        public string TextString { get; set; } = string.Empty;
        public ObjectId TextStyleId { get; set; }
    }
}
