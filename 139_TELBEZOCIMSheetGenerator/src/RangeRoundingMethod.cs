using System;
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Flags. Composite values must include Round to have any effect. NoRounding is a separate bit,
    /// so a test for "no rounding" must check that bit rather than compare against 0.
    /// </summary>
    [Flags]
    internal enum RangeRoundingMethod
    {
        /// <summary>
        /// No rounding
        /// </summary>
        NoRounding = 1,

        /// <summary>
        /// Round the number
        /// </summary>
        Round = 2,

        /// <summary>
        /// Round up for the maximum (top, right) and down for the minimum (bottom, left)
        /// </summary>
        Outward = 4,

        /// <summary>
        /// Enforce a specified height when rounding
        /// </summary>
        KeepHeight = 8,

        /// <summary>
        /// Round out (decimals) only
        /// </summary>
        RoundOutward = Round | Outward,

        /// <summary>
        /// Round only, keeping the height equal to the original
        /// </summary>
        RoundAndKeepHeight = Round | KeepHeight,

        /// <summary>
        /// Round out, keeping the height equal to the original
        /// </summary>
        RoundOutwardAndKeepHeight = Round | Outward | KeepHeight
    }
}
