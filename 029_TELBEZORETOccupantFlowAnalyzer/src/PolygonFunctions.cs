/*
 * Decides whether a point lies inside a polygon by counting the quarter turns its vertices make
 * around the point. Each vertex is placed in one of four quadrants around the point, each change
 * between successive quadrants is corrected into a signed quarter turn, and a sum of ±4 means
 * exactly one full turn.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
namespace TELBEZO.RET.OccupantFlowAnalyzer
{
  internal static class PolygonFunctions
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsPointInPolygon(List<UV> polygon, UV point)
    {
      int previousQuadrant = GetQuadrant(polygon.First(), point);
      int winding = 0;
      int next;
      int count = polygon.Count;
      // The last edge wraps back to the first vertex, so the list need not repeat its start point;
      // an empty list already fails in First.
      for (int index = 0; index < count; index = next)
      {
        UV current = polygon[index];
        UV following = polygon[index + 1 < count ? index + 1 : 0];
        int quadrant = GetQuadrant(following, point);
        int delta = quadrant - previousQuadrant;
        AdjustDelta(ref delta, current, following, point);
        winding += delta;
        previousQuadrant = quadrant;
        next = index + 1;
      }
      // For a square around the point, quadrants 0,1,2,3,0 give deltas 1,1,1 and -3 corrected to
      // 1, summing to 4.
      return winding == 4 || winding == -4;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static int GetQuadrant(UV vertex, UV point)
    {
      bool flag = vertex.U > point.U;
      int result;
      if (flag)
      {
        if (vertex.V > point.V)
        {
          result = 0;
        }
        else
        {
          result = 3;
        }
      }
      else
      {
        if (vertex.V > point.V)
        {
          result = 1;
        }
        else
        {
          result = 2;
        }
      }
      return result;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static double GetXIntercept(UV start, UV end, double v)
    {
      return end.U - (end.V - v) * ((start.U - end.U) / (start.V - end.V));
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void AdjustDelta(ref int delta, UV start, UV end, UV point)
    {
      switch (delta)
      {
        case -3:
          delta = 1;
          break;
        case -2:
        case 2:
          // Only reached for diagonal jumps, where the two V values lie on opposite sides of
          // point.V, so the intercept's divisor is nonzero; a crossing right of the point reverses
          // the sign.
          if (GetXIntercept(start, end, point.V) > point.U)
          {
            delta = -delta;
          }
          break;
        case -1:
          break;
        case 3:
          delta = -1;
          break;
      }
    }
  }
}
