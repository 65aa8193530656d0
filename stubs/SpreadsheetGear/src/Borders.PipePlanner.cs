// Stands in for SpreadsheetGear's borders of a range (members PipePlanner sets): the weight of all four edges (read
// from the top edge).
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Borders
    {
        public BorderWeight Weight
        {
            get
            {
                var top = style.Border.TopBorder;
                return top == XLBorderStyleValues.Hair ? BorderWeight.Hairline : top == XLBorderStyleValues.Thick ? BorderWeight.Thick : BorderWeight.Medium;
            }
            set
            {
                foreach (var edge in new[] { BordersIndex.EdgeLeft, BordersIndex.EdgeTop, BordersIndex.EdgeRight, BordersIndex.EdgeBottom })
                {
                    this[edge].Weight = value;
                }
            }
        }
    }
}
