/*
 * Lets the user view the licence report, switch between trial, node-locked and floating licensing,
 * activate or unregister a node-locked licence, and borrow or return a floating licence, all
 * through the LicenseManagerCore passed to the constructor. The constructor stops the heartbeat
 * and fills the controls from the core's state and the product's flags. While it does so,
 * RadioCheckedViaCode makes the radio handlers ignore the changes. Most later user actions call
 * UpdateFloatingLicenseControlsEnabledState to recompute buttons and DisplayStatusText to refresh
 * the report. Closing the form may restart the heartbeat and then drops the core reference.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TELBEZO.Licensing.Client;

namespace TELBEZO.RET.AppLicensing
{
	internal class frmChangeLicenseType : Form
	{
		/// <summary>
		/// Every read and action goes through this core. FormClosed sets it to null, so no handler
		/// may run against it after the form closes.
		/// </summary>
		private LicenseManagerCore lmCore;

		/// <summary>
		/// True while the constructor sets radios, so the CheckedChanged handlers skip their
		/// recompute. While it is true, UpdateFloatingLicenseControlsEnabledState also forces the
		/// radio that matches the current licence type.
		/// </summary>
		private bool RadioCheckedViaCode;

		/// <summary>
		/// Set when the form opens on a floating licence whose heartbeat is off. FormClosed then
		/// leaves the heartbeat stopped.
		/// </summary>
		private bool CurrentlyMapped;

		/// <summary>
		/// Set by the server-path TextChanged handler when the normalized text differs from the
		/// saved setting. It keeps Apply enabled for floating licensing and is cleared after a
		/// switch returns the requested type.
		/// </summary>
		private bool ServerPathsChanged;

		private string OriginalServerPaths;

		/// <summary>
		/// Set when the core's productId is below zero. It disables the trial and node-locked
		/// options and makes floating the default for an Unknown licence.
		/// </summary>
		private bool IsRunningInVM;

		/// <summary>
		/// IntPtr is 4 bytes only in a 32-bit process. In that case floating licensing is switched
		/// off in every state update.
		/// </summary>
		private bool Is32BitProcess;

		/// <summary>
		/// Captured once in the constructor. It decides whether Buy Now is shown and is the target
		/// opened by btnBuyNow_Click.
		/// </summary>
		private string OriginalBuyNowURL;

		/// <summary>
		/// True only during the Ctrl+right-click call made from the activate button's MouseDown
		/// handler. Together with the Ctrl key, it lets the click handler skip the virtual-machine
		/// and test-environment refusals.
		/// </summary>
		private bool IsHiddenActivation;

		private IContainer components;

		private GroupBox grpLicenseStatus;

		private TextBox textBoxLicenseStatus;

		private GroupBox grpLicensingScheme;

		private Label labNodeLockedLicInfo;

		private RadioButton radioNodeLockedLicensing;

		private Button btnActivateLocalLicenseFile;

		private RadioButton radioFloatingLicensing;

		private TextBox textBoxFloatingLicenseServerPaths;

		private Label labelFloatingLicenseServerPaths;

		private Button btnBorrowFloatingLicense;

		private Label labLicenseServerPathsHint;

		private Button btnClose;

		private Button btnApply;

		private RadioButton radioTrialMode;

		private Label labTrialLicenseInfo;

		private Label labTrialDaysRemaining;

		private Label labUnauthorizedWarningText;

		private Button btnBuyNow;

		#region Procedural code
		public frmChangeLicenseType(LicenseManagerCore lmCore)
		{
			RadioCheckedViaCode = true;
			OriginalServerPaths = string.Empty;
			OriginalBuyNowURL = string.Empty;
			if (lmCore == null)
			{
				throw new ArgumentNullException("Developer Error: lmCore is null in changeLicenseType");
			}
			Is32BitProcess = IntPtr.Size == 4;
			this.lmCore = lmCore;
			// Heartbeat state is read before StopHeartbeat on the next line; read afterwards it
			// would no longer reflect how the licence was running.
			if (this.lmCore.CurrentLicenseType == LicenseType.NetworkFloating && !this.lmCore.IsHeartbeatEnabled)
			{
				CurrentlyMapped = true;
			}
			this.lmCore.StopHeartbeat();
			InitializeComponent();
			RadioCheckedViaCode = true;
			string text = string.Empty;
			if (this.lmCore.productId < 0)
			{
				IsRunningInVM = true;
			}
			DisplayStatusText();
			int remainingTrialDays = this.lmCore.RemainingTrialDays;
			// The trial option is usable only with days left. For example, 0 remaining days
			// disables the radio and greys both trial labels.
			if (remainingTrialDays > 0)
			{
				radioTrialMode.Enabled = true;
			}
			else
			{
				radioTrialMode.Enabled = false;
			}
			labTrialLicenseInfo.Enabled = radioTrialMode.Enabled;
			labTrialDaysRemaining.Enabled = radioTrialMode.Enabled;
			if (IsRunningInVM)
			{
				radioTrialMode.Enabled = false;
				labTrialLicenseInfo.Text = StringTable.StringTable.Get(19256);
				labTrialLicenseInfo.Enabled = true;
				labTrialDaysRemaining.Text = string.Empty;
				radioNodeLockedLicensing.Enabled = false;
				labNodeLockedLicInfo.Text = StringTable.StringTable.Get(19404);
				labNodeLockedLicInfo.Enabled = true;
				btnActivateLocalLicenseFile.Enabled = false;
			}
			else
			{
				string text2 = string.Format(StringTable.StringTable.Get(19568), remainingTrialDays);
				labTrialDaysRemaining.Text = text2;
				if (remainingTrialDays <= 0)
				{
					string text3 = string.Format(StringTable.StringTable.Get(19644), this.lmCore.applicationName);
					labTrialLicenseInfo.Text = text3;
					labTrialLicenseInfo.Enabled = false;
					labTrialDaysRemaining.Enabled = false;
				}
				else
				{
					labTrialLicenseInfo.Text = string.Format(StringTable.StringTable.Get(19724), this.lmCore.applicationName);
					labTrialDaysRemaining.Visible = true;
				}
				text = string.Format(StringTable.StringTable.Get(19902), lmCore.applicationName);
				labNodeLockedLicInfo.Text = text;
				// On a virtual machine without the marker file, trial is disabled and the label
				// shows the product notice. The day count then comes from the licence manager's
				// DemoDaysRemaining. The marker is written by labTrialLicenseInfo_MouseDown.
				bool flag = Common.IsVirtualMachine();
				if (flag)
				{
					if (!Common.IsMarkerPresent())
					{
						radioTrialMode.Enabled = false;
						if (flag)
						{
							labTrialLicenseInfo.Text = Common.FormatProductNotice();
						}
						labTrialDaysRemaining.Visible = false;
						labTrialLicenseInfo.Enabled = true;
						labTrialDaysRemaining.Visible = true;
						int demoDaysRemaining = this.lmCore.GetLicenseManager().DemoDaysRemaining;
						text2 = string.Format(StringTable.StringTable.Get(19568), demoDaysRemaining);
						labTrialDaysRemaining.Text = text2;
					}
				}
				else
				{
					Common.IsTestEnvironment();
				}
			}
			// RadioCheckedViaCode is still true, so the TextChanged fired by this assignment does
			// not set ServerPathsChanged. It does still run the state update.
			textBoxFloatingLicenseServerPaths.Text = this.lmCore.licensingSettings.LicenseServerPaths;
			OriginalServerPaths = textBoxFloatingLicenseServerPaths.Text;
			OriginalBuyNowURL = this.lmCore.productInfo.BuyNowURL;
			// With the flag still true, this call checks node-locked for Unknown, Trial and
			// NodeLocked types and floating for NetworkFloating. The blocks below then correct the
			// selection for the actual type.
			UpdateFloatingLicenseControlsEnabledState();
			if (this.lmCore.currentLicenseType == LicenseType.Unknown)
			{
				if (!IsRunningInVM)
				{
					// Outside a VM, an Unknown licence selects trial when days remain. Otherwise
					// it clears the node-locked selection made by the call above and disables
					// Apply, so the user must choose a scheme.
					if (remainingTrialDays > 0)
					{
						radioTrialMode.Checked = true;
					}
					else
					{
						radioNodeLockedLicensing.Checked = false;
						radioFloatingLicensing.Checked = false;
						btnApply.Enabled = false;
					}
				}
				else
				{
					radioFloatingLicensing.Checked = true;
					textBoxFloatingLicenseServerPaths.Enabled = true;
				}
			}
			else
			{
				switch (this.lmCore.currentLicenseType)
				{
				case LicenseType.Trial:
					radioTrialMode.Checked = true;
					break;
				case LicenseType.NodeLocked:
					radioNodeLockedLicensing.Checked = true;
					break;
				case LicenseType.NetworkFloating:
					radioFloatingLicensing.Checked = true;
					break;
				default:
					break;
				}
			}
			if (this.lmCore.productInfo != null)
			{
				if (!this.lmCore.productInfo.CurrentUserIsAllowedToChangeLicenseSettings)
				{
					// The unauthorized warning label sits in the same group, so it is re-enabled
					// after the loop disables everything.
					Control.ControlCollection controls = grpLicensingScheme.Controls;
					foreach (Control control in controls)
					{
						control.Enabled = false;
					}
					labUnauthorizedWarningText.Enabled = true;
					labUnauthorizedWarningText.Visible = true;
				}
				btnBorrowFloatingLicense.Enabled = this.lmCore.productInfo.CurrentUserIsAllowedToBorrowAFloatingLicense;
				// Borrow also needs floating to be selected and non-blank server paths.
				if (!radioFloatingLicensing.Checked || string.IsNullOrEmpty(textBoxFloatingLicenseServerPaths.Text) || string.IsNullOrEmpty(textBoxFloatingLicenseServerPaths.Text.Trim()))
				{
					btnBorrowFloatingLicense.Enabled = false;
				}
			}
			// Each unsupported scheme is hidden and unchecked, so it cannot be applied.
			if (!this.lmCore.productInfo.SupportsTrialLicensing)
			{
				radioTrialMode.Visible = false;
				labTrialLicenseInfo.Visible = false;
				labTrialDaysRemaining.Visible = false;
				radioTrialMode.Checked = false;
				btnBuyNow.Visible = false;
			}
			if (!this.lmCore.productInfo.SupportsNodeLockedLicensing)
			{
				radioNodeLockedLicensing.Visible = false;
				labNodeLockedLicInfo.Visible = false;
				btnActivateLocalLicenseFile.Visible = false;
				radioNodeLockedLicensing.Checked = false;
			}
			if (!this.lmCore.productInfo.SupportsFloatingLicensing)
			{
				radioFloatingLicensing.Visible = false;
				labelFloatingLicenseServerPaths.Visible = false;
				textBoxFloatingLicenseServerPaths.Visible = false;
				btnBorrowFloatingLicense.Visible = false;
				labLicenseServerPathsHint.Visible = false;
				radioFloatingLicensing.Checked = false;
			}
			// The flag is cleared first, so these forced selections run the CheckedChanged
			// handlers. For example, if only floating is supported, checking it recomputes the
			// buttons and focuses the paths box.
			RadioCheckedViaCode = false;
			if (!this.lmCore.productInfo.SupportsTrialLicensing && !this.lmCore.productInfo.SupportsNodeLockedLicensing)
			{
				radioFloatingLicensing.Checked = true;
			}
			if (!this.lmCore.productInfo.SupportsTrialLicensing && !this.lmCore.productInfo.SupportsFloatingLicensing)
			{
				radioNodeLockedLicensing.Checked = true;
			}
			if (!this.lmCore.productInfo.SupportsNodeLockedLicensing && !this.lmCore.productInfo.SupportsFloatingLicensing)
			{
				radioTrialMode.Checked = true;
			}
			ServerPathsChanged = false;
		}

		/// <summary>
		/// Toggles between returning a borrowed licence and borrowing one, then refreshes the
		/// report and buttons. Errors are shown to the user instead of propagating.
		/// </summary>
		private void btnBorrowFloatingLicense_Click(object sender, EventArgs e)
		{
			try
			{
				if (lmCore.isBorrowedLicense)
				{
					lmCore.ReturnBorrowedLicense(true);
				}
				else
				{
					lmCore.BorrowLicense(0, true, this);
				}
				DisplayStatusText();
				UpdateFloatingLicenseControlsEnabledState();
			}
			catch (Exception ex)
			{
				ShowExceptions.ShowException(lmCore, ex, this);
			}
		}

		/// <summary>
		/// A failed report build does not throw. The box shows a prefix string followed by the
		/// exception message.
		/// </summary>
		private void DisplayStatusText()
		{
			string text = string.Empty;
			try
			{
				text = lmCore.BuildLicenseReport(true);
			}
			catch (Exception ex)
			{
				text = StringTable.StringTable.Get(20242) + ex.Message;
			}
			textBoxLicenseStatus.Text = text;
		}

		/// <summary>
		/// Recomputes button captions, enabled states and Buy Now visibility from the core and the
		/// radios. The local flags are collected first and applied together near the end. The
		/// 32-bit and all-disabled rules then override them.
		/// </summary>
		private void UpdateFloatingLicenseControlsEnabledState()
		{
			bool enableActivate = false;
			bool enableServerPaths = false;
			bool enableBorrow = false;
			bool enableApply = false;
			bool showBuyNow = false;
			if (lmCore.IsLicenseActive)
			{
				btnActivateLocalLicenseFile.Text = StringTable.StringTable.Get(20316);
				labNodeLockedLicInfo.Text = string.Format(StringTable.StringTable.Get(20340), lmCore.applicationName);
			}
			else
			{
				btnActivateLocalLicenseFile.Text = StringTable.StringTable.Get(20608);
				labNodeLockedLicInfo.Text = string.Format(StringTable.StringTable.Get(19902), lmCore.applicationName);
			}
			if (radioFloatingLicensing.Checked)
			{
				if (lmCore.isBorrowedLicense)
				{
					btnBorrowFloatingLicense.Text = StringTable.StringTable.Get(20634);
				}
				else
				{
					btnBorrowFloatingLicense.Text = StringTable.StringTable.Get(20668);
				}
			}
			// Users who may not change settings keep the disabled state set by the constructor;
			// only the captions above are refreshed.
			if (lmCore.productInfo != null && !lmCore.productInfo.CurrentUserIsAllowedToChangeLicenseSettings)
			{
				return;
			}
			// For Unknown, Apply is always enabled. For Trial and NodeLocked, any selection other
			// than node-locked enables it. For NetworkFloating, any selection other than floating
			// enables it. Example: current type NodeLocked and the user picks trial, so Apply
			// turns on.
			switch (lmCore.currentLicenseType)
			{
			case LicenseType.Unknown:
				if (RadioCheckedViaCode)
				{
					radioNodeLockedLicensing.Checked = true;
				}
				enableApply = true;
				break;
			case LicenseType.Trial:
				if (RadioCheckedViaCode)
				{
					radioNodeLockedLicensing.Checked = true;
				}
				else if (!radioNodeLockedLicensing.Checked)
				{
					enableApply = true;
				}
				break;
			case LicenseType.NodeLocked:
				if (RadioCheckedViaCode)
				{
					radioNodeLockedLicensing.Checked = true;
				}
				else if (!radioNodeLockedLicensing.Checked)
				{
					enableApply = true;
				}
				break;
			case LicenseType.NetworkFloating:
				if (RadioCheckedViaCode)
				{
					radioFloatingLicensing.Checked = true;
				}
				else if (!radioFloatingLicensing.Checked)
				{
					enableApply = true;
				}
				break;
			default:
				// An unexpected licence type is reported in an exception dialog. No flag changes,
				// so buttons fall back to the defaults below.
				ExceptionDialog.ShowException(new LicenseNotFoundException(string.Format(StringTable.StringTable.Get(20690), lmCore.currentLicenseType.ToString())), lmCore.applicationName, lmCore.hostAssembly, lmCore.applicationVersion, lmCore.applicationFolderPath, lmCore.applicationContact, lmCore.ownerWindow);
				break;
			}
			if (radioNodeLockedLicensing.Checked)
			{
				if (lmCore.CurrentLicenseType != LicenseType.NodeLocked)
				{
					btnApply.Enabled = true;
				}
				enableActivate = true;
			}
			if (radioFloatingLicensing.Checked)
			{
				enableServerPaths = true;
				if (lmCore.CurrentLicenseType != LicenseType.NetworkFloating)
				{
					btnApply.Enabled = true;
					enableApply = true;
				}
				if (ServerPathsChanged)
				{
					enableApply = true;
				}
				if (!enableApply)
				{
					enableBorrow = true;
				}
			}
			btnActivateLocalLicenseFile.Enabled = enableActivate;
			if (lmCore.productInfo != null && !lmCore.productInfo.CurrentUserIsAllowedToBorrowAFloatingLicense)
			{
				enableBorrow = false;
			}
			btnBorrowFloatingLicense.Enabled = enableBorrow;
			btnApply.Enabled = enableApply;
			textBoxFloatingLicenseServerPaths.Enabled = enableServerPaths;
			if (Is32BitProcess)
			{
				radioFloatingLicensing.Enabled = false;
				if (!radioTrialMode.Checked && !radioNodeLockedLicensing.Checked)
				{
					if (radioTrialMode.Enabled)
					{
						radioTrialMode.Checked = true;
						btnApply.Enabled = true;
					}
					else if (radioNodeLockedLicensing.Enabled)
					{
						radioNodeLockedLicensing.Checked = true;
						btnApply.Enabled = true;
					}
				}
				radioFloatingLicensing.Checked = false;
				labelFloatingLicenseServerPaths.Enabled = false;
				textBoxFloatingLicenseServerPaths.Enabled = false;
				btnBorrowFloatingLicense.Enabled = false;
				labLicenseServerPathsHint.Text = StringTable.StringTable.Get(20806);
			}
			// With all three radios disabled there is nothing to apply.
			if (!radioFloatingLicensing.Enabled && !radioTrialMode.Enabled)
			{
				if (!radioNodeLockedLicensing.Enabled)
				{
					btnApply.Enabled = false;
				}
			}
			// Buy Now needs a non-blank URL, paid components, user permission and trial support;
			// any one failing hides it.
			if (string.IsNullOrEmpty(OriginalBuyNowURL) || string.IsNullOrEmpty(OriginalBuyNowURL.Trim()))
			{
				showBuyNow = false;
			}
			else
			{
				showBuyNow = true;
			}
			if (!lmCore.productInfo.ProductContainsAnyPaidComponents)
			{
				showBuyNow = false;
			}
			if (!lmCore.productInfo.CurrentUserIsAllowedToBuyNow)
			{
				showBuyNow = false;
			}
			if (!lmCore.productInfo.SupportsTrialLicensing)
			{
				showBuyNow = false;
			}
			btnBuyNow.Visible = showBuyNow;
		}

		/// <summary>
		/// Selection changes made by the user recompute the buttons. Changes made during
		/// construction are ignored.
		/// </summary>
		private void radioNodeLockedLicensing_CheckedChanged(object sender, EventArgs e)
		{
			if (!RadioCheckedViaCode)
			{
				UpdateFloatingLicenseControlsEnabledState();
			}
		}

		private void radioFloatingLicensing_CheckedChanged(object sender, EventArgs e)
		{
			if (!RadioCheckedViaCode)
			{
				UpdateFloatingLicenseControlsEnabledState();
				// Focus moves to the paths box so server paths can be typed straight away.
				textBoxFloatingLicenseServerPaths.Focus();
			}
		}

		private void radioTrialMode_CheckedChanged(object sender, EventArgs e)
		{
			if (!RadioCheckedViaCode)
			{
				UpdateFloatingLicenseControlsEnabledState();
			}
		}

		/// <summary>
		/// Removes every character in the string-table list from the text, one Replace per
		/// character, wherever it occurs. An empty list returns the input unchanged.
		/// </summary>
		private static string StripInvalidPathCharacters(string paths)
		{
			string invalidCharacters = StringTable.StringTable.Get(20936);
			for (int i = 0; i < invalidCharacters.Length; i++)
			{
				char c = invalidCharacters[i];
				paths = paths.Replace(c.ToString(), "");
			}
			return paths;
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			// The checked radio maps to a licence type. If none is checked, Unknown is passed to
			// the core.
			LicenseType selectedType = LicenseType.Unknown;
			LicenseType resultType;
			if (radioTrialMode.Checked)
			{
				selectedType = LicenseType.Trial;
			}
			else if (radioNodeLockedLicensing.Checked)
			{
				selectedType = LicenseType.NodeLocked;
			}
			else if (radioFloatingLicensing.Checked)
			{
				// Blank or whitespace-only paths are rejected with a warning before the core is
				// called.
				if (string.IsNullOrEmpty(textBoxFloatingLicenseServerPaths.Text) || string.IsNullOrEmpty(textBoxFloatingLicenseServerPaths.Text.Trim()))
				{
					MessageBox.Show(StringTable.StringTable.Get(20956) + Environment.NewLine + Environment.NewLine + StringTable.StringTable.Get(21106), StringTable.StringTable.Get(21330), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				// The cleaned text is written back so the core receives it on the switch call
				// below. The caret goes to the end, and Refresh plus DoEvents repaint the form
				// before the blocking switch.
				string serverPaths = StripInvalidPathCharacters(textBoxFloatingLicenseServerPaths.Text.Trim());
				textBoxFloatingLicenseServerPaths.Text = serverPaths;
				textBoxFloatingLicenseServerPaths.SelectionStart = serverPaths.Length;
				Refresh();
				Application.DoEvents();
				selectedType = LicenseType.NetworkFloating;
				lmCore.isAlternateNameTried = false;
			}
			resultType = LicenseType.Unknown;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				Cursor.Show();
				resultType = lmCore.SwitchLicenseType(selectedType, textBoxFloatingLicenseServerPaths.Text);
				// Pending-edit state is reset only when the core returned the requested type.
				// Apply is disabled and the success message shown whenever no exception occurred.
				if (selectedType == resultType)
				{
					ServerPathsChanged = false;
					UpdateFloatingLicenseControlsEnabledState();
				}
				btnApply.Enabled = false;
				MessageBox.Show(StringTable.StringTable.Get(21376), StringTable.StringTable.Get(21478), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (Exception ex)
			{
				ShowExceptions.ShowException(lmCore, ex, this);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				Cursor.Show();
			}
			// The report is refreshed even after a failed switch.
			DisplayStatusText();
		}

		private void btnActivateLocalLicenseFile_Click(object sender, EventArgs e)
		{
			try
			{
				bool forceActivation = false;
				// Forced activation needs Ctrl held during the hidden MouseDown path. The bold
				// font marks that mode until the action ends.
				if (Control.ModifierKeys == Keys.Control && IsHiddenActivation)
				{
					forceActivation = true;
					btnActivateLocalLicenseFile.Font = new Font(btnActivateLocalLicenseFile.Font, FontStyle.Bold);
				}
				bool succeeded = false;
				string message = string.Empty;
				if (Common.IsVirtualMachine())
				{
					if (!forceActivation)
					{
						MessageBox.Show(Common.FormatProductNotice(), StringTable.StringTable.Get(21516), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
				}
				else if (Common.IsTestEnvironment() && !forceActivation)
				{
					MessageBox.Show(Common.FormatProductDetails(), StringTable.StringTable.Get(21516), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				bool isActivation = false;
				Cursor.Current = Cursors.WaitCursor;
				Cursor.Show();
				// An active licence is unregistered; otherwise the activation dialog runs.
				// isActivation selects which failure message is shown.
				if (lmCore.IsLicenseActive)
				{
					lmCore.TryUnregisterLicense(ref succeeded, ref message);
				}
				else
				{
					isActivation = true;
					lmCore.ShowActivationDialog(ref succeeded, ref message);
				}
				Cursor.Current = Cursors.Default;
				Cursor.Show();
				UpdateFloatingLicenseControlsEnabledState();
				DisplayStatusText();
				if (forceActivation)
				{
					btnActivateLocalLicenseFile.Font = new Font(btnActivateLocalLicenseFile.Font, FontStyle.Regular);
				}
				if (!succeeded)
				{
					string text = string.Format(StringTable.StringTable.Get(21570), message);
					if (isActivation)
					{
						MessageBox.Show(text, StringTable.StringTable.Get(21646), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					else
					{
						text = string.Format(StringTable.StringTable.Get(21688), message);
						MessageBox.Show(text, StringTable.StringTable.Get(21768), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				else if (isActivation)
				{
					// A successful activation immediately applies the currently selected scheme.
					btnApply_Click(this, null);
				}
			}
			catch (Exception ex)
			{
				ShowExceptions.ShowException(lmCore, ex, this);
			}
			finally
			{
				// Runs on the early returns too, so the wait cursor never stays.
				Cursor.Current = Cursors.Default;
				Cursor.Show();
			}
		}

		private void frmChangeLicenseType_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The heartbeat restarts only for a non-borrowed floating licence with retry on and no
			// CurrentlyMapped flag. The core reference is then released.
			if (lmCore.currentLicenseType == LicenseType.NetworkFloating && !lmCore.isBorrowedLicense && lmCore.retryFloatingOnFailure && !CurrentlyMapped)
			{
				lmCore.StartHeartbeat();
			}
			lmCore = null;
		}

		private void frmChangeLicenseType_Shown(object sender, EventArgs e)
		{
			// Activation is disabled on first show when no licence type is known and node-locked
			// is not selected.
			if (lmCore.currentLicenseType == LicenseType.Unknown && !radioNodeLockedLicensing.Checked)
			{
				btnActivateLocalLicenseFile.Enabled = false;
			}
			// A configured trial with no days left warns the user, except on a virtual machine
			// without the marker file.
			if (lmCore.configuredLicenseType == LicenseType.Trial && lmCore.RemainingTrialDays <= 0)
			{
				bool showWarning = true;
				string message = string.Format(StringTable.StringTable.Get(21814), lmCore.applicationName);
				if (Common.IsVirtualMachine() && !Common.IsMarkerPresent())
				{
					showWarning = false;
				}
				if (showWarning)
				{
					MessageBox.Show(message, StringTable.StringTable.Get(21968), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void textBoxFloatingLicenseServerPaths_TextChanged(object sender, EventArgs e)
		{
			if (!RadioCheckedViaCode)
			{
				string ignoredCharacters = StringTable.StringTable.Get(22014);
				// The comparison ignores case, surrounding whitespace and the characters in a
				// second string-table list. For example, the same paths in different letter case
				// do not count as a change. The state update runs even during construction.
				string serverPaths = new string(textBoxFloatingLicenseServerPaths.Text.Trim().Where(c => ignoredCharacters.IndexOf(c) < 0).ToArray());
				if (serverPaths.ToUpperInvariant() != lmCore.licensingSettings.LicenseServerPaths.Trim().ToUpperInvariant())
				{
					ServerPathsChanged = true;
				}
				else
				{
					ServerPathsChanged = false;
				}
			}
			UpdateFloatingLicenseControlsEnabledState();
		}

		private void btnActivateLocalLicenseFile_MouseDown(object sender, MouseEventArgs e)
		{
			// Ctrl+right-click sets IsHiddenActivation for exactly one click-handler call. The
			// handler catches its own exceptions, so the flag is always cleared afterwards.
			if (e.Button == MouseButtons.Right && Control.ModifierKeys == Keys.Control)
			{
				IsHiddenActivation = true;
				btnActivateLocalLicenseFile_Click(this, null);
				IsHiddenActivation = false;
			}
		}

		private void labTrialLicenseInfo_MouseDown(object sender, MouseEventArgs e)
		{
			// Ctrl+right-click on the trial text, while demo days remain, writes the marker file
			// checked by the constructor and Shown. It then re-enables the trial option.
			if (e.Button == MouseButtons.Right && Control.ModifierKeys == Keys.Control && lmCore.GetLicenseManager().DemoDaysRemaining > 0)
			{
				Common.WriteMarkerFile();
				labTrialDaysRemaining.Enabled = true;
				radioTrialMode.Enabled = true;
			}
		}

		private void btnBuyNow_Click(object sender, EventArgs e)
		{
			try
			{
				// Opens the URL captured in the constructor through the shell. Failures are
				// reported in the exception dialog.
				Process.Start(OriginalBuyNowURL);
			}
			catch (Exception ex)
			{
				ShowExceptions.ShowException(lmCore, ex, this);
			}
		}

		private void textBoxFloatingLicenseServerPaths_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		private void textBoxFloatingLicenseServerPaths_KeyUp(object sender, KeyEventArgs e)
		{
			// Pressing Enter in the paths box applies, but only when Apply is enabled.
			if (e.KeyCode == Keys.Return && btnApply.Enabled)
			{
				btnApply_Click(this, null);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// Creates, positions and wires every control and handler. Control names and captions come
		/// from the string table. It must run before the constructor touches any control.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmChangeLicenseType));
			grpLicenseStatus = new GroupBox();
			textBoxLicenseStatus = new TextBox();
			grpLicensingScheme = new GroupBox();
			btnBuyNow = new Button();
			labTrialDaysRemaining = new Label();
			labUnauthorizedWarningText = new Label();
			radioTrialMode = new RadioButton();
			textBoxFloatingLicenseServerPaths = new TextBox();
			labelFloatingLicenseServerPaths = new Label();
			btnBorrowFloatingLicense = new Button();
			btnActivateLocalLicenseFile = new Button();
			labTrialLicenseInfo = new Label();
			labLicenseServerPathsHint = new Label();
			labNodeLockedLicInfo = new Label();
			radioFloatingLicensing = new RadioButton();
			radioNodeLockedLicensing = new RadioButton();
			btnClose = new Button();
			btnApply = new Button();
			grpLicenseStatus.SuspendLayout();
			grpLicensingScheme.SuspendLayout();
			SuspendLayout();
			grpLicenseStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			grpLicenseStatus.Controls.Add(textBoxLicenseStatus);
			grpLicenseStatus.Location = new Point(13, 12);
			grpLicenseStatus.Name = StringTable.StringTable.Get(22036);
			grpLicenseStatus.Size = new Size(590, 130);
			grpLicenseStatus.TabIndex = 2;
			grpLicenseStatus.TabStop = false;
			grpLicenseStatus.Text = StringTable.StringTable.Get(22072);
			textBoxLicenseStatus.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			textBoxLicenseStatus.Location = new Point(7, 20);
			textBoxLicenseStatus.Multiline = true;
			textBoxLicenseStatus.Name = StringTable.StringTable.Get(22104);
			textBoxLicenseStatus.ReadOnly = true;
			textBoxLicenseStatus.ScrollBars = ScrollBars.Both;
			textBoxLicenseStatus.Size = new Size(575, 104);
			textBoxLicenseStatus.TabIndex = 0;
			grpLicensingScheme.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			grpLicensingScheme.Controls.Add(btnBuyNow);
			grpLicensingScheme.Controls.Add(labTrialDaysRemaining);
			grpLicensingScheme.Controls.Add(labUnauthorizedWarningText);
			grpLicensingScheme.Controls.Add(radioTrialMode);
			grpLicensingScheme.Controls.Add(textBoxFloatingLicenseServerPaths);
			grpLicensingScheme.Controls.Add(labelFloatingLicenseServerPaths);
			grpLicensingScheme.Controls.Add(btnBorrowFloatingLicense);
			grpLicensingScheme.Controls.Add(btnActivateLocalLicenseFile);
			grpLicensingScheme.Controls.Add(labTrialLicenseInfo);
			grpLicensingScheme.Controls.Add(labLicenseServerPathsHint);
			grpLicensingScheme.Controls.Add(labNodeLockedLicInfo);
			grpLicensingScheme.Controls.Add(radioFloatingLicensing);
			grpLicensingScheme.Controls.Add(radioNodeLockedLicensing);
			grpLicensingScheme.Location = new Point(13, 149);
			grpLicensingScheme.Name = StringTable.StringTable.Get(22126);
			grpLicensingScheme.Size = new Size(590, 313);
			grpLicensingScheme.TabIndex = 3;
			grpLicensingScheme.TabStop = false;
			grpLicensingScheme.Text = StringTable.StringTable.Get(22158);
			btnBuyNow.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnBuyNow.BackColor = Color.FromArgb(2, 68, 224);
			btnBuyNow.FlatAppearance.BorderColor = Color.Red;
			btnBuyNow.FlatAppearance.BorderSize = 0;
			btnBuyNow.FlatStyle = FlatStyle.Flat;
			btnBuyNow.Font = new Font(StringTable.StringTable.Get(22186), 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			btnBuyNow.ForeColor = Color.White;
			btnBuyNow.Location = new Point(484, 36);
			btnBuyNow.Name = StringTable.StringTable.Get(22206);
			btnBuyNow.Size = new Size(98, 23);
			btnBuyNow.TabIndex = 16;
			btnBuyNow.Text = StringTable.StringTable.Get(22228);
			btnBuyNow.UseVisualStyleBackColor = false;
			btnBuyNow.Visible = false;
			btnBuyNow.Click += btnBuyNow_Click;
			labTrialDaysRemaining.Font = new Font(StringTable.StringTable.Get(22248), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			labTrialDaysRemaining.Location = new Point(27, 103);
			labTrialDaysRemaining.Name = StringTable.StringTable.Get(22292);
			labTrialDaysRemaining.Size = new Size(483, 21);
			labTrialDaysRemaining.TabIndex = 14;
			labTrialDaysRemaining.Text = StringTable.StringTable.Get(19568);
			labUnauthorizedWarningText.Font = new Font(StringTable.StringTable.Get(22248), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			labUnauthorizedWarningText.ForeColor = Color.Red;
			labUnauthorizedWarningText.Location = new Point(5, 19);
			labUnauthorizedWarningText.Name = StringTable.StringTable.Get(22348);
			labUnauthorizedWarningText.Size = new Size(460, 15);
			labUnauthorizedWarningText.TabIndex = 15;
			labUnauthorizedWarningText.Text = StringTable.StringTable.Get(22384);
			labUnauthorizedWarningText.Visible = false;
			radioTrialMode.AutoSize = true;
			radioTrialMode.Location = new Point(7, 39);
			radioTrialMode.Name = StringTable.StringTable.Get(22532);
			radioTrialMode.Size = new Size(77, 17);
			radioTrialMode.TabIndex = 13;
			radioTrialMode.TabStop = true;
			radioTrialMode.Text = StringTable.StringTable.Get(22562);
			radioTrialMode.UseVisualStyleBackColor = true;
			radioTrialMode.CheckedChanged += radioTrialMode_CheckedChanged;
			textBoxFloatingLicenseServerPaths.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			textBoxFloatingLicenseServerPaths.Location = new Point(198, 242);
			textBoxFloatingLicenseServerPaths.Name = StringTable.StringTable.Get(22588);
			textBoxFloatingLicenseServerPaths.Size = new Size(280, 20);
			textBoxFloatingLicenseServerPaths.TabIndex = 5;
			textBoxFloatingLicenseServerPaths.TextChanged += textBoxFloatingLicenseServerPaths_TextChanged;
			textBoxFloatingLicenseServerPaths.KeyPress += textBoxFloatingLicenseServerPaths_KeyPress;
			textBoxFloatingLicenseServerPaths.KeyUp += textBoxFloatingLicenseServerPaths_KeyUp;
			labelFloatingLicenseServerPaths.AutoSize = true;
			labelFloatingLicenseServerPaths.Location = new Point(195, 225);
			labelFloatingLicenseServerPaths.Name = StringTable.StringTable.Get(22626);
			labelFloatingLicenseServerPaths.Size = new Size(117, 13);
			labelFloatingLicenseServerPaths.TabIndex = 4;
			labelFloatingLicenseServerPaths.Text = StringTable.StringTable.Get(22664);
			btnBorrowFloatingLicense.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnBorrowFloatingLicense.Enabled = false;
			btnBorrowFloatingLicense.Location = new Point(484, 239);
			btnBorrowFloatingLicense.Name = StringTable.StringTable.Get(22712);
			btnBorrowFloatingLicense.Size = new Size(98, 23);
			btnBorrowFloatingLicense.TabIndex = 6;
			btnBorrowFloatingLicense.Text = StringTable.StringTable.Get(20668);
			btnBorrowFloatingLicense.UseVisualStyleBackColor = true;
			btnBorrowFloatingLicense.Click += btnBorrowFloatingLicense_Click;
			btnActivateLocalLicenseFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnActivateLocalLicenseFile.Enabled = false;
			btnActivateLocalLicenseFile.Location = new Point(484, 134);
			btnActivateLocalLicenseFile.Name = StringTable.StringTable.Get(22750);
			btnActivateLocalLicenseFile.Size = new Size(98, 23);
			btnActivateLocalLicenseFile.TabIndex = 1;
			btnActivateLocalLicenseFile.Text = StringTable.StringTable.Get(20608);
			btnActivateLocalLicenseFile.UseVisualStyleBackColor = true;
			btnActivateLocalLicenseFile.Click += btnActivateLocalLicenseFile_Click;
			btnActivateLocalLicenseFile.MouseDown += btnActivateLocalLicenseFile_MouseDown;
			labTrialLicenseInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			labTrialLicenseInfo.Location = new Point(29, 63);
			labTrialLicenseInfo.Name = StringTable.StringTable.Get(22776);
			labTrialLicenseInfo.Size = new Size(553, 39);
			labTrialLicenseInfo.TabIndex = 7;
			labTrialLicenseInfo.Text = StringTable.StringTable.Get(22830);
			labTrialLicenseInfo.MouseDown += labTrialLicenseInfo_MouseDown;
			labLicenseServerPathsHint.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			labLicenseServerPathsHint.Location = new Point(27, 265);
			labLicenseServerPathsHint.Name = StringTable.StringTable.Get(23020);
			labLicenseServerPathsHint.Size = new Size(555, 41);
			labLicenseServerPathsHint.TabIndex = 7;
			labLicenseServerPathsHint.Text = resources.GetString(StringTable.StringTable.Get(23070));
			labNodeLockedLicInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			labNodeLockedLicInfo.Location = new Point(27, 163);
			labNodeLockedLicInfo.Name = StringTable.StringTable.Get(23130);
			labNodeLockedLicInfo.Size = new Size(555, 54);
			labNodeLockedLicInfo.TabIndex = 2;
			labNodeLockedLicInfo.Text = StringTable.StringTable.Get(19902);
			radioFloatingLicensing.AutoSize = true;
			radioFloatingLicensing.Location = new Point(7, 223);
			radioFloatingLicensing.Name = StringTable.StringTable.Get(23184);
			radioFloatingLicensing.Size = new Size(65, 17);
			radioFloatingLicensing.TabIndex = 3;
			radioFloatingLicensing.TabStop = true;
			radioFloatingLicensing.Text = StringTable.StringTable.Get(23208);
			radioFloatingLicensing.UseVisualStyleBackColor = true;
			radioFloatingLicensing.CheckedChanged += radioFloatingLicensing_CheckedChanged;
			radioNodeLockedLicensing.AutoSize = true;
			radioNodeLockedLicensing.Location = new Point(7, 137);
			radioNodeLockedLicensing.Name = StringTable.StringTable.Get(23226);
			radioNodeLockedLicensing.Size = new Size(124, 17);
			radioNodeLockedLicensing.TabIndex = 0;
			radioNodeLockedLicensing.TabStop = true;
			radioNodeLockedLicensing.Text = StringTable.StringTable.Get(23256);
			radioNodeLockedLicensing.UseVisualStyleBackColor = true;
			radioNodeLockedLicensing.CheckedChanged += radioNodeLockedLicensing_CheckedChanged;
			btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnClose.Location = new Point(514, 470);
			btnClose.Name = StringTable.StringTable.Get(23298);
			btnClose.Size = new Size(89, 23);
			btnClose.TabIndex = 1;
			btnClose.Text = StringTable.StringTable.Get(23318);
			btnClose.UseVisualStyleBackColor = true;
			btnClose.Click += btnClose_Click;
			btnApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnApply.Location = new Point(392, 470);
			btnApply.Name = StringTable.StringTable.Get(23332);
			btnApply.Size = new Size(116, 23);
			btnApply.TabIndex = 0;
			btnApply.Text = StringTable.StringTable.Get(23352);
			btnApply.UseVisualStyleBackColor = true;
			btnApply.Click += btnApply_Click;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(615, 502);
			Controls.Add(btnApply);
			Controls.Add(btnClose);
			Controls.Add(grpLicensingScheme);
			Controls.Add(grpLicenseStatus);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = (Icon)resources.GetObject(StringTable.StringTable.Get(19160));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = StringTable.StringTable.Get(23366);
			StartPosition = FormStartPosition.CenterParent;
			Text = StringTable.StringTable.Get(23410);
			FormClosed += frmChangeLicenseType_FormClosed;
			Shown += frmChangeLicenseType_Shown;
			grpLicenseStatus.ResumeLayout(false);
			grpLicenseStatus.PerformLayout();
			grpLicensingScheme.ResumeLayout(false);
			grpLicensingScheme.PerformLayout();
			ResumeLayout(false);
		}
	}
}
