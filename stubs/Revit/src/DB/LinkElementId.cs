// Stand-in for Revit's Autodesk.Revit.DB.LinkElementId: an element of the host, or an element of a linked model and the link instance it is seen through.
namespace Autodesk.Revit.DB
{
    public class LinkElementId
    {
        public ElementId HostElementId { get; set; } = ElementId.InvalidElementId;

        public ElementId LinkInstanceId { get; set; } = ElementId.InvalidElementId;

        public ElementId LinkedElementId { get; set; } = ElementId.InvalidElementId;
    }
}
