/*
 * Moves settings between the Update Layouts form's controls and two settings objects, saves them,
 * and runs the layout update for the rows the user checks. On load, SetupControls fills the
 * pickers from the drawing and UpdateSheetControls applies saved values. On closing, SaveSettings
 * reads the controls through GetAllSettings, writes the user settings to the registry and writes
 * the general settings into the drawing database. RunAnalysis collects the checked grid rows and
 * rejects an empty or duplicate selection. It then checks that the needed block definitions exist
 * and hands the rows to a Layouts object, closing the form if the update succeeds. Progress from
 * that work reaches the progress bar through ReportGenerationProgress, which pumps messages with
 * Application.DoEvents so the form repaints while the work runs on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

using TELBEZO.Analytics.Client;
using TELBEZO.Accounts.Shared;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.CIM.SheetGenerator {
    /// <summary>
    /// Interface to Update Layouts features.
    /// </summary>
    internal partial class UpdateLayoutsForm : Form, ISheetGeneratorForm {

        #region "Private Methods"

        //**********************************************
        // UpdateControlSettings
        //**********************************************
        /// <summary>
        /// Update the control using the settings from the specified object
        /// </summary>
        /// <param name="plotSettings"></param>
        /// <param name="updateControlSettings"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateControlSettings(GeneralSettings plotSettings, UpdateLayoutsSettings updateControlSettings) {

            // -----------------------------------------------
            // Update Sheets Tab
            // -----------------------------------------------
            PlanAndProfileCheckbox.Checked = updateControlSettings.PlanAndProfile;
            // The layout-type checkboxes, alignment, source, stations, start layout name and north
            // arrow come from the update-layouts settings, while the viewshape layers and
            // print-area blocks further down come from the general settings.
            PlanAndPlanCheckbox.Checked = updateControlSettings.PlanAndPlan;
            ProfileAndProfileCheckbox.Checked = updateControlSettings.ProfileAndProfile;
            PlanOnlyCheckbox.Checked = updateControlSettings.PlanOnly;
            ProfileOnlyCheckbox.Checked = updateControlSettings.ProfileOnly;
            ControlsHelpers.UpdateTextBoxControl(AlignmentNameCombo, updateControlSettings.AlignmentName);
            ControlsHelpers.UpdateTextBoxControl(ViewshapeAndPrintBlockSourceCombo, updateControlSettings.ViewshapeAndPrintBlockSource);
            // These four values belong to GeneralSettings, so they are saved into the drawing
            // along with the matchline and option values, not only into the registry. Unlike the
            // update-layouts fields above, they pass true as a third argument.
            ControlsHelpers.UpdateTextBoxControl(PlanViewShapeLayerCombo, plotSettings.PlanViewshapeLayer, true);
            ControlsHelpers.UpdateTextBoxControl(PlanPrintAreaCombo, plotSettings.PlanPrintAreaBlockName, true);
            ControlsHelpers.UpdateTextBoxControl(ProfileViewshapeLayerCombo, plotSettings.ProfileViewshapeLayer, true);
            ControlsHelpers.UpdateTextBoxControl(ProfilePrintAreaCombo, plotSettings.ProfilePrintAreaBlockName, true);
            ControlsHelpers.UpdateTextBoxControl(StartStationTextBox, updateControlSettings.StartStation);
            ControlsHelpers.UpdateTextBoxControl(EndStationTextBox, updateControlSettings.EndStation);
            ControlsHelpers.UpdateTextBoxControl(StartLayoutNameTextBox, updateControlSettings.StartLayoutName);
            // GetAllSettings reads this control back through SelectedItem rather than Text, so
            // only a selected item carries through when settings are saved. With nothing selected,
            // the localized "EMPTY" string is stored instead.
            ControlsHelpers.UpdateComboBoxControl(NorthArrowBlockCombo, updateControlSettings.NorthArrowBlockName);

            // -----------------------------------------------
            // Update Matchlines Tab
            // -----------------------------------------------
            MatchlinesTabCheckbox.Checked = plotSettings.CreateMatchlineBlocks;
            // All matchline values live in GeneralSettings, and GetAllSettings writes them back in
            // the same order.
            ControlsHelpers.UpdateTextBoxControl(MatchlinesBlockNameCombo, plotSettings.MatchlineBlockName, true);
            ControlsHelpers.UpdateTextBoxControl(MatchlinesBlockStationAttributeCombo, plotSettings.MatchlineBlockStationAttribute);
            ControlsHelpers.UpdateTextBoxControl(MatchlinesBlockAdjacentSheetNameAttributeCombo, plotSettings.MatchlineBlockAdjacentSheetNameAttribute);
            ControlsHelpers.UpdateTextBoxControl(MatchlinesBlockAdjacentSheetNumberAttrCombo, plotSettings.MatchlineBlockAdjacentSheetNumberAttribute);
            ControlsHelpers.UpdateTextBoxControl(MatchlinesBlockFlipStateAttrCombo, plotSettings.MatchlineBlockFlipStateAttribute);
            MatchlinesFirstSheetCheckbox.Checked = plotSettings.CreateFirstMatchlineBlock;
            MatchlinesLastSheetCheckbox.Checked = plotSettings.CreateLastMatchlineBlock;
            ControlsHelpers.UpdateTextBoxControl(MatchlinesLineBlockLayerCombo, plotSettings.MatchlineBlockLayer);
            MatchLinesProfileDrawingsCheckBox.Checked = plotSettings.CreateProfileMatchlineBlocks;
            
            // These two controls take lists of names rather than a single value. GetAllSettings
            // reads them back as lists with GetComboBoxTextItems.
            ControlsHelpers.UpdateComboBoxControl(MatchlineTextComboBox, plotSettings.MatchlineTextProfileNames);
            ControlsHelpers.UpdateComboBoxControl(MatchlineTextPipesCombo, plotSettings.MatchlineTextPipeNetworkNames);
            // The horizontal offset is kept as text and assigned directly, with no parsing here,
            // so whatever string is stored reaches the layout code as typed.
            MatchlineHorizontalOffsetTextBox.Text = plotSettings.MatchlineHorizontalOffset;

            // -----------------------------------------------
            // Update Options Tab
            // -----------------------------------------------
            ProfileBlockAndLayerSameAsPlanCheckbox.Checked = updateControlSettings.ProfileBlockAndLayerSameAsPlan;
            // ViewportScale is also kept as text. Together with the layout name template, it is
            // read back in the Options section of GetAllSettings.
            ViewportScaleTextBox.Text = plotSettings.ViewportScale;
            LayoutNameTemplateCombo.Text = plotSettings.LayoutNameTemplate;
            // GetAllSettings reads the sheet set choice back with GetSelectedSheetSet.
            UpdateFileSheetSetCombo(plotSettings.SheetSetFile);
        }
        
        #endregion

        #region "Settings Methods"
        
        //**********************************************
        // SaveSettings
        //**********************************************
        /// <summary>
        /// Saves the settings to the registry and to the drawing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveSettings() {
            // The empty catch below covers every step, including the write into the drawing. Any
            // failure here is dropped silently, so the caller cannot tell whether anything was
            // saved.
            try {

                // ------------------------------------------------
                // Get the user interface controls
                // ------------------------------------------------
                GeneralSettings plotSettings;
                
                // GetAllSettings returns the update-layouts settings and fills plotSettings
                // through its out parameter. Both are stored on the current user settings before
                // the registry write below, so that write includes them.
                UserSettings.GetCurrent().UpdateLayoutsSettings = GetAllSettings(out plotSettings);
                UserSettings.GetCurrent().GeneralSettings = plotSettings;

                // ------------------------------------------------
                // User might of moved or adjusted the window size.
                // So only save that info if the window is in the Normal state. 
                // ------------------------------------------------
                if (WindowState == FormWindowState.Normal) {
                    UserSettings.GetCurrent().UpdateLayoutsFormWindowPosition = this.Location;
                    UserSettings.GetCurrent().UpdateLayoutsFormWindowSize = this.Size; 
                }

                // This runs after all assignments above so the registry receives the complete set.
                // If it throws, the drawing save that follows is skipped as well.
                UserSettings.GetCurrent().WriteToRegistry();

                // ------------------------------------------------
                // Save the settings in the drawing.
                // ------------------------------------------------
                SheetGenerator.SaveAllSettingsToDrawing(Document.Database, plotSettings);

            } catch {
                // Do nothing if we couldn't save to the registry.
                // Saving user settings is unimportant, and doesn't
                // merit bugging the user
            }
        }

        //**********************************************
        // GetAllSettings
        //**********************************************
        /// <summary>
        /// Gets the settings from the controls.
        /// </summary>
        /// <param name="plotSettings">The general settings.</param>
        /// <returns>The update layouts settings.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private UpdateLayoutsSettings GetAllSettings(out GeneralSettings plotSettings) {

            // ----------------------------------------------------
            // Create our settings object
            // ----------------------------------------------------
            UpdateLayoutsSettings updateControlSettings = new UpdateLayoutsSettings();

            // ----------------------------------------------------
            // Get the currently saved settings for the sheets generator file
            // names so we don't lose these settings as only the Create
            // Sheet Sets form saves these settings.
            // ----------------------------------------------------
            plotSettings = UserSettings.GetCurrent().GeneralSettings;

            // ----------------------------------------------------
            // Update Sheets Tab
            // ----------------------------------------------------
            updateControlSettings.PlanAndProfile = PlanAndProfileCheckbox.Checked;
            // A new UpdateLayoutsSettings is built on every call, so any of its properties not
            // assigned here keeps the type's default. The general settings, by contrast, start
            // from the current user values.
            updateControlSettings.PlanAndPlan = PlanAndPlanCheckbox.Checked;
            updateControlSettings.ProfileAndProfile = ProfileAndProfileCheckbox.Checked;
            updateControlSettings.PlanOnly = PlanOnlyCheckbox.Checked;
            updateControlSettings.ProfileOnly = ProfileOnlyCheckbox.Checked;
            updateControlSettings.AlignmentName = AlignmentNameCombo.Text;
            plotSettings.PlanViewshapeLayer = PlanViewShapeLayerCombo.Text;
            plotSettings.ProfileViewshapeLayer = ProfileViewshapeLayerCombo.Text;
            plotSettings.PlanPrintAreaBlockName = PlanPrintAreaCombo.Text;
            plotSettings.ProfilePrintAreaBlockName = ProfilePrintAreaCombo.Text;
            updateControlSettings.StartStation = StartStationTextBox.Text;
            updateControlSettings.EndStation = EndStationTextBox.Text;
            updateControlSettings.StartLayoutName = StartLayoutNameTextBox.Text;
            // SelectedItem is null when the user has made no selection. In that case the localized
            // "EMPTY" text becomes the block name, and RunAnalysis later passes that name to
            // BlockDefinitionExists.
            updateControlSettings.NorthArrowBlockName = (NorthArrowBlockCombo.SelectedItem ?? Localizer.GetString("EMPTY")).ToString();
            // This flag sits on the Options tab in UpdateControlSettings but is gathered here with
            // the Sheets values. Its position does not matter, since it is a separate property.
            updateControlSettings.ProfileBlockAndLayerSameAsPlan = ProfileBlockAndLayerSameAsPlanCheckbox.Checked;
            updateControlSettings.ViewshapeAndPrintBlockSource = ViewshapeAndPrintBlockSourceCombo.Text;

            // ----------------------------------------------------
            // Update Matchlines Tab
            // ----------------------------------------------------
            plotSettings.CreateMatchlineBlocks = MatchlinesTabCheckbox.Checked;
            // Matchline values go into the general settings, which are the settings SaveSettings
            // writes into the drawing.
            plotSettings.MatchlineBlockName = MatchlinesBlockNameCombo.Text;
            plotSettings.MatchlineBlockStationAttribute = MatchlinesBlockStationAttributeCombo.Text;
            plotSettings.MatchlineBlockAdjacentSheetNameAttribute = MatchlinesBlockAdjacentSheetNameAttributeCombo.Text;
            plotSettings.MatchlineBlockAdjacentSheetNumberAttribute = MatchlinesBlockAdjacentSheetNumberAttrCombo.Text;
            plotSettings.MatchlineBlockFlipStateAttribute = MatchlinesBlockFlipStateAttrCombo.Text;
            plotSettings.CreateFirstMatchlineBlock = MatchlinesFirstSheetCheckbox.Checked;
            plotSettings.CreateLastMatchlineBlock = MatchlinesLastSheetCheckbox.Checked;
            plotSettings.MatchlineBlockLayer = MatchlinesLineBlockLayerCombo.Text;
            plotSettings.CreateProfileMatchlineBlocks = MatchLinesProfileDrawingsCheckBox.Checked;
            // These two calls mirror UpdateComboBoxControl in UpdateControlSettings, turning each
            // combo's items back into the name lists.
            plotSettings.MatchlineTextProfileNames = ControlsHelpers.GetComboBoxTextItems(MatchlineTextComboBox);
            plotSettings.MatchlineTextPipeNetworkNames = ControlsHelpers.GetComboBoxTextItems(MatchlineTextPipesCombo);
            plotSettings.MatchlineHorizontalOffset = MatchlineHorizontalOffsetTextBox.Text;

            // ----------------------------------------------------
            // Update Options Tab
            // ----------------------------------------------------
            plotSettings.ViewportScale = ViewportScaleTextBox.Text;
            plotSettings.LayoutNameTemplate = LayoutNameTemplateCombo.Text;
            // The sheet set file comes from GetSelectedSheetSet, the counterpart of
            // UpdateFileSheetSetCombo used on load.
            plotSettings.SheetSetFile = GetSelectedSheetSet();

            // Only the update-layouts settings are returned. The caller gets the general settings
            // through the out parameter.
            return updateControlSettings;
        }

        #endregion

        #region "Setup Methods"

        //**********************************************
        // SetupControls
        //**********************************************
        /// <summary>
        /// Setups the controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetupControls() {

            // Alignment names are collected with ObjectHostStatus.All. Block definitions and
            // layers below use ObjectHostStatus.Direct, so the pickers draw on different sets of
            // objects.
            ControlsHelpers.UpdateTextBoxControl(
                AlignmentNameCombo,
                SheetGenerator.GetAlignments(Document.Database, ObjectHostStatus.All).Select(i => i.Name).ToList()
            );

            // The source picker lists local and xref drawings by display name. After these, the
            // localized "this CAD drawing" entry is appended as the last item.
            ControlsHelpers.UpdateTextBoxControl(
                ViewshapeAndPrintBlockSourceCombo,
                SheetGenerator.GetLocalAndXrefDrawings(
                    Document.Database
                ).Select(
                    i => i.DisplayName
                ).ToList()
            );

            // Put in the option for the Xrefs
            ViewshapeAndPrintBlockSourceCombo.Items.Add(Localizer.GetString("THIS_CAD_DRAWING"));

            // ToList runs the block query once, and the same list of names feeds both the north
            // arrow picker and the matchline block picker.
            var allBlocks = SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.Direct)
                .Select(i => i.Name)
                .ToList();

            ControlsHelpers.UpdateComboBoxControl(NorthArrowBlockCombo, allBlocks, false);
            ControlsHelpers.UpdateTextBoxControl(MatchlinesBlockNameCombo, allBlocks, false);

            // Pipe network names offer the choices for MatchlineTextPipeNetworkNames, which
            // UpdateControlSettings and GetAllSettings move to and from this control.
            ControlsHelpers.UpdateComboBoxControl(
                MatchlineTextPipesCombo,
                SheetGenerator.GetPipeNetworks(
                    Document.Database, ObjectHostStatus.All
                ).Select(
                    i => i.Name
                ).ToList(), 
                false
            );

            // Profile names offer the choices for MatchlineTextProfileNames in the same way.
            ControlsHelpers.UpdateComboBoxControl(
                MatchlineTextComboBox,
                SheetGenerator.GetProfiles(
                    Document.Database, ObjectHostStatus.All
                ).Select(
                    i => i.Name
                ).ToList(), 
                false
            );

            // The layer list fills only the matchline block layer picker. The plan and profile
            // viewshape layer controls are not filled here.
            var layers = SheetGenerator.GetAudLayers(
                Document.Database, ObjectHostStatus.Direct
            ).Select(
                i => i.Name
            ).ToList();
            // The false argument is passed the same way as in the block and name-list calls above.
            ControlsHelpers.UpdateTextBoxControl(MatchlinesLineBlockLayerCombo, layers, false);
        }

        #endregion

        #region "Analysis Methods"

        //**********************************************
        // RunAnalysis
        //**********************************************
        /// <summary>
        /// Runs the analysis.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunAnalysis() {

            // ----------------------------------------
            // Verify the analysis is available for them to use.
            // ----------------------------------------
            if (!Common.AnalysesAreAvailable(Analytic)) {
                // This return happens before the controls are disabled and before the try block,
                // so the form is left as it was and the finally block does not run.
                return;
            }

            // Only the result of UpdateLayoutsByLayoutInfo sets this flag. Every other path,
            // including the message boxes and exceptions, leaves it false, so the form stays open.
            var closeFormUponSuccessfulCompletion = false;

            try {
                // Controls are disabled and the bar is switched to marquee before the grid is
                // scanned. The finally block undoes both on every path after this point.
                EnableControls(false);
                ReportGenerationProgress(-1); // Move the progress bar to marquee

                // -----------------------------------
                // Get the matched rows
                // -----------------------------------
                var matchedRows = new List<AutoCADLayoutBase>();
                // Once any repeat is found this flag stays true, and it later blocks the whole
                // run.
                var duplicatesfound = false;

                // SetDefaultRowValue makes a row's checkbox read-only and unchecked when its
                // layout name or appropriate-for cell is null, so checked rows normally have both
                // values. The matched drawing cell may be null and falls back to an empty string.
                foreach (DataGridViewRow dr in LayoutsGridView.Rows) {

                    // ---------------------------------
                    // If this one is checked, then see if it has a match
                    // ---------------------------------
                    if ((bool)dr.Cells[CreateCol.Name].Value) {

                        var layoutBase = new AutoCADLayoutBase(
                            dr.Cells[LayoutNameCol.Name].Value.ToString(),
                            dr.Cells[AppropriateForCol.Name].Value.ToString(),
                            (dr.Cells[MatchedDrawing.Name].Value ?? string.Empty).ToString()
                        );

                        // Contains runs before Add, so a row is never compared with itself, and
                        // equality is whatever AutoCADLayoutBase's Equals decides. For example,
                        // with checked rows A, B, A, the third row matches the first and sets the
                        // flag.
                        duplicatesfound = duplicatesfound || matchedRows.Contains(layoutBase);

                        matchedRows.Add(layoutBase);
                    }
                }

                // ---------------------------------
                // See if any checkboxes were checked
                // ---------------------------------
                if (matchedRows.Count == 0) {
                    // With no checked rows, only the message is shown. The finally block still
                    // restores the bar and the controls.
                    Common.ShowMessageBox(Localizer.GetString("SELECT_ITEM_FROM_LIST_TO_PROCESS"), stickyMessage: true);
                }
                else if (duplicatesfound) {
                    // A duplicate stops the entire update, not just the repeated rows.
                    Common.ShowMessageBox(Localizer.GetString("DUPLICATE_LAYOUT_NAME_WARNING"), stickyMessage: true);
                }
                else {
                    // ---------------------------------
                    // Get the settings
                    // ---------------------------------
                    GeneralSettings plotSettings;

                    // Settings are read fresh from the controls at run time, so unsaved edits
                    // apply to this run. They are written to the registry and drawing only when
                    // the form closes.
                    var controlSettings = GetAllSettings(out plotSettings);

                    // The update-layouts settings are passed as LayoutsSettings. Right after this,
                    // the progress event is wired to ProgressEventHandlerHandlerMethod so the bar
                    // follows the work.
                    var layouts = new Layouts(Document, plotSettings, controlSettings as LayoutsSettings);

                    // ---------------------------------
                    // Listen for the progress
                    // ---------------------------------
                    layouts.OnProgressChanged += new ProgressEventHandler(ProgressEventHandlerHandlerMethod);

                    // ---------------------------------
                    // Verify SGM works
                    // ---------------------------------
                    if (layouts.VerifySheetGenerationWorkSetup()) {

                        // The plan print-area block is checked only when neither ProfileAndProfile
                        // nor ProfileOnly is ticked. If either is ticked, the check is skipped,
                        // even when plan layouts are also selected. A failed check falls out of
                        // the nested ifs, leaving the close flag false.
                        if (controlSettings.ProfileAndProfile || controlSettings.ProfileOnly || SheetGenerator.BlockDefinitionExists(
                                Document.Database, plotSettings.PlanPrintAreaBlockName, isErrorIfBlockIsMissing: true
                            )) {

                            // The profile print-area block is checked in the same way, and is
                            // skipped whenever PlanAndPlan or PlanOnly is ticked.
                            if (controlSettings.PlanAndPlan || controlSettings.PlanOnly || SheetGenerator.BlockDefinitionExists(
                                    Document.Database, plotSettings.ProfilePrintAreaBlockName, isErrorIfBlockIsMissing: true
                                )) { 

                                // The north arrow block is always checked. Next, the insert space
                                // is validated using only the checked layout names, and only then
                                // are the layouts updated. The WasSuccessful flag of that update
                                // decides whether the form closes.
                                if (SheetGenerator.BlockDefinitionExists(
                                        Document.Database, controlSettings.NorthArrowBlockName, isErrorIfBlockIsMissing: true
                                    )) {

                                    // ---------------------------------
                                    // Validate we can get the layout block insert space.
                                    // ---------------------------------
                                    if (Layouts.ValidateInsertSpaceAvailable(
                                            Document, plotSettings, controlSettings, matchedRows.Select(i => i.LayoutName), isErrorIfBlockNotFound: true
                                        )) {

                                        // ---------------------------------
                                        // Update the selected layouts
                                        // ---------------------------------
                                        closeFormUponSuccessfulCompletion = layouts.UpdateLayoutsByLayoutInfo(
                                            matchedRows
                                        ).WasSuccessful;
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception error) {
                // Any exception from the scan, the checks or the update is shown here. The finally
                // block then still restores the form.
                Common.DisplayError(error, Localizer.GetString("UNABLE_TO_UPDATE_LAYOUTS"), owner: this);
            }
            finally {
                // A value of 100 hides the bar, whether the run ended early, failed or succeeded.
                ReportGenerationProgress(100);
                EnableControls(true);

                // ------------------------------------------------------
                // If we were successful then close the window.
                // ------------------------------------------------------
                if (closeFormUponSuccessfulCompletion) {
                    // Close runs after the controls are enabled again. It raises FormClosing, so
                    // SaveSettings stores the settings that were just used.
                    Close();
                }
            }
        }
        #endregion

        #region "Private Events"

        //**********************************************
        // ProgressEventHandlerHandlerMethod
        //********************************************** 
        /// <summary>
        /// Handles the OnProgressChanged event of the layouts.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ProgressEventArgs" /> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProgressEventHandlerHandlerMethod(object sender, ProgressEventArgs e) {
            // This has to be handled on the same thread so DoEvents is performed
            ReportGenerationProgress(e.Percent);
        }

        //**********************************************
        // ReportGenerationProgress
        //**********************************************
        /// <summary>
        /// Reports generation progress.
        /// </summary>
        /// <param name="percent">The percent.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReportGenerationProgress(int percent) {

            // Marquee?
            if (percent < 0) {
                // A negative value, such as the -1 sent at the start of RunAnalysis, switches the
                // bar to marquee because no real percentage is known yet.
                StatusProgressBar.Style = ProgressBarStyle.Marquee;
                StatusProgressBar.Visible = true;
            }
            // Complete?
            else if (percent >= 100) {
                // Any value of 100 or more, such as the 100 sent from RunAnalysis's finally block,
                // hides the bar rather than showing it full.
                StatusProgressBar.Visible = false;
            }
            else {
                // Values from 0 to 99 give a normal bar. For example, 42 sets the continuous style
                // and the value 42. The style is set before the value so that a bar left in
                // marquee mode switches back.
                StatusProgressBar.Style = ProgressBarStyle.Continuous;
                StatusProgressBar.Value = percent;
                StatusProgressBar.Visible = true;
            }

            // Allows the label and other controls to repaint
            Application.DoEvents();
        }

        //**********************************************
        // ShowOptions
        //**********************************************
        /// <summary>
        /// Shows the options dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowOptions() {
            // ----------------------------------------
            // Show the options dialog.
            // ----------------------------------------
            try {
                // The dialog starts from the current remember-window flag.
                var optionsForm = new OptionsForm(UserSettings.GetCurrent().RememberLastUpdateLayoutsFormWindowSizeAndPosition);
                if (optionsForm.ShowDialog(this) == DialogResult.OK) {
                    // The flag is updated and written to the registry only when the dialog returns
                    // OK. Cancel leaves the stored value as it was.
                    UserSettings.GetCurrent().RememberLastUpdateLayoutsFormWindowSizeAndPosition = optionsForm.GetNewRememberValue();
                    UserSettings.GetCurrent().WriteToRegistry();
                }

            } catch (Exception error) {
                Common.DisplayError(error, Localizer.GetString("UNABLE_TO_SHOW_OPTIONS"), owner: this);
            }
        }

        //**********************************************
        // SetDefaultRowValue
        //**********************************************
        /// <summary>
        /// Sets the default row value.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="isChecked">if set to <c>true</c> [is checked].</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetDefaultRowValue(int rowIndex, bool isChecked) {

            // rowIndex must be a valid index into LayoutsGridView.Rows.
            var dr = LayoutsGridView.Rows[rowIndex];
            // The create cell is cast to a checkbox cell. Its final value is true only when the
            // cell is editable and either isChecked is set or the cell was already true. A
            // read-only cell is always cleared.
            var rowCell = (DataGridViewCheckBoxCell)dr.Cells[CreateCol.Name];

            // rowCell2 refers to the same cell, so read-only set through it is seen through
            // rowCell. The cell is read-only when the appropriate-for or layout name cell is null.
            // It is also read-only when the matched drawing column is visible and its cell is
            // null, unless this is the last row and SelectedDrawings.Count is odd. For example,
            // with 3 drawings the last row stays editable; with 4 it does not.
            var rowCell2 = rowCell;

            // ------------------------------------
            // If the row doesn't contain an Appropriate For value OR a Layout Name, then it likely can't be done.
            // ------------------------------------
            rowCell2.ReadOnly = dr.Cells[AppropriateForCol.Name].Value == null || dr.Cells[LayoutNameCol.Name].Value == null
                || (MatchedDrawing.Visible && (SelectedDrawings.Count % 2 == 0 || rowIndex != LayoutsGridView.RowCount - 1) && dr.Cells[MatchedDrawing.Name].Value == null);

            // ------------------------------------
            // Only check it if it's editable and was requested or already checked.
            // ------------------------------------
            rowCell.Value = !rowCell.ReadOnly && (isChecked || (bool)(dr.Cells[CreateCol.Name].Value));
        }
        
        //**********************************************
        // Form_Load
        //**********************************************
        /// <summary>
        /// Handles the Load event of the Form control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Form_Load(object sender, EventArgs e) {
            // SetupControls fills the pickers' item lists before UpdateSheetControls applies the
            // saved values. If either step fails, the error is shown and the form stays open.
            try {
                // ------------------------------------------------
                // Setup the necessary controls.
                // ------------------------------------------------
                SetupControls();

                // ------------------------------------------------
                // Update the controls with their settings
                // ------------------------------------------------
                UpdateSheetControls();

                // ------------------------------------------------
                // Make sure the window is visible to the user.
                // ------------------------------------------------
                Refresh();

            } catch (Exception error) {
                // Refresh is skipped when an exception occurs earlier in the try.
                Common.DisplayError(error, Localizer.GetString("UNABLE_TO_LOAD_FORM"), owner: this);
            }
        }

        //**********************************************
        // Form_FormClosing
        //**********************************************
        /// <summary>
        /// Handles the FormClosing event of the Form control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Form_FormClosing(object sender, FormClosingEventArgs e) {
            // The close is never cancelled here, because e.Cancel is not set, so the form closes
            // whether or not saving works.
            try {
                SaveSettings();
            } catch (Exception error) {
                Common.DisplayError(error, Localizer.GetString("UNABLE_TO_SAVE_SETTINGS"), owner: this);
            }
        }

        //**********************************************
        // Form_FormClosed
        //**********************************************
        /// <summary>
        /// Handles the FormClosed event of the Form control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosedEventArgs"/> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Form_FormClosed(object sender, FormClosedEventArgs e) {

            // Analytic is disposed and then set to null, so running this again does not dispose it
            // a second time.
            Common.ClosedForm();

            if (Analytic != null) {
                Analytic.Dispose();
                Analytic = null;
            }
        }

        //**********************************************
        // SheetSetsCombo_DropDown
        //**********************************************
        /// <summary>
        /// Handles the DropDown event of the SheetSetsCombo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SheetSetsCombo_DropDown(object sender, EventArgs e) {

            // The sheet set list is loaded each time the dropdown opens rather than once at load.
            try {

                // ------------------------------------------------
                // Loads the available Sheet Sets for the combobox as requested.
                // ------------------------------------------------
                ControlsHelpers.UpdateSheetSetPickerComboBoxControl();

            } catch (Exception error) {
                // A failure here is reported, and the dropdown opens with whatever items it
                // already holds.
                Common.DisplayError(
                    error, Localizer.GetString("UNABLE_TO_BROWSE_FOR_FILE"), 
                    owner: this
                );
            }
        }

        //**********************************************
        // HelpLabel_Click
        //**********************************************
        /// <summary>
        /// Handles the Click event of the HelpLabel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HelpLabel_Click(object sender, EventArgs e) {
            // Opens the online help for the update-sheets topic, with this form as owner.
            Common.OnlineSupport(TELBEZO.Util.CommonDialogs.TELBEZOSupportType.SheetsUpdate, this);
        }

        //**********************************************
        // UpdateNow_Click
        //**********************************************
        /// <summary>
        /// Checks for application updates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateNow_Click(object sender, EventArgs e) {

            try {
                // Any error from the update check is shown with this form as owner rather than
                // being raised.
                ControlsHelpers.ApplicationUpdateCheck(owner: this);

            } catch (Exception error) {
                Common.DisplayError(error, Localizer.GetString("UNABLE_TO_CHECK_FOR_UPDATES"), owner: this);
            }
        }
        
        #endregion

    }
}
