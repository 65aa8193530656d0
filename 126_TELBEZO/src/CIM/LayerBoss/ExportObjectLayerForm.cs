/*
 * Shows a small window where the user picks a drawing and exports object layers from it through
 * Commands.ExportObjectLayers. The drawing is either the current one or a .dwg/.dwt file chosen by
 * browsing. The constructor fills the drawing list and runs the license check into the
 * licenseManager field, and it throws if that check fails. The export click checks the same
 * license manager again before exporting. Window bounds are read from UserSettings when the form
 * is first shown and written back while it closes, and the license manager is disposed after it
 * has closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.RET.AppLicensing;
using LicenseManager = TELBEZO.RET.AppLicensing.LicenseManager;
using TELBEZO.CIM.AppLicensingUtils;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.LayerBoss
{
    /// <summary>
    /// The license manager lives only as long as the form: it is filled by the constructor's
    /// license check, used by the buy and export handlers, and released in thisForm_FormClosed
    /// rather than in Dispose.
    /// </summary>
    internal class ExportObjectLayerForm : Form
	{
		/// <summary>
		/// Passed by reference to Common.CheckForLicensedCopy in the constructor, then disposed and
		/// set to null once the form has closed.
		/// </summary>
		private LicenseManager licenseManager;

#region Constructors
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ExportObjectLayerForm()
		{
			// Must run first, because the combo box and menu items used below are created and
			// wired inside InitializeComponent.
			InitializeComponent();
            Commands.InitDebugStuff();
			// Index 0 is the current-drawing entry and index 1 the browse entry, and files picked
			// later are appended after them. The selection handler compares against the browse
			// text literally, so this string and the one it checks must stay identical.
			drawingFileNameComboBox.Items.Add(Common.thisDwgItemName);
			drawingFileNameComboBox.Items.Add("ExportObjectLayerForm.drawingFileNameComboBox.Browse_Item.Text");

			// This raises SelectedIndexChanged, which is already wired by InitializeComponent. The
			// handler does nothing here because index 0 is not the browse entry.
			drawingFileNameComboBox.SelectedIndex = 0;

			// The buy menu item is shown only when the prerequisite licensing version is not
			// installed.
			if(Common.IsPrerequisiteAppLicensingLbVersionInstalled())
				buyToolStripMenuItem.Visible = false;
			else
				buyToolStripMenuItem.Visible = true;

			bool blnLicensingWasDuplicated = false;

			// Both arguments go by reference: the call can fill licenseManager and sets the flag
			// that decides whether construction continues.
			Common.CheckForLicensedCopy(ref licenseManager, ref blnLicensingWasDuplicated);

			// A false flag ends the constructor with an exception, so the caller gets no form
			// instance.
			if (!blnLicensingWasDuplicated)
				throw new Exception("Not a licensed copy of the product.");

			Common.UpdateStatusBar();
		}

		/// <param name="enableForm">True to enable the controls and show the default cursor; false to disable them and show the wait cursor.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetFormEnabled(bool enableForm)
		{
			// Cursor failures are swallowed so the control toggling below still runs.
			try
			{
				if (!enableForm)
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				else
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

				System.Windows.Forms.Cursor.Show();
			}
			catch
			{
			}

			// Only the form's direct child controls are toggled, each in its own try, so one
			// failing control does not leave the rest in their old state.
			foreach (Control control in Controls)
			{
				try
				{
					control.Enabled = enableForm;
				}
				catch
				{
				}
			}
		}
		#endregion

		#region Main Menu items.
		/// <summary>
		/// Applies the remembered window bounds, or falls back to the fixed start point (200, 200).
		/// Any exception leaves the form where Windows placed it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReadAppConfigSettings()
		{
			try
			{
				#region Window location and size start-up attributes.
				if (UserSettings.Default.RememberLastExportObjectLayerFormWindowSizeAndPosition)
				{
					// The off-screen test applies only with one monitor: the stored X lies right
					// of the primary working area, or the stored width ends left of 0. Example:
					// working width 1920 and stored X 2500 resets; stored X -600 with stored width
					// 460 ends at -140 and also resets.
					if ((Screen.AllScreens.Length == 1) && (Screen.PrimaryScreen != null) && ((UserSettings.Default.ExportObjectLayerFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width) || (UserSettings.Default.ExportObjectLayerFormWindowPosition.X + UserSettings.Default.ExportObjectLayerFormWindowSize.Width < 0)))
					{
						// Position this form if the above reasoning (single monitor) for repositinging this form applies.
						this.Location = new System.Drawing.Point(200, 200);
					}
					else
					{
						// Position this form if a specific coordinates have been stored.
						if ((UserSettings.Default.ExportObjectLayerFormWindowPosition.X != 0) || (UserSettings.Default.ExportObjectLayerFormWindowPosition.Y != 0))
							this.Location = UserSettings.Default.ExportObjectLayerFormWindowPosition;

						// Size this form if a specific size has been set.
						if ((UserSettings.Default.ExportObjectLayerFormWindowSize.Width != 0) || (UserSettings.Default.ExportObjectLayerFormWindowSize.Height != 0))
							this.Size = UserSettings.Default.ExportObjectLayerFormWindowSize;
					}
				}
				else
				{
					// With remembering turned off, the start point is fixed and the designed size
					// is kept.
					this.Location = new System.Drawing.Point(200, 200);
				}
				#endregion
			}
			catch
			{
			}
		}

		/// <summary>
		/// Saves bounds only in the Normal window state, so a maximized or minimized form leaves
		/// the last normal bounds in settings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteAppConfigSettings()
		{
			try
			{
				#region Window location and size start-up attributes.
				if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
				{
					UserSettings.Default.ExportObjectLayerFormWindowPosition = this.Location;
					UserSettings.Default.ExportObjectLayerFormWindowSize = this.Size;
					UserSettings.Default.Save();
				}
				#endregion
			}
			catch
			{
			}
		}

		/// <summary>
		/// Shows the user guide named by the product's documentation file name, with this form as
		/// owner.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DisplayProductOnlineUserGuide()
		{
            UserGuideFunctions.ShowUserGuide(Common.GetUserDocFileNameWithoutExtension(), this);
        }

		/// <summary>
		/// Gathers product details from Common plus the latest licensing version's buy and
		/// installer-download URLs, then shows the about dialog modally over this form.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DisplayAboutForm()
		{
			string _strLatestProductImageFileName = string.Empty;

			string _strBuyNowEmailAddress = Common.GetLatestAppLicensingLbVersion().GetBuyNowUrl();
			_strLatestProductImageFileName = Common.GetLatestAppLicensingLbVersion().GetLatestInstallerDownloadUrl();

			AboutForm aboutForm = new AboutForm(new AboutFormData(Common.GetGenericProductName(), Common.GetProductName(), Common.GetProductReleaseDate(), Common.GetProductReleaseVersion(), Common.GetProductReleaseNotesLastRevisedDate(), Common.GetUserDocFileNameWithoutExtension(), System.Reflection.Assembly.GetExecutingAssembly(), _strLatestProductImageFileName, _strBuyNowEmailAddress, Common.RequestTechnicalHelpFormTextResource, Common.ReportBugFormTextResource) { ProductFamily = ProductFamily.C3D_APPS });

			aboutForm.ShowDialog(this);
		}

		/// <summary>
		/// The current remember-bounds flag goes into the dialog. The dialog's value is stored and
		/// saved only on OK, so Cancel leaves settings unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DisplayOptions()
		{
			try
			{
                OptionsForm _optionsForm = new OptionsForm(UserSettings.Default.RememberLastExportObjectLayerFormWindowSizeAndPosition);

				if (_optionsForm.ShowDialog(this) == DialogResult.OK)
				{
					UserSettings.Default.RememberLastExportObjectLayerFormWindowSizeAndPosition = _optionsForm.GetRememberLastWindowSizeAndPosition();
					UserSettings.Default.Save();
				}
			}
			catch (Exception _exception)
			{
				Common.TopLevelExceptionHandler(_exception, "Error settings up Options form.", this);
            }
		}

		/// <summary>
		/// Process.Start hands the generated URL to the shell, which opens it with the default
		/// handler; the bug-report and videos helpers below work the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DisplayEmailRequestFeatureWebPage()
		{
            Process.Start(AboutForm.UpdateRequestFeatureURL(Common.RequestTechnicalHelpFormTextResource, Common.GetGenericProductName(), System.Reflection.Assembly.GetExecutingAssembly()));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DisplayReportBugWebPage()
		{
            Process.Start(AboutForm.UpdateReportBugURL(Common.ReportBugFormTextResource, Common.GetGenericProductName(), Common.GetProductReleaseDate(), System.Reflection.Assembly.GetExecutingAssembly()));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DisplayVideosWebPage()
		{
			Process.Start(AboutForm.GetVideosURL(Common.GetGenericProductName()));
		}
		#endregion

		#region Control handlers
		/// <summary>
		/// Settings are applied on Shown, after the form has its initial layout, and Refresh
		/// repaints it at the restored bounds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void thisForm_Shown(object sender, EventArgs e)
		{
			ReadAppConfigSettings();
			Refresh();
		}

		/// <summary>
		/// FormClosing runs before FormClosed, so the bounds are saved while the form still has
		/// them; failures go to the shared handler rather than blocking the close.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void thisForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				WriteAppConfigSettings();
			}
			catch (Exception _exception)
			{
				Common.TopLevelExceptionHandler(_exception, "Exception thrown in thisForm_FormClosing() method", this);
			}
		}

		/// <summary>
		/// The license manager is disposed and set to null, so a later pass through this handler
		/// skips the dispose. Common.UpdateObjectHandlesReference runs before it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void thisForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			Common.UpdateObjectHandlesReference();
			if (licenseManager != null)
			{
				licenseManager.Dispose();
				licenseManager = null;
			}
		}

		/// <summary>
		/// The toolbar button and the menu item below both lead to DisplayAboutForm.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void aboutToolStripButton_Click(object sender, EventArgs e)
		{
			try
			{
                DisplayAboutForm();
			}
			catch (Exception _exception)
			{
				Common.TopLevelExceptionHandler(_exception, "Exception thrown in aboutDeltaCADXToolStripMenuItem_Click() method", this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void aboutDeltaCADXToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
                DisplayAboutForm();
			}
			catch (Exception _exception)
			{
				Common.TopLevelExceptionHandler(_exception, "Exception thrown in aboutDeltaCADXToolStripMenuItem_Click() method", this);
			}
		}

		/// <summary>
		/// Close raises FormClosing and FormClosed, which save the bounds and release the license
		/// manager.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception _exception)
			{
				Common.TopLevelExceptionHandler(_exception, "Exception thrown in exitToolStripMenuItem_Click() method", this);
			}
		}

		/// <summary>
		/// Wired to the toolbar user-guide button; it does the same as the menu item handler below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void nextGenPkgWebpageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
                DisplayProductOnlineUserGuide();
			}
			catch (Exception _exception)
			{
				Common.TopLevelExceptionHandler(_exception, "Exception thrown in deltaCadxOnlineUserGuideToolStripMenuItem_Click() method", this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void deltaCadxOnlineUserGuideToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
                DisplayProductOnlineUserGuide();
            }
			catch (Exception _exception)
			{
				Common.TopLevelExceptionHandler(_exception, "Exception thrown in deltaCadxOnlineUserGuideToolStripMenuItem_Click() method", this);
			}
		}

		/// <summary>
		/// Toolbar twin of optionsToolStripMenuItem_Click; both call DisplayOptions.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void optionsToolStripButton_Click(object sender, EventArgs e)
		{
			try
			{
				DisplayOptions();
			}
			catch (Exception _exception)
			{
				Common.TopLevelExceptionHandler(_exception, "Exception thrown in optionsToolStripMenuItem_Click() method", this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				DisplayOptions();
			}
			catch (Exception _exception)
			{
				Common.TopLevelExceptionHandler(_exception, "Exception thrown in optionsToolStripMenuItem_Click() method", this);
			}
		}

		/// <summary>
		/// Uses the license manager obtained in the constructor to change the product's licensing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				licenseManager.ChangeLicensing();
			}
			catch (Exception _exception)
			{
				Common.TopLevelExceptionHandler(_exception, "Exception thrown in buyToolStripMenuItem_Click() method", this);
			}
		}

		/// <summary>
		/// Licensing is rechecked on every click, and the method returns without exporting if the
		/// check fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void exportButton_Click(object sender, EventArgs e)
		{
			if (!Common.IsThisAValidLicensedCopy(licenseManager))
				return;			
			try
			{
				// The selected item's text, either the current-drawing name or a full path added
				// by browsing, is what the export receives.
				Commands.ExportObjectLayers(drawingFileNameComboBox.SelectedItem.ToString());
			}
			catch (Exception _exception)
			{
				Common.TopLevelExceptionHandler(_exception, "Exception thrown in createDeltaCADXIfcLayersToolStripMenuItem_Click() method", this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void requestFeatureToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				DisplayEmailRequestFeatureWebPage();
			}
			catch (Exception _exception)
			{
				Common.TopLevelExceptionHandler(_exception, "Exception thrown in requestFeatureToolStripMenuItem_Click() method", this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void reportBugToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				DisplayReportBugWebPage();
			}
			catch (Exception _exception)
			{
				Common.TopLevelExceptionHandler(_exception, "Exception thrown in reportBugToolStripMenuItem_Click() method", this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void videosPageToolStripMenuItem_Click(object sender, EventArgs e)
		{

			try
			{
				DisplayVideosWebPage();
			}
			catch (Exception _exception)
			{
				Common.TopLevelExceptionHandler(_exception, "Exception thrown in videosPageToolStripMenuItem_Click() method", this);
			}
		}

		/// <summary>
		/// Acts only when the browse entry is chosen. It shows an open-file dialog, then either
		/// appends and selects the picked file and updates settings, or reverts to the
		/// current-drawing entry on cancel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void drawingFileNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (drawingFileNameComboBox.Text.Equals("ExportObjectLayerForm.drawingFileNameComboBox.Browse_Item.Text"))
				{
					OpenFileDialog openDrawingDialog = new OpenFileDialog();
					openDrawingDialog.Title = "ExportObjectLayerForm.drawingFileNameComboBox.browseDrawingDialog.Title";
					openDrawingDialog.Filter = Common.dwgFileFilterString;
					// The filter follows the last file type picked, so a user who last opened a
					// .dwt starts on the template filter.
					openDrawingDialog.FilterIndex = GetOpenFileDialogFilterIndexIndicatedByUserSettings();

					// After a template pick, the dialog starts in AutoCAD's configured template
					// folder, read through the COM preferences. Otherwise it starts in the last
					// saved drawing folder.
					if (UserSettings.Default.DrawingSelectionDefault == Common.drawingConfigSetting)
					{
                        string strAutoCADTemplatesPath = ((AcadPreferences)Autodesk.AutoCAD.ApplicationServices.Application.Preferences).Profiles.Application.Preferences.Files.TemplateDwgPath;
						
                        openDrawingDialog.InitialDirectory = strAutoCADTemplatesPath;
					}
					else
					{
						try
						{
							// Any exception from the stored path is ignored, so the dialog still
							// opens.
							openDrawingDialog.InitialDirectory = UserSettings.Default.DwgFilePath;
                        }
						catch
						{
						}
					}

					if (openDrawingDialog.ShowDialog(this) == DialogResult.OK)
					{
                        // Selecting the appended item raises this handler again, and it returns at
                        // once because a path is not the browse text.
                        int newItem = drawingFileNameComboBox.Items.Add(openDrawingDialog.FileName);
                        drawingFileNameComboBox.SelectedIndex = newItem;

                        // This tests the previous file type, since DrawingSelectionDefault is only
                        // updated below, so a template pick never replaces the stored drawing
                        // folder.
                        if (UserSettings.Default.DrawingSelectionDefault == Common.dwgConfigSetting)
                            // If the dialog box is user specified and not the default project-wise Autodesk Files -> TemplateDwgPath.
                        {
                            string tempStr = openDrawingDialog.FileName;
                            // Keeps everything before the last backslash: C:\Proj\a.dwg becomes
                            // C:\Proj.
                            tempStr = tempStr.Substring(0, tempStr.LastIndexOf("\\"));
                            UserSettings.Default.DwgFilePath = tempStr;
                        }

                        // Recorded after the folder check above; the next browse uses it for both
                        // the filter index and the start folder.
                        UserSettings.Default.DrawingSelectionDefault = GetDrawingConfigSettingUsingFileName(openDrawingDialog.FileName);
                        UserSettings.Default.Save();
                    }
					else
					{
						// If they cancelled then set the combo box back to "This Drawing."
						drawingFileNameComboBox.SelectedIndex = drawingFileNameComboBox.FindString(Common.thisDwgItemName);
					}
				}
			}
			catch (Exception _exception)
			{
               Common.TopLevelExceptionHandler(_exception, "", this);
            }
		}

		/// <summary>
		/// Returns the OpenFileDialog.FilterIndex value as indicated by the user's setting.
		/// 1: "Drawing Files (*.dwg)";
		/// 2: "Drawing Template Files (*.dwt)"
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int GetOpenFileDialogFilterIndexIndicatedByUserSettings()
		{
			// Any unrecognized setting value falls back to 1, the same as DWG.
			if (UserSettings.Default.DrawingSelectionDefault == Common.dwgConfigSetting)
				return 1;
			else if (UserSettings.Default.DrawingSelectionDefault == Common.drawingConfigSetting)
				return 2;
			else
				return 1;
		}

		/// <summary>
		/// From the user-closed OpenFileDialog specified file name, determine what Drawing type was indicated.
		/// </summary>
		/// <param name="fileName">The user selected file name, that user closed the OpenFileDialog on.</param>
		/// <returns>The return value is a Common constant: dwgConfigSetting, drawingConfigSetting.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetDrawingConfigSettingUsingFileName(string fileName)
		{
			string usingFileType;
			// Takes the last four characters and compares them exactly: a.dwg maps to DWG, a.dwt
			// to the template setting, and a.DWT falls to the DWG default.
			string extension = fileName.Substring(fileName.Length - 4);
			if (extension == ".dwg")
				usingFileType = Common.dwgConfigSetting;
			else if (extension == ".dwt")
				usingFileType = Common.drawingConfigSetting;
			else
				// Unknown file type; default to DWG.
				usingFileType = Common.dwgConfigSetting;
			return usingFileType;
		}

		/// <summary>
		/// Same effect as Exit: closing runs the save and release handlers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cancelButton_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception _exception)
			{
				Common.TopLevelExceptionHandler(_exception, "Exception thrown in that all control.", this);
			}
		}

		/// <summary>
		/// Wired to the Email Us toolbar button; the support-type value chooses what Common
		/// launches.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void emailAddressLinkLabel_LinkClicked(object sender, EventArgs e)
		{
			Common.LaunchWebPageInBrowser(TELBEZOSupportType.ProductPlusEmailAddress, this);
		}

		/// <summary>
		/// Releases only the designer container before the base form. The license manager is
		/// handled in FormClosed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// InitializeComponent never assigns this, so it can stay null, and Dispose checks for
		/// that.
		/// </summary>
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.ToolStrip mainToolStrip;
		private System.Windows.Forms.ToolStripDropDownButton mainToolStripDropDownButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem aboutDeltaCADXToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripButton userGuideToolStripButton;
		public System.Windows.Forms.StatusStrip mainStatusStrip;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem deltaCadxOnlineUserGuideToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton aboutToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton optionsToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		/// <summary>
		/// Its visibility is set in the constructor from the prerequisite licensing check.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem buyToolStripMenuItem;
		private System.Windows.Forms.Button exportButton;
		private System.Windows.Forms.ToolStripMenuItem requestFeatureToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem reportBugToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem videosPageToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton videosToolStripButton;
		private System.Windows.Forms.Label drawingLabel;
		/// <summary>
		/// Its DropDownList style limits input to listed entries: the two fixed ones and any
		/// browsed paths.
		/// </summary>
		private System.Windows.Forms.ComboBox drawingFileNameComboBox;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.ToolStripButton emailToolStripButton;

		/// <summary>
		/// Builds every control and wires every event handler used above. Several toolbar buttons
		/// share handlers with menu items, for example the user-guide button with
		/// nextGenPkgWebpageToolStripMenuItem_Click and the Email Us button with
		/// emailAddressLinkLabel_LinkClicked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportObjectLayerForm));
			this.mainToolStrip = new System.Windows.Forms.ToolStrip();
			this.mainToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.deltaCadxOnlineUserGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.videosPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutDeltaCADXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.requestFeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.reportBugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.buyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.optionsToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.userGuideToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.videosToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.emailToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.aboutToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
			this.exportButton = new System.Windows.Forms.Button();
			this.drawingLabel = new System.Windows.Forms.Label();
			this.drawingFileNameComboBox = new System.Windows.Forms.ComboBox();
			this.cancelButton = new System.Windows.Forms.Button();
			this.mainToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainToolStrip
			// 
			this.mainToolStrip.BackColor = System.Drawing.Color.White;
			this.mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mainToolStripDropDownButton,
			this.toolStripSeparator5,
			this.optionsToolStripButton,
			this.toolStripSeparator6,
			this.userGuideToolStripButton,
			this.videosToolStripButton,
			this.emailToolStripButton,
			this.aboutToolStripButton});
			this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
			this.mainToolStrip.Name = "mainToolStrip";
			this.mainToolStrip.Padding = new System.Windows.Forms.Padding(0);
			this.mainToolStrip.Size = new System.Drawing.Size(444, 43);
			this.mainToolStrip.TabIndex = 11;
			this.mainToolStrip.Text = "mainToolStrip";
			// 
			// mainToolStripDropDownButton
			// 
			this.mainToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mainToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripSeparator1,
			this.toolStripSeparator2,
			this.optionsToolStripMenuItem,
			this.toolStripSeparator3,
			this.deltaCadxOnlineUserGuideToolStripMenuItem,
			this.videosPageToolStripMenuItem,
			this.aboutDeltaCADXToolStripMenuItem,
			this.requestFeatureToolStripMenuItem,
			this.reportBugToolStripMenuItem,
			this.buyToolStripMenuItem,
			this.toolStripSeparator4,
			this.exitToolStripMenuItem});
			this.mainToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("mainToolStripDropDownButton.Image")));
			this.mainToolStripDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mainToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.mainToolStripDropDownButton.Name = "mainToolStripDropDownButton";
			this.mainToolStripDropDownButton.Padding = new System.Windows.Forms.Padding(2);
			this.mainToolStripDropDownButton.Size = new System.Drawing.Size(49, 40);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(155, 6);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(155, 6);
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("optionsToolStripMenuItem.Image")));
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.optionsToolStripMenuItem.Text = "Options";
			this.optionsToolStripMenuItem.ToolTipText = "Options";
			this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(155, 6);
			// 
			// deltaCadxOnlineUserGuideToolStripMenuItem
			// 
			this.deltaCadxOnlineUserGuideToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("deltaCadxOnlineUserGuideToolStripMenuItem.Image")));
			this.deltaCadxOnlineUserGuideToolStripMenuItem.Name = "deltaCadxOnlineUserGuideToolStripMenuItem";
			this.deltaCadxOnlineUserGuideToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.deltaCadxOnlineUserGuideToolStripMenuItem.Text = "User Guide";
			this.deltaCadxOnlineUserGuideToolStripMenuItem.ToolTipText = "User Guide";
			this.deltaCadxOnlineUserGuideToolStripMenuItem.Click += new System.EventHandler(this.deltaCadxOnlineUserGuideToolStripMenuItem_Click);
			// 
			// videosPageToolStripMenuItem
			// 
			this.videosPageToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("videosPageToolStripMenuItem.Image")));
			this.videosPageToolStripMenuItem.Name = "videosPageToolStripMenuItem";
			this.videosPageToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.videosPageToolStripMenuItem.Text = "Videos";
			this.videosPageToolStripMenuItem.Click += new System.EventHandler(this.videosPageToolStripMenuItem_Click);
			// 
			// aboutDeltaCADXToolStripMenuItem
			// 
			this.aboutDeltaCADXToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aboutDeltaCADXToolStripMenuItem.Image")));
			this.aboutDeltaCADXToolStripMenuItem.Name = "aboutDeltaCADXToolStripMenuItem";
			this.aboutDeltaCADXToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.aboutDeltaCADXToolStripMenuItem.Text = "About";
			this.aboutDeltaCADXToolStripMenuItem.ToolTipText = "About";
			this.aboutDeltaCADXToolStripMenuItem.Click += new System.EventHandler(this.aboutDeltaCADXToolStripMenuItem_Click);
			// 
			// requestFeatureToolStripMenuItem
			// 
			this.requestFeatureToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("requestFeatureToolStripMenuItem.Image")));
			this.requestFeatureToolStripMenuItem.Name = "requestFeatureToolStripMenuItem";
			this.requestFeatureToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.requestFeatureToolStripMenuItem.Text = "Request a Feature";
			this.requestFeatureToolStripMenuItem.Click += new System.EventHandler(this.requestFeatureToolStripMenuItem_Click);
			// 
			// reportBugToolStripMenuItem
			// 
			this.reportBugToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("reportBugToolStripMenuItem.Image")));
			this.reportBugToolStripMenuItem.Name = "reportBugToolStripMenuItem";
			this.reportBugToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.reportBugToolStripMenuItem.Text = "Report a Bug";
			this.reportBugToolStripMenuItem.Click += new System.EventHandler(this.reportBugToolStripMenuItem_Click);
			// 
			// buyToolStripMenuItem
			// 
			this.buyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("buyToolStripMenuItem.Image")));
			this.buyToolStripMenuItem.Name = "buyToolStripMenuItem";
			this.buyToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.buyToolStripMenuItem.Text = "Buy";
			this.buyToolStripMenuItem.ToolTipText = "Buy or change the licensing of this product";
			this.buyToolStripMenuItem.Click += new System.EventHandler(this.buyToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(155, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.ToolTipText = "Close this window";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 43);
			// 
			// optionsToolStripButton
			// 
			this.optionsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("optionsToolStripButton.Image")));
			this.optionsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.optionsToolStripButton.Name = "optionsToolStripButton";
			this.optionsToolStripButton.Size = new System.Drawing.Size(69, 40);
			this.optionsToolStripButton.Text = "Options";
			this.optionsToolStripButton.ToolTipText = "Options";
			this.optionsToolStripButton.Click += new System.EventHandler(this.optionsToolStripButton_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 43);
			// 
			// userGuideToolStripButton
			// 
			this.userGuideToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("userGuideToolStripButton.Image")));
			this.userGuideToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.userGuideToolStripButton.Name = "userGuideToolStripButton";
			this.userGuideToolStripButton.Size = new System.Drawing.Size(52, 40);
			this.userGuideToolStripButton.Text = "User Guide";
			this.userGuideToolStripButton.ToolTipText = "User Guide";
			this.userGuideToolStripButton.Click += new System.EventHandler(this.nextGenPkgWebpageToolStripMenuItem_Click);
			// 
			// videosToolStripButton
			// 
			this.videosToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("videosToolStripButton.Image")));
			this.videosToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.videosToolStripButton.Name = "videosToolStripButton";
			this.videosToolStripButton.Size = new System.Drawing.Size(62, 40);
			this.videosToolStripButton.Text = "Videos";
			this.videosToolStripButton.Click += new System.EventHandler(this.videosPageToolStripMenuItem_Click);
			// 
			// emailToolStripButton
			// 
			this.emailToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("emailToolStripButton.Image")));
			this.emailToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.emailToolStripButton.Name = "emailToolStripButton";
			this.emailToolStripButton.Size = new System.Drawing.Size(78, 40);
			this.emailToolStripButton.Text = "Email Us";
			this.emailToolStripButton.Click += new System.EventHandler(this.emailAddressLinkLabel_LinkClicked);
			// 
			// aboutToolStripButton
			// 
			this.aboutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("aboutToolStripButton.Image")));
			this.aboutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.aboutToolStripButton.Name = "aboutToolStripButton";
			this.aboutToolStripButton.Size = new System.Drawing.Size(60, 40);
			this.aboutToolStripButton.Text = "About";
			this.aboutToolStripButton.ToolTipText = "About";
			this.aboutToolStripButton.Click += new System.EventHandler(this.aboutToolStripButton_Click);
			// 
			// mainStatusStrip
			// 
			this.mainStatusStrip.Location = new System.Drawing.Point(0, 132);
			this.mainStatusStrip.Name = "mainStatusStrip";
			this.mainStatusStrip.Size = new System.Drawing.Size(444, 22);
			this.mainStatusStrip.TabIndex = 10;
			this.mainStatusStrip.Text = "mainStatusStrip";
			// 
			// exportButton
			// 
			this.exportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.exportButton.Location = new System.Drawing.Point(250, 106);
			this.exportButton.Name = "exportButton";
			this.exportButton.Size = new System.Drawing.Size(105, 23);
			this.exportButton.TabIndex = 12;
			this.exportButton.Text = "Export";
			this.exportButton.UseVisualStyleBackColor = true;
			this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
			// 
			// drawingLabel
			// 
			this.drawingLabel.AutoSize = true;
			this.drawingLabel.Location = new System.Drawing.Point(12, 68);
			this.drawingLabel.Name = "drawingLabel";
			this.drawingLabel.Size = new System.Drawing.Size(49, 13);
			this.drawingLabel.TabIndex = 13;
			this.drawingLabel.Text = "Drawing:";
			// 
			// drawingFileNameComboBox
			// 
			this.drawingFileNameComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.drawingFileNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.drawingFileNameComboBox.FormattingEnabled = true;
			this.drawingFileNameComboBox.Location = new System.Drawing.Point(67, 65);
			this.drawingFileNameComboBox.Name = "drawingFileNameComboBox";
			this.drawingFileNameComboBox.Size = new System.Drawing.Size(365, 21);
			this.drawingFileNameComboBox.TabIndex = 15;
			this.drawingFileNameComboBox.SelectedIndexChanged += new System.EventHandler(this.drawingFileNameComboBox_SelectedIndexChanged);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.Location = new System.Drawing.Point(357, 106);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 18;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// ExportObjectLayerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(444, 154);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.drawingFileNameComboBox);
			this.Controls.Add(this.drawingLabel);
			this.Controls.Add(this.exportButton);
			this.Controls.Add(this.mainToolStrip);
			this.Controls.Add(this.mainStatusStrip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(460, 193);
			this.Name = "ExportObjectLayerForm";
			this.Text = "Export Object Layers";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.thisForm_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.thisForm_FormClosed);
			this.Shown += new System.EventHandler(this.thisForm_Shown);
			this.mainToolStrip.ResumeLayout(false);
			this.mainToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
