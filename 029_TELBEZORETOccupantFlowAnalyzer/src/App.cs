/*
 * Revit application entry point that records itself statically and captures Revit state at
 * startup. It owns the single modeless form along with the handler and external event that let
 * that form call back into Revit. ShowMyForm builds all three together, and OnShutdown detaches
 * and disposes them.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	public class App : IExternalApplication
	{
		/// <summary>
		/// Static reference that Command uses to reach ShowMyForm.
		/// </summary>
		internal static App _this;

		MainForm oMyForm;
		internal static RevitWindowHandle oRevitWindowHandle;
		AddInRevitCommandHandler _handler;

		public Result OnShutdown(UIControlledApplication application)
		{
			if (_handler != null)
			{
				// Clearing the form reference means a late event reports an error instead of
				// touching a disposed form.
				_handler.mainForm = null;
				_handler = null;
			}
			if (oMyForm != null)
			{
				if (!oMyForm.IsDisposed)
				{
					oMyForm.Close();
					oMyForm.Dispose();
					oMyForm = null;
				}
			}
			return Result.Succeeded;
		}

		public Result OnStartup(UIControlledApplication application)
		{
			oMyForm = null;
			_this = this;
			Common.SetControlledAppVars(application);

			try
			{
				Type typApplication = application.GetType();
				BindingFlags oBindingFlags = BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				typApplication.GetMembers(oBindingFlags);
				string strPropName = "m_uiCapi"; // UIControlledApplication.m_uiCapi;
				oBindingFlags = BindingFlags.GetField | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				Binder oBinder = null;
				object[] args = null;
				// Reads the non-public instance field of that name from the controlled application
				// by reflection. If it yields a UIApplication it is stored, and any failure is
				// ignored so startup still succeeds.
				Object oUiCApi = typApplication.InvokeMember(strPropName,
								 oBindingFlags, oBinder,
								 application, args);

				if (oUiCApi != null)
					Common.SetCallVars((UIApplication)oUiCApi);
			}
			catch { }

			return Result.Succeeded;
		}

		internal void ShowMyForm(UIApplication e)
		{
			// Only one form exists at a time: a call while the form is open does nothing, and a
			// closed form is rebuilt with a fresh handler and event.
			if (oMyForm == null || oMyForm.IsDisposed)
			{
				oMyForm = new MainForm();
				oMyForm.Text = Common.GetAssemblyName();
				// Set the user interface form: handler for External Event
				_handler = new AddInRevitCommandHandler();
				_handler.mainForm = oMyForm;
				ExternalEvent exEvent = ExternalEvent.Create(_handler);
				oMyForm.externalEvent = exEvent;
				// Popup the form.
				if (oRevitWindowHandle == null)
					oRevitWindowHandle = new RevitWindowHandle();
				oMyForm.Show(oRevitWindowHandle);
			}
		}
	}
}
