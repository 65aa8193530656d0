using System;
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Flags, so one result can report several kinds of match at once. None (0) means no criterion
    /// matched, and it cannot be tested with HasFlag, because HasFlag(None) is always true.
    /// </summary>
    [Flags]
    internal enum RangeMatching
    {
        None = 0,

        /// <summary>
        /// 1: The start of the given range matches exactly
        /// </summary>
        MinExact = 1,

        /// <summary>
        /// 2: The end of the given range matches exactly
        /// </summary>
        MaxExact = 2,

        /// <summary>
        /// 4: The center of the found range is found within the bounds of the search for range
        /// </summary>
        FoundCenterInTargetRange = 4,

        /// <summary>
        /// 8: The center of the search for range is found within the bounds of the found range
        /// </summary>
        TargetCenterInFoundRange = 8,

        /// <summary>
        /// 16: The center of the found range matches the center of the target range
        /// </summary>
        CenterExact = 16,

        /// <summary>
        /// 3: Both ends of the found range match the search for range
        /// </summary>
        BothEndsExact = MinExact | MaxExact
    }
}
