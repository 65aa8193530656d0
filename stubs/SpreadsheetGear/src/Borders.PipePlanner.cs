// Stands in for SpreadsheetGear's borders of a range (members PipePlanner sets): the weight of all four edges.
namespace SpreadsheetGear
{
    internal partial class Borders
    {
        public BorderWeight Weight
        {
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
