namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>
    /// A picture's place as ScheduleXL's pieces read it. GetSheetImages hands the constructor the top-left row and column
    /// and the bottom-right row and column as its w, r, h and c, and the picture's top and left (feet) as its image height
    /// and width: the top-left cell and the offsets are read back from those.
    /// </summary>
    partial class SheetImage
    {
        internal struct CellPlace
        {
            internal int Row, Column;
            internal double Bottom, Right;
        }

        internal CellPlace MinimumRange => new CellPlace { Row = Width, Column = Row };
        internal CellPlace MaximumRange => new CellPlace { Row = Height, Column = Col, Bottom = ImageHeight, Right = ImageWidth };

        /// <summary>The picture's offsets (feet) from the corner of the cell holding it.</summary>
        internal double VerticalOffset { get; set; }
        internal double HorizontalOffset { get; set; }
        internal double X => HorizontalOffset;
        internal double Y => VerticalOffset;
        internal int Resolution => Version;
    }
}
