namespace TELBEZO.RET.RoomDataSheets
{
    /// <summary>
    /// The sheet an elevation marker's views go on (RevitElevationMarker.Sheet); nothing in the tree reads more of it.
    /// </summary>
    internal class SheetDesign
    {
    }
}
