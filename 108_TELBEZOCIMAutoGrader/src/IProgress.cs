/*
 * Declares the delegate type for progress events that carry ProgressEventArgs.
 */
namespace TELBEZO.CIM.AutoGrader
{
    delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
