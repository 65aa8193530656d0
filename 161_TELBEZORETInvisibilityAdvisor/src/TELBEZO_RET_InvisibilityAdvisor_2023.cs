/*
 * Connects the add-in to Revit. App registers itself on startup. Command then either opens a
 * single modeless MainForm, which is driven through an external event, or shows a modal MainForm;
 * Common.AddInCommandForExternalEventExecution decides which. The modeless path goes through
 * App.This, so it depends on OnStartup having run first. One Revit window wrapper is created
 * lazily and reused as the owner for both kinds of form.
 */
using System;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	// This class represents the whole of the application (as per Revit's plugin model).
	public class App : IExternalApplication
	{
		/// <summary>
		/// Set in OnStartup and read by Command to reach the running App instance.
		/// </summary>
		internal static App This = null;

		private AddInRevitCommandHandler _AddInRevitCommandHandler = null;
		private MainForm _MainForm;
		internal static RevitWindowHandle _RevitWindow;

		public Result OnShutdown(UIControlledApplication application)
		{
			// clean up
			if (_AddInRevitCommandHandler != null)
			{
				// The handler's form reference is cleared before the form is closed, so an
				// external event that runs late finds a null form and takes the error path instead
				// of touching a disposed form.
				_AddInRevitCommandHandler._CurrentForm = null;
				_AddInRevitCommandHandler = null;
			}

			if (this._MainForm != null && !this._MainForm.IsDisposed)
			{
				this._MainForm.Close();
				this._MainForm.Dispose();
				this._MainForm = null;
			}
			return Result.Succeeded;
		}

		public Result OnStartup(UIControlledApplication application)
		{
			this._MainForm = null;
			App.This = this;
			Common.SetApplicationProperties(application);

			// The UIApplication behind the controlled application is read through reflection and,
			// when present, also handed to Common. Any failure here is swallowed so that startup
			// still returns Succeeded.
			try
			{
				// reflection to access the m_debugName private field of UIControlledApplication                
				Type type = application.GetType();
				System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public |
													   System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty;
				System.Reflection.MemberInfo[] members = type.GetMembers(flags);

				object obj = type.InvokeMember("m_debugName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetField, null, application, null);
				if (obj != null)
				{
					Common.SetApplicationProperties((UIApplication)obj);
				}
			}
			catch
			{
			}

			return Result.Succeeded;
		}

		internal void ShowRevitForm(UIApplication uiApplication)
		{
			// Only one modeless form exists at a time. A call while it is open does nothing; a new
			// form, handler and external event are created only when no form exists or the old one
			// was disposed.
			if (this._MainForm == null || this._MainForm.IsDisposed)
			{
				this._MainForm = new MainForm();
				this._MainForm.Text = Common.ProductName;

				_AddInRevitCommandHandler = new AddInRevitCommandHandler();
				_AddInRevitCommandHandler._CurrentForm = this._MainForm;

				// The form keeps this event so it can later have AddInRevitCommandHandler run its
				// work inside Revit's API context.
				ExternalEvent _event = ExternalEvent.Create(_AddInRevitCommandHandler);
				this._MainForm.m_ExternalEvent = _event;

				if (_RevitWindow == null)
				{
					_RevitWindow = new RevitWindowHandle(uiApplication);
				}

				this._MainForm.Show(_RevitWindow);
			}
		}
	}

	// This class represents the start-up form (as per Revit's plugin model).
	[TransactionAttribute(TransactionMode.Manual)]
	public class Command : IExternalCommand
	{
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			try
			{
                // Version, language and user details are recorded in Common on every run, before
                // any form is opened.
                Common.SetExternalCommandData(commandData);
                Common.SetApplicationVersionBuild(commandData.Application.Application.VersionBuild);
                Common.SetApplicationVersionNumber(commandData.Application.Application.VersionNumber);
                Common.SetApplicationLanguage(commandData.Application.Application.Language.ToString());
                Common.SetApplicationVersionName(commandData.Application.Application.SubVersionNumber);
                Common.SetUser();

                if (Common.AddInCommandForExternalEventExecution == true)
				{
					App.This.ShowRevitForm(commandData.Application);
				}
				else
				{
					if (App._RevitWindow == null)
					{
						App._RevitWindow = new RevitWindowHandle(commandData.Application);
					}
					// On the modal path, ShowDialog blocks until the form closes, so the form
					// works within this command's call without an external event.
					new MainForm() { Text = Common.ProductName }.ShowDialog(App._RevitWindow);
				}
				return Result.Succeeded;
			}
			catch (Exception ex)
			{
                // Any exception is shown to the user, and the command reports Cancelled to Revit.
                Common.ShowError(ex, "Error while trying to run Run()");
				return Result.Cancelled;
			}
		}
	}
}
