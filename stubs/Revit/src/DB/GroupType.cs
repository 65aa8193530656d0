// Stand-in for Revit's Autodesk.Revit.DB.GroupType: the type of groups; its groups are the document's groups of this type.
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public class GroupType : ElementType
    {
        [JsonIgnore]
        public GroupSet Groups => new GroupSet(Document == null ? Enumerable.Empty<Group>() : Document.Elements.OfType<Group>().Where(g => g.TypeId == Id));
    }
}
