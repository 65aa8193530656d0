/*
 * Hosting flags where All equals Direct|Nested, which is 1|2 = 3.
 */
using System;

namespace TELBEZO.CIM.SheetGenerator
{
    [Flags]
    internal enum ObjectHostStatus
    {
        Direct = 0x1,
        Nested = 0x2,
        All = 0x3
    }
}
