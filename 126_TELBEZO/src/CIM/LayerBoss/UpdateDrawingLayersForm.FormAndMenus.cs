/*
 * Runs the drawing layer form's lifecycle events and its menu, button and picture-box handlers. On
 * load the window's saved location and size are restored from UserSettings. On close they are
 * written back, and then the log file is closed and the license manager disposed. Many handlers
 * are thin wrappers that call a shared private helper inside a try block and pass any exception to
 * Common.ProcessCatchException under their own method name. The main path is
 * UpdateLayerStandardsButton_Click: it checks the license, validates the chosen drawing path,
 * reads layer translation data from a spreadsheet, asks for confirmation in some cases, then runs
 * Commands.UpdateDrawingLayers and shows the layer filter panel on success.
 */
using TELBEZO.RET.AppLicensing;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Security.Permissions;
using System.Reflection;
using System.Runtime.CompilerServices;
using TELBEZO.Products.Data;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.CIM.AppLicensingUtils;
using SpreadsheetGear;

namespace TELBEZO.CIM.LayerBoss
{
    /// <summary>
    /// The main LayerBoss Drawing form.
    /// </summary>
    internal partial class UpdateDrawingLayersForm : Form
    {
        #region ICW created code

        /// <summary>
        /// Method FormLoaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormLoaded(object sender, System.EventArgs e)
        {
            // Bounds are restored first so that the forced repaint that follows draws the form at
            // its restored location and size.
            RestoreSizeAndPosition();
            this.Refresh();
        }

        /// <summary>
        /// Method RestoreSizeAndPosition.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestoreSizeAndPosition()
        {
            // Any exception while reading settings or applying bounds is swallowed, so loading
            // continues with whatever location and size were set up to that point, possibly the
            // designer defaults.
            try
            {
                // With the remember option on, an off-screen test runs first, and only when
                // exactly one screen exists. A saved X beyond the primary working-area width, or a
                // right edge (X plus saved width) below zero, sends the form to (200, 200). For
                // example, with a 1920-wide working area, X = 2500 is reset, and X = -900 with
                // width 800 gives -100, which is also reset.
                if (UserSettings.Default.RememberLastUpdateDrawingLayerFormWindowSizeAndPosition)
                {
                    // Check if the window is off the screen - this can happen if the user had multiple monitors, set the Update Layers window
                    // position so it was off that secondary monitor, and then removed that secondary monitor

                    if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null && (UserSettings.Default.UpdateDrawingLayerFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width || UserSettings.Default.UpdateDrawingLayerFormWindowPosition.X + UserSettings.Default.UpdateDrawingLayerFormWindowSize.Width < 0))
                    {
                        // Off screen setting - place in upper left of primary screen
                        this.Location = new Point(200, 200);
                    }
                    else
                    {
                        // Use the saved setting
                        if (UserSettings.Default.UpdateDrawingLayerFormWindowPosition.X != 0 || UserSettings.Default.UpdateDrawingLayerFormWindowPosition.Y != 0)
                        {
                            // A saved position of (0, 0) counts as never saved, so the designer
                            // location stays; any nonzero X or Y, such as (0, 150), is applied as
                            // is.
                            this.Location = UserSettings.Default.UpdateDrawingLayerFormWindowPosition;
                        }

                        // Same rule for size: (0, 0) keeps the designer size, while a size with
                        // only one nonzero side is still applied.
                        if (UserSettings.Default.UpdateDrawingLayerFormWindowSize.Width != 0 || UserSettings.Default.UpdateDrawingLayerFormWindowSize.Height != 0)
                        {
                            this.Size = UserSettings.Default.UpdateDrawingLayerFormWindowSize;
                        }
                    }
                }
                else
                {
                    // With the option off, the form always opens at (200, 200) and any saved size
                    // goes unused.
                    this.Location = new Point(200, 200);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Method SaveSizeAndPosition.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveSizeAndPosition()
        {
            // Failures while saving are swallowed here, so a settings error does not reach
            // FormClosing.
            try
            {
                // Only the Normal state is stored: while maximized or minimized, Location and Size
                // don't describe the restorable window, so the values saved earlier are kept.
                if (this.WindowState == FormWindowState.Normal)
                {
                    // Position and size are saved whether or not the remember option is on;
                    // RestoreSizeAndPosition decides on the next load whether to use them.
                    UserSettings.Default.UpdateDrawingLayerFormWindowPosition = this.Location;
                    UserSettings.Default.UpdateDrawingLayerFormWindowSize = this.Size;
                    // Save persists both values beyond this session; without it the assignments
                    // would live only in memory.
                    UserSettings.Default.Save();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Method DisplayUserGuideOption_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayUserGuideOption_Click()
        {
            // Opens the user guide with the email from Common.Email() and this form as owner;
            // exceptions go to the calling handler's catch.
            UserGuideFunctions.ShowUserGuide(Common.Email(), this);
        }


        /// <summary>
        /// Method DisplayAboutBoxOption_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayAboutBoxOption_Click()
        {
            // Starts empty and is replaced two lines later by the license manager's installer
            // download URL.
            var latestInstallerUrl = string.Empty;
            // Both URLs come from Common.LicenseManager(), not from this form's licenseManager
            // field.
            var upgradePurchaseUrl = Common.LicenseManager().GetBuyNowUrl();

            latestInstallerUrl = Common.LicenseManager().GetLatestInstallerDownloadUrl();
            // The about box gets the product name, version, entered and bound license keys,
            // enterprise flag, email, this assembly, both URLs and fixed feature-request and
            // bug-report addresses; ProductFamily is set through the object initializer.
            var aboutForm = new AboutForm(
                new AboutFormData(Common.ProductName(), Common.ProductMajorMinorBuildRevision(), Common.EnteredLicenseKey(), Common.BoundLicenseKey(), Common.IsEnterpriseLicense(), Common.Email(), Assembly.GetExecutingAssembly(), latestInstallerUrl, upgradePurchaseUrl, "https://support.example/request-feature", "https://support.example/report-bug"))
            { ProductFamily = ProductFamily.LayerToCadStandardsConverter };
            // Shown modally with this form as owner, so the call returns only after the about box
            // closes.
            aboutForm.ShowDialog(this);
        }

        /// <summary>
        /// DisplayOptionsOption_Click method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayOptionsOption_Click()
        {
            try
            {
                // The dialog opens with the current remember-window setting as its starting value.
                OptionsForm optionsForm = new OptionsForm(UserSettings.Default.RememberLastUpdateDrawingLayerFormWindowSizeAndPosition);
                // Only OK writes the dialog's choice back and saves it; Cancel leaves the stored
                // setting unchanged. The new value first matters at the next
                // RestoreSizeAndPosition, on a later load.
                if (optionsForm.ShowDialog(this) == DialogResult.OK)
                {
                    UserSettings.Default.RememberLastUpdateDrawingLayerFormWindowSizeAndPosition = optionsForm.GetRememberWindowSizeAndPositionSetting();
                    UserSettings.Default.Save();
                }
            }
            catch (System.Exception exception)
            {
                // This helper reports its own failures, so they appear under
                // DisplayOptionsOption_Click rather than under the menu or picture-box handler
                // that called it.
                Common.ProcessCatchException(exception, MethodBase.GetCurrentMethod().Name, this);
            }
        }

        /// <summary>
        /// Method RequestFeature_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RequestFeature_Click()
        {
            // The feature-request URL is built by AboutForm.UpdateRequestFeatureURL from a base
            // address, the product name and this assembly, then passed to Process.Start; failures
            // surface in RequestFeatureMenuItem_Click.
            System.Diagnostics.Process.Start(AboutForm.UpdateRequestFeatureURL("https://support.example/request-feature", Common.ProductName(), Assembly.GetExecutingAssembly()));
        }

        /// <summary>
        /// Method ReportBug_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReportBug_Click()
        {
            // Works like the feature request, but the bug-report URL also carries the entered
            // license key.
            System.Diagnostics.Process.Start(AboutForm.UpdateReportBugURL("https://support.example/report-bug", Common.ProductName(), Common.EnteredLicenseKey(), Assembly.GetExecutingAssembly()));
        }

        /// <summary>
        /// Method VideosOption_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VideosOption_Click()
        {
            // The videos URL is built from the product name alone.
            System.Diagnostics.Process.Start(AboutForm.GetVideosURL(Common.ProductName()));
        }

        /// <summary>
        /// Method FormClosing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // FormClosing runs before FormClosed, so bounds are stored while the window still
                // exists; SaveSizeAndPosition already swallows its own errors.
                SaveSizeAndPosition();
            }
            catch (System.Exception exception)
            {
                Common.ProcessCatchException(exception, MethodBase.GetCurrentMethod().Name, this);
            }
        }


        /// <summary>
        /// Method FormClosed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormClosed(object sender, FormClosedEventArgs e)
        {
            // The log file is closed first, then the license manager is released.
            Common.CloseLogFile();

            if (this.licenseManager != null)
            {
                // Setting the field to null after Dispose keeps the null check above from
                // disposing the same instance a second time.
                this.licenseManager.Dispose();
                this.licenseManager = null;
            }
        }

        /// <summary>
        /// Method PurchaseOption_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PurchaseOption_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Purchase shows the same about box as About, which carries the purchase URL built
                // in DisplayAboutBoxOption_Click.
                DisplayAboutBoxOption_Click();
            }
            catch (System.Exception exception)
            {
                Common.ProcessCatchException(exception, MethodBase.GetCurrentMethod().Name, this);
            }
        }

        /// <summary>
        /// Method AboutOption_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AboutOption_Click(object sender, System.EventArgs e)
        {
            try
            {
                // About and Purchase share one helper; each wrapper reports failures under its own
                // name.
                DisplayAboutBoxOption_Click();
            }
            catch (System.Exception exception)
            {
                Common.ProcessCatchException(exception, MethodBase.GetCurrentMethod().Name, this);
            }
        }

        /// <summary>
        /// Method CloseButton_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Close raises FormClosing and then FormClosed, which save the window bounds and
                // release the log file and license manager.
                Close();
            }
            catch (System.Exception exception)
            {
                Common.ProcessCatchException(exception, MethodBase.GetCurrentMethod().Name, this);
            }
        }

        /// <summary>
        /// Method UserGuideMenuItem_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UserGuideMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The menu item and the picture box both route to the same helper; only the
                // reported method name differs.
                DisplayUserGuideOption_Click();
            }
            catch (System.Exception exception)
            {
                Common.ProcessCatchException(exception, MethodBase.GetCurrentMethod().Name, this);
            }
        }


        /// <summary>
        /// Method UserGuidePictureBox_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UserGuidePictureBox_Click(object sender, System.EventArgs e)
        {
            try
            {
                DisplayUserGuideOption_Click();
            }
            catch (System.Exception exception)
            {
                Common.ProcessCatchException(exception, MethodBase.GetCurrentMethod().Name, this);
            }
        }

        /// <summary>
        /// Method OptionsHelpMenuItem_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OptionsHelpMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The options menu item and picture box share DisplayOptionsOption_Click, which
                // already catches its own errors.
                DisplayOptionsOption_Click();
            }
            catch (System.Exception exception)
            {
                Common.ProcessCatchException(exception, MethodBase.GetCurrentMethod().Name, this);
            }
        }

        /// <summary>
        /// Method OptionsPictureBox_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OptionsPictureBox_Click(object sender, System.EventArgs e)
        {
            try
            {
                DisplayOptionsOption_Click();
            }
            catch (System.Exception exception)
            {
                Common.ProcessCatchException(exception, MethodBase.GetCurrentMethod().Name, this);
            }
        }

        /// <summary>
        /// Method ChangeLicenseMenuItem_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeLicenseMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Uses this form's licenseManager field, which FormClosed disposes and sets to
                // null.
                this.licenseManager.ChangeLicensing();
            }
            catch (System.Exception exception)
            {
                Common.ProcessCatchException(exception, MethodBase.GetCurrentMethod().Name, this);
            }
        }

        /// <summary>
        /// Method RequestFeatureMenuItem_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RequestFeatureMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Any failure from building the URL or starting the process is reported here.
                RequestFeature_Click();
            }
            catch (System.Exception exception)
            {
                Common.ProcessCatchException(exception, MethodBase.GetCurrentMethod().Name, this);
            }
        }

        /// <summary>
        /// Method ReportBugMenuItem_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReportBugMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Any failure from building the bug-report URL or starting the process is reported
                // here.
                ReportBug_Click();
            }
            catch (System.Exception exception)
            {
                Common.ProcessCatchException(exception, MethodBase.GetCurrentMethod().Name, this);
            }
        }

        /// <summary>
        /// Method VideosMenuItem_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VideosMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Any failure from building the videos URL or starting the process is reported
                // here.
                VideosOption_Click();
            }
            catch (System.Exception exception)
            {
                Common.ProcessCatchException(exception, MethodBase.GetCurrentMethod().Name, this);
            }
        }

        /// <summary>
        /// Method BrowseButton_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BrowseButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The filter has four entries: all three drawing types together, then each
                // extension alone; the first entry is selected by default.
                OpenFileDialog openFileDialog = new OpenFileDialog()
                {
                    Title = "Select Drawing Control File",
                    DefaultExt = "dwg",
                    Filter = "All Drawing Types (*.dwg;*.DWT;*.DXF) |*.dwg;*.DWT;*.DXF|Drawing Only (*.dwg) |*.dwg|Drawing Template Only (*.DWT) |*.DWT|Drawing Exchange Only (*.DXF) |*.DXF"
                };

                // A failure while getting the current user directory is ignored, so the dialog
                // still opens, in its default folder.
                try
                {
                    openFileDialog.InitialDirectory = Commands.GetCurrentUserDirectory();
                }
                catch { }

                // Only OK replaces the path; cancelling keeps whatever path was there.
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // UpdateLayerStandardsButton_Click reads the drawing path back from this text
                    // box.
                    this.drawingPathTextBox.Text = openFileDialog.FileName;
                }
            }
            catch (System.Exception exception)
            {
                Common.ProcessCatchException(exception, MethodBase.GetCurrentMethod().Name, this);
            }
        }

        /// <summary>
        /// Method UpdateLayerStandardsButton_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateLayerStandardsButton_Click(object sender, System.EventArgs e)
        {
            // The license check runs outside the try block, so an exception from it is not
            // reported by this handler's catch; a false result ends the click with nothing
            // changed.
            if (!Common.CanContinueProcess(this.licenseManager))
            {
                return;
            }

            try
            {
                // The path is validated in order, empty text first and then a missing file; each
                // case shows a warning and stops.
                if (string.IsNullOrEmpty(this.drawingPathTextBox.Text))
                {
                    MessageBox.Show("You must reference a drawing.", "Update Drawing Layer Standards", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                if (!System.IO.File.Exists(this.drawingPathTextBox.Text))
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("Drawing {0} does not exist.", this.drawingPathTextBox.Text), "Update Drawing Layer Standards", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                // The status is set and the strip refreshed at once, so the message is drawn
                // before the slower work below.
                SetStatus("Checking Drawing Layer Standards... ", Color.Black);
                statusStrip.Refresh();

                var selectedStandard = this.standardComboBox.SelectedItem.ToString();
                bool drawingHasDrawingProperties = false;

                // The standard named by Common.SpreadsheetStandard3B4B5 uses the parameterless
                // property check; any other standard passes its own name.
                if (selectedStandard.Equals(Common.SpreadsheetStandard3B4B5) == true)
                {
                    drawingHasDrawingProperties = DrawingDetails.DrawingSettingsPropertiesExist();
                }
                else
                {
                    drawingHasDrawingProperties = DrawingDetails.DrawingSettingsPropertiesExist(this.standardComboBox.SelectedItem.ToString());
                }

                // The translation table is read for the drawing path, and its TableName doubles as
                // a result flag.
                DataTable layerTranslationTable = SpreadsheetFunctions.GetLayerTranslationDataFromSpreadsheet(this.drawingPathTextBox.Text);

                // will any of the layer records in the layer control file be matched?

                if (layerTranslationTable.TableName == "NoMatchingLayers")
                {
                    // A TableName of "NoMatchingLayers" means no spreadsheet layer matches the
                    // drawing: the status is cleared and the user is warned before returning.
                    this.toolStripStatusLabel.Text = "";
                    System.Windows.Forms.MessageBox.Show("The drawing does not have any layers defined in the selected Evvotia spreadsheet.", "Update Drawing Layer Standards", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                // do we need to display the warning below?

                if (drawingHasDrawingProperties && layerTranslationTable.Columns.Count > 11)
                {
                    // More than 11 columns with drawing properties present requires confirmation
                    // before updating; the status is cleared first so it isn't left showing behind
                    // the prompt.
                    this.toolStripStatusLabel.Text = "";
                    DialogResult dialogResult = System.Windows.Forms.MessageBox.Show("Drawing Layer Standards only works on drawings that do not have ADMS properties. This drawing has ADMS properties AND the spreadsheet has germane drawing information such as IDC, Discipline, or Status. Continuing will convert this drawing to the selected Evvotia standard and remove all ADMS properties.\n\nAre you sure you want to continue?", "Update Drawing Layer Standards", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning);

                    if (dialogResult == DialogResult.OK)
                    {
                        // SettingsChanged is set only in the two confirmed branches, before the
                        // update runs; the unprompted branch further down leaves it as it was.
                        Common.SettingsChanged = true;

                        // On success the layer filter panel is shown and the current filter
                        // applied.
                        if (Commands.UpdateDrawingLayers(this.standardComboBox.SelectedItem.ToString(), this.drawingPathTextBox.Text, this.keepBlankLayersButton.Checked, this, true))
                        {
                            this.filterLayersPanel.Visible = true;

                            this.ApplyLayerFilter();

                            // The status is cleared only if it still holds the checking message,
                            // so any text set during the update is kept.
                            if (this.toolStripStatusLabel.Text.Equals("Checking Drawing Layer Standards... "))
                            {
                                this.toolStripStatusLabel.Text = "";
                            }
                        }
                        else
                        {
                            // A failed update calls the activation method in Common and returns,
                            // leaving the filter panel as it was.
                            Common.ActivateAutoCADApplication();
                            return;
                        }
                    }
                    else if (dialogResult == DialogResult.Cancel)
                    {
                        // Cancel also stops here; the status was already cleared before the
                        // prompt.
                        Common.ActivateAutoCADApplication();
                        return;
                    }
                }
                else if (!drawingHasDrawingProperties && layerTranslationTable.Columns.Count > 11)
                {
                    this.toolStripStatusLabel.Text = "";
                    // Same confirm-and-update sequence as above, worded for a drawing that lacks
                    // the properties.
                    DialogResult dialogResult = System.Windows.Forms.MessageBox.Show("The drawing is missing ADMS properties and the spreadsheet has germane drawing information such as IDC, Discipline, or Status. Continuing will convert this drawing to the selected Evvotia standard and add the missing ADMS properties.\n\nAre you sure you want to continue?", "Update Drawing Layer Standards", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning);

                    if (dialogResult == DialogResult.OK)
                    {
                        Common.SettingsChanged = true;

                        if (Commands.UpdateDrawingLayers(this.standardComboBox.SelectedItem.ToString(), this.drawingPathTextBox.Text, this.keepBlankLayersButton.Checked, this, true))
                        {
                            this.filterLayersPanel.Visible = true;

                            this.ApplyLayerFilter();

                            if (this.toolStripStatusLabel.Text.Equals("Checking Drawing Layer Standards... "))
                            {
                                this.toolStripStatusLabel.Text = "";
                            }
                        }
                        else
                        {
                            Common.ActivateAutoCADApplication();
                            return;
                        }
                    }
                    else if (dialogResult == DialogResult.Cancel)
                    {
                        Common.ActivateAutoCADApplication();
                        return;
                    }
                }
                else if (Commands.UpdateDrawingLayers(this.standardComboBox.SelectedItem.ToString(), this.drawingPathTextBox.Text, this.keepBlankLayersButton.Checked, this, true))
                {
                    this.filterLayersPanel.Visible = true;

                    this.ApplyLayerFilter();

                    // As in the confirmed branches, only the checking message is cleared; any
                    // other status text stays.
                    if (this.toolStripStatusLabel.Text.Equals("Checking Drawing Layer Standards... "))
                    {
                        this.toolStripStatusLabel.Text = "";
                    }
                }
                else
                {
                    // A failed unprompted update also ends with the activation call and no filter
                    // panel change.
                    Common.ActivateAutoCADApplication();
                    return;
                }
            }
            catch (System.Exception exception)
            {
                // Exceptions from any step inside the try, including the spreadsheet read and the
                // update itself, are reported under this handler's name.
                Common.ProcessCatchException(exception, MethodBase.GetCurrentMethod().Name, this);
            }
        }

        /// <summary>
        /// Method CloseMenuItem_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Same path as the close button: FormClosing saves the bounds, then FormClosed
                // releases the log file and license manager.
                this.Close();
            }
            catch (System.Exception exception)
            {
                Common.ProcessCatchException(exception, MethodBase.GetCurrentMethod().Name, this);
            }
        }
        #endregion
    }
}
