using System;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.Licensing.Client
{
	// The dialog helpers are called under other names and with other details by the pieces and
	// forms of other versions; these pieces join the names to the one dialog each stands for.

	/// <summary>Log entry point of the pieces that log through the system logger.</summary>
	internal static class SystemLogger
	{
		internal static void LogMessageToFileAndRollBuffer(string source, string message, TELBEZO.Util.LoggingTools.SeverityLevel level) => Common.Log(source, message, level);
	}

	internal static class Constants
	{
		internal const string ENTERING_METHOD = "Entering method.";
		internal const string LEAVING_METHOD = "Leaving method.";
	}

	static partial class ExceptionDialog
	{
		public static void ShowDialog(Exception ex, string displayMessage, IWin32Window owner) => Show(ex, displayMessage, owner);

		public static void ShowMessageDialog(Exception ex, string displayMessage, IWin32Window owner) => Show(ex, displayMessage, owner);

		/// <summary>Shows the exception with the details of the licensed resource.</summary>
		public static void ShowMessageDialog(Exception ex, params string[] details) => Show(ex, string.Join(Environment.NewLine, details));

		public static void ProcessUnexpectedException(Exception ex, string productName, IWin32Window owner) => Show(ex, productName, owner);

		/// <summary>Shows the exception with the product and machine details the caller hands in.</summary>
		public static void ProcessUnexpectedException(Exception ex, string productName, object detail1, object detail2, object detail3, object detail4, IWin32Window owner)
			=> Show(ex, string.Join(Environment.NewLine, productName, detail1, detail2, detail3, detail4), owner);

		public static void ShowException(Exception ex, string productName, object detail1, object detail2, object detail3, object detail4, IWin32Window owner)
			=> ProcessUnexpectedException(ex, productName, detail1, detail2, detail3, detail4, owner);
	}

	internal static partial class ShowExceptions
	{
		internal static void Show(LicenseManager licenseManager, Exception exception, IWin32Window owner) => LogAndShowException(licenseManager, exception, owner);

		internal static void ShowErrors(LicenseManager licenseManager, Exception exception, IWin32Window owner) => LogAndShowException(licenseManager, exception, owner);
	}

	internal partial class frmTrialLicenseDaysRemaining
	{
		/// <summary>When set, the trial notice is not shown (its text is only prepared).</summary>
		internal static bool PreviewModeCat;

		private Panel _pnlMessageInformation;
		private Label _lblMessageInformation;

		/// <summary>A panel under the message holding the trial end text; hidden until used.</summary>
		internal Panel pnlMessageInformation
		{
			get
			{
				if (_pnlMessageInformation == null)
				{
					_pnlMessageInformation = new Panel { Dock = DockStyle.Bottom, Height = 40, Visible = false };
					_pnlMessageInformation.Controls.Add(lblMessageInformation);
					Controls.Add(_pnlMessageInformation);
				}
				return _pnlMessageInformation;
			}
		}

		internal Label lblMessageInformation
		{
			get
			{
				if (_lblMessageInformation == null)
					_lblMessageInformation = new Label { Dock = DockStyle.Fill, Name = "lblMessageInformation" };
				return _lblMessageInformation;
			}
		}
	}

	/// <summary>Shows the license status text of a license manager.</summary>
	internal class frmLicenseInformation : Form
	{
		public frmLicenseInformation(LicenseManager licenseManager)
		{
			if (licenseManager == null)
				throw new ArgumentNullException("licenseManager");
			Text = "License Information";
			ClientSize = new Size(420, 260);
			StartPosition = FormStartPosition.CenterParent;
			Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
			TextBox status = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, Name = "txtLicenseStatus", Text = licenseManager.GetLicenseStatusDisplayText() };
			Controls.Add(status);
			Controls.Add(ok);
			AcceptButton = ok;
		}
	}
}
