/*
 * Nine anchor positions of a three-by-three grid, listed row by row from top left to bottom right.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    /// <summary>
    /// Values run 0 to 8, so value / 3 is the row and value % 3 the column, e.g. MiddleRight is 5:
    /// row 1, column 2.
    /// </summary>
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
        BottomRight
    }
}
