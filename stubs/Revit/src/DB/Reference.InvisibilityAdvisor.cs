// Stand-in for Revit's Autodesk.Revit.DB.Reference (members InvisibilityAdvisor calls): the element in a linked model a reference is to (none for the host's own elements).
namespace Autodesk.Revit.DB
{
    public partial class Reference
    {
        public ElementId LinkedElementId { get; internal set; } = ElementId.InvalidElementId;
    }
}
