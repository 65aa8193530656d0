// Stand-in for Revit's Autodesk.Revit.DB.Reference (members FireRating calls): a reference seen through a link instance.
namespace Autodesk.Revit.DB
{
    public partial class Reference
    {
        /// <summary>The element in the linked model (none for the host's own elements).</summary>
        public ElementId LinkedElementId { get; internal set; } = ElementId.InvalidElementId;

        public Reference CreateLinkReference(RevitLinkInstance linkInstance) => new Reference(linkInstance.Id) { LinkedElementId = ElementId };
    }
}
