// Stands in for SpreadsheetGear's font (members PipeDesigner calls): the font colour of ClosedXML cells.
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Font
    {
        public Color Color
        {
            get { var c = range.FirstCell().Style.Font.FontColor.Color; return new Color(c.R, c.G, c.B); }
            set { range.Style.Font.FontColor = XLColor.FromArgb(value.R, value.G, value.B); }
        }
    }
}
