/*
 * Shows an exception to the user in a dialog. If a description is given, the exception is wrapped
 * with it first. Add-in and Revit details are read from App.AddIn, so App.ExecuteCommand must have
 * set AddIn before this runs.
 */
using TELBEZO.Util.CommonDialogs;
using System;
using System.Reflection;
using System.Windows;

namespace TELBEZO.RET.SheetAssistant
{
	internal static partial class Common
	{
		internal static void RaiseException(Exception exception, string description, Window owner)
		{
			Exception innerException = null;

			// An empty or whitespace-only description passes the exception through unchanged.
			// Otherwise, "Load failed" with message "X" becomes "Load failed:", then a newline,
			// then "X", with the original kept as the inner exception.
			if (string.IsNullOrEmpty(description) || string.IsNullOrEmpty(description.Trim()))
			{
				innerException = exception;
			}
			else
			{
				string errorMessage = string.Format("{0}:{1}{2}", description, Environment.NewLine, exception.Message);
				innerException = new Exception(errorMessage, exception);
			}

			// Show exception dialog box
			ExceptionDialog.ShowDialog
			(
				ex: innerException,
				applicationDisplayName: App.AddIn.Environment.ApplicationDisplayName,
				applicationAssembly: Assembly.GetExecutingAssembly(),
				revitVersionNumber: App.AddIn.RevitEnvironment.VersionNumber,
				revitVersionBuild: App.AddIn.RevitEnvironment.VersionBuild,
				revitLanguage: App.AddIn.RevitEnvironment.Language,
				owner: owner == null ? null : new Wpf.Shared.Handles.Win32WinFormWrapper(owner)
			);
		}
	}
}
