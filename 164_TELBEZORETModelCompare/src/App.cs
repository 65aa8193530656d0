/*
 * Acts as the Revit application entry point: startup records a static instance, initializes shared
 * settings, tries to register command events through reflection, and defers scheduled work until
 * Revit raises ApplicationInitialized. That handler captures the Revit Application and runs
 * RunScheduledTask, which reads any queued work, opens the first document, takes a snapshot, and
 * writes the event log to Excel files and optionally an XML file. ShowMainForm lazily builds the
 * modeless form and links it to an AddInRevitCommandHandler through an ExternalEvent, and
 * OnShutdown undoes that link. OnStartup must run before any command calls App.Instance.
 */
using System;
using TELBEZO.Revit.Shared;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;

using TELBEZO.Util.LoggingTools;
using TELBEZO.Revit.ScheduledProcessorData;

namespace TELBEZO.RET.ModelCompare
{
	/// <summary>
	/// Summary description for App.
	/// </summary>
	public class App : IExternalApplication
	{
		///////////////////////////////////////////////////////////////////////////////
		// Here are the member variables for the App class
		///////////////////////////////////////////////////////////////////////////////
		private MainForm mainForm = null;
		/// <summary>
		/// Set in OnStartup so that command code can reach ShowMainForm on the running instance.
		/// </summary>
		internal static App Instance = null;
		/// <summary>
		/// Shared owner window for the forms, created once by whichever caller needs it first.
		/// </summary>
		internal static RevitWindowHandle RevitWindow = null;
		/// <summary>
		/// Handler that the ExternalEvent invokes; it holds the same form reference as mainForm.
		/// </summary>
		private AddInRevitCommandHandler commandHandler = null;
		private Application revitApplication = null;

		/// <summary>
		/// Method to perform actions on shutting down
		/// </summary>
		/// <param name="application"></param>
		/// <returns></returns>
		public Result OnShutdown( UIControlledApplication application )
		{
			// Clearing the handler's form first means that a pending external event after shutdown
			// takes the handler's null-form branch instead of using a disposed form.
			if( this.commandHandler != null )
			{
				this.commandHandler.mainForm = null;
				this.commandHandler = null;
			}

			// The IsDisposed check skips Close when the user has already closed the form.
			if( this.mainForm != null && !this.mainForm.IsDisposed )
			{
				this.mainForm.Close( );
				this.mainForm.Dispose( );
				this.mainForm = null;
			}

			return Result.Succeeded;
		}

		/// <summary>
		/// Method to perform actions on startup
		/// </summary>
		/// <param name="application"></param>
		/// <returns></returns>
		public Result OnStartup( UIControlledApplication application )
		{
			// Nullify the MainForm member.
			this.mainForm = null;

			// Save a reference to this App as a static member so the App
			// can be accessed from the Command
			App.Instance = this;

			Common.InitializeApplication( application );

			try
			{
				Type uiAppType = application.GetType( );
				BindingFlags bindingFlags =
					BindingFlags.Instance
					| BindingFlags.Public
					| BindingFlags.NonPublic
					| BindingFlags.GetProperty;
				MemberInfo[] memberInfos = uiAppType.GetMembers( bindingFlags );

				// Reads an instance field, named by string entry 98, from the
				// UIControlledApplication; if the field is absent, the exception is swallowed and
				// command events are simply not registered.
				object member = uiAppType.InvokeMember(
					StringTable.Get( 98 ),
					BindingFlags.Instance
						| BindingFlags.Public
						| BindingFlags.NonPublic
						| BindingFlags.GetField,
						null, application, null );

				if( member != null )
				{
					UIApplication uiapp = ( UIApplication )member;
					Common.RegisterCommandEvents( uiapp );
				}
			}
			catch
			{
			}

			// Scheduled processing is deferred until Revit has finished initializing.
			application.ControlledApplication.ApplicationInitialized += new EventHandler<ApplicationInitializedEventArgs>( this.ApplicationInitialized );
			return Result.Succeeded;
		}

		/// <summary>
		/// Event handler for ApplicationInitialized event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ApplicationInitialized( object sender, ApplicationInitializedEventArgs e )
		{
			// If sender is not an Application this is null, and RunScheduledTask then logs a
			// severe event and keeps the default log names.
			this.revitApplication = sender as Application;

			this.RunScheduledTask();
		}

		/// <summary>
		/// Show the model comparison form.
		/// </summary>
		/// <param name="uiapp"></param>
		internal void ShowMainForm( UIApplication uiapp )
		{
			// A form that is still open is reused as is, so repeated calls create nothing new.
			if( this.mainForm == null || this.mainForm.IsDisposed )
			{
				this.mainForm = new MainForm( );
				this.mainForm.Text = Common.GetApplicationTitle();

				this.commandHandler = new AddInRevitCommandHandler( );
				this.commandHandler.mainForm = this.mainForm;

				// The ExternalEvent lets the modeless form request work that Revit later runs
				// through the handler's Execute in its own API context.
				ExternalEvent externalEvent = ExternalEvent.Create( this.commandHandler );

				this.mainForm.RevitExternalEvent = externalEvent;

				if( RevitWindow == null )
				{
					RevitWindow = new RevitWindowHandle( uiapp );
				}

				this.mainForm.Show( RevitWindow );
			}
		}

		/// <summary>
		/// Perform the scheduled task, if there is one, once Revit has initialized.
		/// </summary>
		private void RunScheduledTask( )
		{
			EventLoggingDSFunctions evlogFns = null;
			string excelFile1 = string.Empty;
			string excelFile2 = string.Empty;
			string thisMethod = string.Empty;
			string className = StringTable.Get( 132 );
			bool doScheduledTask = false;
			RevitAddInWorkToDoDS.WorkToDoRow dr = null;
			EventLoggingDS outputLog = null;

			try
			{
				bool success = true;
				evlogFns = new EventLoggingDSFunctions( Common.GetLoggingSource( ), true, false, false );

				thisMethod = StringTable.Get( 210 );
				evlogFns.AddEvent( SeverityLevel.Event, thisMethod, className );

				// Build the names of the Excel log files.
				string excelFileName = StringTable.Get( 340 );
				string excelFileName2 = StringTable.Get( 398 );
				// With no Application, the default names from entries 340 and 398 are kept.
				if ( this.revitApplication == null )
				{
					thisMethod = StringTable.Get( 476 );
					evlogFns.AddEvent( SeverityLevel.Severe, thisMethod, className );
				}
				else
				{
					// The version is embedded in each name; for example, VersionNumber "2021"
					// yields the prefix from entry 578, then "2021", then the suffix from entry
					// 606.
					excelFileName = StringTable.Get( 578 )
						+ this.revitApplication.VersionNumber
						+ StringTable.Get( 606 );
					excelFileName2 = StringTable.Get( 642 )
						+ this.revitApplication.VersionNumber
						+ StringTable.Get( 606 );
				}
				excelFile1 = Path.Combine( Common.GetLogFolder( ), excelFileName );
				excelFile2 = Path.Combine( Common.GetLogFolder( ), excelFileName2 );

				// Determine the Revit version number.
				int revitVersion = -1;
				if ( this.revitApplication != null )
				{
					// A failed parse sets revitVersion to 0, not -1, so the check below reacts
					// only when no Application was captured.
					int.TryParse( this.revitApplication.VersionNumber, out revitVersion );
				}
				if ( revitVersion == -1 )
				{
					thisMethod = StringTable.Get( 690 );
					evlogFns.AddEvent( SeverityLevel.Severe, thisMethod, className );
				}

				// Determine if there is scheduled work to do.  If not, this assembly
				// assumes it is a normal add-in for Revit.
				RevitAddInWorkToDoDS workToDo = null;
				SchedulerConfigData schedulerConfigData = null;
				// ReadWorkToDo returns its own event log, which is merged so that everything ends
				// up in one log.
				EventLoggingDS el = ScheduledProcessingTools.ReadWorkToDo( revitVersion, out doScheduledTask, out workToDo, out schedulerConfigData );
				evlogFns.EventLoggingDS.Merge( el );

				// Without work, excelFile2 is cleared so only the first Excel file is written, and
				// success false skips the document steps.
				if ( !doScheduledTask )
				{
					thisMethod = StringTable.Get( 800 );
					evlogFns.AddEvent( SeverityLevel.Event, thisMethod, className );
					excelFile2 = string.Empty;
					success = false;
				}
				else if ( el.GetEventCount( SeverityLevel.Error ) > 0 )
				{
					thisMethod = StringTable.Get( 884 );
					evlogFns.AddEvent( SeverityLevel.Severe, thisMethod, className );
					excelFile2 = string.Empty;
					success = false;
				}

				// If we're doing a scheduled task, lets do it.
				Document doc = null;
				bool existingModel = false;
				string tempRevitFilePath = string.Empty;
				// Only the first WorkToDo row is processed.
				if ( success && workToDo != null )
				{
					dr = workToDo.WorkToDo[ 0 ];

					el = ScheduledProcessingTools.OpenDocument( dr, this.revitApplication, out doc, out existingModel, out tempRevitFilePath );
					evlogFns.EventLoggingDS.Merge( el );
					if ( el.GetEventCount( SeverityLevel.Error ) > 0 )
					{
						success = false;
					}

					if ( success )
					{
						string cmpFile = dr.RevitFile;
						// The snapshot log is kept separately as outputLog because only it is
						// written to the XML file in finally.
						outputLog = Snapshotter.CreateSnapshot( doc, cmpFile, schedulerConfigData );
						evlogFns.EventLoggingDS.Merge( outputLog );
					}
				}
			}
			catch( Exception ex )
			{
				// An empty excelFile1 means the exception came before the file names were built,
				// so there is nowhere to save the log.
				if ( evlogFns != null && !string.IsNullOrWhiteSpace( excelFile1 ) )
				{
					thisMethod = string.Format( StringTable.Get( 1048 ), ex.Message );
					evlogFns.AddEvent( SeverityLevel.Error, thisMethod, className );

					try
					{
						evlogFns.EventLoggingDS.SaveToExcelFile( excelFile1 );
					}
					catch
					{
					}
					if ( !string.IsNullOrWhiteSpace( excelFile2 ) )
					{
						try
						{
							evlogFns.EventLoggingDS.SaveToExcelFile( excelFile2 );
						}
						catch
						{
						}
					}
				}
			}
			finally
			{
				// The finally block always saves the logs; doScheduledTask decides whether the XML
				// log and the exit check apply.
				if ( doScheduledTask )
				{
					if ( dr != null && !string.IsNullOrWhiteSpace( dr.XMLLogFileToCreate ) && outputLog != null )
					{
						try
						{
							thisMethod = string.Format( StringTable.Get( 1096 ), dr.XMLLogFileToCreate );
							evlogFns.AddEvent( SeverityLevel.Event, thisMethod, className );
							outputLog.SaveToXMLFile( dr.XMLLogFileToCreate, false );
						}
						catch
						{
						}
					}

					// When the scheduler asks Revit to exit, the logs are saved with a closing
					// event before the process ends.
					if ( ScheduledProcessingTools.ShouldExitRevit() )
					{
						if ( evlogFns != null && !string.IsNullOrWhiteSpace( excelFile1 ) )
						{
							evlogFns.AddEvent( SeverityLevel.Event, StringTable.Get( 1146 ), className );

							try
							{
								evlogFns.EventLoggingDS.SaveToExcelFile( excelFile1 );
							}
							catch
							{
							}
							if ( !string.IsNullOrWhiteSpace( excelFile2 ) )
							{
								try
								{
									evlogFns.EventLoggingDS.SaveToExcelFile( excelFile2 );
								}
								catch
								{
								}
							}
						}

						// Kill ends Revit at once, so no later code or normal shutdown handling
						// runs.
						Process.GetCurrentProcess( ).Kill( );
					}
					else if ( evlogFns != null && !string.IsNullOrWhiteSpace( excelFile1 ) )
					{
						try
						{
							// When Revit stays open, a different closing event is added before
							// saving.
							evlogFns.AddEvent( SeverityLevel.Event, StringTable.Get( 1338 ), className );
							evlogFns.EventLoggingDS.SaveToExcelFile( excelFile1 );
						}
						catch
						{
						}
						if ( !string.IsNullOrWhiteSpace( excelFile2 ) )
						{
							try
							{
								evlogFns.EventLoggingDS.SaveToExcelFile( excelFile2 );
							}
							catch
							{
							}
						}
					}
				}
				else if ( evlogFns != null && !string.IsNullOrWhiteSpace( excelFile1 ) )
				{
					// This is the ordinary add-in path; excelFile2 has normally been cleared at
					// the no-work branch, so usually only excelFile1 is written.
					try
					{
						evlogFns.EventLoggingDS.SaveToExcelFile( excelFile1 );
					}
					catch
					{
					}
					if ( !string.IsNullOrWhiteSpace( excelFile2 ) )
					{
						try
						{
							evlogFns.EventLoggingDS.SaveToExcelFile( excelFile2 );
						}
						catch
						{
						}
					}
				}
			}
		}
	}
}
