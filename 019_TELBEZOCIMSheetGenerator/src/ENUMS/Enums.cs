/*
 * Enums for block layout mode, with display descriptions, and for whether layouts are stored in
 * the current drawing or a sheet set.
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
    public enum LayoutStorageType
    {
        CurrentDrawing = 0,
        DrawingSheetSet = 1
    }
}
