/*
 * A Windows Forms dialog in an AutoCAD plug-in where the user picks layout kinds, print-area and
 * matchline blocks, names and a storage mode, then generates layouts or a sheet set from the plan
 * viewshapes checked in a grid. SetControlsFromSettings copies a GeneralSettings and a
 * CreateLayoutsSettings object into the controls, and GetSettingsFromControls reads them back in
 * matching pairs. PopulateDrawingSettingsControls fills the choice lists from the active drawing's
 * database. SaveSettings stores the read-back values in the UserSettings singleton and in the
 * drawing. GenerateSheets validates, runs a chain of checks, creates the output while reporting
 * progress through UpdateProgressBar, and closes the form only when the result reports no error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using TELBEZO.CIM.SheetGenerator.ENUMS;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Create layouts form
    /// </summary>
    /// <seealso cref="System.Windows.Forms.Form" />
    /// <seealso cref="TELBEZO.CIM.SheetGenerator.ISheetGeneratorForm" />
    internal partial class CreateLayoutsForm : Form, ISheetGeneratorForm
    {
        #region Private Methods

        /// <summary>
        /// Sets the form's controls based on the passed in settings objects
        /// </summary>
        /// <param name="generalSettings">The general settings.</param>
        /// <param name="createLayoutsSettings">The create layouts settings.</param>
        private void SetControlsFromSettings(GeneralSettings generalSettings, CreateLayoutsSettings createLayoutsSettings)
        {
            // Each layout-kind check box maps to one boolean of CreateLayoutsSettings, and
            // GetSettingsFromControls reads the same pairs back, so adding a kind means editing
            // both methods.
            PlanAndProfileCheckbox.Checked = createLayoutsSettings.PlanAndProfile;
            PlanAndPlanCheckbox.Checked = createLayoutsSettings.PlanAndPlan;
            ProfileAndProfileCheckbox.Checked = createLayoutsSettings.ProfileAndProfile;
            PlanOnlyCheckbox.Checked = createLayoutsSettings.PlanOnly;
            ProfileOnlyCheckbox.Checked = createLayoutsSettings.ProfileOnly;

            // The boolean passed to SetDataSource differs between controls and is kept as given;
            // each value is read back through the control's Text in GetSettingsFromControls.
            AlignmentNameComboBox.SetDataSource(createLayoutsSettings.AlignmentName, false);
            
            PlanViewshapeLayerComboBox.SetDataSource(generalSettings.PlanViewshapeLayer, true);
            ProfileViewshapeLayerComboBox.SetDataSource(generalSettings.ProfileViewshapeLayer, true);
            PlanPrintAreaBlockNameComboBox.SetDataSource(generalSettings.PlanPrintAreaBlockName, true);
            ProfilePrintAreaBlockNameComboBox.SetDataSource(generalSettings.ProfilePrintAreaBlockName, true);
            LayoutNameTextBox.SetDataSource(createLayoutsSettings.LayoutName, false);
            NorthArrowBlockNameComboBox.SetDataSource(createLayoutsSettings.NorthArrowBlockName, false);
            // The matchline options belong to GeneralSettings rather than CreateLayoutsSettings,
            // so SaveSettings also writes them into the drawing.
            PlanAndPlanCreateMatchlinesCheckBox.Checked = generalSettings.CreateMatchlineBlocks;
            MatchlineBlockNameComboBox.SetDataSource(generalSettings.MatchlineBlockName, true);
            MatchlineBlockStationAttributeComboBox.SetDataSource(generalSettings.MatchlineBlockStationAttribute, false);
            MatchlineBlockAdjacentSheetNameAttributeComboBox.SetDataSource(generalSettings.MatchlineBlockAdjacentSheetNameAttribute, false);
            MatchlineBlockAdjacentSheetNumberAttributeComboBox.SetDataSource(generalSettings.MatchlineBlockAdjacentSheetNumberAttribute, false);
            MatchlineBlockFlipStateAttributeComboBox.SetDataSource(generalSettings.MatchlineBlockFlipStateAttribute, false);
            CreateFirstMatchlineBlockCheckBox.Checked = generalSettings.CreateFirstMatchlineBlock;
            CreateLastMatchlineBlockCheckBox.Checked = generalSettings.CreateLastMatchlineBlock;
            MatchlineBlockLayerTextBox.SetDataSource(generalSettings.MatchlineBlockLayer, false);
            PlanAndPlanCreateMatchlineTextsCheckBox.Checked = generalSettings.CreateProfileMatchlineBlocks;
            ControlsHelpers.SetControlCheckedItems(MatchlineTextProfileNameCheckedListBox, generalSettings.MatchlineTextProfileNames);
            ControlsHelpers.SetControlCheckedItems(MatchlineTextPipeNetworkNameCheckedListBox, generalSettings.MatchlineTextPipeNetworkNames);
            // Offset and scale are held as text and not parsed here; any numeric check is left to
            // the validation in GenerateSheets.
            PlanAndPlanMatchlineHorizontalOffsetTextBox.Text = generalSettings.MatchlineHorizontalOffset;
            ViewportScaleTextBox.Text = generalSettings.ViewportScale;
            // NumericUpDown.Value throws ArgumentOutOfRangeException if the stored count is
            // outside the control's Minimum to Maximum range.
            LayoutCountNumericUpDown.Value = createLayoutsSettings.NumberOfLayoutsPerDrawing;

            // Any storage mode other than AutoCADLayout selects the sheet-set radio button, and
            // setting both buttons explicitly keeps the pair consistent.
            if (generalSettings.LayoutStorageMode == LayoutStorageType.AutoCADLayout)
            {
                AutoCADLayoutsRadioButton.Checked = true;
                DrawingSheetSetRadioButton.Checked = false;
            }
            else
            {
                AutoCADLayoutsRadioButton.Checked = false;
                DrawingSheetSetRadioButton.Checked = true;
            }

            LayoutTemplateTextBox.Text = generalSettings.LayoutNameTemplate;
            DrawingNameTemplateTextBox.Text = createLayoutsSettings.DrawingNameTemplate;
            SetSheetSetFile(generalSettings.SheetSetFile);
        }

        /// <summary>
        /// Stores the current UI settings and window placement in the user settings
        /// and writes the general settings to the drawing
        /// </summary>
        private void SaveSettings()
        {
            // Every failure here is swallowed, so saving never raises out of this method; a
            // failure part way leaves the earlier steps done, for example user settings saved but
            // the drawing not updated.
            try
            {
                GeneralSettings generalSettings;
                // GetSettingsFromControls returns the create-layouts values and hands back the
                // general values through the out parameter, and both are stored on the singleton.
                UserSettings.Instance().CreateLayoutsSettings = GetSettingsFromControls(out generalSettings);
                UserSettings.Instance().GeneralSettings = generalSettings;

                // Bounds are stored only in the Normal state, so a minimized or maximized window
                // does not overwrite the last normal position and size.
                if (WindowState == FormWindowState.Normal)
                {
                    UserSettings.Instance().CreateLayoutsFormWindowPosition = Location;
                    UserSettings.Instance().CreateLayoutsFormWindowSize = Size;
                }

                UserSettings.Instance().SaveUserSettings();

                // The document lock is released when the using block ends, even if
                // SaveGeneralSettings throws.
                using (Document.LockDocument())
                {
                    SheetGenerator.SaveGeneralSettings(Document.Database, generalSettings);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gets settings objects representing the current UI settings
        /// </summary>
        /// <returns>The create layouts settings.</returns>
        private CreateLayoutsSettings GetSettingsFromControls(out GeneralSettings generalSettings)
        {
            // The CreateLayoutsSettings object starts fresh. generalSettings starts from the
            // object UserSettings currently returns, so any GeneralSettings field not assigned
            // below keeps its stored value.
            var createLayoutSettings = new CreateLayoutsSettings();

            generalSettings = UserSettings.Instance().GeneralSettings;
            createLayoutSettings.PlanAndProfile = PlanAndProfileCheckbox.Checked;
            createLayoutSettings.PlanAndPlan = PlanAndPlanCheckbox.Checked;
            createLayoutSettings.ProfileAndProfile = ProfileAndProfileCheckbox.Checked;
            createLayoutSettings.PlanOnly = PlanOnlyCheckbox.Checked;
            createLayoutSettings.ProfileOnly = ProfileOnlyCheckbox.Checked;
            createLayoutSettings.AlignmentName = AlignmentNameComboBox.Text;
            generalSettings.PlanViewshapeLayer = PlanViewshapeLayerComboBox.Text;
            generalSettings.ProfileViewshapeLayer = ProfileViewshapeLayerComboBox.Text;
            generalSettings.PlanPrintAreaBlockName = PlanPrintAreaBlockNameComboBox.Text;
            generalSettings.ProfilePrintAreaBlockName = ProfilePrintAreaBlockNameComboBox.Text;
            generalSettings.CreateMatchlineBlocks = PlanAndPlanCreateMatchlinesCheckBox.Checked;
            generalSettings.MatchlineBlockName = MatchlineBlockNameComboBox.Text;
            generalSettings.MatchlineBlockStationAttribute = MatchlineBlockStationAttributeComboBox.Text;
            generalSettings.MatchlineBlockAdjacentSheetNameAttribute = MatchlineBlockAdjacentSheetNameAttributeComboBox.Text;
            generalSettings.MatchlineBlockAdjacentSheetNumberAttribute = MatchlineBlockAdjacentSheetNumberAttributeComboBox.Text;
            generalSettings.MatchlineBlockFlipStateAttribute = MatchlineBlockFlipStateAttributeComboBox.Text;
            generalSettings.CreateFirstMatchlineBlock = CreateFirstMatchlineBlockCheckBox.Checked;
            generalSettings.CreateLastMatchlineBlock = CreateLastMatchlineBlockCheckBox.Checked;
            generalSettings.MatchlineBlockLayer = MatchlineBlockLayerTextBox.Text;
            generalSettings.CreateProfileMatchlineBlocks = PlanAndPlanCreateMatchlineTextsCheckBox.Checked;
            generalSettings.MatchlineTextProfileNames = ControlsHelpers.GetControlCheckedItems(MatchlineTextProfileNameCheckedListBox);
            generalSettings.MatchlineTextPipeNetworkNames = ControlsHelpers.GetControlCheckedItems(MatchlineTextPipeNetworkNameCheckedListBox);
            generalSettings.MatchlineHorizontalOffset = PlanAndPlanMatchlineHorizontalOffsetTextBox.Text;
            generalSettings.ViewportScale = ViewportScaleTextBox.Text;
            createLayoutSettings.LayoutName = LayoutNameTextBox.Text;
            createLayoutSettings.NorthArrowBlockName = NorthArrowBlockNameComboBox.Text;
            // Convert.ToInt32 rounds a decimal to the nearest whole number with ties to even, so
            // 2.5 becomes 2 and 3.5 becomes 4.
            createLayoutSettings.NumberOfLayoutsPerDrawing = Convert.ToInt32(LayoutCountNumericUpDown.Value);
            generalSettings.LayoutNameTemplate = LayoutTemplateTextBox.Text;
            generalSettings.LayoutStorageMode = GetLayoutStorageMode();
            createLayoutSettings.DrawingNameTemplate = DrawingNameTemplateTextBox.Text;
            generalSettings.SheetSetFile = GetSheetSetFile();

            return createLayoutSettings;
        }

        /// <summary>
        /// Populates the drawing settings combo boxes
        /// </summary>
        private void PopulateDrawingSettingsControls()
        {
            // Alignments of every host status are offered, listed by name only.
            List<Civil3DAlignment> alignmentList = SheetGenerator.GetAlignments(Document.Database, ObjectHostStatus.All);
            AlignmentNameComboBox.SetAdapter(alignmentList.Select(alignment => alignment.Name).ToList());

            // This collects the block definition ids of model print-area block references and
            // removes duplicates. The next line then keeps only the definitions whose ObjectId is
            // in that list, so only blocks actually placed as print areas appear, and the same
            // list feeds both the plan and profile combo boxes.
            var printAreaBlockIdList = SheetGenerator.GetPrintAreaBlockReferences(Document.Database, SheetGeneratorEntityType.ModelPrintAreaBlock, ObjectHostStatus.All).Select(objectId => objectId.BlockDefinitionObjectId).Distinct().ToList();
            var printAreaBlockNameList = SheetGenerator.GetAutoCadBlockDefinitions(Document.Database, ObjectHostStatus.All).Where(blockDefinition => printAreaBlockIdList.Contains(blockDefinition.ObjectId)).Select(blockDefinition => blockDefinition.Name).ToList();

            PlanPrintAreaBlockNameComboBox.SetAdapter(printAreaBlockNameList);
            ProfilePrintAreaBlockNameComboBox.SetAdapter(printAreaBlockNameList);

            // The matchline list holds every directly hosted block definition, not only blocks
            // that are already used as matchlines.
            List<AutoCADBlockDefinition> matchlineBlockList = SheetGenerator.GetAutoCadBlockDefinitions(Document.Database, ObjectHostStatus.Direct);
            MatchlineBlockNameComboBox.SetAdapter(matchlineBlockList.Select(objectId => objectId.Name).ToList());

            // The north-arrow list starts from the same directly hosted query and then adds the
            // externally referenced definitions.
            List<AutoCADBlockDefinition> dynamicNorthArrowBlockList = SheetGenerator.GetAutoCadBlockDefinitions(Document.Database, ObjectHostStatus.Direct);
            List<AutoCADBlockDefinition> externalNorthArrowBlockList = SheetGenerator.GetExternallyReferencedBlockDefinitions();
            // Union drops duplicates using AutoCADBlockDefinition's equality comparison, so two
            // distinct objects with the same name would both stay and their names would repeat in
            // the list.
            IEnumerable<AutoCADBlockDefinition> allNorthArrowBlockList = dynamicNorthArrowBlockList.Union(externalNorthArrowBlockList);

            NorthArrowBlockNameComboBox.SetAdapter(allNorthArrowBlockList.Select(objectId => objectId.Name).ToList(), true);

            // The layer choices are the distinct layers of model viewshape polylines; one list
            // serves both viewshape combo boxes.
            List<string> viewshapeLayerList = SheetGenerator.GetPolyLines(Document.Database, SheetGeneratorEntityType.ModelViewshape, ObjectHostStatus.All).Select(x => x.Layer).Distinct().ToList();
            PlanViewshapeLayerComboBox.SetAdapter(viewshapeLayerList);
            ProfileViewshapeLayerComboBox.SetAdapter(viewshapeLayerList);

            // Only directly hosted layers are offered for the matchline block layer.
            List<string> matchlineBlockLayerList = SheetGenerator.GetLayers(Document.Database, ObjectHostStatus.Direct).Select(x => x.Name).ToList();
            MatchlineBlockLayerTextBox.SetAdapter(matchlineBlockLayerList);

            // These checked lists are filled with pressure pipe network and profile view names of
            // any host status.
            ControlsHelpers.SetControlDataSource(MatchlineTextPipeNetworkNameCheckedListBox, SheetGenerator.GetPressurePipeNetworks(Document.Database, ObjectHostStatus.All).Select(x => x.Name).ToList(), false);
            ControlsHelpers.SetControlDataSource(MatchlineTextProfileNameCheckedListBox, SheetGenerator.GetProfileViews(Document.Database, ObjectHostStatus.All).Select(x => x.Name).ToList(), false);
        }

        /// <summary>
        /// Validates the form data and, if so, proceeds to generate sheets
        /// </summary>
        private void GenerateSheets()
        {
            // Validation runs before the controls are disabled, so a failure here returns with the
            // form unchanged.
            if (!Common.ValidateControls(ValidationErrorProvider))
            {
                return;
            }

            string sheetPath = string.Empty;
            // The finally block derives a backup path from the document name by dropping its last
            // four characters and appending a localized suffix: "Plan.dwg" becomes "Plan" plus
            // that suffix. A name shorter than four characters makes Substring throw, and that
            // throw is caught there.
            string tempBackupFilePath = Document.Name;
            // This flag becomes true only when a result without error is produced, and only then
            // does the finally block close the form.
            bool closeFormOnExit = false;
            try
            {
                EnableControls(false);

                // Passing -1 switches the bar to marquee while the selected rows are collected.
                UpdateProgressBar(-1);
                List<SheetGeneratorPolyline> selectedPlanViewshapes = new List<SheetGeneratorPolyline>();
                // Only rows whose select cell holds true are used. The (bool) cast throws for a
                // null or non-bool cell, which lands in the catch below, and the as cast adds null
                // for a cell that is not a SheetGeneratorPolyline.
                foreach (DataGridViewRow row in PlanAndProfileGridView.Rows)
                {
                    if ((bool) row.Cells[SelectColumn.Name].Value)
                    {
                        selectedPlanViewshapes.Add(row.Cells[PlanViewshapeColumn.Name].Value as SheetGeneratorPolyline);
                    }
                }

                // Returning here still runs the finally block, which hides the bar and re-enables
                // the controls, and the form stays open.
                if (selectedPlanViewshapes.Count == 0)
                {
                    Common.ShowMessage(CCLocalize.Instance.GetString(30150), true);
                    return;
                }

                CreateLayoutsSettings createLayoutsSettings;
                GeneralSettings generalSettings;
                // Generation uses the values currently on screen; nothing is saved to user
                // settings in this method.
                createLayoutsSettings = GetSettingsFromControls(out generalSettings);

                Layouts createDrawings = new Layouts(Document, generalSettings, createLayoutsSettings);

                // Progress events from the Layouts object are routed to UpdateProgressBarPosition,
                // which moves the bar.
                createDrawings.SetProgressEventHandler(UpdateProgressBarPosition);
                if (createDrawings.ValidateLayouts())
                {
                    // The plan print-area block check is skipped when either profile-only kind is
                    // selected; otherwise the plan block must pass ContainsAutoCadBlockDefinition.
                    // A failed check in this chain ends the run with no message from this method.
                    if (createLayoutsSettings.ProfileAndProfile || createLayoutsSettings.ProfileOnly || SheetGenerator.ContainsAutoCadBlockDefinition(Document.Database, generalSettings.PlanPrintAreaBlockName, true))
                    {
                        // In the same way, selecting PlanAndPlan or PlanOnly skips the check of
                        // the profile print-area block.
                        if (createLayoutsSettings.PlanAndPlan || createLayoutsSettings.PlanOnly || SheetGenerator.ContainsAutoCadBlockDefinition(Document.Database, generalSettings.ProfilePrintAreaBlockName, true))
                        {
                            // The north arrow passes either when no definition by that name is
                            // found or when ContainsAutoCadBlockDefinition accepts it.
                            if (SheetGenerator.GetAutoCADBlockDefinition(Document.Database, createLayoutsSettings.NorthArrowBlockName) == null || SheetGenerator.ContainsAutoCadBlockDefinition(Document.Database, createLayoutsSettings.NorthArrowBlockName, true))
                            {
                                // Output is created only when CheckForExistingLayoutsOrSheetSets
                                // returns true for the single configured layout name.
                                if (Layouts.CheckForExistingLayoutsOrSheetSets(Document, generalSettings, createLayoutsSettings, new List<string> { createLayoutsSettings.LayoutName }, true))
                                {
                                    ProcessResult processResult = null;
                                    // Sheet-set mode creates a sheet set; every other mode asks
                                    // for an output path and creates the drawings from the current
                                    // drawing.
                                    if (generalSettings.LayoutStorageMode == LayoutStorageType.DrawingSheetSet)
                                    {
                                        processResult = createDrawings.CreateSheetSet(selectedPlanViewshapes);
                                    }
                                    else
                                    {
                                        sheetPath = Common.GetSheetOutputPath();
                                        if (!string.IsNullOrWhiteSpace(sheetPath))
                                        {
                                            // Layout references are added only when the result
                                            // exists and reports no error.
                                            processResult = createDrawings.CreateDrawingsInCurrentDrawing(selectedPlanViewshapes, sheetPath, out List<LayoutReference> layoutReferenceList);
                                            if (processResult != null && !processResult.HasError)
                                            {
                                                createDrawings.AddLayoutReferences(layoutReferenceList);
                                            }
                                        }
                                        else
                                        {
                                            // A blank path shows a message and leaves
                                            // processResult null, so nothing is logged and the
                                            // form stays open.
                                            Common.ShowMessage(CCLocalize.Instance.GetString(30230), true);
                                        }
                                    }

                                    // Document is reassigned to the now-active document, so the
                                    // log below and later calls on this form use that document.
                                    Document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                                    if (processResult != null)
                                    {
                                        processResult.LogResult(Document.Editor);
                                        // The form closes only when the result reports no error;
                                        // with no result, or a failed one, it stays open.
                                        closeFormOnExit = !processResult.HasError;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After a logged exception closeFormOnExit is still false, so the form stays open.
                ex.LogException(CCLocalize.Instance.GetString(6380), this);
            }
            finally
            {
                try
                {
                    // Errors while deleting the backup file are swallowed so that the bar and
                    // controls are still restored.
                    if (System.IO.File.Exists(tempBackupFilePath.Substring(0, tempBackupFilePath.Length - 4) + CCLocalize.Instance.GetString(6092)))
                    {
                        System.IO.File.Delete(tempBackupFilePath.Substring(0, tempBackupFilePath.Length - 4) + CCLocalize.Instance.GetString(6092));
                    }
                }
                catch { }
                // A value of 100 hides the bar before the controls are re-enabled.
                UpdateProgressBar(100);
                EnableControls(true);
                if (closeFormOnExit)
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Updates the progress bar position
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ProgressEventArgs"/> instance containing the event data.</param>
        private void UpdateProgressBarPosition(object sender, ProgressEventArgs e)
        {
            // The event's position is forwarded unchanged: 45 shows a continuous bar at 45, and
            // 100 hides it.
            UpdateProgressBar(e.ProgressBarPosition());
        }

        /// <summary>
        /// Update the progress bar position. Use a value of -1 to make it marquee for a 
        /// time-consuming activity. A value of 100 or more will make it go away.
        /// </summary>
        /// <param name="position">Integer representing the percentage to increment the bar</param>
        private void UpdateProgressBar(int position)
        {
            // The ranges are: below 0 gives a marquee bar, 100 or more hides the bar without
            // touching Value, and 0 to 99 sets a continuous bar. Value throws if the position lies
            // outside the bar's Minimum to Maximum range.
            if (position < 0)
            {
                ProgressBar.Style = ProgressBarStyle.Marquee;
                ProgressBar.Visible = true;
            }
            else if (position >= 100)
            {
                ProgressBar.Visible = false;
            }
            else
            {
                ProgressBar.Style = ProgressBarStyle.Continuous;
                ProgressBar.Value = position;
                ProgressBar.Visible = true;
            }

            // DoEvents handles pending window messages so the bar repaints during long work on the
            // UI thread. It also lets user input through, which is why GenerateSheets disables the
            // controls first.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Shows the options dialog and stores the chosen options.
        /// </summary>
        private void OptionsButton_Click()
        {
            try
            {
                // The dialog is seeded with the current remember-size-and-position flag.
                OptionsForm form = new OptionsForm(UserSettings.Instance().RememberLastCreateLayoutsFormWindowSizeAndPosition);
                // Only OK stores and saves the flag; any other result leaves the user settings
                // untouched.
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    UserSettings.Instance().RememberLastCreateLayoutsFormWindowSizeAndPosition = form.GetRememberSizeAndPosition();
                    UserSettings.Instance().SaveUserSettings();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged against this form instead of being thrown to the caller.
                ex.LogException(CCLocalize.Instance.GetString(22540), this);
            }
        }

        /// <summary>
        /// Handles the CheckChanged event of the LayoutStorageModeRadioButton controls
        /// and adjusts the state of the drawing sheet set controls accordingly.
        /// </summary>
        private void LayoutStorageModeRadioButton_CheckChanged()
        {
            // The name-template, subregion and sheet-set controls are enabled only when sheet-set
            // storage is selected.
            bool enableLayoutNameControls = false;

            if (DrawingSheetSetRadioButton.Checked)
            {
                enableLayoutNameControls = true;
            }

            ShowGroupBox.Enabled = enableLayoutNameControls;
            DrawingNameTemplateTextBox.Enabled = enableLayoutNameControls;
            DrawingNameTemplateLabel.Enabled = enableLayoutNameControls;
            DrawingNameTemplateLegend.Enabled = enableLayoutNameControls;
            SubregionAndSubsetLegend.Enabled = enableLayoutNameControls;
            SubregionAndSubsetButton.Enabled = enableLayoutNameControls;
            SheetSetGroupBox.Enabled = enableLayoutNameControls;

            // This step only ever enables the create-new option, and only when sheet-set mode is
            // on and UtilityFunctions.CanCreateNewSheetSet returns true; it never sets the option
            // to disabled here.
            if (DrawingSheetSetRadioButton.Checked && UtilityFunctions.CanCreateNewSheetSet())
            {
                SheetSetCreateNewRadioButton.Enabled = true;
            }
        }
        #endregion
    }
}
