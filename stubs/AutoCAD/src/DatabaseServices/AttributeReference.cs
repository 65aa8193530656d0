// Stand-in for Autodesk.AutoCAD.DatabaseServices.AttributeReference: an attribute of a block reference.
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("ATTRIB")]
    public partial class AttributeReference : DBText
    {
        public string Tag { get; set; } = string.Empty;
    }
}
