/*
 * Pairs a Civil 3D subassembly with its assembly group name so a target-info record can be matched
 * to that same subassembly in that group.
 */
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.CorridorMapper
{
  internal class GroupedSubassembly
  {
    internal GroupedSubassembly(Subassembly subassembly, string groupName)
    {
      m_Subassembly = subassembly;
      m_GroupName = groupName;
    }

    internal Subassembly m_Subassembly;
    internal string m_GroupName;

    /// <summary>
    /// Both names must match exactly, with case-sensitive ordinal comparison.
    /// </summary>
    internal bool SubassemblyTargetInfoEquals(SubassemblyTargetInfo targetInfo)
    {
      return string.Equals(targetInfo.SubassemblyName, m_Subassembly.Name) &&
             string.Equals(targetInfo.AssemblyGroupName, m_GroupName);
    }
  }
}
