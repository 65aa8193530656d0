/*
 * Entry command that records Revit's version, language and command data and checks that Revit can
 * run. It then shows the form, modeless through App with external events when those are supported,
 * otherwise as a modal dialog.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	/// <summary>
	/// In Manual mode Revit opens no transaction for this command, so any model change must start
	/// its own.
	/// </summary>
	[TransactionAttribute(TransactionMode.Manual)]
	public class Command : IExternalCommand
	{
		public Result Execute(
			ExternalCommandData commandData,
			ref string message,
			ElementSet elements)
		{
			try
			{
				// Current app
				Common.SetExternalCommandVars(commandData);
				Common.SetRevitVersion(commandData.Application.Application.VersionBuild);
				Common.SetVersionNumber(commandData.Application.Application.VersionNumber);
				Common.SetLanguage(commandData.Application.Application.Language.ToString());
				Common.SetSubVersionNumber(commandData.Application.Application.SubVersionNumber);
				Common.MakeSureRevitCanRun();

				if (Common.CanUseNewExternalEvents)
				{
					// New code with external events
					App._this.ShowMyForm(commandData.Application);
				}
				else
				{
					// Old code without external events
					if (App.oRevitWindowHandle == null)
						App.oRevitWindowHandle = new RevitWindowHandle();
					MainForm oMyForm = new MainForm();
					oMyForm.Text = Common.GetAssemblyName();
					// Blocks until the form closes, so the form does its work inside this
					// command's call.
					oMyForm.ShowDialog(App.oRevitWindowHandle);
				}

				// Return result
				return Result.Succeeded;
			}
			catch (Exception ex)
			{
				// Any exception, including one from the run check, is reported with the support
				// text and ends as Failed.
				Common.ShowExceptionMessage(ex, Common.LOS_INFO_FOR_SUPPORT, null);
				return Result.Failed;
			}
		}
	}
}
