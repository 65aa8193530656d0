/*
 * A WinForms dialog inside AutoCAD lets the user build a selection of Civil 3D structures and
 * pipes and enter tag values for them. The selection lives in the selectedStructures and
 * selectedPipes lists, which are subsets of allStructures and allPipes. After every change,
 * RefreshStructureSelection or RefreshPipeSelection highlights the members in model space and in
 * profile views, unhighlights the rest, and redraws through the editor. The form ends by closing
 * itself, and currentCommand records which button did it: PickObjects,
 * UpdateStructureDataAndFinish, or None. Help, about, licensing and feedback actions each run
 * inside their own exception dialog wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using TELBEZO.Client.Shared;
using TELBEZO.Products.Data;
using TELBEZO.Util.CommonDialogs;
using System.Diagnostics;
using Autodesk.AutoCAD.EditorInput;
using TELBEZO.Analytics.Shared;

namespace TELBEZO.CIM.StructureTagger
{
    internal partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set to None when the form is shown, PickObjects by the pick button,
        /// UpdateStructureDataAndFinish by Set Tags, and None again by Cancel. Closing through Exit
        /// or the window frame leaves whatever value was last set.
        /// </summary>
        internal UserCommand currentCommand;

        /// <summary>
        /// The structures the user has chosen. The list never holds duplicates, because AddEntities
        /// checks Contains before adding. Select-all swaps in a new list instance, so code holding
        /// an old reference will not see later changes.
        /// </summary>
        internal List<Structure> selectedStructures = new List<Structure>();

        /// <summary>
        /// The pipes the user has chosen, with the same no-duplicate and replace-on-select-all
        /// rules as selectedStructures.
        /// </summary>
        internal List<Pipe> selectedPipes = new List<Pipe>();

        /// <summary>
        /// The full set whose highlight state is rewritten on each structure refresh. A selected
        /// structure outside this list counts toward structureCountLabel but is never highlighted.
        /// </summary>
        internal List<Structure> allStructures = new List<Structure>();

        /// <summary>
        /// The full set of pipes whose highlight is set or cleared on each pipe refresh. Select-all
        /// pipes copies this list into selectedPipes.
        /// </summary>
        internal List<Pipe> allPipes = new List<Pipe>();

        /// <summary>
        /// Emptied whenever the whole selection is cleared, replaced by select-all, or handed off
        /// to picking.
        /// </summary>
        internal List<Pipe> excludedPipes = new List<Pipe>();

        /// <summary>
        /// Profile-view parts that are matched to selected structures by comparing their
        /// ModelPartId with Structure.Id.
        /// </summary>
        internal List<ProfileViewPart> profileViewParts = new List<ProfileViewPart>();

        /// <summary>
        /// Profile-view parts that are matched to selected pipes by comparing their ModelPartId
        /// with Pipe.Id.
        /// </summary>
        internal List<ProfileViewPart> profileViewPipes = new List<ProfileViewPart>();

        /// <summary>
        /// The networks offered in both network chooser dialogs, where each is shown by its Name
        /// property.
        /// </summary>
        internal List<Network> networks = new List<Network>();

        /// <summary>
        /// Used to force a redraw after highlight changes, and passed to
        /// Commands.RefreshFormAndScreen by the Update button.
        /// </summary>
        private readonly Editor editor;

        /// <summary>
        /// Reads the notes box as plain text, so any formatting in the rich text box is dropped.
        /// PipeNotesText below works the same way for the pipe notes box.
        /// </summary>
        internal string StructureNotesText()
        {
            return structureNotesRichTextBox.Text;
        }

        internal string PipeNotesText()
        {
            return pipeNotesRichTextBox.Text;
        }

        /// <summary>
        /// InitializeComponent has to run first, because licenseMenuItem is still null until it has
        /// created the controls.
        /// </summary>
        internal MainForm(Editor acadEditor) 
        {
            InitializeComponent();
            Common.LoadApplicationVersionInfo();
            editor = acadEditor;
            excludedPipes.Clear();

            // A free product hides the License menu entry, and any other product shows it.
            if (Common.IsProductFree())
            {
                licenseMenuItem.Visible = false;
            }
            else
            {
                licenseMenuItem.Visible = true;
            }
        } 

        /// <summary>
        /// The flag means "controls enabled", so SetBusy(false) shows the wait cursor and disables
        /// the controls, and SetBusy(true) undoes both. A failure on one control is ignored, and
        /// the loop moves on to the rest.
        /// </summary>
        internal void SetBusy(bool enabled)
        {
            try
            {
                if (!enabled)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                }
                else
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
                System.Windows.Forms.Cursor.Show();
            }
            catch { }

            // Only the form's direct children are toggled. Controls inside the tab pages follow
            // the enabled state of their parent tabControl.
            foreach (System.Windows.Forms.Control control in Controls)
            {
                try
                {
                    control.Enabled = enabled;
                }
                catch { }
            }
        }

        /// <summary>
        /// Called from the Shown handler, so placement is applied after the form first appears.
        /// Every exception is swallowed, and a failure leaves the form at its default position and
        /// size.
        /// </summary>
        private void LoadWindowSettings()
        {
            try
            {
                // The settings upgrade runs only once. Clearing the flag and saving stops later
                // loads from repeating it.
                if (Properties.Settings.Default.UpdateRequired)
                {
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.UpdateRequired = false;
                    Properties.Settings.Default.Save();
                }

                if (Properties.Settings.Default.RememberLastWindowSizeAndPosition)
                {
                    //if we are on a single monitor and the last monitor we were on no longer exists then we will place the window in the upper left area of the monitor.
                    if (System.Windows.Forms.Screen.AllScreens.Length == 1 && System.Windows.Forms.Screen.PrimaryScreen != null && (Properties.Settings.Default.MainFormWindowPosition.X > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width || Properties.Settings.Default.MainFormWindowPosition.X + Properties.Settings.Default.MainFormWindowSize.Width < 0))
                    {
                        // Handles a single monitor where the saved window would be off-screen. For
                        // example, with a working area 1920 wide, a saved X of 2500 is too far
                        // right. A saved X of -900 with a width of 800 ends at -100, which is too
                        // far left. Either case places the window at (200, 200).
                        Location = new System.Drawing.Point(200, 200);
                    }
                    else
                    {
                        //set the position
                        if (Properties.Settings.Default.MainFormWindowPosition.X != 0 || Properties.Settings.Default.MainFormWindowPosition.Y != 0)
                        {
                            // A saved position of (0, 0) is treated as never saved, so the form
                            // keeps its initial location.
                            Location = Properties.Settings.Default.MainFormWindowPosition;
                        }

                        //set the size
                        if (Properties.Settings.Default.MainFormWindowSize.Width != 0 || Properties.Settings.Default.MainFormWindowSize.Height != 0)
                        {
                            // A saved size of 0 x 0 is likewise ignored. The form's MinimumSize
                            // and MaximumSize still clamp whatever size is restored.
                            Size = Properties.Settings.Default.MainFormWindowSize;
                        }
                    }
                }
                else
                {
                    // When remembering is turned off, the window always opens at (200, 200).
                    Location = new System.Drawing.Point(200, 200);
                }
            }

            catch
            {
            }
        }


        private void SaveWindowSettings()
        {
            try
            {
                // Saving only in the Normal state stops the bounds of a minimized or maximized
                // window from replacing the last restored size and position.
                if (WindowState == System.Windows.Forms.FormWindowState.Normal)
                {
                    Properties.Settings.Default.MainFormWindowPosition = Location;
                    Properties.Settings.Default.MainFormWindowSize = Size;
                    Properties.Settings.Default.Save();
                }
            }
            catch
            {
            }
        }

        private void ShowUserGuide()
        {
            UserGuideFunctions.ShowUserGuide(Common.GetUserGuideLocationSafe(), this);
        }

        private void ShowAbout()
        {
            string downloadUrl = string.Empty;
            string buyNowUrl = Common.GetProductDeploymentData().GetBuyNowUrl();
            downloadUrl = Common.GetProductDeploymentData().GetLatestInstallerDownloadUrl();

            // The two fixed feedback form addresses passed here are the same ones that
            // RequestFeature and ReportBug use, so the three places must change together.
            AboutForm aboutForm = new AboutForm(new AboutFormData(Common.GetDefaultProductName(), Common.GetProductDescription(),
                    Common.ApplicationName(), Common.ApplicationBuild(), Common.ApplicationCultureName(), Common.GetUserGuideLocationSafe(), System.Reflection.Assembly.GetExecutingAssembly(), downloadUrl, buyNowUrl,
                    "https://www.toolvendor.example/updates/UpdateRequestForm.htm", "https://www.toolvendor.example/updates/CreateWorkOrder.htm")
            {
                ProductFamily = ProductFamily.CIMTools
            }
                );

            aboutForm.ShowDialog(this);
        }

        private void ShowOptions()
        {
            try
            {
                OptionsForm f = new OptionsForm();
                f.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "CS_Options", this);
            }
        }

        private void RequestFeature()
        {
            Process.Start(AboutForm.UpdateRequestFeatureURL("https://www.toolvendor.example/updates/UpdateRequestForm.htm", Common.GetDefaultProductName(), System.Reflection.Assembly.GetExecutingAssembly()));
        }

        private void ReportBug()
        {
            Process.Start(AboutForm.UpdateReportBugURL("https://www.toolvendor.example/updates/CreateWorkOrder.htm", Common.GetDefaultProductName(), Common.ApplicationName(), System.Reflection.Assembly.GetExecutingAssembly()));
        }

        private void ShowVideos()
        {
            Process.Start(AboutForm.GetVideosURL(Common.GetDefaultProductName()));
        }

        /// <summary>
        /// Redraws the structure side, then calls RefreshPipeSelection, so a single call brings
        /// both the count labels and all highlights back in line with the selection lists.
        /// </summary>
        private void RefreshStructureSelection()
        {
            structureCountLabel.Text = selectedStructures.Count.ToString();

            foreach (Structure structure in allStructures)
            {
                if (selectedStructures.Contains(structure))
                {
                    structure.Highlight();
                }
                else
                {
                    structure.Unhighlight();
                }
            }

            foreach (ProfileViewPart part in profileViewParts)
            {
                // Profile-view parts are separate objects from the model structures, so each part
                // is matched through its ModelPartId to decide whether it gets highlighted.
                Structure match = selectedStructures.FirstOrDefault(s => s.Id == part.ModelPartId);
                if (match != null)
                {
                    part.Highlight();
                }
                else
                {
                    part.Unhighlight();
                }
            }
            // Pipes are refreshed before the final UpdateScreen, so the screen is redrawn once
            // here in addition to the redraw inside RefreshPipeSelection.
            RefreshPipeSelection();

            editor.UpdateScreen();
        }

        /// <summary>
        /// Sets pipeCountLabel from selectedPipes, highlights the pipes in allPipes that are
        /// selected, unhighlights the others, and does the same for profileViewPipes matched by
        /// ModelPartId.
        /// </summary>
        private void RefreshPipeSelection()
        {
            pipeCountLabel.Text = selectedPipes.Count.ToString();

            foreach (Pipe pipe in allPipes)
            {
                if (selectedPipes.Contains(pipe))
                {
                    pipe.Highlight();
                }
                else
                {
                    pipe.Unhighlight();
                }
            }

            // Each FirstOrDefault call scans selectedPipes, so the cost grows with profile-view
            // pipes times selected pipes.
            foreach (ProfileViewPart profileViewPipe in profileViewPipes)
            {
                Pipe match = selectedPipes.FirstOrDefault(p => p.Id == profileViewPipe.ModelPartId);
                if (match != null)
                {
                    profileViewPipe.Highlight();
                }
                else
                {
                    profileViewPipe.Unhighlight();
                }
            }

            editor.UpdateScreen();
        }

        /// <summary>
        /// Merges the given lists into the selection. A null list is skipped, and so is its
        /// refresh. For example, with A already selected, adding [A, B] leaves [A, B]. Callers that
        /// merge in a loop pass refresh false and refresh once at the end.
        /// </summary>
        internal void AddEntities(List<Structure> structures, List<Pipe> pipes, bool clearExisting, bool refresh)
        {
            if (clearExisting)
            {
                selectedStructures.Clear();
                selectedPipes.Clear();
            }

            if (structures != null)
            {
                foreach (Structure structure in structures)
                {
                    // Contains compares with the objects' own equality, so an identical reference,
                    // or anything equal to one, is added only once.
                    if (!selectedStructures.Contains(structure))
                    {
                        selectedStructures.Add(structure);
                    }
                }
                if (refresh)
                {
                    RefreshStructureSelection();
                }
            }

            if (pipes != null)
            {
                foreach (Pipe pipe in pipes)
                {
                    if (!selectedPipes.Contains(pipe))
                    {
                        selectedPipes.Add(pipe);
                    }
                }
                if (refresh)
                {
                    RefreshPipeSelection();
                }
            }
        }

        /// <summary>
        /// Adds each value the combo does not already contain, as long as it passes the filters.
        /// With numericOnly and positiveOnly set, "2.5" is added while "0", "-1" and "abc" are not.
        /// With only numericOnly set, "-1" is added. With no flags, an empty string is added as
        /// well.
        /// </summary>
        internal void FillComboBox(System.Windows.Forms.ComboBox comboBox, List<string> values, bool numericOnly = false, bool positiveOnly = false)
        {
            double number;

            foreach (var value in values)
            {
                if (!comboBox.Items.Contains(value))
                {
                    // Setting positiveOnly alone also forces a numeric parse, because any flag
                    // being set sends the value to double.TryParse, which uses the current
                    // culture.
                    if ((!numericOnly && !positiveOnly) || (double.TryParse(value, out number) && (!positiveOnly || number > 0)))
                    {
                        comboBox.Items.Add(value);
                    }
                }
            }
        }

        /// <summary>
        /// Every check runs, so one click can show several message boxes. The result is false if
        /// any check failed. The checks read only the combo texts and the selection counts.
        /// </summary>
        private bool ValidateInput()
        {
            bool isValid = true;

            // With nothing selected, both count-guarded blocks below are skipped, so this is the
            // only message shown.
            if (selectedStructures.Count == 0 && selectedPipes.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("No structures or pipes were selected.  Select one or more structures and/or pipes and try again.", "Nothing Selected", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                isValid = false;
            }

            double value;

            if (selectedStructures.Count > 0)
            {
                // The max size text passes if it exactly equals Common.AppDataFolder (an ordinal,
                // case-sensitive comparison) or parses as a number. When it fails, the depth check
                // in the else branch is skipped.
                if (!string.Equals(structureMaxSizeCombo.Text, Common.AppDataFolder) && !double.TryParse(structureMaxSizeCombo.Text, out value))
                {
                    System.Windows.Forms.MessageBox.Show("The X Offset value is not valid.  Verify that it is either blank, numeric or a named value.  Verify and try again.", "Value Not Correct", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    isValid = false;
                }
                else if (!string.Equals(structureDepthCombo.Text, Common.AppDataFolder))
                {
                    // The depth text must parse and be zero or more. For example, "0" passes and
                    // "-0.5" fails. Empty text fails, because TryParse rejects it.
                    if (!double.TryParse(structureDepthCombo.Text, out value) || value < 0)
                    {
                        System.Windows.Forms.MessageBox.Show("The Y Offset value is not valid.  Verify that it is either blank, a non-negative numeric or a named value.  Verify and try again.", "Value Not Correct", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        isValid = false;
                    }
                }
            }

            // Checked only when pipes are selected. The diameter text passes if it exactly matches
            // Common.AppDataFolder, the literal "Default", or Common.ProductDisplayName, or if it
            // parses as a number of any sign.
            if (selectedPipes.Count > 0 && !string.Equals(pipeDiameterCombo.Text, Common.AppDataFolder) && !string.Equals(pipeDiameterCombo.Text, "Default") && !string.Equals(pipeDiameterCombo.Text, Common.ProductDisplayName) && !double.TryParse(pipeDiameterCombo.Text, out value))
            {
                System.Windows.Forms.MessageBox.Show("L1 value is not valid for pipes.  Verify that it is either blank, 0, numeric or a named value.  Verify and try again.", "Value Not Correct", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                isValid = false;
            }

            return isValid;
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            LoadWindowSettings();
            // Resetting here means that closing the form by any route that sets no command leaves
            // None.
            currentCommand = UserCommand.None;
        }

        /// <summary>
        /// Saves the window placement, then adds the current text of six structure combos to their
        /// own item lists, each with the same filters used for its validation. Any exception is
        /// reported, and the form closes anyway.
        /// </summary>
        private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                SaveWindowSettings();

                // These four text fields are added unfiltered, so an empty or arbitrary entry
                // becomes a list item.
                FillComboBox(structureSizeCombo, new List<string>() { structureSizeCombo.Text }, false, false);

                FillComboBox(structureOwnerCombo, new List<string>() { structureOwnerCombo.Text }, false, false);

                FillComboBox(structureShapeCombo, new List<string>() { structureShapeCombo.Text }, false, false);

                FillComboBox(structureNameCombo, new List<string>() { structureNameCombo.Text }, false, false);

                // The max size text is added only if it is numeric. Negative values are allowed.
                FillComboBox(structureMaxSizeCombo, new List<string>() { structureMaxSizeCombo.Text }, true, false);

                // The depth text is added only if it is numeric and greater than zero, which is
                // stricter than validation: "0" passes ValidateInput but is not added here.
                FillComboBox(structureDepthCombo, new List<string>() { structureDepthCombo.Text }, true, true);

            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "MainForm Form Closing", this);
            }
        }

        /// <summary>
        /// Runs on every repaint. For each ComboBox in the form's own Controls that lacks focus,
        /// Select(0, 0) leaves no text highlighted.
        /// </summary>
        private void MainForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                foreach (System.Windows.Forms.Control c in Controls)
                {
                    if (c is System.Windows.Forms.ComboBox)
                    {
                        System.Windows.Forms.ComboBox comboBox = c as System.Windows.Forms.ComboBox;
                        if (!comboBox.Focused)
                        {
                            comboBox.Select(0, 0);
                        }
                    }
                }
            }
            catch { }
        }

        private void aboutProductButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAbout();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "CS_About", this);
            }
        }

        private void aboutProductMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAbout();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "CS_About", this);
            }
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "TSB_Cancel", this);
            }
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowUserGuide();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "TSB_Help_Click", this);
            }
        }

        private void helpMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowUserGuide();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "TSB_Help_Click", this);
            }
        }

        private void optionsButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "Options", this);
            }
        }

        private void optionsMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "Options", this);
            }
        }

        private void licenseMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Common.licenseManager.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "CS_SerialNumber_Click", this);
            }
        }

        private void requestFeatureMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RequestFeature();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "TSMI_RequestEnhancement_Click", this);
            }
        }

        private void reportABugMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ReportBug();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "TSMI_ReportABug_Click", this);
            }
        }

        /// <summary>
        /// Empties the structure, pipe and excluded-pipe lists. RefreshStructureSelection then
        /// unhighlights everything and zeroes both counts. Errors are swallowed without a dialog.
        /// </summary>
        private void clearSelectionButton_Click(object sender, EventArgs e)
        {
            try
            {
                selectedStructures.Clear();
                selectedPipes.Clear();
                // Clearing the whole selection also drops the exclusions, unlike clearPipes_Click,
                // which leaves excludedPipes as it is.
                excludedPipes.Clear();      

                RefreshStructureSelection();
            }
            catch { }
        }

        private void selectAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies are taken, so later edits to the selection do not change allStructures or
                // allPipes.
                selectedStructures = new List<Structure>(allStructures);
                selectedPipes = new List<Pipe>(allPipes);
                excludedPipes.Clear();

                RefreshStructureSelection();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "CS_Select", this);
            }
        }

        /// <summary>
        /// Does no picking itself. It records PickObjects and closes the form, leaving the editor
        /// prompt to whatever reads currentCommand.
        /// </summary>
        private void pickButton_Click(object sender, EventArgs e)
        {
            try
            {
                currentCommand = UserCommand.PickObjects;
                excludedPipes.Clear();
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "CS_Select", this);
            }
        } 

        private void updateButton_Click(object sender, EventArgs e)
        {
            // The license check sits outside the try block. A failed check ends the click with
            // nothing changed.
            if (!Common.IsLicenseValid(Common.licenseManager))
            {
                return;
            }

            try
            {
                if (ValidateInput())
                {
                    // The form stays open. After the shared refresh, the highlights are synced
                    // again with the current lists.
                    Commands.RefreshFormAndScreen(editor, this);
                    RefreshStructureSelection();
                }
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "CS_TagStructures", this);
            }
        }

        /// <summary>
        /// Unlike Update, this closes the form once validation passes, with currentCommand set to
        /// UpdateStructureDataAndFinish.
        /// </summary>
        private void setTagsButton_Click(object sender, EventArgs e)
        {
            if (!Common.IsLicenseValid(Common.licenseManager))
            {
                return;
            }

            try
            {
                if (ValidateInput())
                {
                    // Set only after ValidateInput succeeds. Invalid input keeps the form open,
                    // and the command stays at its previous value.
                    currentCommand = UserCommand.UpdateStructureDataAndFinish;
                    Close();
                }
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "CS_TagStructures", this);
            }
        }

        /// <summary>
        /// Sets None explicitly, because a pick may have been set earlier. The button's
        /// DialogResult of Cancel also closes a modal form.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                currentCommand = UserCommand.None;
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "CS_Cancel", this);
            }
        }

        /// <summary>
        /// Lists every entry of networks in the chooser. For each network the user checks and
        /// confirms, it merges that network's structures and pipes into the current selection
        /// without clearing it.
        /// </summary>
        private void networksButton_Click(object sender, EventArgs e)
        {
            try
            {
                frmSelectNetworks frm = new frmSelectNetworks();
                frm.KCBNBJPCBMHDMGANLCIMALHDJIKAHJFNLPOB.Items.AddRange(networks.ToArray());
                frm.KCBNBJPCBMHDMGANLCIMALHDJIKAHJFNLPOB.DisplayMember = "Name";
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    foreach (Network n in frm.KCBNBJPCBMHDMGANLCIMALHDJIKAHJFNLPOB.CheckedItems)
                    {
                        // Merging with refresh false avoids a screen update for each network, and
                        // the single refresh after the loop covers all of them.
                        AddEntities(Commands.GetNetworkStructuresById(n.Id), Commands.GetNetworkPipesById(n.Id), false, false);
                    }
                    // This also refreshes the pipe side, because RefreshStructureSelection ends by
                    // calling RefreshPipeSelection.
                    RefreshStructureSelection();
                }
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "Networks_Click", this);
            }
        }

        /// <summary>
        /// Clears only the pipe selection, so the selected structures and excludedPipes stay as
        /// they are.
        /// </summary>
        private void clearPipes_Click(object sender, EventArgs e)
        {
            try
            {
                selectedPipes.Clear();
                RefreshPipeSelection();
            }
            catch { }
        }

        /// <summary>
        /// Replaces only the pipe selection with a copy of allPipes. The structure selection is
        /// untouched.
        /// </summary>
        private void selectAllPipes_Click(object sender, EventArgs e)
        {
            try
            {
                selectedPipes = new List<Pipe>(allPipes);
                RefreshPipeSelection();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "Select All Pipes", this);
            }
        }

        /// <summary>
        /// Works like networksButton_Click, but pulls in only pipes, so the structure selection and
        /// its highlights stay unchanged.
        /// </summary>
        private void selectPipeNetworks_Click(object sender, EventArgs e)
        {
            try
            {
                frmSelectNetworks frm = new frmSelectNetworks();
                frm.KCBNBJPCBMHDMGANLCIMALHDJIKAHJFNLPOB.Items.AddRange(networks.ToArray());
                frm.KCBNBJPCBMHDMGANLCIMALHDJIKAHJFNLPOB.DisplayMember = "Name";
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    foreach (Network n in frm.KCBNBJPCBMHDMGANLCIMALHDJIKAHJFNLPOB.CheckedItems)
                    {
                        // A null structure list makes AddEntities skip the structure merge
                        // entirely.
                        AddEntities(null, Commands.GetNetworkPipesById(n.Id), false, false);
                    }
                    RefreshPipeSelection();
                }
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "Networks_Click", this);
            }
        }

        private void trainingVideosButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowVideos();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "TSB_Video_Click", this);
            }
        }

        private void trainingVideosMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowVideos();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "TSB_Video_Click", this);
            }
        }

        private void supportButton_Click(object sender, EventArgs e)
        {
            Common.ContactSupportSafely(TELBEZOSupportType.Support, this);
        }

        /// <summary>
        /// Releases the components container, when one exists, before the base Form disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, menu, selection buttons and the two tab pages, and wires Click
        /// handlers to this class's methods. MinimumSize and MaximumSize share the height 589, so
        /// the user can change only the width, from 408 up to 2000.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            mainToolStrip = new System.Windows.Forms.ToolStrip();
            menuDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            userGuideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            videosMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            buyNowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            serialNumberMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            manageLicensingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            requestEnhancementMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            reportBugMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menuSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            trainingVideosMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            aboutProductMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            requestFeatureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            reportABugMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            licenseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menuSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            userGuideButton = new System.Windows.Forms.ToolStripButton();
            videosButton = new System.Windows.Forms.ToolStripButton();
            buyNowButton = new System.Windows.Forms.ToolStripButton();
            manageLicensingButton = new System.Windows.Forms.ToolStripButton();
            toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            requestEnhancementButton = new System.Windows.Forms.ToolStripButton();
            reportBugButton = new System.Windows.Forms.ToolStripButton();
            aboutButton = new System.Windows.Forms.ToolStripButton();
            toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            optionsButton = new System.Windows.Forms.ToolStripButton();
            toolSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            helpButton = new System.Windows.Forms.ToolStripButton();
            trainingVideosButton = new System.Windows.Forms.ToolStripButton();
            supportButton = new System.Windows.Forms.ToolStripButton();
            aboutProductButton = new System.Windows.Forms.ToolStripButton();
            statusStrip = new System.Windows.Forms.StatusStrip();
            clearSelectionButton = new System.Windows.Forms.Button();
            selectAllButton = new System.Windows.Forms.Button();
            networksButton = new System.Windows.Forms.Button();
            pickButton = new System.Windows.Forms.Button();
            pipesTabPage = new System.Windows.Forms.TabPage();
            pipeDiameterLabel = new System.Windows.Forms.Label();
            pipeDiameterCombo = new System.Windows.Forms.ComboBox();
            pipeNotesRichTextBox = new System.Windows.Forms.RichTextBox();
            pipeNotesLabel = new System.Windows.Forms.Label();
            pipeTypeCombo = new System.Windows.Forms.ComboBox();
            pipeSizeCombo = new System.Windows.Forms.ComboBox();
            pipeTypeLabel = new System.Windows.Forms.Label();
            pipeSizeLabel = new System.Windows.Forms.Label();
            pipeCountLabel = new System.Windows.Forms.Label();
            pipesSelectedLabel = new System.Windows.Forms.Label();
            structuresTabPage = new System.Windows.Forms.TabPage();
            structureNotesRichTextBox = new System.Windows.Forms.RichTextBox();
            structureNotesLabel = new System.Windows.Forms.Label();
            structureTypeCombo = new System.Windows.Forms.ComboBox();
            structureDepthCombo = new System.Windows.Forms.ComboBox();
            structureRimCombo = new System.Windows.Forms.ComboBox();
            structureMaxSizeCombo = new System.Windows.Forms.ComboBox();
            structureSizeCombo = new System.Windows.Forms.ComboBox();
            structureTypeLabel = new System.Windows.Forms.Label();
            structureRimLabel = new System.Windows.Forms.Label();
            structureSizeLabel = new System.Windows.Forms.Label();
            structureShapeLabel = new System.Windows.Forms.Label();
            structureDepthLabel = new System.Windows.Forms.Label();
            structureOwnerLabel = new System.Windows.Forms.Label();
            structureMaxSizeLabel = new System.Windows.Forms.Label();
            structureNameLabel = new System.Windows.Forms.Label();
            structureShapeCombo = new System.Windows.Forms.ComboBox();
            structureOwnerCombo = new System.Windows.Forms.ComboBox();
            structureNameCombo = new System.Windows.Forms.ComboBox();
            structureCountLabel = new System.Windows.Forms.Label();
            structuresSelectedLabel = new System.Windows.Forms.Label();
            tabControl = new System.Windows.Forms.TabControl();
            cancelButton = new System.Windows.Forms.Button();
            updateButton = new System.Windows.Forms.Button();
            setTagsButton = new System.Windows.Forms.Button();
            mainToolStrip.SuspendLayout();
            pipesTabPage.SuspendLayout();
            structuresTabPage.SuspendLayout();
            tabControl.SuspendLayout();
            SuspendLayout();
            // 
            // mainToolStrip
            // 
            mainToolStrip.BackColor = System.Drawing.Color.White;
            mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            menuDropDownButton,
            userGuideButton,
            videosButton,
            buyNowButton,
            manageLicensingButton,
            toolSeparator1,
            requestEnhancementButton,
            reportBugButton,
            aboutButton,
            toolSeparator2,
            optionsButton,
            toolSeparator3,
            helpButton,
            trainingVideosButton,
            supportButton,
            aboutProductButton});
            mainToolStrip.Location = new System.Drawing.Point(0, 0);
            mainToolStrip.Name = "toolStrip1";
            mainToolStrip.Padding = new System.Windows.Forms.Padding(0);
            mainToolStrip.Size = new System.Drawing.Size(392, 43);
            mainToolStrip.TabIndex = 11;
            mainToolStrip.Text = "toolStrip1";
            // 
            // menuDropDownButton
            // 
            menuDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            menuDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            userGuideMenuItem,
            videosMenuItem,
            buyNowMenuItem,
            serialNumberMenuItem,
            manageLicensingMenuItem,
            menuSeparator1,
            requestEnhancementMenuItem,
            reportBugMenuItem,
            aboutMenuItem,
            menuSeparator2,
            optionsMenuItem,
            menuSeparator3,
            helpMenuItem,
            trainingVideosMenuItem,
            aboutProductMenuItem,
            requestFeatureMenuItem,
            reportABugMenuItem,
            licenseMenuItem,
            menuSeparator4,
            exitMenuItem});
            menuDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("menuDropDownButton.Image")));
            menuDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            menuDropDownButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            menuDropDownButton.Name = "menuDropDownButton";
            menuDropDownButton.Padding = new System.Windows.Forms.Padding(2);
            menuDropDownButton.Size = new System.Drawing.Size(49, 40);
            // 
            // userGuideMenuItem
            // 
            userGuideMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("userGuideMenuItem.Image")));
            userGuideMenuItem.Name = "userGuideMenuItem";
            userGuideMenuItem.Size = new System.Drawing.Size(158, 22);
            userGuideMenuItem.Text = "User Guide";
            userGuideMenuItem.ToolTipText = "User Guide";
            userGuideMenuItem.Visible = false;
            // 
            // videosMenuItem
            // 
            videosMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("videosMenuItem.Image")));
            videosMenuItem.Name = "videosMenuItem";
            videosMenuItem.Size = new System.Drawing.Size(158, 22);
            videosMenuItem.Text = "Training Videos";
            videosMenuItem.ToolTipText = "Training Videos";
            videosMenuItem.Visible = false;
            // 
            // buyNowMenuItem
            // 
            buyNowMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("buyNowMenuItem.Image")));
            buyNowMenuItem.Name = "buyNowMenuItem";
            buyNowMenuItem.Size = new System.Drawing.Size(158, 22);
            buyNowMenuItem.Text = "Buy Now";
            buyNowMenuItem.ToolTipText = "Buy Now";
            buyNowMenuItem.Visible = false;
            // 
            // serialNumberMenuItem
            // 
            serialNumberMenuItem.Name = "serialNumberMenuItem";
            serialNumberMenuItem.Size = new System.Drawing.Size(158, 22);
            serialNumberMenuItem.Text = "Serial Number";
            serialNumberMenuItem.ToolTipText = "Serial Number";
            serialNumberMenuItem.Visible = false;
            // 
            // manageLicensingMenuItem
            // 
            manageLicensingMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("manageLicensingMenuItem.Image")));
            manageLicensingMenuItem.Name = "manageLicensingMenuItem";
            manageLicensingMenuItem.Size = new System.Drawing.Size(158, 22);
            manageLicensingMenuItem.Text = "Manage Licensing";
            manageLicensingMenuItem.ToolTipText = "Manage Licensing";
            manageLicensingMenuItem.Visible = false;
            // 
            // menuSeparator1
            // 
            menuSeparator1.Name = "menuSeparator1";
            menuSeparator1.Size = new System.Drawing.Size(155, 6);
            menuSeparator1.Visible = false;
            // 
            // requestEnhancementMenuItem
            // 
            requestEnhancementMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("requestEnhancementMenuItem.Image")));
            requestEnhancementMenuItem.Name = "requestEnhancementMenuItem";
            requestEnhancementMenuItem.Size = new System.Drawing.Size(158, 22);
            requestEnhancementMenuItem.Text = "Request Enhancement";
            requestEnhancementMenuItem.ToolTipText = "Request Enhancement";
            requestEnhancementMenuItem.Visible = false;
            // 
            // reportBugMenuItem
            // 
            reportBugMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("reportBugMenuItem.Image")));
            reportBugMenuItem.Name = "reportBugMenuItem";
            reportBugMenuItem.Size = new System.Drawing.Size(158, 22);
            reportBugMenuItem.Text = "Report a Bug";
            reportBugMenuItem.ToolTipText = "Report a Bug";
            reportBugMenuItem.Visible = false;
            // 
            // aboutMenuItem
            // 
            aboutMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aboutMenuItem.Image")));
            aboutMenuItem.Name = "aboutMenuItem";
            aboutMenuItem.Size = new System.Drawing.Size(158, 22);
            aboutMenuItem.Text = "About";
            aboutMenuItem.ToolTipText = "About";
            aboutMenuItem.Visible = false;
            // 
            // menuSeparator2
            // 
            menuSeparator2.Name = "menuSeparator2";
            menuSeparator2.Size = new System.Drawing.Size(155, 6);
            menuSeparator2.Visible = false;
            // 
            // optionsMenuItem
            // 
            optionsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("optionsMenuItem.Image")));
            optionsMenuItem.Name = "optionsMenuItem";
            optionsMenuItem.Size = new System.Drawing.Size(158, 22);
            optionsMenuItem.Text = "Options";
            optionsMenuItem.ToolTipText = "Options";
            optionsMenuItem.Click += new System.EventHandler(optionsMenuItem_Click);
            // 
            // menuSeparator3
            // 
            menuSeparator3.Name = "menuSeparator3";
            menuSeparator3.Size = new System.Drawing.Size(155, 6);
            // 
            // helpMenuItem
            // 
            helpMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("helpMenuItem.Image")));
            helpMenuItem.Name = "helpMenuItem";
            helpMenuItem.Size = new System.Drawing.Size(158, 22);
            helpMenuItem.Text = "Help";
            helpMenuItem.ToolTipText = "Help";
            helpMenuItem.Click += new System.EventHandler(helpMenuItem_Click);
            // 
            // trainingVideosMenuItem
            // 
            trainingVideosMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("trainingVideosMenuItem.Image")));
            trainingVideosMenuItem.Name = "trainingVideosMenuItem";
            trainingVideosMenuItem.Size = new System.Drawing.Size(158, 22);
            trainingVideosMenuItem.Text = "Videos";
            trainingVideosMenuItem.Click += new System.EventHandler(trainingVideosMenuItem_Click);
            // 
            // aboutProductMenuItem
            // 
            aboutProductMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aboutProductMenuItem.Image")));
            aboutProductMenuItem.Name = "aboutProductMenuItem";
            aboutProductMenuItem.Size = new System.Drawing.Size(158, 22);
            aboutProductMenuItem.Text = "About";
            aboutProductMenuItem.ToolTipText = "About";
            aboutProductMenuItem.Click += new System.EventHandler(aboutProductMenuItem_Click);
            // 
            // requestFeatureMenuItem
            // 
            requestFeatureMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("requestFeatureMenuItem.Image")));
            requestFeatureMenuItem.Name = "requestFeatureMenuItem";
            requestFeatureMenuItem.Size = new System.Drawing.Size(158, 22);
            requestFeatureMenuItem.Text = "Request Enhancement";
            requestFeatureMenuItem.Click += new System.EventHandler(requestFeatureMenuItem_Click);
            // 
            // reportABugMenuItem
            // 
            reportABugMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("reportABugMenuItem.Image")));
            reportABugMenuItem.Name = "reportABugMenuItem";
            reportABugMenuItem.Size = new System.Drawing.Size(158, 22);
            reportABugMenuItem.Text = "Report a Bug";
            reportABugMenuItem.Click += new System.EventHandler(reportABugMenuItem_Click);
            // 
            // licenseMenuItem
            // 
            licenseMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("licenseMenuItem.Image")));
            licenseMenuItem.Name = "licenseMenuItem";
            licenseMenuItem.Size = new System.Drawing.Size(158, 22);
            licenseMenuItem.Text = "License";
            licenseMenuItem.ToolTipText = "License";
            licenseMenuItem.Click += new System.EventHandler(licenseMenuItem_Click);
            // 
            // menuSeparator4
            // 
            menuSeparator4.Name = "menuSeparator4";
            menuSeparator4.Size = new System.Drawing.Size(155, 6);
            // 
            // exitMenuItem
            // 
            exitMenuItem.Name = "exitMenuItem";
            exitMenuItem.Size = new System.Drawing.Size(158, 22);
            exitMenuItem.Text = "Exit";
            exitMenuItem.ToolTipText = "Exit";
            exitMenuItem.Click += new System.EventHandler(exitMenuItem_Click);
            // 
            // userGuideButton
            // 
            userGuideButton.Image = ((System.Drawing.Image)(resources.GetObject("userGuideButton.Image")));
            userGuideButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            userGuideButton.Name = "userGuideButton";
            userGuideButton.Size = new System.Drawing.Size(51, 40);
            userGuideButton.Text = "User Guide";
            userGuideButton.Visible = false;
            // 
            // videosButton
            // 
            videosButton.Image = ((System.Drawing.Image)(resources.GetObject("videosButton.Image")));
            videosButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            videosButton.Name = "videosButton";
            videosButton.Size = new System.Drawing.Size(56, 40);
            videosButton.Text = "Training Videos";
            videosButton.Visible = false;
            // 
            // buyNowButton
            // 
            buyNowButton.Image = ((System.Drawing.Image)(resources.GetObject("buyNowButton.Image")));
            buyNowButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            buyNowButton.Name = "buyNowButton";
            buyNowButton.Size = new System.Drawing.Size(51, 40);
            buyNowButton.Text = "Buy Now";
            buyNowButton.Visible = false;
            // 
            // manageLicensingButton
            // 
            manageLicensingButton.Image = ((System.Drawing.Image)(resources.GetObject("manageLicensingButton.Image")));
            manageLicensingButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            manageLicensingButton.Name = "manageLicensingButton";
            manageLicensingButton.Size = new System.Drawing.Size(52, 40);
            manageLicensingButton.Text = "Manage Licensing";
            manageLicensingButton.Visible = false;
            // 
            // toolSeparator1
            // 
            toolSeparator1.Name = "toolSeparator1";
            toolSeparator1.Size = new System.Drawing.Size(6, 43);
            toolSeparator1.Visible = false;
            // 
            // requestEnhancementButton
            // 
            requestEnhancementButton.Image = ((System.Drawing.Image)(resources.GetObject("requestEnhancementButton.Image")));
            requestEnhancementButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            requestEnhancementButton.Name = "requestEnhancementButton";
            requestEnhancementButton.Size = new System.Drawing.Size(46, 40);
            requestEnhancementButton.Text = "Request Enhancement";
            requestEnhancementButton.Visible = false;
            // 
            // reportBugButton
            // 
            reportBugButton.Image = ((System.Drawing.Image)(resources.GetObject("reportBugButton.Image")));
            reportBugButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            reportBugButton.Name = "reportBugButton";
            reportBugButton.Size = new System.Drawing.Size(55, 40);
            reportBugButton.Text = "Report a Bug";
            reportBugButton.Visible = false;
            // 
            // aboutButton
            // 
            aboutButton.Image = ((System.Drawing.Image)(resources.GetObject("aboutButton.Image")));
            aboutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            aboutButton.Name = "aboutButton";
            aboutButton.Size = new System.Drawing.Size(55, 40);
            aboutButton.Text = "About";
            aboutButton.Visible = false;
            // 
            // toolSeparator2
            // 
            toolSeparator2.Name = "toolSeparator2";
            toolSeparator2.Size = new System.Drawing.Size(6, 43);
            toolSeparator2.Visible = false;
            // 
            // optionsButton
            // 
            optionsButton.Image = ((System.Drawing.Image)(resources.GetObject("optionsButton.Image")));
            optionsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            optionsButton.Name = "optionsButton";
            optionsButton.Size = new System.Drawing.Size(69, 40);
            optionsButton.Text = "Options";
            optionsButton.ToolTipText = "Options";
            optionsButton.Click += new System.EventHandler(optionsButton_Click);
            // 
            // toolSeparator3
            // 
            toolSeparator3.Name = "toolSeparator3";
            toolSeparator3.Size = new System.Drawing.Size(6, 43);
            // 
            // helpButton
            // 
            helpButton.Image = ((System.Drawing.Image)(resources.GetObject("helpButton.Image")));
            helpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            helpButton.Name = "helpButton";
            helpButton.Size = new System.Drawing.Size(52, 40);
            helpButton.Text = "Help";
            helpButton.ToolTipText = "Help";
            helpButton.Click += new System.EventHandler(helpButton_Click);
            // 
            // trainingVideosButton
            // 
            trainingVideosButton.Image = ((System.Drawing.Image)(resources.GetObject("trainingVideosButton.Image")));
            trainingVideosButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            trainingVideosButton.Name = "trainingVideosButton";
            trainingVideosButton.Size = new System.Drawing.Size(62, 40);
            trainingVideosButton.Text = "Videos";
            trainingVideosButton.Click += new System.EventHandler(trainingVideosButton_Click);
            // 
            // supportButton
            // 
            supportButton.Image = ((System.Drawing.Image)(resources.GetObject("supportButton.Image")));
            supportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            supportButton.Name = "supportButton";
            supportButton.Size = new System.Drawing.Size(78, 40);
            supportButton.Text = "TELBEZO Support App";
            supportButton.Click += new System.EventHandler(supportButton_Click);
            // 
            // aboutProductButton
            // 
            aboutProductButton.Image = ((System.Drawing.Image)(resources.GetObject("aboutProductButton.Image")));
            aboutProductButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            aboutProductButton.Name = "aboutProductButton";
            aboutProductButton.Size = new System.Drawing.Size(60, 40);
            aboutProductButton.Text = "About";
            aboutProductButton.ToolTipText = "About";
            aboutProductButton.Click += new System.EventHandler(aboutProductButton_Click);
            // 
            // statusStrip
            // 
            statusStrip.Location = new System.Drawing.Point(0, 528);
            statusStrip.Name = "statusStrip1";
            statusStrip.Size = new System.Drawing.Size(392, 22);
            statusStrip.TabIndex = 10;
            statusStrip.Text = "statusStrip1";
            // 
            // clearSelectionButton
            // 
            clearSelectionButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            clearSelectionButton.Location = new System.Drawing.Point(35, 46);
            clearSelectionButton.Name = "clearSelectionButton";
            clearSelectionButton.Size = new System.Drawing.Size(171, 31);
            clearSelectionButton.TabIndex = 34;
            clearSelectionButton.Text = "Structures";
            clearSelectionButton.UseVisualStyleBackColor = true;
            clearSelectionButton.Click += new System.EventHandler(clearSelectionButton_Click);
            // 
            // selectAllButton
            // 
            selectAllButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            selectAllButton.Location = new System.Drawing.Point(35, 83);
            selectAllButton.Name = "selectAllButton";
            selectAllButton.Size = new System.Drawing.Size(171, 31);
            selectAllButton.TabIndex = 35;
            selectAllButton.Text = "All";
            selectAllButton.UseVisualStyleBackColor = true;
            selectAllButton.Click += new System.EventHandler(selectAllButton_Click);
            // 
            // networksButton
            // 
            networksButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            networksButton.Location = new System.Drawing.Point(212, 83);
            networksButton.Name = "networksButton";
            networksButton.Size = new System.Drawing.Size(171, 31);
            networksButton.TabIndex = 37;
            networksButton.Text = "Networks...";
            networksButton.UseVisualStyleBackColor = true;
            networksButton.Click += new System.EventHandler(networksButton_Click);
            // 
            // pickButton
            // 
            pickButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            pickButton.Location = new System.Drawing.Point(212, 46);
            pickButton.Name = "pickButton";
            pickButton.Size = new System.Drawing.Size(171, 31);
            pickButton.TabIndex = 36;
            pickButton.Text = "Pipes";
            pickButton.UseVisualStyleBackColor = true;
            pickButton.Click += new System.EventHandler(pickButton_Click);
            // 
            // pipesTabPage
            // 
            pipesTabPage.BackColor = System.Drawing.Color.WhiteSmoke;
            pipesTabPage.Controls.Add(pipeDiameterLabel);
            pipesTabPage.Controls.Add(pipeDiameterCombo);
            pipesTabPage.Controls.Add(pipeNotesRichTextBox);
            pipesTabPage.Controls.Add(pipeNotesLabel);
            pipesTabPage.Controls.Add(pipeTypeCombo);
            pipesTabPage.Controls.Add(pipeSizeCombo);
            pipesTabPage.Controls.Add(pipeTypeLabel);
            pipesTabPage.Controls.Add(pipeSizeLabel);
            pipesTabPage.Controls.Add(pipeCountLabel);
            pipesTabPage.Controls.Add(pipesSelectedLabel);
            pipesTabPage.Location = new System.Drawing.Point(4, 22);
            pipesTabPage.Name = "pipesTabPage";
            pipesTabPage.Padding = new System.Windows.Forms.Padding(3);
            pipesTabPage.Size = new System.Drawing.Size(371, 333);
            pipesTabPage.TabIndex = 1;
            pipesTabPage.Text = "Pipes";
            // 
            // pipeDiameterLabel
            // 
            pipeDiameterLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            pipeDiameterLabel.AutoSize = true;
            pipeDiameterLabel.Location = new System.Drawing.Point(49, 95);
            pipeDiameterLabel.Name = "pipeDiameterLabel";
            pipeDiameterLabel.Size = new System.Drawing.Size(104, 13);
            pipeDiameterLabel.TabIndex = 66;
            pipeDiameterLabel.Text = "Structure Name Contains";
            pipeDiameterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pipeDiameterCombo
            // 
            pipeDiameterCombo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pipeDiameterCombo.FormattingEnabled = true;
            pipeDiameterCombo.Location = new System.Drawing.Point(173, 92);
            pipeDiameterCombo.Name = "pipeDiameterCombo";
            pipeDiameterCombo.Size = new System.Drawing.Size(191, 21);
            pipeDiameterCombo.Sorted = true;
            pipeDiameterCombo.TabIndex = 65;
            // 
            // pipeNotesRichTextBox
            // 
            pipeNotesRichTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pipeNotesRichTextBox.Location = new System.Drawing.Point(173, 122);
            pipeNotesRichTextBox.Name = "pipeNotesRichTextBox";
            pipeNotesRichTextBox.Size = new System.Drawing.Size(191, 54);
            pipeNotesRichTextBox.TabIndex = 64;
            pipeNotesRichTextBox.Text = "";
            // 
            // pipeNotesLabel
            // 
            pipeNotesLabel.AutoSize = true;
            pipeNotesLabel.Location = new System.Drawing.Point(90, 125);
            pipeNotesLabel.Name = "pipeNotesLabel";
            pipeNotesLabel.Size = new System.Drawing.Size(63, 13);
            pipeNotesLabel.TabIndex = 63;
            pipeNotesLabel.Text = "Y Offset Above";
            // 
            // pipeTypeCombo
            // 
            pipeTypeCombo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pipeTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            pipeTypeCombo.FormattingEnabled = true;
            pipeTypeCombo.Location = new System.Drawing.Point(173, 62);
            pipeTypeCombo.Name = "pipeTypeCombo";
            pipeTypeCombo.Size = new System.Drawing.Size(191, 21);
            pipeTypeCombo.Sorted = true;
            pipeTypeCombo.TabIndex = 57;
            // 
            // pipeSizeCombo
            // 
            pipeSizeCombo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pipeSizeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            pipeSizeCombo.FormattingEnabled = true;
            pipeSizeCombo.Location = new System.Drawing.Point(173, 32);
            pipeSizeCombo.Name = "pipeSizeCombo";
            pipeSizeCombo.Size = new System.Drawing.Size(191, 21);
            pipeSizeCombo.Sorted = true;
            pipeSizeCombo.TabIndex = 56;
            // 
            // pipeTypeLabel
            // 
            pipeTypeLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            pipeTypeLabel.AutoSize = true;
            pipeTypeLabel.Location = new System.Drawing.Point(44, 65);
            pipeTypeLabel.Name = "pipeTypeLabel";
            pipeTypeLabel.Size = new System.Drawing.Size(109, 13);
            pipeTypeLabel.TabIndex = 61;
            pipeTypeLabel.Text = "Type";
            pipeTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pipeSizeLabel
            // 
            pipeSizeLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            pipeSizeLabel.AutoSize = true;
            pipeSizeLabel.Location = new System.Drawing.Point(53, 35);
            pipeSizeLabel.Name = "pipeSizeLabel";
            pipeSizeLabel.Size = new System.Drawing.Size(100, 13);
            pipeSizeLabel.TabIndex = 60;
            pipeSizeLabel.Text = "Pipe System Contains";
            pipeSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pipeCountLabel
            // 
            pipeCountLabel.AutoSize = true;
            pipeCountLabel.Location = new System.Drawing.Point(92, 10);
            pipeCountLabel.Name = "pipeCountLabel";
            pipeCountLabel.Size = new System.Drawing.Size(13, 13);
            pipeCountLabel.TabIndex = 58;
            pipeCountLabel.Text = "0";
            // 
            // pipesSelectedLabel
            // 
            pipesSelectedLabel.AutoSize = true;
            pipesSelectedLabel.Location = new System.Drawing.Point(5, 10);
            pipesSelectedLabel.Name = "pipesSelectedLabel";
            pipesSelectedLabel.Size = new System.Drawing.Size(81, 13);
            pipesSelectedLabel.TabIndex = 59;
            pipesSelectedLabel.Text = "Pipes in Selected Networks...";
            // 
            // structuresTabPage
            // 
            structuresTabPage.BackColor = System.Drawing.Color.WhiteSmoke;
            structuresTabPage.Controls.Add(structureNotesRichTextBox);
            structuresTabPage.Controls.Add(structureNotesLabel);
            structuresTabPage.Controls.Add(structureTypeCombo);
            structuresTabPage.Controls.Add(structureDepthCombo);
            structuresTabPage.Controls.Add(structureRimCombo);
            structuresTabPage.Controls.Add(structureMaxSizeCombo);
            structuresTabPage.Controls.Add(structureSizeCombo);
            structuresTabPage.Controls.Add(structureTypeLabel);
            structuresTabPage.Controls.Add(structureRimLabel);
            structuresTabPage.Controls.Add(structureSizeLabel);
            structuresTabPage.Controls.Add(structureShapeLabel);
            structuresTabPage.Controls.Add(structureDepthLabel);
            structuresTabPage.Controls.Add(structureOwnerLabel);
            structuresTabPage.Controls.Add(structureMaxSizeLabel);
            structuresTabPage.Controls.Add(structureNameLabel);
            structuresTabPage.Controls.Add(structureShapeCombo);
            structuresTabPage.Controls.Add(structureOwnerCombo);
            structuresTabPage.Controls.Add(structureNameCombo);
            structuresTabPage.Controls.Add(structureCountLabel);
            structuresTabPage.Controls.Add(structuresSelectedLabel);
            structuresTabPage.Location = new System.Drawing.Point(4, 22);
            structuresTabPage.Name = "structuresTabPage";
            structuresTabPage.Padding = new System.Windows.Forms.Padding(3);
            structuresTabPage.Size = new System.Drawing.Size(371, 333);
            structuresTabPage.TabIndex = 0;
            structuresTabPage.Text = "Structures";
            // 
            // structureNotesRichTextBox
            // 
            structureNotesRichTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            structureNotesRichTextBox.Location = new System.Drawing.Point(170, 275);
            structureNotesRichTextBox.Name = "structureNotesRichTextBox";
            structureNotesRichTextBox.Size = new System.Drawing.Size(191, 54);
            structureNotesRichTextBox.TabIndex = 53;
            structureNotesRichTextBox.Text = "";
            // 
            // structureNotesLabel
            // 
            structureNotesLabel.AutoSize = true;
            structureNotesLabel.Location = new System.Drawing.Point(87, 275);
            structureNotesLabel.Name = "structureNotesLabel";
            structureNotesLabel.Size = new System.Drawing.Size(63, 13);
            structureNotesLabel.TabIndex = 52;
            structureNotesLabel.Text = "Y Offset Above";
            // 
            // structureTypeCombo
            // 
            structureTypeCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            structureTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            structureTypeCombo.FormattingEnabled = true;
            structureTypeCombo.Location = new System.Drawing.Point(170, 248);
            structureTypeCombo.Name = "structureTypeCombo";
            structureTypeCombo.Size = new System.Drawing.Size(191, 21);
            structureTypeCombo.Sorted = true;
            structureTypeCombo.TabIndex = 41;
            // 
            // structureDepthCombo
            // 
            structureDepthCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            structureDepthCombo.FormattingEnabled = true;
            structureDepthCombo.Location = new System.Drawing.Point(170, 189);
            structureDepthCombo.Name = "structureDepthCombo";
            structureDepthCombo.Size = new System.Drawing.Size(191, 21);
            structureDepthCombo.Sorted = true;
            structureDepthCombo.TabIndex = 39;
            // 
            // structureRimCombo
            // 
            structureRimCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            structureRimCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            structureRimCombo.FormattingEnabled = true;
            structureRimCombo.Location = new System.Drawing.Point(170, 218);
            structureRimCombo.Name = "structureRimCombo";
            structureRimCombo.Size = new System.Drawing.Size(191, 21);
            structureRimCombo.Sorted = true;
            structureRimCombo.TabIndex = 40;
            // 
            // structureMaxSizeCombo
            // 
            structureMaxSizeCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            structureMaxSizeCombo.FormattingEnabled = true;
            structureMaxSizeCombo.Location = new System.Drawing.Point(170, 159);
            structureMaxSizeCombo.Name = "structureMaxSizeCombo";
            structureMaxSizeCombo.Size = new System.Drawing.Size(191, 21);
            structureMaxSizeCombo.Sorted = true;
            structureMaxSizeCombo.TabIndex = 38;
            // 
            // structureSizeCombo
            // 
            structureSizeCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            structureSizeCombo.FormattingEnabled = true;
            structureSizeCombo.Location = new System.Drawing.Point(170, 129);
            structureSizeCombo.Name = "structureSizeCombo";
            structureSizeCombo.Size = new System.Drawing.Size(191, 21);
            structureSizeCombo.Sorted = true;
            structureSizeCombo.TabIndex = 37;
            // 
            // structureTypeLabel
            // 
            structureTypeLabel.AutoSize = true;
            structureTypeLabel.Location = new System.Drawing.Point(41, 249);
            structureTypeLabel.Name = "structureTypeLabel";
            structureTypeLabel.Size = new System.Drawing.Size(109, 13);
            structureTypeLabel.TabIndex = 46;
            structureTypeLabel.Text = "Type";
            structureTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // structureRimLabel
            // 
            structureRimLabel.AutoSize = true;
            structureRimLabel.Location = new System.Drawing.Point(50, 222);
            structureRimLabel.Name = "structureRimLabel";
            structureRimLabel.Size = new System.Drawing.Size(100, 13);
            structureRimLabel.TabIndex = 45;
            structureRimLabel.Text = "Pipe System Contains";
            structureRimLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // structureSizeLabel
            // 
            structureSizeLabel.AutoSize = true;
            structureSizeLabel.Location = new System.Drawing.Point(112, 132);
            structureSizeLabel.Name = "structureSizeLabel";
            structureSizeLabel.Size = new System.Drawing.Size(38, 13);
            structureSizeLabel.TabIndex = 44;
            structureSizeLabel.Text = "Size";
            structureSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // structureShapeLabel
            // 
            structureShapeLabel.AutoSize = true;
            structureShapeLabel.Location = new System.Drawing.Point(114, 102);
            structureShapeLabel.Name = "structureShapeLabel";
            structureShapeLabel.Size = new System.Drawing.Size(36, 13);
            structureShapeLabel.TabIndex = 47;
            structureShapeLabel.Text = "Shape";
            structureShapeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // structureDepthLabel
            // 
            structureDepthLabel.AutoSize = true;
            structureDepthLabel.Location = new System.Drawing.Point(81, 193);
            structureDepthLabel.Name = "structureDepthLabel";
            structureDepthLabel.Size = new System.Drawing.Size(69, 13);
            structureDepthLabel.TabIndex = 48;
            structureDepthLabel.Text = "Depth";
            structureDepthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // structureOwnerLabel
            // 
            structureOwnerLabel.AutoSize = true;
            structureOwnerLabel.Location = new System.Drawing.Point(111, 72);
            structureOwnerLabel.Name = "structureOwnerLabel";
            structureOwnerLabel.Size = new System.Drawing.Size(39, 13);
            structureOwnerLabel.TabIndex = 49;
            structureOwnerLabel.Text = "Owner";
            structureOwnerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // structureMaxSizeLabel
            // 
            structureMaxSizeLabel.AutoSize = true;
            structureMaxSizeLabel.Location = new System.Drawing.Point(18, 164);
            structureMaxSizeLabel.Name = "structureMaxSizeLabel";
            structureMaxSizeLabel.Size = new System.Drawing.Size(132, 13);
            structureMaxSizeLabel.TabIndex = 51;
            structureMaxSizeLabel.Text = "Max Size";
            structureMaxSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // structureNameLabel
            // 
            structureNameLabel.AutoSize = true;
            structureNameLabel.Location = new System.Drawing.Point(103, 42);
            structureNameLabel.Name = "structureNameLabel";
            structureNameLabel.Size = new System.Drawing.Size(47, 13);
            structureNameLabel.TabIndex = 50;
            structureNameLabel.Text = "Name";
            structureNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // structureShapeCombo
            // 
            structureShapeCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            structureShapeCombo.FormattingEnabled = true;
            structureShapeCombo.Location = new System.Drawing.Point(170, 99);
            structureShapeCombo.Name = "structureShapeCombo";
            structureShapeCombo.Size = new System.Drawing.Size(191, 21);
            structureShapeCombo.Sorted = true;
            structureShapeCombo.TabIndex = 36;
            // 
            // structureOwnerCombo
            // 
            structureOwnerCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            structureOwnerCombo.FormattingEnabled = true;
            structureOwnerCombo.Location = new System.Drawing.Point(170, 69);
            structureOwnerCombo.Name = "structureOwnerCombo";
            structureOwnerCombo.Size = new System.Drawing.Size(191, 21);
            structureOwnerCombo.Sorted = true;
            structureOwnerCombo.TabIndex = 35;
            // 
            // structureNameCombo
            // 
            structureNameCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            structureNameCombo.FormattingEnabled = true;
            structureNameCombo.Location = new System.Drawing.Point(170, 39);
            structureNameCombo.Name = "structureNameCombo";
            structureNameCombo.Size = new System.Drawing.Size(191, 21);
            structureNameCombo.Sorted = true;
            structureNameCombo.TabIndex = 34;
            // 
            // structureCountLabel
            // 
            structureCountLabel.AutoSize = true;
            structureCountLabel.Location = new System.Drawing.Point(114, 10);
            structureCountLabel.Name = "structureCountLabel";
            structureCountLabel.Size = new System.Drawing.Size(13, 13);
            structureCountLabel.TabIndex = 42;
            structureCountLabel.Text = "0";
            // 
            // structuresSelectedLabel
            // 
            structuresSelectedLabel.AutoSize = true;
            structuresSelectedLabel.Location = new System.Drawing.Point(5, 10);
            structuresSelectedLabel.Name = "structuresSelectedLabel";
            structuresSelectedLabel.Size = new System.Drawing.Size(103, 13);
            structuresSelectedLabel.TabIndex = 43;
            structuresSelectedLabel.Text = "Structures in Selected Networks...";
            // 
            // tabControl
            // 
            tabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right;
            tabControl.Controls.Add(structuresTabPage);
            tabControl.Controls.Add(pipesTabPage);
            tabControl.Location = new System.Drawing.Point(8, 125);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(379, 359);
            tabControl.TabIndex = 17;
            // 
            // cancelButton
            // 
            cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(308, 490);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 31);
            cancelButton.TabIndex = 40;
            cancelButton.Text = "Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new System.EventHandler(cancelButton_Click);
            // 
            // updateButton
            // 
            updateButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            updateButton.Location = new System.Drawing.Point(227, 490);
            updateButton.Name = "updateButton";
            updateButton.Size = new System.Drawing.Size(75, 31);
            updateButton.TabIndex = 39;
            updateButton.Text = "Update";
            updateButton.UseVisualStyleBackColor = true;
            updateButton.Click += new System.EventHandler(updateButton_Click);
            // 
            // setTagsButton
            // 
            setTagsButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            setTagsButton.Location = new System.Drawing.Point(149, 490);
            setTagsButton.Name = "setTagsButton";
            setTagsButton.Size = new System.Drawing.Size(75, 31);
            setTagsButton.TabIndex = 38;
            setTagsButton.Text = "Set Tags";
            setTagsButton.UseVisualStyleBackColor = true;
            setTagsButton.Click += new System.EventHandler(setTagsButton_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 550);
            this.Controls.Add(cancelButton);
            this.Controls.Add(updateButton);
            this.Controls.Add(setTagsButton);
            this.Controls.Add(clearSelectionButton);
            this.Controls.Add(selectAllButton);
            this.Controls.Add(networksButton);
            this.Controls.Add(pickButton);
            this.Controls.Add(tabControl);
            this.Controls.Add(mainToolStrip);
            this.Controls.Add(statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(2000, 589);
            this.MinimumSize = new System.Drawing.Size(408, 589);
            this.Name = "MainForm";
            this.Text = "VelbeLia - Tag Structures & Pipes";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(MainForm_FormClosing);
            this.Shown += new System.EventHandler(MainForm_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(MainForm_Paint);
            mainToolStrip.ResumeLayout(false);
            mainToolStrip.PerformLayout();
            pipesTabPage.ResumeLayout(false);
            pipesTabPage.PerformLayout();
            structuresTabPage.ResumeLayout(false);
            structuresTabPage.PerformLayout();
            tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
