/*
 * Declares the progress callback signature, taking a sender and ProgressEventArgs.
 */
namespace TELBEZO.CIM.EarthworkProcessor
{
    internal delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
