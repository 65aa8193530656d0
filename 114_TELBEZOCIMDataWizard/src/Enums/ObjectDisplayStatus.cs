/*
 * Bit flags choosing whether objects, a summary, or both are displayed.
 */
using System;

namespace TELBEZO.CIM.DataWizard.Enums
{
    [Flags]
    public enum ObjectDisplayStatus
    {
        Objects = 0b_001,
        Summary = 0b_010,
        ObjectsAndSummary = Objects | Summary
    }

}
