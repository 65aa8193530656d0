// Stand-in for Revit's Autodesk.Revit.DB.Opening: an opening cut in a wall, floor or roof; its host's id as written.
namespace Autodesk.Revit.DB
{
    public class Opening : Element
    {
        public ElementId HostId { get; set; } = ElementId.InvalidElementId;

        [Newtonsoft.Json.JsonIgnore]
        public Element Host => Document?.GetElement(HostId);
    }
}
