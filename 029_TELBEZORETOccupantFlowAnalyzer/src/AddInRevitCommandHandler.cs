/*
 * Runs in Revit's API context when the form's external event fires. It takes the pending command
 * from the form and hands it back to the form to execute, and any error is shown to the user
 * instead of propagating.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	class AddInRevitCommandHandler : IExternalEventHandler
	{
		internal MainForm mainForm;

		public void Execute(UIApplication e)
		{
			try
			{
				if (mainForm == null)
					throw new Exception("mainForm = null");

				AddInRevitCommand oRevitCommand;
				oRevitCommand = mainForm.commandInfo.GetCmdStatus();
				mainForm.ExecuteCommand(oRevitCommand);
			}
			catch (Exception ex)
			{
				Common.ShowExceptionMessage(ex, string.Empty, mainForm);
			}
		}

		public string GetName()
		{
			return Common.GetAssemblyName();
		}
	}
}
