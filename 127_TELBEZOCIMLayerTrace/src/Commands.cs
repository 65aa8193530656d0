/*
 * Registers a LAYERTRACE AutoCAD command that shows one modeless MainForm owned by the host's main
 * window, or brings the existing visible form to the front. Errors are reported through
 * Common.ShowException. Also holds helpers that format a command string and queue it to the active
 * drawing, and empty extension load and unload hooks.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.LayerTrace
{
	public class Commands : IExtensionApplication
	{
		/// <summary>
		/// Static, so it outlives each command call and lets repeated LAYERTRACE runs reuse one
		/// form instead of opening duplicates.
		/// </summary>
		private static MainForm mainForm = null;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[CommandMethod("LAYERTRACE", CommandFlags.UsePickSet | CommandFlags.Redraw)]
		public void UpdateStructureParameters()
		{
			try
			{
				// A closed form is disposed or hidden, so a new instance is built rather than
				// re-showing a dead one.
				if (null == mainForm || mainForm.IsDisposed || !mainForm.Visible)
				{
					mainForm = new MainForm();
					// Passing the host window as owner keeps the modeless form tied to AutoCAD's
					// main window.
					mainForm.Show(new WindowHandle());
				}
				else
				{
					mainForm.BringToFront();
				}
			}
			catch (System.Exception ex)
			{
				TELBEZO.CIM.LayerTrace.Common.ShowException(ex, "Layer Trace", null);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string BuildCommandString(string o, string s, string t)
		{
			string a = null == s ? "" : s;
			// Example: o "LAYER", s null, t "" gives "_LAYER  \n"; null s becomes empty and the
			// newline submits the line.
			return String.Format("_{0} {1} {2}\n", o, a, t);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ExecuteCommand(String o, String s = null)
		{
			Document q = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			string a = BuildCommandString(o, s, String.Empty);
			// The string is queued and runs once AutoCAD is idle; the arguments activate the
			// document and turn off echo.
			q.SendStringToExecute(a, true, false, false);
		}

		#region IExtensionApplication Members

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Initialize()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Terminate()
		{
		}
		#endregion
	}
}
