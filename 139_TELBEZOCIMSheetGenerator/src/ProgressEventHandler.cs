/*
 * Signature for handlers of progress events raised with ProgressEventArgs.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    internal delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
