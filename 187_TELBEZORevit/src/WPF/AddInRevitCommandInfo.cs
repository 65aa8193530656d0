/*
 * Holds at most one pending command handed between threads; Interlocked.Exchange makes taking it
 * atomic, so each stored command is returned once.
 */
using System.Runtime.CompilerServices;
using System.Threading;

namespace TELBEZO.Revit.WPF
{
    public class AddInRevitCommandInfo
    {
        private RevitAddInRelayCommandBase m_requestToProcess;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RevitAddInRelayCommandBase TakeNextCommandToProcess()
        {
            return Interlocked.Exchange(ref m_requestToProcess, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetNextCommandToProcess(RevitAddInRelayCommandBase request)
        {
            // Overwrites any command not yet taken.
            Interlocked.Exchange(ref m_requestToProcess, request);
        }
    }
}
