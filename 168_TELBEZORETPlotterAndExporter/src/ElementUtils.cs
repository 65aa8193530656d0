/*
 * Checks whether a Revit element id occurs in a list by comparing integer values.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class ElementUtils
    {
        internal static bool ContainsElementId(ElementId e, List<ElementId> elementIds)
        {
            // Both arguments are rejected with ArgumentNullException before any scanning.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            if (elementIds == null)
            {
                throw new ArgumentNullException("elementIds");
            }
            // This is a linear scan that returns at the first match.
            foreach (ElementId elementId in elementIds)
            {
                if (elementId.IntegerValue == e.IntegerValue)
                {
                    return true;
                }
            }
            // An empty list or no match gives false.
            return false;
        }
    }
}
