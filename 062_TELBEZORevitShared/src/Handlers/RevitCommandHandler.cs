/*
 * Holds at most one pending command in a slot that can be swapped between threads.
 */
using TELBEZO.Revit.Shared.Commands;
using System.Threading;

namespace TELBEZO.Revit.Shared.Handlers
{
    public class RevitCommandHandler
    {
        #region Variables and properties

        private RevitRelayCommandBase _requestedCommandToRerun;

        #endregion

        #region methods

        public void SetNextCommandToProcess(RevitRelayCommandBase request)
        {
            // A new request replaces any command still waiting, so the last one set is the one
            // that runs.
            Interlocked.Exchange(ref _requestedCommandToRerun, request);
        }

        public RevitRelayCommandBase TakeNextCommandToProcess()
        {
            // Reading and clearing happen in one atomic step, so a stored command is handed out
            // only once, and the call returns null when nothing is waiting.
            return Interlocked.Exchange(ref _requestedCommandToRerun, null);
        }
        #endregion
    }
}
