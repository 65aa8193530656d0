// Stands in for SpreadsheetGear's font (members ScheduleXL calls), over the top-left cell of the ClosedXML range.
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Font
    {
        private IXLFont First => range.FirstCell().Style.Font;

        public string Name { get { return First.FontName; } set { range.Style.Font.FontName = value; } }

        public bool Strikethrough { get { return First.Strikethrough; } set { range.Style.Font.Strikethrough = value; } }

        public UnderlineStyle Underline
        {
            get
            {
                switch (First.Underline)
                {
                    case XLFontUnderlineValues.Single: return UnderlineStyle.Single;
                    case XLFontUnderlineValues.Double: return UnderlineStyle.Double;
                    case XLFontUnderlineValues.SingleAccounting: return UnderlineStyle.SingleAccounting;
                    case XLFontUnderlineValues.DoubleAccounting: return UnderlineStyle.DoubleAccounting;
                    default: return UnderlineStyle.None;
                }
            }
            set
            {
                range.Style.Font.Underline = value == UnderlineStyle.Single ? XLFontUnderlineValues.Single
                    : value == UnderlineStyle.Double ? XLFontUnderlineValues.Double
                    : value == UnderlineStyle.SingleAccounting ? XLFontUnderlineValues.SingleAccounting
                    : value == UnderlineStyle.DoubleAccounting ? XLFontUnderlineValues.DoubleAccounting : XLFontUnderlineValues.None;
            }
        }

    }
}
