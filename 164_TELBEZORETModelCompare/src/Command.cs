using System;
using TELBEZO.Revit.Shared;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ModelCompare
{
	/// <summary>
	/// Summary description for Command.
	/// </summary>
	[Transaction( TransactionMode.Manual )]
	public class Command : IExternalCommand
	{
		/// <summary>
		/// Show the form.
		/// </summary>
		/// <param name="commandData"></param>
		/// <param name="message"></param>
		/// <param name="elements"></param>
		/// <returns></returns>
		public Result Execute( ExternalCommandData commandData, ref string message, ElementSet elements )
		{
			try
			{
				Common.SetCommandData( commandData );

				// Remember the Revit version for later.
				Common.SetRevitVersionBuild( commandData.Application.Application.VersionBuild );
				Common.SetRevitVersionNumber( commandData.Application.Application.VersionNumber );

				// Remember the Revit language version for later.
				Common.SetRevitLanguage( commandData.Application.Application.Language.ToString( ) );

				// Remember the Revit sub-version number for later.
				Common.SetRevitSubVersionNumber( commandData.Application.Application.SubVersionNumber );

				// Read the base application settings
				Common.ReadApplicationSettings( );

				Common.DashboardFileFunctions = new TELBEZO.Revit.DashboardDALFile.DashboardDALFileFunctions( Common.GetDashboardDataFolder( ) );

				// Initialize the flag to be set to true if there are differences between the sets of models.
				Common.SetDifferencesFound( false );

				// In modeless mode the form stays open after this command returns and reaches
				// Revit through an external event; in modal mode ShowDialog blocks until the form
				// closes.
				if( Common.UseModelessForm )
				{
					App.Instance.ShowMainForm( commandData.Application );
				}
				else
				{
					if( App.RevitWindow == null )
					{
						App.RevitWindow = new RevitWindowHandle( commandData.Application );
					}

					MainForm mainForm = new MainForm( );
					mainForm.Text = Common.GetApplicationTitle();

					// The modal form is kept in Common so other code can reach it while the dialog
					// is open.
					Common.ActiveMainForm = mainForm;
					mainForm.ShowDialog( App.RevitWindow );
				}

				return Result.Succeeded;
			}
			catch( Exception ex )
			{
				// Any exception during setup is reported and turned into a failed command result,
				// so it does not reach Revit as an unhandled exception.
				Common.HandleException( ex, StringTable.Get( 1482 ), null );
				return Result.Failed;
			}
		}
	}
}
