/*
 * Holds one pending command code shared between the form and the event handler, and swaps it
 * atomically.
 */
using System.Threading;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{

	class AddInRevitCommandInfo
	{
		int _eAddinCmdMessage;

		public AddInRevitCommand GetCmdStatus()
		{
			// Returns the pending command and resets it to None in one atomic step, so each
			// request is taken only once.
			return ((AddInRevitCommand)(Interlocked.Exchange(ref _eAddinCmdMessage, (int)(AddInRevitCommand.None))));
		}

		public void SetCmdStatus(AddInRevitCommand e)
		{
			Interlocked.Exchange(ref _eAddinCmdMessage, (int)(e));
		}
	}
}
