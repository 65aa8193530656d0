/*
 * Holds formatting for schedule cells. CellBorderStyle keeps four border style element ids, and
 * CellInteriorStyle keeps colors, number format, wrapping, font size, fill pattern and alignment
 * settings.
 */
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ScheduleXL
{
    internal partial class CellBorderStyle
    {
        #region Internal Fields
        /// <summary>
        /// Each id names a border line style; InvalidElementId means that no style is set for that
        /// edge.
        /// </summary>
        internal ElementId BottomBorderStyleId;
        internal ElementId InsideVerticalBorderStyleId;
        internal ElementId InsideHorizontalBorderStyleId;
        internal ElementId TopBorderStyleId;
        #endregion

        #region Constructors
        /// <summary>
        /// Define the border styles for a schedule cell, setting all to InvalidElementId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal CellBorderStyle()
        {
            // All four ids start as InvalidElementId, so a new instance sets no border.
            BottomBorderStyleId = 
            InsideVerticalBorderStyleId = 
            InsideHorizontalBorderStyleId = 
            TopBorderStyleId = ElementId.InvalidElementId;
        }

        /// <summary>
        /// Define a clone of a CellBorderStyle.
        /// </summary>
        /// <param name="cellBorderStyle"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal CellBorderStyle(CellBorderStyle cellBorderStyle)
        {
            BottomBorderStyleId =
            InsideVerticalBorderStyleId =
            InsideHorizontalBorderStyleId =
            TopBorderStyleId = ElementId.InvalidElementId;

            // Takes each of the four ids from the source instance.
            BottomBorderStyleId = cellBorderStyle.BottomBorderStyleId;
            InsideVerticalBorderStyleId = cellBorderStyle.InsideVerticalBorderStyleId;
            InsideHorizontalBorderStyleId = cellBorderStyle.InsideHorizontalBorderStyleId;
            TopBorderStyleId = cellBorderStyle.TopBorderStyleId;
        }
        #endregion
    }

    internal partial class CellInteriorStyle
    {
        #region Internal Fields
        /// <summary>
        /// In the constructor, BackColor and FontColor are set to Color.InvalidColorValue to mean
        /// that no color is chosen.
        /// </summary>
        internal Autodesk.Revit.DB.Color BackColor;
        internal string NumberFormat;
        internal bool WrapText;
        internal bool HorizontalCenter;
        internal bool VerticalMiddle;
        internal Autodesk.Revit.DB.Color FontColor;
        internal double FontSize;
        internal int FillPatternIndex;
        internal HorizontalAlignmentStyle HorizontalAlignment;
        internal VerticalAlignmentStyle VerticalAlignment;
        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CellInteriorStyle()
        {
            // Fields not set here keep their C# defaults: the three bool flags are false,
            // FillPatternIndex is 0 and HorizontalAlignment holds the enum's zero value.
            BackColor = Color.InvalidColorValue;
            NumberFormat = "";
            FontColor = Color.InvalidColorValue;
            // A font size of 9 and top vertical alignment apply until a caller overrides them.
            FontSize = 9;
            VerticalAlignment = VerticalAlignmentStyle.Top;
        }
    }
}
