/*
 * Event signature that carries a sender and ProgressEventArgs for progress notifications.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    internal delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
