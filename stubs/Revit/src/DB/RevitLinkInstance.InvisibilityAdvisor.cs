// Stand-in for Revit's Autodesk.Revit.DB.RevitLinkInstance (members InvisibilityAdvisor calls): where the linked model is placed (at the host's origin unless moved).
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class RevitLinkInstance
    {
        /// <summary>The linked model's offset in the host, as written in the document file.</summary>
        public XYZ Offset { get; set; } = XYZ.Zero;

        public Transform GetTotalTransform() => Transform.CreateTranslation(Offset);
    }
}
