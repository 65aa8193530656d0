// Stand-in for Revit's Autodesk.Revit.DB.RevitLinkInstance (members FireRating calls): where the linked model is
// placed, as written in the document file (at the host's origin unless moved).
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class RevitLinkInstance
    {
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public XYZ Offset { get; set; } = XYZ.Zero;

        public Transform GetTotalTransform() => Transform.CreateTranslation(Offset);
    }
}
