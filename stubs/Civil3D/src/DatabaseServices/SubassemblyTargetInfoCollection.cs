// Stand-in for Autodesk.Civil.DatabaseServices.SubassemblyTargetInfoCollection: the targets a corridor,
// baseline or region hands out, in their stored order.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Civil.DatabaseServices
{
    public class SubassemblyTargetInfoCollection : List<SubassemblyTargetInfo>
    {
        internal SubassemblyTargetInfoCollection(IEnumerable<SubassemblyTargetInfo> targets) : base(targets) { }

        /// <summary>The part of a collection that belongs to one baseline or region; the collection must
        /// be as long as the owner's own (it came from the same GetTargets).</summary>
        internal static SubassemblyTargetInfoCollection Slice(SubassemblyTargetInfoCollection targets, int start, int count, int expected)
        {
            if (targets == null || targets.Count != expected) throw new Exception(ErrorStatus.InvalidInput, "The targets do not belong to this object.");
            return new SubassemblyTargetInfoCollection(targets.Skip(start).Take(count));
        }
    }
}
