using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.PlotterAndExporter
{
    class ElementUtils
    {
        /// <summary>
        /// Returns false for an empty list.
        /// </summary>
        internal static bool AreElementsContained( ElementId e, List<ElementId> elementIdsToCheck )
        {
            // Null arguments throw instead of returning false.
            if(e == null)
            {
                throw new ArgumentNullException( "e" );
            }

            if(elementIdsToCheck == null)
            {
                throw new ArgumentNullException( "elementIdsToCheck" );
            }

            //Foreach ElementId in elementIdsToCheck we are going to check to see if element e is the same 
            foreach(var element in elementIdsToCheck)
            {
                // Matches on IntegerValue rather than reference identity, so separate ElementId
                // instances with the same number count as equal.
                if(element.IntegerValue == e.IntegerValue)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
