// Stands in for SpreadsheetGear's font: the font style of a block of ClosedXML cells.
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Font : IFont
    {
        private readonly IXLRange range;

        internal Font(IXLRange range) { this.range = range; }

        /// <summary>True when the top-left cell is bold; setting it sets every cell of the range.</summary>
        public bool Bold
        {
            get { return range.FirstCell().Style.Font.Bold; }
            set { range.Style.Font.Bold = value; }
        }
    }
}
