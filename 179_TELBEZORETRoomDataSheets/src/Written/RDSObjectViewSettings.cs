namespace TELBEZO.RET.RoomDataSheets
{
    /// <summary>
    /// How the views of a room data sheet object are made (a ViewOnSheet's settings); nothing in the tree reads more of it.
    /// </summary>
    internal class RDSObjectViewSettings
    {
    }
}
