/*
 * Tests whether a plan point lies in an angular sector around Center whose radius is at least
 * MinRadius, with no upper radius bound. A UV point becomes a distance and an Atan2 angle in (-π,
 * π], and both the angle and the radius tests must pass.
 */
using Autodesk.Revit.DB;
using System;
using System.Runtime.CompilerServices;
namespace TELBEZO.RET.OccupantFlowAnalyzer
{
  internal partial class PolarRegion
  {
    internal UV Center;
    internal double StartAngle;
    internal double EndAngle;
    internal double MinRadius;
    /// <summary>
    /// When true, the accepted angles are those outside StartAngle..EndAngle, for a sector crossing
    /// ±π; e.g. Start -2.5 and End 2.5 accept 3.0 and reject 0.
    /// </summary>
    internal bool WrapsAround;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal PolarRegion(UV center, double startAngle, double endAngle, double minRadius, bool wrapsAround)
    {
      Center = center;
      StartAngle = startAngle;
      EndAngle = endAngle;
      MinRadius = minRadius;
      WrapsAround = wrapsAround;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool Contains(UV point)
    {
      return Contains(point.DistanceTo(Center), Math.Atan2(point.V - Center.V, point.U - Center.U));
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool Contains(double radius, double angle)
    {
      return IsAngleInRange(angle) && IsRadiusInRange(radius);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool IsAngleInRange(double angle)
    {
      return WrapsAround ? angle <= StartAngle || angle >= EndAngle : angle >= StartAngle && angle <= EndAngle;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool IsRadiusInRange(double radius)
    {
      return radius >= MinRadius;
    }
  }
}
