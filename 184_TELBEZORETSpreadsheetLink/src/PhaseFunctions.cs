/*
 * Looks up a phase of a Revit document by its integer id. It returns null for -1 or when no phase
 * matches.
 */
using Autodesk.Revit.DB;
using System;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class PhaseFunctions
    {
        internal static Autodesk.Revit.DB.Phase getPhaseByElementID(Autodesk.Revit.DB.Document doc, int iPhaseID)

        {

            if (doc == null) { throw new ArgumentNullException("doc"); }
            if (iPhaseID == -1)
            {
                return null;
            }
                foreach (Phase p in doc.Phases)
                {
                    // Phases are scanned in document order, and the first one with a matching id
                    // is returned.
                    if (p.Id.IntegerValue == iPhaseID) // Find the phaseID
                    {
                        return p;
                    }
                }


            return null;
        }
    }
}
