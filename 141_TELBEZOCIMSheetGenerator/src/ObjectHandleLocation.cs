/*
 * Side flags use distinct bits, so they combine, for example Left|Top = 5.
 */
using System;

namespace TELBEZO.CIM.SheetGenerator
{
    [Flags]
    internal enum ObjectHandleLocation
    {
        Left = 0x1,
        Right = 0x2,
        Top = 0x4,
        Bottom = 0x8
    }
}
