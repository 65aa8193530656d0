/*
 * Runs the main form's lifecycle and its step-by-step wizard. It loads saved defaults into the
 * controls, moves between tab pages, checks each forward step and releases helper objects when the
 * form closes. All page changes pass through wizardControl1_Selecting. It allows moves of one page
 * only, checks the file path, the enabled categories, the checked families and the parameter
 * mappings, and then raises an AddInRevitCommand for the next stage. The Next and Back buttons
 * only set SelectedIndex, so button clicks and tab clicks meet the same checks. The remaining
 * handlers check or clear the two checked list boxes, pick families from the model, or fill and
 * clear SharedParameterMapping values and then refresh the grid.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using System.ComponentModel;
using System.Diagnostics;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using TELBEZO.Util.CommonDialogs;
using Infragistics.Win.UltraWinGrid;

namespace TELBEZO.RET.ParameterJammer
{
    internal partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Exposes _revitCommandInfo read-only; callers outside the form can read it but not
        /// replace it.
        /// </summary>
        internal AddInRevitCommandInfo RevitCommandInfo
        {
            get
            {
                return _revitCommandInfo;
            }
        }

        /// <summary>
        /// Opens the Options form.
        /// </summary>
        private void ShowOptionsForm()
        {
            try
            {
                // popup and modal so it processes before later events and creates a dependency...
                OptionsForm optionsForm = new OptionsForm();
                // Passing this as owner keeps the options form on top of the main form, and the
                // call returns only after the options form is closed.
                optionsForm.ShowDialog(this);

            }
            catch (Exception ex)
            {
                // Errors from building or showing the options form are reported here, so the
                // calling handlers' own catch blocks do not see them.
                Common.ShowException(ex, "ParameterJammer Options Error", this);
            }
        }

        private void onLinkVideosclick()
        {
            // Starts the videos URL for the current application version; the URL is chosen by the
            // current version number.
            Process.Start(AboutForm.GetVideosURL(Common.GetCurrentAppVersion()));
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Restores the path that FormClosing or the browse button saved earlier.
                pathTextBox.Text = Common.GetDefaultFamilyPath();
                // Clearing first means a second load cannot add duplicate entries. The same three
                // labels count as special values in the duplicate check in
                // wizardControl1_Selecting.
                importExportFormatCombobox.Items.Clear();
                importExportFormatCombobox.Items.Add(ParameterJammer.LABEL_FIT_TO_TYPE);
                importExportFormatCombobox.Items.Add(ParameterJammer.LABEL_FLOAT_TO_TYPE);
                importExportFormatCombobox.Items.Add(ParameterJammer.LABEL_FLOAT_TO_INSTANCE);

                // Fit-to-type is the default choice; autofillReplacementFamilies_Click writes this
                // combobox text into empty mappings.
                importExportFormatCombobox.Text = ParameterJammer.LABEL_FIT_TO_TYPE;
                // Project data is requested from Revit before the family list is rebuilt.
                DispatchExternalEvent(AddInRevitCommand.RefreshProjectData);
                RepopulateAvailableParameterFamilies();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "ParameterJammer Error", this);
            }
        }

        // this method will close the form and save state
        private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                CloseForm();
                // The path is saved after CloseForm; if CloseForm throws, control jumps to the
                // catch and the path is not saved.
                Common.SetDefaultFamilyPath(pathTextBox.Text);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "ParameterJammer Error", this);
            }
        }

        private void MainForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Each helper is released and then set to null. The analytics and license steps each
            // have their own empty catch, so a failure in one does not stop the next.
            if (_externalCommandHandler != null)
            {
                _externalCommandHandler.Dispose();
                _externalCommandHandler = null;
            }
            try
            {
                if (_analyticsClient != null)
                {
                    _analyticsClient.EndSession();
                    _analyticsClient = null;
                }
            }
            catch { }
            try
            {
                if (_licenseManager != null)
                {
                    _licenseManager.Dispose();
                    _licenseManager = null;
                }
            }
            catch { }
        }

        private void MainForm_Activated(object sender, EventArgs e)
        {
            try
            {
                // Reloads project data each time the form regains focus, so changes the user made
                // in Revit meanwhile are picked up.
                ReloadProjectData();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "ParameterJammer Error", this);
            }
        }

        /// <summary>
        /// Takes plain EventArgs and reloads project data as MainForm_Activated does; saving state
        /// is done by MainForm_FormClosing above.
        /// </summary>
        private void mainForm_FormClosing(object sender, EventArgs e)
        {
            try
            {
                ReloadProjectData();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "ParameterJammer Error", this);
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Close raises FormClosing and then FormClosed, so saving the path and releasing
                // helpers happen in those handlers.
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "ParameterJammer Error", this);
            }
        }

        private void aboutButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAbout();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "ParameterJammer Error", this);
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAbout();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "ParameterJammer Error", this);
            }
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The help button opens the options form, the same as the options menu item.
                ShowOptionsForm();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "ParameterJammer Error", this);
            }
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptionsForm();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "ParameterJammer Error", this);
            }
        }

        private void changeLicensingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The license change is handed to the license manager; any error is shown in a
                // dialog.
                _licenseManager.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "ParameterJammer Error", this);
            }
        }

        private void NextButton_Click(object sender, EventArgs e)
        {
            try
            {
                // On the last page, Next acts as Finish and closes the form through the cancel
                // handler.
                if (wizardControl1.SelectedIndex == wizardControl1.TabPages.Count - 1)
                {
                    CancelButton_Click(null, null);
                }
                else
                {
                    // Setting SelectedIndex raises Selecting, which may cancel the move. Math.Min
                    // keeps the index in range; with 3 pages, moving from 1 gives 2.
                    wizardControl1.SelectedIndex = Math.Min(wizardControl1.SelectedIndex + 1, wizardControl1.TabCount - 1);
                }
            }
            catch
            {
            }
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Math.Max keeps the index from going below 0, so Back on page 0 stays on page 0.
                // Failures here are ignored without a message.
                wizardControl1.SelectedIndex = Math.Max(wizardControl1.SelectedIndex - 1, 0);
            }
            catch
            {
            }
        }

        private void wizardControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // _currentIndex changes only after a move is accepted, so Selecting always
                // compares against the page the user is leaving.
                _currentIndex = wizardControl1.SelectedIndex;
                RefreshWizard();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "ParameterJammer Error", this);
            }
        }

        private void wizardControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            try
            {
                // Cancels a jump of more than one page in either direction. Example: from page 0
                // to page 2 the difference is 2, so the move is cancelled. It also cancels every
                // move once the last page is reached, Back included.
                if (e.TabPageIndex - _currentIndex > 1 || e.TabPageIndex - _currentIndex < -1 || _currentIndex == wizardControl1.TabCount - 1)
                {
                    e.Cancel = true;
                    return;
                }
                // Moving forward one step checks that the next step is possible.
                if (e.TabPageIndex - _currentIndex == 1)
                {
                    // Moving back one page is not checked; only forward moves reach this switch.
                    switch (e.TabPageIndex)
                    {
                        // Entering page 1 needs, in this order: an existing file at the path, at
                        // least one enabled category and at least one checked family. The first
                        // failed check shows its dialog and cancels.
                        case 1: //Jam Step
                            // The error label is hidden again on every attempt to enter this step.
                            errorLabel.Visible = false;

                            // File.Exists is called only when the text is not blank.
                            if (string.IsNullOrWhiteSpace(pathTextBox.Text) || !File.Exists(pathTextBox.Text))
                            {
                                using (var dialog = new TaskDialog(ParameterJammer.DIALOG_JAM_ERROR))
                                {
                                    dialog.MainInstruction = ParameterJammer.LABEL_INVALID_FILE_PATH;
                                    dialog.Show();
                                }
                                e.Cancel = true;
                            }
                            else if (GetEnabledTypeCatagories().Count == 0)
                            {
                                using (var dialog = new TaskDialog(ParameterJammer.DIALOG_NO_TARGET_FAMILIES_ERROR))
                                {
                                    dialog.MainInstruction = ParameterJammer.LABEL_NO_CATEGORIES_ENABLED;
                                    dialog.Show();
                                }
                                e.Cancel = true;
                            }
                            else if (availableFamiliesCheckedListBox.CheckedItems.Count == 0)
                            {
                                using (var dialog = new TaskDialog(ParameterJammer.DIALOG_NO_SOURCE_FAMILIES_ERROR))
                                {
                                    dialog.MainInstruction = ParameterJammer.LABEL_NO_PARAMETER_FAMILIES_CHECKED;
                                    dialog.Show();
                                }
                                e.Cancel = true;
                            }
                            else
                            {
                                // Parameter auto-mapping is requested only after all three checks
                                // pass.
                                RaiseExternalEvent(AddInRevitCommand.AutoMapParameters);
                            }
                            break;
                        case 2: // Parameter Map Step
                            // Entering page 2 checks every mapping of every family shown in the
                            // grid.
                            System.ComponentModel.BindingList<RevitFamily> families = GetRevitFamilies();
                            bool empty = false;
                            foreach (RevitFamily family in families)
                            {
                                foreach (SharedParameterMapping map in family.SharedParamaterMappings)
                                {
                                    // empty becomes true if any mapping in any family has a blank
                                    // replacement name, and once true it stays true.
                                    empty = empty || string.IsNullOrWhiteSpace(map.ReplacementFamilyParameterName);
                                }
                            }
                            if (empty)
                            {
                                using (var dialog = new TaskDialog(ParameterJammer.DIALOG_MISSING_REQUIRED_FIELDS_ERROR))
                                {
                                    dialog.MainInstruction = ParameterJammer.LABEL_REQUIRED_FIELDS_EMPTY;
                                    dialog.Show();
                                }
                                e.Cancel = true;
                                break;
                            }
                            else
                            {
                                // Validates there are no repetitions of non Instance and Type values selected from the DropDown:
                                // fails if at least 2 instances of the same parameter are repeating under the "New Project Parameter" column.
                                bool veryEmpty = false;
                                foreach (RevitFamily family in families)
                                {
                                    for (int i = 0; i < family.SharedParamaterMappings.Count - 1; i++)
                                    {
                                        string temp = family.SharedParamaterMappings[i].ReplacementFamilyParameterName;
                                        // Flags two mappings in the same family that share a
                                        // replacement name other than the three format labels.
                                        // Families are not compared with each other. Example: [A,
                                        // fit-to-type, A] gives i=0 with temp A, and j=2 matches.
                                        // [fit-to-type, fit-to-type] is skipped. The outer loop
                                        // stops before the last mapping because nothing follows
                                        // it. The !veryEmpty test ends the scanning once a
                                        // duplicate is found.
                                        if (!veryEmpty && !string.Equals(temp, ParameterJammer.LABEL_FLOAT_TO_TYPE) &&
                                            !string.Equals(temp, ParameterJammer.LABEL_FLOAT_TO_INSTANCE) &&
                                            !string.Equals(temp, ParameterJammer.LABEL_FIT_TO_TYPE))
                                        {
                                            for (int j = i + 1; j < family.SharedParamaterMappings.Count; j++)
                                            {
                                                veryEmpty = veryEmpty || string.Equals(family.SharedParamaterMappings[j].ReplacementFamilyParameterName, temp);

                                            }
                                        }
                                    }
                                }

                                // This uses the same dialog title as the blank-field check but a
                                // different instruction.
                                if (veryEmpty)
                                {
                                    using (var dialog = new TaskDialog(ParameterJammer.DIALOG_MISSING_REQUIRED_FIELDS_ERROR))
                                    {
                                        dialog.MainInstruction = ParameterJammer.LABEL_DUPLICATE_PROJECT_PARAMETERS_ISSUE;
                                        dialog.Show();
                                    }
                                    e.Cancel = true;
                                    break;
                                }
                                else
                                {
                                    // The manual parameter swap is requested only when there are
                                    // no blank names and no duplicates.
                                    RaiseExternalEvent(AddInRevitCommand.ManualSwapParameters);
                                    break;
                                }
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "ParameterJammer Error", this);
            }
        }

        private void openFileExplorerButton_Click(object sender, EventArgs e)
        {
            try
            {
                // CheckFileExists means the dialog returns OK only for a file that exists, which
                // is also what the page 1 check needs.
                OpenFileDialog od = new OpenFileDialog();
                od.Filter = "Text Files (|*.txt|All Files (*.*)|*.*";
                od.CheckFileExists = true;
                if (od.ShowDialog() == DialogResult.OK)
                {
                    pathTextBox.Text = od.FileName;
                    // The chosen path is saved as the default at once, not only when the form
                    // closes.
                    Common.SetDefaultFamilyPath(od.FileName);
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "ParameterJammer Error", this);
            }
        }

        private void pickByFamilyButton_Click(object sender, EventArgs e)
        {
            try
            {
                // With no active document, nothing is picked, and the finally block still resumes
                // the form.
                UIDocument uIDocument = Common.GetParentApplication().Application.ActiveUIDocument;
                if (uIDocument != null)
                {
                    List<string> categories = GetEnabledTypeCatagories();
                    if (categories.Count == 0)
                    {
                        // At least one enabled category is needed because the selection filter is
                        // built from that list.
                        TaskDialog.Show(ParameterJammer.DIALOG_ELEMENT_SELECTION_ERROR, ParameterJammer.LABEL_NO_CATEGORIES_ENABLED);
                        return;
                    }

                    // create a filter so the selection just grabbs things of the categories selected
                    ISelectionFilter filter = new ParameterJammerSelectionFilter(uIDocument.Document, categories);

                    // prompt the use to select the desired elements
                    try
                    {
                        // suspend this form so the selection elements are exposed
                        this.Suspend(false);
                        // Tells the user in the status strip what to pick while the form is
                        // suspended.
                        statusStrip.Text = ParameterJammer.LABEL_SELECT_EXAMPLE_ELEMENTS;
                        // When the user cancels, PickObjects throws, and the inner catch treats
                        // any exception as no selection.
                        IList<Reference> selection = uIDocument.Selection.PickObjects(
                            ObjectType.Element,
                            filter,
                            ParameterJammer.LABEL_SELECT_ELEMENTS_OF_TYPES
                            );

                        // if we have a selection, check the families of the selected items
                        if (selection != null)
                        {
                            List<string> selectedParameterFamilies = new List<string>();
                            foreach (Reference refElem in selection)
                            {
                                if (refElem != null)
                                {
                                    // Each picked reference becomes an element, then a
                                    // FamilyInstance, then the name of its family. The filter
                                    // limits picks to the enabled categories.
                                    FamilyInstance familyInstance = uIDocument.Document.GetElement(refElem.ElementId) as FamilyInstance;
                                    selectedParameterFamilies.Add(familyInstance.Symbol.Family.Name);
                                }
                            }

                            // this ensures we do not step on changes made before
                            for (int index = 0; index < availableFamiliesCheckedListBox.Items.Count; index++)
                            {
                                // Items are only checked, never unchecked. Example: items [X, Y,
                                // Z] with Y picked checks Y and leaves X's state as it was.
                                if (selectedParameterFamilies.Contains(availableFamiliesCheckedListBox.Items[index]))
                                {
                                    availableFamiliesCheckedListBox.SetItemChecked(index, true);
                                }
                            }
                        }
                    }
                    catch
                    {
                        // no selection was made
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "ParameterJammer Error", this);
                return;
            }
            finally
            {
                // finally runs on every path, including the early return when no categories are
                // enabled, so the form is always resumed.
                this.Suspend(true);
            }
        }

        private void refreshProjectDataButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Asks Revit for fresh project data, the same request the form makes on load.
                DispatchExternalEvent(AddInRevitCommand.RefreshProjectData);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "ParameterJammer Error", this);
            }
        }

        private void autofillReplacementFamilies_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (RevitFamily family in GetRevitFamilies())
                {
                    foreach (SharedParameterMapping mapping in family.SharedParamaterMappings)
                    {
                        // Only mappings that report themselves replaceable are changed.
                        if (mapping.IsReplaceable())
                        {
                            // Fills only mappings whose name is null, and only when the combobox
                            // text is one of that mapping's offered names. Names already chosen
                            // are kept. A whitespace name is not null, so it is not filled.
                            if (mapping.ReplacementFamilyParameterName == null && mapping.GetAvailableReplacementNames().Contains(importExportFormatCombobox.Text))
                            {
                                mapping.ReplacementFamilyParameterName = importExportFormatCombobox.Text;
                            }
                        }
                    }
                }
                // FireInitializeRow makes the grid run its row setup again, so the changed names
                // appear in the grid.
                parameterJamGridView.Rows.Refresh(RefreshRow.FireInitializeRow);
            }
            catch
            {
            }
        }

        private void ClearReplacementFamilies_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (RevitFamily family in GetRevitFamilies())
                {
                    foreach (SharedParameterMapping mapping in family.SharedParamaterMappings)
                    {
                        if (mapping.IsReplaceable())
                        {
                            // Resets replaceable mappings to null, which autofill then treats as
                            // unfilled and the page 2 check treats as blank.
                            mapping.ReplacementFamilyParameterName = null;
                        }
                    }
                }
                parameterJamGridView.Rows.Refresh(RefreshRow.FireInitializeRow);
            }
            catch
            {
            }
        }

        private void checkAllConfigButton_Click(object sender, EventArgs e)
        {
            try
            {
                // _suspendCheckEvents is true only while the loop runs. One
                // UpdateAvailableFamilies dispatch follows the loop instead of one per item.
                _suspendCheckEvents = true;

                // Resets the last-changed option to an empty key with Checked state before the
                // bulk change; clear-all does the same.
                _lastCheckedFamilyConfigOption = new KeyValuePair<string, CheckState>(string.Empty, CheckState.Checked);
                // BeginUpdate and EndUpdate stop the list from repainting on each item.
                enabledCategoryTypesCheckedListBox.BeginUpdate();

                for (int index = 0; index < enabledCategoryTypesCheckedListBox.Items.Count; index++)
                {
                    enabledCategoryTypesCheckedListBox.SetItemChecked(index, true);
                }
                enabledCategoryTypesCheckedListBox.EndUpdate();
                _suspendCheckEvents = false;

                // manually fire process events
                DispatchExternalEvent(AddInRevitCommand.UpdateAvailableFamilies);
            }
            catch
            {
                // oh well...
            }
        }

        private void onClickClearAllConfigButton(object sender, EventArgs e)
        {
            try
            {
                _suspendCheckEvents = true;

                // Uses the same reset as check-all; only the check state given to SetItemChecked
                // differs.
                _lastCheckedFamilyConfigOption = new KeyValuePair<string, CheckState>(string.Empty, CheckState.Checked);
                enabledCategoryTypesCheckedListBox.BeginUpdate();

                // Every category is unchecked; after this, entering page 1 or picking elements
                // reports that no categories are enabled.
                for (int index = 0; index < enabledCategoryTypesCheckedListBox.Items.Count; index++)
                {
                    enabledCategoryTypesCheckedListBox.SetItemChecked(index, false);
                }
                enabledCategoryTypesCheckedListBox.EndUpdate();
                _suspendCheckEvents = false;

                // manually fire process events
                DispatchExternalEvent(AddInRevitCommand.UpdateAvailableFamilies);
            }
            catch
            {
                // oh well...
            }
        }

        private void checkAllTargetCategories_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the category buttons, this changes family checks without a suspend flag
                // or a dispatch.
                availableFamiliesCheckedListBox.BeginUpdate();
                for (int index = 0; index < availableFamiliesCheckedListBox.Items.Count; index++)
                {
                    availableFamiliesCheckedListBox.SetItemChecked(index, true);
                }
                availableFamiliesCheckedListBox.EndUpdate();
            }
            catch
            {
            }
        }

        private void clearAllTargetCategories_Click(object sender, EventArgs e)
        {
            try
            {
                availableFamiliesCheckedListBox.BeginUpdate();
                for (int index = 0; index < availableFamiliesCheckedListBox.Items.Count; index++)
                {
                    // Unchecking all families makes the next attempt to enter page 1 stop with the
                    // no-source-families dialog.
                    availableFamiliesCheckedListBox.SetItemChecked(index, false);
                }
                availableFamiliesCheckedListBox.EndUpdate();
            }
            catch
            {
            }
        }



    }
}
