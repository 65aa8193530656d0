/*
 * Bit flags for sides that combine, e.g. Left | Top gives 5.
 */
using System;

namespace TELBEZO.CIM.SheetGenerator
{
    [Flags]
    internal enum ObjectHandleLocation
    {
        Left = 1,
        Right = 2,
        Top = 4,
        Bottom = 8
    }
}
