/*
 * Four offset directions in two pairs, Left/Right and Inward/Outward, each labelled by its own
 * name.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    internal enum OffsetDirection
    {
        [Description("Left")]
        Left,

        [Description("Right")]
        Right,

        [Description("Inward")]
        Inward,

        [Description("Outward")]
        Outward,
    }
}
