/*
 * Declares the callback signature that progress notifications use, receiving the sender and
 * ProgressEventArgs.
 */
namespace TELBEZO.RET.ProjectFileUpgrader
{
    internal delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
