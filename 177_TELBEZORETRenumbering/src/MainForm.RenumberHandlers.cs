/*
 * Turns the state of this form's controls into arguments for the renumbering helpers, and handles
 * the form's window, help, about, options and shutdown events. Each Renumber method reads one
 * tab's controls and passes them, with the Revit Document it is given, to a helper (RASFunctions,
 * GridFunctions, ElementFunctions, ViewPortFunctions or DoorFunctions). The room, area and space
 * Apply handlers refuse a blank target text box and otherwise hand an AddInRevitCommand value to
 * RunAddInSafely. Window size and position go through UserSettings.Settings: they are restored on
 * Load and saved on FormClosing. FormClosed then releases the payment dialog, session manager and
 * browser activity manager fields, in that order.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using TELBEZO.RET.SuiteSettingsDAL;

namespace TELBEZO.RET.Renumbering
{
    /// <summary>
    /// Renumbering commands
    /// </summary>
    internal partial class MainForm : System.Windows.Forms.Form
    {
        #region From Apply Button Events

        /// <summary>
        /// Renumber rooms
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenumberRooms(Document c)
        {
            // The target, prefix and suffix text boxes are passed as controls, not as their Text.
            // The start direction is passed as combo text and the first number as the decimal
            // Value. The final RoomAreaSpace argument is the only thing that tells this shared
            // helper to work on rooms rather than areas or spaces.
            RASFunctions.RenumberRoomsAndSpaces(c, this.cbRoomStartDirection.Text, this.txtRenumberRooms, this.num_rm_first_number.Value, this.tb_rm_prefix, this.tb_rm_suffix, this.cb_rm_exclude_unplaced.Checked, this.cb_rm_remove_leading_zeros.Checked, RoomAreaSpace.Room);
        }

        /// <summary>
        /// Renumber areas
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenumberAreas(Document c)
        {
            // The same helper as for rooms, fed from the area tab's controls and switched by
            // RoomAreaSpace.Area. A control renamed on one tab has to be changed only in its own
            // call.
            RASFunctions.RenumberRoomsAndSpaces(c, this.cbAreaStartDirection.Text, this.txtRenumberAreas, this.num_ar_first_number.Value, this.tb_ar_prefix, this.tb_ar_suffix, this.cb_ar_exclude_unplaced.Checked, this.cb_ar_remove_leading_zeros.Checked, RoomAreaSpace.Area);
        }

        /// <summary>
        /// Renumber spaces
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenumberSpaces(Document c)
        {
            // The space variant of the shared room, area and space call, switched by
            // RoomAreaSpace.Space.
            RASFunctions.RenumberRoomsAndSpaces(c, this.cbSpaceStartDirection.Text, this.txtRenumberSpaces, this.num_sp_first_number.Value, this.tb_sp_prefix, this.tb_sp_suffix, this.cb_sp_exclude_unplaced.Checked, this.cb_sp_remove_leading_zeros.Checked, RoomAreaSpace.Space);
        }

        /// <summary>
        /// Renumber grids
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenumberGrids(Document c)
        {
            // Unlike the room-style calls, the start number is passed as a text box control rather
            // than a numeric Value, and no suffix is passed. The three check boxes supply the
            // bubble renaming, bubble visibility and visible-bubbles-only flags.
            GridFunctions.RenumberGrids(c, this.cb_gd_start_direction.Text, this.txtRenumberGrids, this.tb_gd_start_number, this.tb_gd_prefix, this.cb_gd_rename_bubbles.Checked, this.cb_gd_show_bubbles_in_views.Checked, this.cb_gd_only_renumber_bubbles_visible_in_view.Checked);
        }

        /// <summary>
        /// Renumber view ports
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenumberViewPorts(Document c)
        {
            // Both the rename-names and rename-numbers flags are passed, so the helper receives
            // each choice separately even when both are checked or both are cleared.
            ElementFunctions.RenumberViewports(c, this.cb_vp_start_direction.Text, this.txtRenumberViewports, this.num_vp_first_number.Value, this.tb_vp_prefix, this.tb_vp_suffix, this.cb_vp_rename_names.Checked, this.cb_vp_rename_numbers.Checked);
        }

        /// <summary>
        /// Renumber sheets
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenumberViewportsOnSheets(Document c)
        {
            // No first number is passed for viewports on sheets. The inputs are only the direction
            // text, the target box, the prefix and suffix controls, and the name and leading-zero
            // flags.
            ViewPortFunctions.RenumberViewportsOnSheets(c, this.cb_vp_start_direction_sheets.Text, this.txtRenumberViewportsOnSheets, this.tb_vp_prefix_sheets, this.tb_vp_suffix_sheets, this.cb_vp_rename_names_sheets.Checked, this.cb_vp_remove_leadings_zeros_sheets.Checked);
        }

        /// <summary>
        /// Renumber doors
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenumberDoors(Document c)
        {
            // Sequence numbering is the default. Room-based numbering is used only when the
            // room-location check box is checked.
            DoorNumberingType doorNumber = DoorNumberingType.SequenceDoorNumbering;

            if (cbDoorRenumberUseRoomLocationNumbering.Checked)
            {
                doorNumber = DoorNumberingType.RoomBasedDoorNumbering;
            }

            Phase ph = null;
            // A phase is looked up only for room-based numbering. Sequence numbering always passes
            // a null phase.
            if (doorNumber == DoorNumberingType.RoomBasedDoorNumbering)
            {
                // When numbering is room-based and no phase is selected, a dialog is shown and the
                // method returns before any door is touched.
                if (cbPhaseOptions.SelectedItem == null)
                {
                    TaskDialog.Show("cbPhaseOptions_ItemCheck_Title", "cbPhaseOptions_ItemCheck_Body");
                    return;
                }

                // A selected item that is not a PhaseComboBoxItem leaves ph null, and renumbering
                // still goes ahead with a null phase.
                if (cbPhaseOptions.SelectedItem is PhaseComboBoxItem)
                {
                    ph = ((PhaseComboBoxItem)cbPhaseOptions.SelectedItem).PhaseElement;
                }
            }

            // To-room is used unless the from-room radio button is checked. This value is computed
            // and passed even in sequence mode.
            ToFromRoom roomType = ToFromRoom.ToRoom;
            if (rbDoorRenumberFrom_FromRoom.Checked)
            {
                roomType = ToFromRoom.FromRoom;
            }

            // The prefix and suffix are passed as combo box controls, not strings. The start index
            // is passed as text and the start number as the numeric Value.
            DoorFunctions.RenumberDoors(c, this.cbDoorRenumberStartIndex.Text, this.txtRenumberDoors, this.numericUpDownDoorRenumberStartNumber.Value, this.cbDoorRenumberPrefix, this.cbDoorRenumberSuffix, doorNumber, roomType, ph, cbDoorRenumberExcludeUnplacedDoors.Checked, cbDoorRenumberRemoveLeadingZeroes.Checked);
        }
        #endregion


        /// <summary>
        /// Set data status for apply buttons
        /// </summary>
        /// <param name="goodToGo"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetAddInCommandsAreOk(bool goodToGo)
        {
            // A true flag paints the buttons yellow and false paints them white. Every listed
            // button is enabled in both cases, so only the colour reflects the flag.
            System.Drawing.Color goodColour = System.Drawing.Color.White;
            if (goodToGo)
            {
                goodColour = System.Drawing.Color.Yellow;
            }

            this.btnRenumberDoors.Enabled = true;
            this.btnRenumberDoors.BackColor = goodColour;

            this.btnRenumberGridLines.Enabled = true;
            this.btnRenumberGridLines.BackColor = goodColour;

            this.btnRenumberRooms.Enabled = true;
            this.btnRenumberRooms.BackColor = goodColour;

            this.btnRenumberSpaces.Enabled = true;
            this.btnRenumberSpaces.BackColor = goodColour;

            this.btnRenumberViews.Enabled = true;
            this.btnRenumberViews.BackColor = goodColour;
            // DoEvents processes the queued window messages, including repaints, so the new
            // colours show before any long-running work that follows.
            System.Windows.Forms.Application.DoEvents();
        }


        /// <summary>
        /// Restore the users last window size
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestoreLastWindowSizeAndPosition()
        {
            // Any exception here is swallowed and the form keeps whatever location and size it
            // already had.
            try
            {
                if (UserSettings.Settings.RememberLastWindowSizeAndPosition)
                {
                    // The off-screen test runs only with exactly one monitor. For example, with a
                    // 1920-wide working area, a saved X of 2500 is greater than 1920, so the form
                    // moves to (200,200) and returns before the saved size is applied. A saved X
                    // of -1500 with width 1000 gives -500 < 0 and is reset the same way.
                    if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null)
                    {
                        // test against possibility the job was loaded from different number of monitors, that was removed, previous load (re-load) will re-save the position and size
                        if (UserSettings.Settings.MainFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width ||
                            UserSettings.Settings.MainFormWindowPosition.X + UserSettings.Settings.MainFormWindowSize.Width < 0)
                        {
                            this.Location = new System.Drawing.Point(200, 200); // default position
                            return;
                        }
                    }

                    // A position of (0,0) counts as never saved and leaves the current location in
                    // place. If either coordinate is non-zero, the saved position is restored.
                    if (UserSettings.Settings.MainFormWindowPosition.X != 0 || UserSettings.Settings.MainFormWindowPosition.Y != 0)
                    {
                        this.Location = UserSettings.Settings.MainFormWindowPosition;
                    }

                    // A zero width and zero height likewise count as unsaved. Otherwise the stored
                    // size replaces the current one.
                    if (UserSettings.Settings.MainFormWindowSize.Width != 0 || UserSettings.Settings.MainFormWindowSize.Height != 0)
                    {
                        this.Size = UserSettings.Settings.MainFormWindowSize;
                    }
                }
                else
                {
                    // When remembering is switched off, the form always opens at the fixed default
                    // point and its size is not touched.
                    this.Location = new System.Drawing.Point(200, 200); // default position
                }
            }
            catch
            {
                // can't do anything, just in case user settings does not exist etc
            }
        }

        /// <summary>
        /// Save the user windows position and size for next session.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveFormWindowAndPosition()
        {
            try
            {
                // Location and Size are taken only in the Normal state, because maximised or
                // minimised values would be restored as the normal window next time.
                if (this.WindowState == FormWindowState.Normal) // only save size if normal, to be sure not to save when maximised or minimised
                {
                    UserSettings.Settings.MainFormWindowPosition = this.Location;
                    UserSettings.Settings.MainFormWindowSize = this.Size;

                    // Save persists both values. If anything fails, the catch below lets closing
                    // continue without saving.
                    UserSettings.Settings.Save();
                }
            }
            catch
            {
                // can't do anything, just in case user settings does not exist etc
            }
        }

        /// <summary>
        /// Show the help menu
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowHelpUserGuide()
        {
            TELBEZO.Util.CommonDialogs.UserGuideFunctions.ShowUserGuide(Common.UserGuideName, this);
        }

        /// <summary>
        /// Show the about form
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAbout()
        {
            // Empty strings are the fallback values passed to the about form when a link is not
            // allowed or cannot be fetched.
            string downloadUrl = string.Empty;
            string buyNowUrl = string.Empty;

            // Get the links to the installer and shop if user is licensed for them.
            // No exceptions to be handled, just use empty values if it fails
            try
            {
                // Each link is fetched only when the settings layer allows it for the current
                // user. Both calls share one try, so if the first throws, the buy-now link stays
                // empty too.
                if (Common.SettingsAccessLayer().CurrentUserIsAllowedToDownloadLatestInstaller())
                {
                    downloadUrl = Common.GetLicensingClient().GetLatestInstallerDownloadUrl();
                }

                if (Common.SettingsAccessLayer().CurrentUserIsAllowedToBuyNow())
                {
                    buyNowUrl = Common.GetLicensingClient().GetBuyNowUrl();
                }
            }
            catch
            {

            }

            // Show the about form
            TELBEZO.Util.CommonDialogs.AboutForm m = new TELBEZO.Util.CommonDialogs.AboutForm(new TELBEZO.Util.CommonDialogs.AboutFormData(
                Common.LicensingClientMainSettingsFilename,
                Common.UserGuideContentName,
                Common.ProductCode,
                Common.ProductTitle,
                Common.ProductVersion,
                Common.UserGuideName,
                System.Reflection.Assembly.GetExecutingAssembly(),
                downloadUrl,
                buyNowUrl,
                "Renumbering",
                "Features, Installation, FAQ, Change Log"));

            // Shown modally with this form as owner, so the main form waits until the about form
            // closes.
            m.ShowDialog(this);
        }

        /// <summary>
        /// Show the options page
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowOptionsForm()
        {
            try
            {
                // A new options form is created on each call and shown modally. Any exception is
                // reported here rather than passed to the caller.
                frmOptions m = new frmOptions();
                m.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, "An error occurred trying to show the options page. ", this);
            }
        }

        /// <summary>
        /// Enable or disable phase as required
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnableDisablePhases()
        {
            // The phase group follows the by-phase check box and the room-location group follows
            // the room-location check box. Each call also clears the door target text and unchecks
            // leading-zero removal, so any toggle resets those two inputs.
            this.gbPhaseOptions.Enabled = this.cbDoorRenumberUseByPhaseName.Checked;
            this.gbRenumberDoorsByRoomLocation.Enabled = this.cbDoorRenumberUseRoomLocationNumbering.Checked;
            this.txtRenumberDoors.Text = string.Empty;
            this.cbDoorRenumberRemoveLeadingZeroes.Checked = false;
        }

        /// <summary>
        /// Move focus to the given control on Tab
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TabWalking_KeyUp(Control c, KeyEventArgs e)
        {
            try
            {
                // Only the Tab key acts. The focus moves to c only if c is enabled; otherwise
                // focus stays where it already is.
                if (e.KeyCode == Keys.Tab)
                {
                    if (c.Enabled)
                    {
                        c.Focus();
                    }
                }
            }
            catch
            {
                // can't do anything, just in case things don't exist
            }
        }

        /// <summary>
        /// Handle custom tab walking across different Control types
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TabWalking_KeyUp(Control c, TabPage tabPage, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Tab)
                {
                    // Becomes true once c is found, so the next qualifying control after it
                    // receives focus. If c is the last qualifying control or is not found, focus
                    // is not changed.
                    bool bAdvanceNextControl = false;
                    // Only direct children of the tab page are walked, ordered by TabIndex.
                    // OrderBy is stable, so controls with equal TabIndex keep their collection
                    // order.
                    foreach (Control tabPageControl in tabPage.Controls.Cast<Control>().OrderBy(x => x.TabIndex))
                    {
                        if (tabPageControl.Enabled && tabPageControl.CanFocus)
                        {
                            // Only text boxes, buttons, check boxes, combo boxes and radio buttons
                            // count. For example, with TabIndex 1 TextBox c, 2 Label, 3 disabled
                            // CheckBox and 4 ComboBox, focus goes to the ComboBox.
                            if (tabPageControl is System.Windows.Forms.TextBox ||
                                tabPageControl is Button ||
                                tabPageControl is CheckBox ||
                                tabPageControl is System.Windows.Forms.ComboBox ||
                                tabPageControl is RadioButton)
                            {
                                if (bAdvanceNextControl)
                                {
                                    tabPageControl.Focus();
                                    break;
                                }

                                // This test comes after the advance check, so c never refocuses
                                // itself. c must also pass the enabled, focusable and type filters
                                // before the flag can be set.
                                if (c.Equals(tabPageControl))
                                {
                                    bAdvanceNextControl = true;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // can't do anything, just in case things don't exist
            }
        }


        /// <summary>
        /// Open the videos web page
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowVideosWebPage()
        {
            // The address returned for the settings file is handed to Process.Start, which opens
            // it with the system's default handler.
            Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.GetVideosURL(Common.LicensingClientMainSettingsFilename));
        }

        /// <summary>
        /// Form loaded, restore last position and size, and set focus
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_Load(object sender, EventArgs e)
        {
            // The position is restored first, then focus is placed on the viewport target text
            // box.
            this.RestoreLastWindowSizeAndPosition();
            this.txtRenumberViewports.Focus();
        }

        /// <summary>
        /// On closing form, save last size (if within normal screen/monitor size)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                this.SaveFormWindowAndPosition();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, "Failed to save your renumbering main form settings. ", this);
            }
        }

        /// <summary>
        /// On closed, end the session and dispose of objects in memory
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Dispose of client payment dialog
            if (this._clientPaymentDialog != null)
            {
                // The field is disposed and then nulled, so a later pass through this method skips
                // it.
                this._clientPaymentDialog.Dispose();
                this._clientPaymentDialog = null;
            }

            // Logout current user if session started
            try
            {
                // A failure in EndSession is swallowed so that analytics disposal below still
                // runs. In that case the field is not nulled.
                if (this._sessionStateManager != null)
                {
                    this._sessionStateManager.EndSession();
                    this._sessionStateManager = null;
                }
            }
            catch
            {
            }

            // Dispose of remaining analytics
            try
            {
                // Disposed last, after the session has ended. Any exception is ignored because the
                // form is already closed.
                if (this._browserActivityManager != null)
                {
                    this._browserActivityManager.Dispose();
                    this._browserActivityManager = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Change the licensing
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnInfoLicensing_Click(object sender, EventArgs e)
        {
            try
            {
                // Delegates the licensing change to the browser activity manager. Errors are
                // reported to the user.
                this._browserActivityManager.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, "Failed to change the licensing. ", this);
            }
        }

        /// <summary>
        /// Close form
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Close raises FormClosing and FormClosed, which save the window settings and
                // release the session and analytics objects.
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, "Failed to close the form. ", this);
            }
        }

        /// <summary>
        /// Show help user guide
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Same path as the Help menu item, with its own error dialog.
                this.ShowHelpUserGuide();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, "Failed to open the help. ", this);
            }
        }

        /// <summary>
        /// Show help user guide
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiHelpHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Same path as the Help button.
                this.ShowHelpUserGuide();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, "Failed to open the help. ", this);
            }
        }

        /// <summary>
        /// Show about form
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnHelpAbout_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure while building or showing the about form is reported here. Link
                // lookup failures are already absorbed inside ShowAbout.
                this.ShowAbout();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, "Failed to show the about dialog. ", this);
            }
        }

        /// <summary>
        /// Show about form
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiHelpAbout_Click(object sender, EventArgs e)
        {
            try
            {
                // Same path as the About button.
                this.ShowAbout();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, "Failed to show the about dialog. ", this);
            }
        }

        /// <summary>
        /// Show options
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOptions_Click(object sender, EventArgs e)
        {
            try
            {
                // ShowOptionsForm already reports its own errors, and this catch adds an outer
                // dialog for anything raised outside it.
                this.ShowOptionsForm();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, "Failed to show the options dialog. ", this);
            }
        }

        /// <summary>
        /// Show options
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiToolsOptions_Click(object sender, EventArgs e)
        {
            try
            {
                // Same path as the Options button.
                this.ShowOptionsForm();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, "Failed to show the options dialog. ", this);
            }
        }

        /// <summary>
        /// Renumber rooms "Apply" button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnRoomsRenumber_Click(object sender, EventArgs e)
        {
            // Null, empty or whitespace-only text all count as blank. A warning is shown and no
            // command runs.
            if (string.IsNullOrWhiteSpace(this.txtRenumberRooms.Text))
            {
                TaskDialog.Show("warning_RenumberTextbox_Title", "warning_RenumberTextbox_Body");
                return;
            }

            try
            {
                // The command value is passed to RunAddInSafely instead of calling RenumberRooms
                // directly. Exceptions that escape it are shown in an error dialog.
                this.RunAddInSafely(AddInRevitCommand.RenumberRoom);
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, "An error occurred while trying to complete your renumbering for rooms. ", this);
            }
        }

        /// <summary>
        /// Renumber areas "Apply" button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnRenumberAreas_Click(object sender, EventArgs e)
        {
            // The same blank-text guard as rooms, applied to the area target box.
            if (string.IsNullOrWhiteSpace(this.txtRenumberAreas.Text))
            {
                TaskDialog.Show("warning_RenumberTextbox_Title", "warning_RenumberTextbox_Body");
                return;
            }

            try
            {
                // Runs the area command. Any exception that escapes is shown with an area-specific
                // message.
                this.RunAddInSafely(AddInRevitCommand.RenumberArea);
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, "An error occurred while trying to complete your renumbering for areas. ", this);
            }
        }

        /// <summary>
        /// Renumber spaces "Apply" button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnRenumberSpaces_Click(object sender, EventArgs e)
        {
            // The same blank-text guard, applied to the space target box.
            if (string.IsNullOrWhiteSpace(this.txtRenumberSpaces.Text))
            {
                TaskDialog.Show("warning_RenumberTextbox_Title", "warning_RenumberTextbox_Body");
                return;
            }

            try
            {
                // Runs the space command. Any exception that escapes is shown with a
                // space-specific message.
                this.RunAddInSafely(AddInRevitCommand.RenumberSpace);
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, "An error occurred while trying to complete your renumbering for spaces. ", this);
            }
        }
    }
}
