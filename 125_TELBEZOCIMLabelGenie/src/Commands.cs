/*
 * Hosts the add-in inside AutoCAD as an extension application. Initialize runs first, storing this
 * instance and assembling a shared CivilAddIn from an environment, a file logger and an exception
 * handler, which the static AddIn property then exposes. The LabelGenie command checks
 * prerequisites, the environment and authentication, and only then opens MainWindow under a
 * document lock. Failures from either stage go to the add-in's exception handler.
 */
using System;
using System.Linq;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Windows.Interop;
using TELBEZO.C3D.Shared;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Exceptions;
using TELBEZO.Wpf.Shared.Logging;
using System.Reflection;

namespace TELBEZO.CIM.LabelGenie
{
	public class Commands : IExtensionApplication
	{
		private static Commands m_Instance;
		private static CivilAddIn m_addIn;

		// Inside the Initialize() method, we set the m_Instance.
		internal static Commands Instance
		{
			get
			{
				return Commands.m_Instance;
			}
			private set
			{
				Commands.m_Instance = value;
			}
		}

		internal static CivilAddIn AddIn
		{
			get
			{
				return Commands.m_addIn;
			}
			private set
			{
				Commands.m_addIn = value;
			}
		}

		[CommandMethod("LabelGenie", CommandFlags.Modal | CommandFlags.Session)]
		public void C3DCommand()
		{
			try
			{
				this.ValidateAddIn();
			}
			catch (System.Exception ex)
			{
				// Any validation failure, including failed authentication, is shown with a generic
				// message and ends the command before a window is created.
				Commands.AddIn.ExceptionHandler.Show(ex, "The application could not be started.");
				return;
			}
			try
			{
				// The lock is held only until Show or ShowDialog returns.
				using (Application.DocumentManager.CurrentDocument.LockDocument())
				{
					MainWindow mainWindow = new MainWindow();
					WindowInteropHelper windowInteropHelper = new WindowInteropHelper(mainWindow);
					// Makes the AutoCAD main window the owner of the WPF window, so the window
					// stays above it.
					windowInteropHelper.Owner = Application.MainWindow.Handle;
					// Initialize passes true for this flag, so Show is taken and the command
					// returns without waiting for the window to close.
					if (Commands.AddIn.Environment.IsModelessApplication)
					{
						mainWindow.Show();
					}
					else
					{
						mainWindow.ShowDialog();
					}
				}
			}
			catch (System.Exception ex2)
			{
				// Exceptions whose message contains this marker text are dropped without showing
				// anything.
				if (!ex2.Message.Contains("[ignored message]"))
				{
					Commands.AddIn.ExceptionHandler.Show(ex2, Strings.Commands_C3DCommand_Problem_opening_the + Commands.AddIn.Environment.ApplicationDisplayName);
				}
			}
		}

		// We are launching the application on this event.
		// From this point, the addIn is set.
		public void Initialize()
		{
			Commands.Instance = this;

			// Parameters for AddInEnvironment
			bool isModelessApplication = true;
			string executingPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

			var addInEnvironment = new AddInEnvironment(isModelessApplication, false, "Label Genie",
														"TELBEZO.CIM.LabelGenie", Assembly.GetExecutingAssembly(), executingPath,
														new Guid("ECC1B9B7-0A67-4F93-ADEA-34C8C57B28DC"));

			AddInFileLogger logger = new AddInFileLogger(addInEnvironment);

			// Parameters for CivilEnvironment
			CivilEnvironment civilEnvironment = new CivilEnvironment(Application.Version);


			AddInExceptionHandler exceptionHandler = new AddInExceptionHandler(addInEnvironment, civilEnvironment, logger);

			// Must be set before any command runs, because C3DCommand and AppSettings reach the
			// environment and exception handler through AddIn.
			Commands.AddIn = new CivilAddIn(addInEnvironment, civilEnvironment, exceptionHandler, logger);
		}

		private void ValidateAddIn()
		{
			// An exception from any step skips the later steps, so authentication runs only after
			// the environment has been validated.
			this.CheckPrerequisites();
			Commands.AddIn.ValidateEnvironment();
			Authenticator.Authentication(Common.GetAuthenticationProductName());
		}

		private void CheckPrerequisites()
		{
		}

		public void Terminate()
		{
		}
	}
}
