/*
 * Static entry points that show an exception in a modal dialog. Each overload builds an
 * ExceptionForm from the exception plus an optional display message and logo details, shows it
 * with ShowDialog, and disposes it through using once the dialog closes. Overloads that take an
 * owner parent the dialog to that window, and the rest show it without an owner.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace TELBEZO.Licensing.Client
{
	static partial class ExceptionDialog
	{
		public static void Show(Exception ex)
		{
			using (ExceptionForm exceptionForm = new ExceptionForm(ex))
			{
				exceptionForm.ShowDialog();
			}
		}

		public static void Show(Exception ex, IWin32Window owner)
		{
			using (ExceptionForm exceptionForm = new ExceptionForm(ex))
			{
				exceptionForm.ShowDialog(owner);
			}
		}

		public static void Show(Exception ex, string displayMessage)
		{
			using (ExceptionForm exceptionForm = new ExceptionForm(ex, displayMessage))
			{
				exceptionForm.ShowDialog();
			}
		}

		public static void Show(Exception ex, string displayMessage, IWin32Window owner)
		{
			using (ExceptionForm exceptionForm = new ExceptionForm(ex, displayMessage))
			{
				exceptionForm.ShowDialog(owner);
			}
		}

		/// <summary>
		/// Passes the assembly holding the embedded logo, the logo's resource name, and the scale
		/// height and width strings to the form unchanged.
		/// </summary>
		public static void Show(Exception ex, string displayMessage, Assembly embeddedLogo, string logoName, string logoScaleHeight, string logoScaleWidth)
		{
			using (ExceptionForm exceptionForm = new ExceptionForm(ex, displayMessage, embeddedLogo, logoName, logoScaleHeight, logoScaleWidth))
			{
				exceptionForm.ShowDialog();
			}
		}

		public static void Show(Exception ex, string displayMessage, Assembly embeddedLogo, string logoName, string logoScaleHeight, string logoScaleWidth, IWin32Window owner)
		{
			using (ExceptionForm exceptionForm = new ExceptionForm(ex, displayMessage, embeddedLogo, logoName, logoScaleHeight, logoScaleWidth))
			{
				exceptionForm.ShowDialog(owner);
			}
		}
	}
}
