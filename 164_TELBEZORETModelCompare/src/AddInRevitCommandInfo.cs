using System.Threading;

namespace TELBEZO.RET.ModelCompare
{
	/// <summary>
	/// The Info class which is Thread-safe.
	/// </summary>
	internal partial class AddInRevitCommandInfo
	{
		////////////////////////////////////
		// Member variable declarations
		////////////////////////////////////
		private int command = 0;

		/// <summary>
		/// The thread-safe way to get AddInRevitCommand member.
		/// </summary>
		/// <returns></returns>
		public AddInRevitCommand GetCommand()
		{
			// Swapping in zero reads and clears the pending command in one atomic step, so a
			// command set by the form thread is not lost or run twice.
			return ( AddInRevitCommand )Interlocked.Exchange( ref this.command, 0 );
		}

		/// <summary>
		/// The thread-safe way to set AddInRevitCommand member.
		/// </summary>
		/// <param name="e"></param>
		public void SetCommand( AddInRevitCommand e )
		{
			// An atomic write lets the form thread set a command while Revit's thread may be
			// reading it.
			Interlocked.Exchange( ref this.command, ( int )e );
		}
	}
}
