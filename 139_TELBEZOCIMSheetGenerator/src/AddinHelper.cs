/*
 * Base for classes that report progress: FireEvent fills the caller's ProgressEventArgs with
 * status texts and the completed count, then raises ProgressEvent with a null sender, doing
 * nothing when nobody subscribes.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    internal class AddinHelper
    {
        public event ProgressEventHandler ProgressEvent;

        protected void FireEvent(ProgressEventArgs ea, string statusMessage, string detailedStatusMessage, int fileOperationsCompleted)
        {
            ea.StatusMessage = statusMessage;
            ea.DetailedStatusMessage = detailedStatusMessage;
            ea.FileOperationsCompleted = fileOperationsCompleted;
            ProgressEvent?.Invoke(null, ea);
        }
    }
}
