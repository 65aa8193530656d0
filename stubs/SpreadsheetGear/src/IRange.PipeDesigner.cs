// Stands in for SpreadsheetGear.IRange (members PipeDesigner calls): position, rows, protection, hiding, borders, clearing and search.
namespace SpreadsheetGear
{
    public partial interface IRange
    {
        /// <summary>The absolute A1 address of the range ("$B$2" or "$B$2:$C$4").</summary>
        string Address { get; }
        int Row { get; }
        int Column { get; }
        long CellCount { get; }
        int AreaCount { get; }
        /// <summary>The range's rows: enumerating it gives one range per row.</summary>
        IRange Rows { get; }
        IRange EntireRow { get; }
        double RowHeight { get; set; }
        /// <summary>Whether the range's rows (for entire rows) or columns (otherwise) are hidden.</summary>
        bool Hidden { get; set; }
        /// <summary>Whether the cells are locked against editing while the worksheet is protected.</summary>
        bool Locked { get; set; }
        ValueType ValueType { get; }
        VAlign VerticalAlignment { get; set; }
        IBorders Borders { get; }
        /// <summary>Height and width of the range in points.</summary>
        double Height { get; }
        double Width { get; }
        void Clear();
        void ClearContents();
        void ClearFormats();
        void ClearComments();
        void Activate();
        /// <summary>The first cell of the range, row by row, whose shown text is what was asked for; null when none.</summary>
        IRange Find(string what, IRange after, FindLookIn lookIn, LookAt lookAt, SearchOrder searchOrder, SearchDirection searchDirection, bool matchCase);
    }
}
