// Stands in for SpreadsheetGear's font (member EarthworkProcessor calls): the size of the top-left cell's font;
// setting it sets every cell of the range.
namespace SpreadsheetGear
{
    internal partial class Font
    {
        public double Size
        {
            get { return range.FirstCell().Style.Font.FontSize; }
            set { range.Style.Font.FontSize = value; }
        }
    }
}
