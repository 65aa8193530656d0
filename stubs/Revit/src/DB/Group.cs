// Stand-in for Revit's Autodesk.Revit.DB.Group: a placed group; its members are listed by id in the document file.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public class Group : Element
    {
        public List<ElementId> MemberIds { get; set; } = new List<ElementId>();

        [JsonIgnore]
        public GroupType GroupType => Document?.GetElement(TypeId) as GroupType;

        public IList<ElementId> GetMemberIds() => new List<ElementId>(MemberIds);
    }
}
