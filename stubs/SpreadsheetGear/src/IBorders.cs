// Stands in for SpreadsheetGear.IBorders: the borders of a range's cells.
namespace SpreadsheetGear
{
    public partial interface IBorders
    {
        IBorder this[BordersIndex index] { get; }
        /// <summary>Draws every border of every cell of the range in this colour.</summary>
        Color Color { get; set; }
    }
}
