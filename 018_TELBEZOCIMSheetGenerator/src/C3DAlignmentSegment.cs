/*
 * Describes one alignment segment by its station, elevation and X extents. It converts between
 * station and X coordinate by mapping a value from one range onto the other through
 * ClosedRange.MapTo.
 */
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.SheetGenerator
{
  internal class C3DAlignmentSegment
  {
    internal ClosedRange StationRange;
    internal ClosedRange ElevationRange;
    internal ClosedRange XRange;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal C3DAlignmentSegment(double startStation, double endStation, double startElevation, double endElevation, double startX, double endX)
    {
      StationRange = new ClosedRange(startStation, endStation);
      ElevationRange = new ClosedRange(startElevation, endElevation);
      XRange = new ClosedRange(startX, endX);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal double GetX(double station) => StationRange.MapTo(station, XRange);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal double GetStation(double x) => XRange.MapTo(x, StationRange);
  }
}
