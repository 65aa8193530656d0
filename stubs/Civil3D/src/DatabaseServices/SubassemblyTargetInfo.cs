// Stand-in for Autodesk.Civil.DatabaseServices.SubassemblyTargetInfo: one target of a subassembly in a
// corridor (its assembly group, subassembly, name, kind of target) and the objects it targets. It keeps
// the subassembly's id, so its subassembly name follows a renamed subassembly.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class SubassemblyTargetInfo
    {
        public string AssemblyGroupName { get; set; } = string.Empty;
        public ObjectId SubassemblyId { get; set; }
        public string SubassemblyName => SubassemblyId.IsValid ? ((Subassembly)SubassemblyId.GetObject(OpenMode.ForRead)).Name : string.Empty;
        public string DisplayName { get; set; } = string.Empty;
        public SubassemblyLogicalNameType TargetType { get; set; }
        public ObjectIdCollection TargetIds { get; set; } = new ObjectIdCollection();

        internal SubassemblyTargetInfo Copy() => new SubassemblyTargetInfo
        {
            AssemblyGroupName = AssemblyGroupName, SubassemblyId = SubassemblyId, DisplayName = DisplayName, TargetType = TargetType,
            TargetIds = new ObjectIdCollection(TargetIds.ToArray())
        };
    }
}
