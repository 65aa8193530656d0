namespace TELBEZO.RET.ProjectActivityLogger
{
    /// <summary>
    /// The 9 events that are logged.
    /// </summary>
    public enum TELBEZORevitActivityEvents
    {
        /// <summary>
        /// Opens the document.
        /// </summary>
        Open,

        /// <summary>
        /// Closes the document.
        /// </summary>
        Close,

        /// <summary>
        /// Document about to be saved.
        /// </summary>
        SaveInit,

        /// <summary>
        /// Document was saved.
        /// </summary>
        SaveComplete,

        /// <summary>
        /// Document about to sync to central.
        /// </summary>
        SyncInit,

        /// <summary>
        /// Document was synced with central.
        /// </summary>
        SyncComplete,

        /// <summary>
        /// Members have no explicit values, so each takes its position from 0 up; inserting or
        /// reordering one shifts the number of every later member, including this one.
        /// </summary>
        ViewInit,

        ViewComplete,

        /// <summary>
        /// The document was changed.
        /// </summary>
        Changed,
    }


    /// <summary>
    /// The "known" add in Revit commands.
    /// </summary>
    internal enum AddInRevitCommand
    {
        /// <summary>
        /// None is the default value of this type, so an unset field or variable reads as None.
        /// </summary>
        None,

        Command1,

        Command2,
    }


    /// <summary>
    /// How to programmatically refresh the dashboard.
    /// </summary>
    public enum RefreshTypeEnum
    {
        /// <summary>
        /// Default value of this type, so an unset refresh mode reads as Startup.
        /// </summary>
        Startup,

        SyncOrSave,

        /// <summary>
        /// Adding a member changes no existing value as long as it goes last.
        /// </summary>
        WarningsOnly,
    }


    /// <summary>
    /// What kind of elements are added, deleted or modified.
    /// </summary>
    public enum ElementActionEnum
    {
        /// <summary>
        /// Elements are added.
        /// </summary>
        Added,

        /// <summary>
        /// Elements are deleted.
        /// </summary>
        Deleted,

        /// <summary>
        /// Elements are modfied/changed .
        /// </summary>
        Modified,
    }


    /// <summary>
    /// Selecting rooms or spaces to be analized.
    /// </summary>
    public enum RoomOrSpaceEnum
    {
        /// <summary>
        /// Get info about rooms.
        /// </summary>
        Room,

        /// <summary>
        /// Get info about spaces.
        /// </summary>
        Space
    }
}
