/*
 * Holds one Civil structure and reports whether a given part is that same object, by comparing
 * their database ids.
 */
using SpreadsheetGear;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.PipeDesigner
{
    partial class SpreadsheetGearFunctions
    {
        private sealed partial class StructureFilter2
        {
            internal Structure structure;

            internal bool MatchesPart(Part p)
            {
                return p.Id == structure.Id;
            }
        }
    }
}
