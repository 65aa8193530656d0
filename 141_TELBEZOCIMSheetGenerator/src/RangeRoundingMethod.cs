/*
 * Combinable rounding options whose composites are sums, for example RoundOutwardAndKeepHeight 14
 * = Round 2 + Outward 4 + KeepHeight 8.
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
        RoundOutward = 6,
        RoundAndKeepHeight = 10,
        RoundOutwardAndKeepHeight = 14
    }
}
