/*
 * Bit flags; All is 3, the union of Direct (1) and Nested (2).
 */
using System;

namespace TELBEZO.CIM.SheetGenerator
{
    [Flags]
    internal enum ObjectHostStatus
    {
        Direct = 1,
        Nested = 2,
        All = 3
    }
}
