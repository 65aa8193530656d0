// Stand-in for Autodesk.Civil.DatabaseServices.SubassemblyTargetInfo: one target of a subassembly in a
// corridor (its assembly group, subassembly, name, kind of target) and the objects it targets.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class SubassemblyTargetInfo
    {
        public string AssemblyGroupName { get; set; } = string.Empty;
        public string SubassemblyName { get; set; } = string.Empty;
        public string DisplayName { get; set; } = string.Empty;
        public SubassemblyLogicalNameType TargetType { get; set; }
        public ObjectIdCollection TargetIds { get; set; } = new ObjectIdCollection();

        internal SubassemblyTargetInfo Copy() => new SubassemblyTargetInfo
        {
            AssemblyGroupName = AssemblyGroupName, SubassemblyName = SubassemblyName, DisplayName = DisplayName, TargetType = TargetType,
            TargetIds = new ObjectIdCollection(TargetIds.ToArray())
        };
    }
}
