namespace TELBEZO.PAL.Utils
{
    /// <summary>
    /// The Revit activity events the logger records. The first eight are the action codes 0 to 7
    /// its event handlers pass (opened, closing, saving, saved, synchronizing, synchronized, view
    /// activating, view activated); the name of each is logged as the event name.
    /// </summary>
    public enum TELBEZORevitActivityEvents
    {
        RevitOpened,
        RevitClosing,
        Save,
        Saved,
        SynchronizingWithCentral,
        SynchronizedWithCentral,
        Viewing,
        Viewed,
        SynchronizeWithCentral,
        ViewActivated,
        ViewDeactivated,
        ViewPrinted,
        DocumentOpening,
        DocumentOpened,
        DocumentSaving,
        DocumentSaved,
        DocumentSynchronizingWithCentral,
        DocumentSynchronizedWithCentral,
    }
}
