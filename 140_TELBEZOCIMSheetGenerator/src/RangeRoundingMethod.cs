/*
 * Bit flags whose combined members add bits, e.g. RoundOutwardAndKeepHeight = 2 | 4 | 8 = 14; no
 * member is zero.
 */
using System;

namespace TELBEZO.CIM.SheetGenerator
{
    [Flags]
    internal enum RangeRoundingMethod
    {
        NoRounding = 1,
        Round = 2,
        Outward = 4,
        KeepHeight = 8,
        RoundOutward = Round | Outward,
        RoundAndKeepHeight = Round | KeepHeight,
        RoundOutwardAndKeepHeight = Round | Outward | KeepHeight
    }
}
