/*
 * Nine anchor positions ordered row by row, top to bottom and left to right, so value / 3 gives
 * the row and value % 3 the column; MiddleRight is 5, which is row 1, column 2.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    internal enum Justification
    {
        [Description("Top Left")]
        TopLeft,

        [Description("Top Center")]
        TopCenter,

        [Description("Top Right")]
        TopRight,

        [Description("Middle Left")]
        MiddleLeft,

        [Description("Middle Center")]
        MiddleCenter,

        [Description("Middle Right")]
        MiddleRight,

        [Description("Bottom Left")]
        BottomLeft,

        [Description("Bottom Center")]
        BottomCenter,

        [Description("Bottom Right")]
        BottomRight,
    }
}
