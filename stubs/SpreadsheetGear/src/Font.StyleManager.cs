// Stands in for SpreadsheetGear's font (members StyleManager calls).
namespace SpreadsheetGear
{
    internal partial class Font
    {
        /// <summary>True when the top-left cell is italic; setting it sets every cell of the range.</summary>
        public bool Italic
        {
            get { return range.FirstCell().Style.Font.Italic; }
            set { range.Style.Font.Italic = value; }
        }
    }
}
