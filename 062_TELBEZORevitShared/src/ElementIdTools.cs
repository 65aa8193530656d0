/*
 * Compares two Revit ElementIds by IntegerValue. Two nulls count as equal and one null as unequal,
 * so separate instances that hold the same number still match.
 */
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace TELBEZO.Revit.Shared;

public class ElementIdTools
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ElementIdsHaveTheSameValue(
        ElementId elementId1,
        ElementId elementId2)
    {
        if (elementId1 == null &&
            elementId2 == null)
        {
            return true;
        }
        if (elementId1 == null ||
            elementId2 == null)
        {
            return false;
        }

        return elementId1.IntegerValue == elementId2.IntegerValue;
    }
}
