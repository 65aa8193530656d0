/*
 * Callback signature for progress reports, receiving one ProgressEventArgs and returning nothing.
 */
namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	internal delegate void ProgressEventHandler(ProgressEventArgs e);
}
