// Stand-in for Autodesk.AutoCAD.DatabaseServices.AttributeDefinition: an attribute's tag, prompt and default text in a
// block definition.
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("ATTDEF")]
    public class AttributeDefinition : DBText
    {
        public string Tag { get; set; } = string.Empty;
        public string Prompt { get; set; } = string.Empty;
        public bool Invisible { get; set; }
        public bool Constant { get; set; }
    }
}
