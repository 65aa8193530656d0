// Stands in for SpreadsheetGear's borders of a range (members SpreadsheetLink sets): the line style of all four edges
// (read from the top edge).
namespace SpreadsheetGear
{
    internal partial class Borders
    {
        public LineStyle LineStyle
        {
            get { return this[BordersIndex.EdgeTop].LineStyle; }
            set
            {
                foreach (var edge in new[] { BordersIndex.EdgeLeft, BordersIndex.EdgeTop, BordersIndex.EdgeRight, BordersIndex.EdgeBottom })
                {
                    this[edge].LineStyle = value;
                }
            }
        }
    }
}
