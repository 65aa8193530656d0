/*
 * Outcomes returned by the dialog service, covering both save/delete/cancel and yes/no choices.
 */
namespace TELBEZO.CIM.EarthworkProcessor.UserControls.Services
{
    internal enum MessageDialogResult
    {
        Save,
        Delete,
        Cancel,
        Yes,
        No
    }
}
