namespace TELBEZO.RET.RoomDataSheets
{
    /// <summary>
    /// The base of a view placed on a room data sheet (ViewOnSheet); nothing in the tree reads more of it.
    /// </summary>
    internal class ViewOnSheetBase
    {
    }
}
