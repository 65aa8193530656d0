/*
 * Two block layout choices, each carrying a Description attribute with its display text.
 */
using System;
using System.ComponentModel;

namespace TELBEZO.CIM.SheetGenerator.ENUMS
{
    [Flags]
    public enum BlockLayoutType
    {
        [Description("Inside a Region")]
        InsideRegion = 2,
        [Description("Layout on Grid")]
        Grid = 3
    }
}
