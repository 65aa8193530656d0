using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using TELBEZO.Licensing.Client;
using TELBEZO.RET.SheetAssistant.Views;
using System;

namespace TELBEZO.RET.SheetAssistant
{
	/// <summary>
	/// Manual mode means Revit opens no transaction, so any model change must open its own.
	/// </summary>
	[Transaction(TransactionMode.Manual)]
	public class Command : IExternalCommand
	{
		public Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
		{
			try
			{
				// Make sure that the application data has been initialized
				App.ExecuteCommand(commandData);

				// Get reference to window
				MainWindow window = MainWindow.GetWindow(commandData.Application);

				// Use ShowDialog() if possible so that this is handled modally
				if (App.AddIn.Environment.IsModelessApplication)
				{
					window.Show();
				}
				else
				{
					window.ShowDialog();
				}

				// Successful execution
				return Result.Succeeded;
			}
			catch (LicenseNotFoundException)
			{
				return Result.Failed;
			}
			catch (Exception e)
			{
				// Relies on App.AddIn, so a failure before ExecuteCommand set it would throw again
				// inside the dialog code.
				Common.RaiseException(e, "Sheet Add Window Failed to Show", null);
				return Result.Failed;
			}
		}
	}
}
