namespace TELBEZO.CIM.DataWizard
{
    /// <summary>Subscribing to the add-in's progress (written from its callers; a handler given twice is called once).</summary>
    partial class AddinHelper
    {
        internal static void AddProgressEventHandler(ProgressEventHandler handler)
        {
            ProgressEvent -= handler;
            ProgressEvent += handler;
        }

        internal static void AddTimeEntryProgressEventHandler(ProgressEventHandler handler) => AddProgressEventHandler(handler);
    }
}
