/*
 * Pairs a corridor subassembly with the name of the assembly group it was found in, so it can be
 * matched against a stored target.
 */
using System.Runtime.CompilerServices;

using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.CorridorMapper
{
    internal class GroupedSubassembly
    {
        internal Subassembly SourceSubassembly;
        internal string AssemblyGroupName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal GroupedSubassembly(Subassembly subassembly, string groupName)
        {
            SourceSubassembly = subassembly;
            AssemblyGroupName = groupName;
        }

        /// <summary>
        /// True only when both names match exactly (ordinal, case-sensitive). Two null values count
        /// as equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool MatchesTarget(SubassemblyTargetInfo target)
        {
            return string.Equals(target.SubassemblyName, SourceSubassembly.Name) && string.Equals(target.AssemblyGroupName, AssemblyGroupName);
        }
    }
}
