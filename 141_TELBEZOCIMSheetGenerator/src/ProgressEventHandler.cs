/*
 * The handler signature for progress events, taking a sender and ProgressEventArgs.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    internal delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
