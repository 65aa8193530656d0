using System;
using System.ComponentModel;

namespace TELBEZO.CIM.SheetGenerator.ENUMS
{
    /// <summary>
    /// Describes the different layouts that blocks can be arranged in
    /// </summary>
    /// <remarks>
    /// Insert to Region puts them in one location, relative to a selected region (in a plan view)
    /// 
    /// Grid puts them in a grid pattern, in every corner of the associated Autocad Layout
    /// </remarks>
    [Flags]
    public enum BlockLayoutType
    {
        /// <summary>
        /// Blocks are only generated <b>inside</b> a region
        /// </summary>
        [Description("Inside a Region")]
        InsideRegion = 2,

        /// <summary>
        /// Blocks are always on the grid in the corners of a layout
        /// </summary>
        [Description("Layout on Grid")]
        Grid = 3
    }
}
