/*
 * Gives a scale factor for a requested unit name, based on the drawing units read from the active
 * Civil 3D document, and rounds values to two decimals. LoadDrawingUnits must run before
 * GetUnitScaleFactor, since the latter compares against the static drawingUnits field that
 * LoadDrawingUnits fills.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.PartsSwapper
{
	internal partial class MainForm : System.Windows.Forms.Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private double GetUnitScaleFactor(string units)
		{
			// The drawing-units test chooses between two factor sets, and each set is looked up
			// with the same two unit keys.
			if (drawingUnits.Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4842)))
			{
				if (units.Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4858)))
				{
					return 0.001;
				}
				if (units.Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4866)))
				{
					return 0.0254;
				}
			}
			else
			{
				if (units.Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4858)))
				{
					return 0.00328084;
				}
				if (units.Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4866)))
				{
					return 0.0833333;
				}
			}
			// Any unit name not matched in the chosen branch gets 1.0, which leaves values
			// unscaled.
			return 1.0;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double RoundToTwoDecimals(double value)
		{
			// AwayFromZero rounds midpoints outward, so 1.125 becomes 1.13 instead of the
			// banker's-rounding result 1.12.
			return Math.Round(value, 2, MidpointRounding.AwayFromZero);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void LoadDrawingUnits()
		{
			// The enum is stored by its ToString name so that GetUnitScaleFactor can compare it as
			// a string.
			drawingUnits = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits.ToString();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
