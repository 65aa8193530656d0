/*
 * Describes a layout that pairs two frames, each with its own station range. Two layouts are
 * treated as the same layout when their names match, ignoring case, so they can be deduplicated or
 * used as keys.
 */
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.SheetGenerator
{
  internal class AutoCADLayout : AutoCADLayoutBase
  {
    internal ClosedRange FirstStationRange;
    internal ClosedRange SecondStationRange;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal AutoCADLayout(string name, ClosedRange firstStationRange, string firstFrameName, ClosedRange secondStationRange, string secondFrameName) : base(name, firstFrameName, secondFrameName)
    {
      FirstStationRange = firstStationRange;
      SecondStationRange = secondStationRange;
    }

    /// <summary>
    /// Only Name decides equality; frame names and station ranges are ignored, so layouts "Sheet1"
    /// and "SHEET1" are equal even with different ranges.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Equals(object obj)
    {
      if (obj is AutoCADLayout)
      {
        AutoCADLayout other = obj as AutoCADLayout;
        return string.Equals(Name, other.Name, System.StringComparison.InvariantCultureIgnoreCase);
      }
      return false;
    }
    /// <summary>
    /// Uses the same case-insensitive comparer as Equals, so equal layouts always share a hash code
    /// in sets and dictionaries.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetHashCode() => System.StringComparer.InvariantCultureIgnoreCase.GetHashCode(Name);
  }
}
