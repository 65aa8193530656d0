/*
 * Holds a level's name, its id and a vertical span built from its own project elevation and an
 * upper level's project elevation, each plus an offset.
 */
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;
namespace TELBEZO.RET.OccupantFlowAnalyzer
{
  internal partial class RevitLevel
  {
    internal double Elevation;
    internal double UpperElevation;
    internal string Name;
    internal ElementId Id;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal RevitLevel(string name, ElementId id, double elevation, double upperElevation)
    {
      Name = name;
      Id = id;
      Elevation = elevation;
      UpperElevation = upperElevation;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static RevitLevel Create(Level level, double offset, Level upperLevel, double upperOffset)
    {
      // E.g. a level at 10 with offset 0.5 and an upper level at 20 with offset -1 give Elevation
      // 10.5 and UpperElevation 19; upperLevel must not be null.
      return new RevitLevel(level.Name, level.Id, level.ProjectElevation + offset, upperLevel.ProjectElevation + upperOffset);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Equals(object obj)
    {
      RevitLevel revitLevel = obj as RevitLevel;
      // Only Elevation is compared, within 1E-06, so name, id and upper elevation are ignored.
      return revitLevel != null && OFA.AreAlmostEqual(Elevation, revitLevel.Elevation, 1E-06);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }
}
