using System;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.ModelCompare
{
	/// <summary>
	/// Summary description for AddInRevitCommandHandler.
	/// </summary>
	internal class AddInRevitCommandHandler : IExternalEventHandler
	{
		///////////////////////////////////////////////////////////////////////////////
		// Here are the member variables for the AddInRevitCommandHandler class
		///////////////////////////////////////////////////////////////////////////////
		internal MainForm mainForm = null;

		/// <summary>
		/// Execute method called by Revit
		/// </summary>
		public void Execute( UIApplication uiapp )
		{
			// Revit can raise this event after shutdown has cleared the form link, so there is no
			// form to run the command on.
			if( mainForm == null )
			{
				try
				{
					// Throwing and catching at once routes the message through the shared
					// exception handler.
					throw new Exception( StringTable.Get( 0 ) );
				}
				catch( Exception ex )
				{
					Common.HandleException( ex, string.Empty, this.mainForm );
					return;
				}
			}

			// Reading the command also resets it to zero, so each queued command runs at most
			// once.
			AddInRevitCommand evt = this.mainForm.GetCommandInfo().GetCommand();
			this.mainForm.ExecuteRevitCommand( evt );
		}

		/// <summary>
		/// Method to provide external event's name
		/// </summary>
		/// <returns></returns>
		public string GetName()
		{
			return Common.GetApplicationTitle( );
		}
	}
}
