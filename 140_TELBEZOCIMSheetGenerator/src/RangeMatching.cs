/*
 * Bit flags for how one range matches another; BothEndsExact is 3 and None is 0.
 */
using System;

namespace TELBEZO.CIM.SheetGenerator
{
    [Flags]
    internal enum RangeMatching
    {
        None = 0,
        MinExact = 1,
        MaxExact = 2,
        FoundCenterInTargetRange = 4,
        TargetCenterInFoundRange = 8,
        CenterExact = 16,
        BothEndsExact = MinExact | MaxExact
    }
}
