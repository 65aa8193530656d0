/*
 * Shows the current license status in a read-only text box and offers a button to change
 * licensing. A license manager is created on demand, once when a main form is attached and again
 * on each button click. It is used to read or change the status, then disposed and cleared, so the
 * field is normally null between operations. Permission flags come from the main form's settings
 * data access. Layout is recomputed on construction, on attach and on every resize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Licensing.Client;
using LicenseManager = TELBEZO.Licensing.Client.LicenseManager;

namespace TELBEZO.RET.SuiteSettingsCommon;

internal class ctlLicensing : UserControl
{
	/// <summary>
	/// Set only for the span of one operation and null otherwise; ReleaseLicense and the click
	/// handler both test for null before using it.
	/// </summary>
	private LicenseManager licenseManager;

	private MainForm mainForm;

	private IContainer components;

	private Label lblLicensing;

	private TextBox txtLogInToHyperDocsStatus;

	private Button btnLicensingChange;

	public ctlLicensing()
	{
		InitializeComponents();
		LayoutControls();
	}

	/// <summary>
	/// The form must be non-null because CreateLicenseManager reads the product id and folder from
	/// it.
	/// </summary>
	internal void AttachMainForm(MainForm mainForm)
	{
		if (mainForm == null)
		{
			throw new ArgumentNullException("mainForm");
		}
		this.mainForm = mainForm;
		CreateLicenseManager();
		// Null here means creation failed, and the status box already holds the failure message
		// written by CreateLicenseManager.
		if (licenseManager != null)
		{
			txtLogInToHyperDocsStatus.Text = licenseManager.GetLicenseStatusDisplayText();
			licenseManager.Dispose();
			licenseManager = null;
		}
		LayoutControls();
	}

	internal void ReleaseLicense()
	{
		if (licenseManager != null)
		{
			licenseManager.Dispose();
			licenseManager = null;
		}
	}

	private void CreateLicenseManager()
	{
		try
		{
			// The flags stay true when no settings data access is available, but all three drop to
			// false if any permission query throws.
			bool isMembershipAdmin = true;
			bool isMembershipFNLAdmin = true;
			bool currentUserEmailCapable = true;
			if (mainForm != null && mainForm.SettingsDataAccess != null)
			{
				try
				{
					isMembershipAdmin = mainForm.SettingsDataAccess.CurrentUserIsAllowedToChangeLicenseSettings();
					isMembershipFNLAdmin = mainForm.SettingsDataAccess.CurrentUserIsAllowedToBorrowAFloatingLicense();
					currentUserEmailCapable = mainForm.SettingsDataAccess.CurrentUserIsAllowedToBuyNow();
				}
				catch
				{
					isMembershipAdmin = false;
					isMembershipFNLAdmin = false;
					currentUserEmailCapable = false;
				}
			}
			LicenseManagerParams managerParams = new LicenseManagerParams(mainForm.ProductId, mainForm.ProductFolder, AuthenticationEnvironment.Production, TelbezoEnvironment.DevLead, string.Empty, string.Empty, string.Empty, Assembly.GetExecutingAssembly(), mainForm, isMembershipAdmin, isMembershipFNLAdmin, currentUserEmailCapable);
			licenseManager = new LicenseManager(Common.GetEditorTitle(), managerParams, false);
		}
		catch (Exception ex)
		{
			// On failure licenseManager keeps its prior value, normally null, so callers skip
			// reading the status.
			txtLogInToHyperDocsStatus.Text = string.Format("License not allowed: {0}", ex.Message);
		}
	}

	private void btnLicensingChange_Click(object sender, EventArgs e)
	{
		CreateLicenseManager();
		// Creation failed, so the error text set in CreateLicenseManager stays visible instead of
		// a status.
		if (licenseManager == null)
		{
			return;
		}
		licenseManager.ChangeLicensing();
		txtLogInToHyperDocsStatus.Text = licenseManager.GetLicenseStatusDisplayText();
		licenseManager.Dispose();
		licenseManager = null;
	}

	private void LayoutControls()
	{
		try
		{
			int spacing = 6;
			// With a 421 by 283 client area and a 173 by 23 button, the button lands at x = 210 -
			// 86 = 124 and y = 283 - 23 - 6 = 254. The label sits at (6, 6) and its bottom is 19,
			// so the text box starts at (6, 25) and is 409 wide and 254 - 25 - 6 = 223 tall.
			btnLicensingChange.Location = new Point(ClientSize.Width / 2 - btnLicensingChange.Width / 2, ClientSize.Height - btnLicensingChange.Height - spacing);
			lblLicensing.Location = new Point(spacing, spacing);
			txtLogInToHyperDocsStatus.Location = new Point(spacing, lblLicensing.Bottom + spacing);
			txtLogInToHyperDocsStatus.Size = new Size(ClientSize.Width - txtLogInToHyperDocsStatus.Left - spacing, btnLicensingChange.Top - txtLogInToHyperDocsStatus.Top - spacing);
		}
		catch
		{
		}
	}

	private void ctlLicensing_Resize(object sender, EventArgs e)
	{
		LayoutControls();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponents()
	{
		lblLicensing = new Label();
		txtLogInToHyperDocsStatus = new TextBox();
		btnLicensingChange = new Button();
		SuspendLayout();
		lblLicensing.AutoSize = true;
		lblLicensing.Location = new Point(4, 4);
		lblLicensing.Name = "lblLicensing";
		lblLicensing.Size = new Size(117, 13);
		lblLicensing.TabIndex = 0;
		lblLicensing.Text = "Log Into HyperDocs";
		txtLogInToHyperDocsStatus.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		txtLogInToHyperDocsStatus.BackColor = SystemColors.Window;
		txtLogInToHyperDocsStatus.Location = new Point(7, 21);
		txtLogInToHyperDocsStatus.Multiline = true;
		txtLogInToHyperDocsStatus.Name = "txtLogInToHyperDocsStatus";
		txtLogInToHyperDocsStatus.ReadOnly = true;
		txtLogInToHyperDocsStatus.ScrollBars = ScrollBars.Both;
		txtLogInToHyperDocsStatus.Size = new Size(407, 230);
		txtLogInToHyperDocsStatus.TabIndex = 1;
		// The bottom-only anchor keeps the button against the bottom edge, while LayoutControls
		// recenters it horizontally on each resize.
		btnLicensingChange.Anchor = AnchorStyles.Bottom;
		btnLicensingChange.Location = new Point(124, 257);
		btnLicensingChange.Name = "btnLicensingChange";
		btnLicensingChange.Size = new Size(173, 23);
		btnLicensingChange.TabIndex = 2;
		btnLicensingChange.Text = "Change Licensing...";
		btnLicensingChange.UseVisualStyleBackColor = true;
		btnLicensingChange.Click += btnLicensingChange_Click;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(btnLicensingChange);
		base.Controls.Add(txtLogInToHyperDocsStatus);
		base.Controls.Add(lblLicensing);
		base.Name = "ctlLicensing";
		base.Size = new Size(421, 283);
		// Hooking Resize here makes LayoutControls rerun whenever the control's size changes.
		base.Resize += ctlLicensing_Resize;
		ResumeLayout(false);
		PerformLayout();
	}
}
