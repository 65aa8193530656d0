// Stand-in for Autodesk.AutoCAD.DatabaseServices.MText: multiline text (its contents kept as plain text).
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("MTEXT")]
    public class MText : Entity
    {
        public string Contents { get; set; } = string.Empty;
        [JsonIgnore] public string Text => Contents;
        public ObjectId TextStyleId { get; set; }
    }
}
