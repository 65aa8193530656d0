/*
 * Wires the main form's user actions to the rest of the partial class: the form lifecycle, the
 * buttons and labels, the room list and the rule grid. Most handlers wrap one call in a try block
 * and report failures through Common.ShowAndLogErrorWithSupportLink with a message string for that
 * action. A few drag and visualization handlers swallow errors silently instead. Most Revit work
 * is handed off by passing an AddInRevitCommand value to RaiseRevitCommand. Closing tears down
 * shared fields in order: the external event field, then the license session, then the licensing
 * object that ChangeLicensingButtonClick also uses, while the rule grid's drag handlers share a
 * row index and a drag rectangle.
 */
using System.Collections.Generic;
using TELBEZO.RET.QuickSelect;
using TELBEZO.RET.SuiteSettingsDAL;
using System.Windows.Forms;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Analytics.Shared;
using System;
using TELBEZO.Client.Shared;
using System.Drawing;
using System.Linq;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal partial class MainForm : System.Windows.Forms.Form
    {
        #region Event Handlers

        #region Form Events

        /// <summary>
        /// NoInlining, as on every handler here, stops the JIT from folding the method into its
        /// caller, so each handler keeps its own frame in stack traces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_FormClosing(object e, FormClosingEventArgs f)
        {
            // Only the thread check runs here; on failure the error is shown, but f.Cancel is left
            // untouched, so the close still proceeds.
            try
            {
                VerifyMainThread();
            }
            catch (Exception ex)
            {
                Common.ShowAndLogErrorWithSupportLink(ex, Strings.EH_2024_001, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_FormClosed(object e, FormClosedEventArgs f)
        {
            //'Stop the external event handler from sitting in memory after closing, as it may spin off multiple events.
            if (CONIMJPBDJPHEJPJPCJKDINPDMGKFLCKACDF != null)
            {
                // Clearing the field after Dispose lets the null check above skip it on any later
                // call.
                CONIMJPBDJPHEJPJPCJKDINPDMGKFLCKACDF.Dispose();
                CONIMJPBDJPHEJPJPCJKDINPDMGKFLCKACDF = null;
            }

            // Clean up license objects
            try
            {
                // Each cleanup step has its own try with an empty catch, so a failure while ending
                // the license session does not stop the licensing object below from being
                // disposed, and closing never shows an error from these steps.
                if (DHINEJNDDJCBJKBLNFPNKAHJGMPCMIKLFNFL != null)
                {
                    DHINEJNDDJCBJKBLNFPNKAHJGMPCMIKLFNFL.EndSession();
                    DHINEJNDDJCBJKBLNFPNKAHJGMPCMIKLFNFL = null;
                }
            }
            catch
            {
            }
            try
            {
                // This is the same object that ChangeLicensingButtonClick calls into, and it is
                // null after this point.
                if (EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI != null)
                {
                    EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI.Dispose();
                    EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI = null;
                }
            }
            catch
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_Shown(object e, EventArgs f)
        {
            // Runs FillForm once the form is shown; FormShown below makes the same call and
            // reports with the same message string.
            try
            {
                FillForm();
            }
            catch (Exception ex)
            {
                Common.ShowAndLogErrorWithSupportLink(ex, Strings.EH_2024_002, this);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FormShown(object e, EventArgs f)
        {
            try
            {
                FillForm();
            }
            catch (Exception ex)
            {
                Common.ShowAndLogErrorWithSupportLink(ex, Strings.EH_2024_002, this);
            }
        }

        #endregion

        #region Button Events

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OkButtonClick(object e, EventArgs f)
        {
            try
            {
                // Close raises FormClosing and then FormClosed, so VerifyMainThread and the
                // cleanup above also run through this path.
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowAndLogErrorWithSupportLink(ex, Strings.EH_2024_003, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AboutButtonClick(object e, EventArgs f)
        {
            // The button and the label share ShowAboutDialog and message EH_2024_038; the Help and
            // Refresh pairs below follow the same pattern with their own message strings.
            try
            {
                ShowAboutDialog();
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_038, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AboutLabelClick(object e, EventArgs f)
        {
            try
            {
                ShowAboutDialog();
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_038, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HelpButtonClick(object e, EventArgs f)
        {
            try
            {
                ShowHelp();
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_039, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HelpLabelClick(object e, EventArgs f)
        {
            try
            {
                ShowHelp();
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_039, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void ChangeLicensingButtonClick(object e, EventArgs f)
        {
            try
            {
                // Delegates to the licensing object held in the field that FormClosed disposes and
                // clears.
                EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI.ChangeLicensing();
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_004, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void GetSupportLabelClick(object e, EventArgs f)
        {
            // There is no try block here, so any exception that Common.HandleButtonClick lets
            // through goes back to the caller instead of being shown with a support link.
            Common.HandleButtonClick(TELBEZOSupportType.Support, this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProjectEditorButtonClick(object e, EventArgs f)
        {
            Common.HandleButtonClick(TELBEZOSupportType.ProjectEditor, this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshButtonClick(object e, EventArgs f)
        {
            try
            {
                RefreshForm();
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_040, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshLabelClick(object e, EventArgs f)
        {
            try
            {
                RefreshForm();
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_040, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SelectFirstPointClicked(object sender, EventArgs e)
        {
            try
            {
                // Picking the first point and picking the second point are separate commands, and
                // both report failures with EH_2024_021.
                RaiseRevitCommand(AddInRevitCommand.GetFirstPoint);
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_021, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SelectSecondPointClicked(object sender, EventArgs e)
        {
            try
            {
                RaiseRevitCommand(AddInRevitCommand.GetSecondPoint);
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_021, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LabelFindPathClicked(object sender, EventArgs e)
        {
            try
            {
                // Both points must be set before a path search. If either location is null, the
                // user gets a task dialog and no command is raised. Example: the first point is
                // picked but the second is not, so SecondPointLocation() returns null and the
                // method returns right after the dialog.
                if ((FirstPointLocation() == null) || (SecondPointLocation() == null))
                {
                    OFA.ShowTaskDialog(Strings.EH_2024_023, Strings.EH_2024_024, "", null, false);
                    return;
                }

                RaiseRevitCommand(AddInRevitCommand.FindPath);
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_025, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LabelFindExitsClicked(object sender, EventArgs e)
        {
            try
            {
                // Unlike FindPath above, the exit search has no point guard before the command is
                // raised.
                RaiseRevitCommand(AddInRevitCommand.FindExits);
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_026, this);
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void LabelRoomsFromSelClicked(object sender, EventArgs e)
        {
            try
            {
                // Get the current room list
                var aPathNodes = new List<RevitElement>();
                // The snapshot of current rooms is taken before picking, so each picked room is
                // compared only against the rooms that were listed before this click.
                foreach (RevitElement room in EENJFLNOFCBFKFKCPJJOBBADIDBIOEDJIBII.Items)
                {
                    aPathNodes.Add(room);
                }

                // If GetDocument returns null, nothing is picked and the list stays as it was.
                var doc = Common.GetDocument(true);
                if (doc != null)
                {
                    // The interactive pick is limited by SpatialElementSelectionFilter and returns
                    // element ids that are resolved against the same document.
                    var aSelectedIDs = SelectionTools.SelectAtLeastOne(this, new SpatialElementSelectionFilter(), "Please pick at least one space otherwise click Finish to stop.  ");
                    foreach (var aID in aSelectedIDs)
                    {
                        // The as cast gives null for any element that is not a SpatialElement, and
                        // such ids are skipped.
                        var aSpatialElement = doc.GetElement(aID) as Autodesk.Revit.DB.SpatialElement;
                        if (aSpatialElement != null)
                        {
                            var roomToAdd = new RevitElement(aSpatialElement);
                            // Contains relies on RevitElement's equality, so whether a room counts
                            // as already listed depends on how that type compares instances.
                            if (!aPathNodes.Contains(roomToAdd))
                            {
                                EENJFLNOFCBFKFKCPJJOBBADIDBIOEDJIBII.Items.Add(roomToAdd);
                            }
                        }
                    }
                }
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_005, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LabelPathsFromSelClick(object sender, EventArgs e)
        {
            try
            {
                // Finding paths from the selection and deleting paths are each a single command,
                // reported with EH_2024_006 and EH_2024_007 respectively.
                RaiseRevitCommand(AddInRevitCommand.FindPaths);
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_006, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LabelDeletePathsClick(object sender, EventArgs e)
        {
            try
            {
                RaiseRevitCommand(AddInRevitCommand.DeletePaths);
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_007, this);
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowPathsButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Redraws the path pane with true. Any exception is swallowed, so the grid
                // handlers that call this method are not interrupted by a failure here.
                ShowPathVisualizationPane(true);
            }
            catch
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LstRoomsKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Delete acts only when at least one room is selected; other keys and an empty
                // selection do nothing, and any error is swallowed.
                if (e.KeyCode == Keys.Delete && EENJFLNOFCBFKFKCPJJOBBADIDBIOEDJIBII.SelectedIndices.Count > 0)
                {
                    DeleteSelectedRows();
                }
            }
            catch
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SelectElementButtonClick(object e, EventArgs f)
        {
            try
            {
                // Takes the focused rule-criteria cell of this rule grid, passing the four flags
                // unchanged, and sets or extends its value from the current selection using the
                // Text of IEJCCELNONIPLJHHDJMJLOJKEHFHIGHIPBNF.
                ElementSelection.SetOrAddRuleCriteriaFieldValueFromSelection(GKBIFODEOKNCPMBIOJNBMJIBCKAGJBFBMCPH.GetFocusedRuleCriteriaDataGridViewTextBoxCell(false, true, true, true), IEJCCELNONIPLJHHDJMJLOJKEHFHIGHIPBNF.Text);
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_013, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SelectElementButton2Click(object e, EventArgs f)
        {
            try
            {
                // Same as the handler above but for the other rule grid; it reads the same Text
                // value and reports failures with EH_2024_014.
                ElementSelection.SetOrAddRuleCriteriaFieldValueFromSelection(AHKPMCAOCOJOHMBEIDPKAKNINECOEGHPBJAF.GetFocusedRuleCriteriaDataGridViewTextBoxCell(false, true, true, true), IEJCCELNONIPLJHHDJMJLOJKEHFHIGHIPBNF.Text);
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_014, this);
            }
        }

        #region Process-an-Occupant-Flow-Input-File Buttons

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LabelLoadSettingsClicked(object sender, EventArgs e)
        {
            try
            {
                // This filter comes from Strings, while the read and write handlers below use
                // OFA.SettingsFileDialogFilter.
                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog()
                {
                    Filter = Strings.LoadSettingsFileDialogFilter
                };

                // Cancelling the dialog leaves the form unchanged.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    LoadOccupantFlowSettingsAndPopulateForm(openFileDialog.FileName);
                }
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_015, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LabelClearSettingsClicked(object sender, EventArgs e)
        {
            try
            {
                // Clearing reinitializes the settings from a newly constructed
                // SpatialElementGroupInfo, with -1 as the second argument, rather than editing the
                // current values one by one.
                InitializeOccupantFlowSettings(new SpatialElementGroupInfo(), -1);
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_016, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LabelSetParameterValuesClicked(object sender, EventArgs e)
        {
            try
            {
                // Setting parameter values and generating loads are each handed off as one
                // command.
                RaiseRevitCommand(AddInRevitCommand.AddParameter);
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_017, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LabelGenerateLoadsClicked(object sender, EventArgs e)
        {
            try
            {
                RaiseRevitCommand(AddInRevitCommand.CalculateLoads);
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_018, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LabelWriteOccupantFlowSettingsClicked(object sender, EventArgs e)
        {
            try
            {
                // Writing needs no open document: the settings built from the form by
                // GetOccupantFlowSettings are written straight to the chosen file.
                var saveFileDialog = new System.Windows.Forms.SaveFileDialog() { Filter = OFA.SettingsFileDialogFilter };
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    GetOccupantFlowSettings().WriteToFile(saveFileDialog.FileName);
                }
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_019, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LabelReadOccupantFlowSettingsClicked(object sender, EventArgs e)
        {
            try
            {
                // Reading needs an open document; if GetDocument returns null, the file dialog is
                // never shown.
                var doc = Common.GetDocument(true);
                if (doc != null)
                {
                    System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog()
                    {
                        Filter = OFA.SettingsFileDialogFilter
                    };
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The file is parsed into an OFASettings object before anything is saved.
                        // A parse failure therefore throws before the document is touched and is
                        // reported with the same message string as writing.
                        OFASettings settings = OFASettings.OpenFile(openFileDialog.FileName);
                        SaveOccupantFlowSettingsFromFileToDocument(doc, settings);
                    }
                }
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_019, this);
            }
        }

        #endregion

        #endregion

        #region Data Grid Events


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GrdRuleCellClick(object e, DataGridViewCellEventArgs f)
        {
            try
            {
                // Toggle the value of Destination in a scope so that only one destination is true
                if (f.ColumnIndex == OMBGJFPAPKHPGBGIDLIIEOCMBJAHFBABLFJH.Index && f.RowIndex > -1)
                {
                    if ((bool)JAKDKFHCKFMINEGAAADIAOKELFMNPCCJJHPL.Rows[f.RowIndex].Cells[f.ColumnIndex].Value)
                    {
                        GBDODMDEFMFDFFJBJOIJJNMCINDBLIHAJIJL.Checked = false;
                        foreach (DataGridViewRow row in JAKDKFHCKFMINEGAAADIAOKELFMNPCCJJHPL.Rows)
                        {
                            if (row.Index != f.RowIndex)
                            {
                                row.Cells[OMBGJFPAPKHPGBGIDLIIEOCMBJAHFBABLFJH.Name].Value = false;
                            }
                        }
                    }

                    // The path pane is refreshed for any click in the destination column, whether
                    // the value was true or false.
                    ShowPathsButtonClick(e, f);
                }
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_035, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ChkDestinationAllRoomsCheckedChanged(object e, EventArgs f)
        {
            try
            {
                // Checking all rooms clears the destination flag on every row, the counterpart of
                // GrdRuleCellClick, so the box and the per-row flags are not left set together.
                // Unchecking leaves the rows as they are.
                if (GBDODMDEFMFDFFJBJOIJJNMCINDBLIHAJIJL.Checked)
                {
                    foreach (DataGridViewRow row in JAKDKFHCKFMINEGAAADIAOKELFMNPCCJJHPL.Rows)
                    {
                        row.Cells[OMBGJFPAPKHPGBGIDLIIEOCMBJAHFBABLFJH.Name].Value = false;
                    }
                }

                // The pane is refreshed whether the box was checked or unchecked.
                ShowPathsButtonClick(e, f);
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_035, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GrdRuleKeyDown(object e, KeyEventArgs f)
        {
            try
            {
                // Unlike the room list, no selection count is checked here; DeleteSelectedData is
                // called on every Delete press.
                if (f.KeyCode == Keys.Delete)
                {
                    DeleteSelectedData();
                }
            }
            catch (Exception i)
            {
                Common.ShowAndLogErrorWithSupportLink(i, Strings.EH_2024_037, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GrdRuleMouseDown1(object e, MouseEventArgs f)
        {
            try
            {
                // Starts a row drag only while the left button is held and only once the pointer
                // has left the rectangle set by GrdRuleMouseDown2. Rectangle.Empty, set when the
                // press missed every row, blocks the drag. Example: a DragSize of 4 by 4 and a
                // press at (100, 50) give a rectangle at (98, 48) covering x 98 to 101 and y 48 to
                // 51, so a report at (102, 50) lies outside it and starts the drag.
                if ((f.Button & MouseButtons.Left) == MouseButtons.Left)
                {
                    if (AADBBKONPHFFDICGGNLIMLDDAPAFJDDDHCKP != Rectangle.Empty && !AADBBKONPHFFDICGGNLIMLDDAPAFJDDDHCKP.Contains(f.X, f.Y))
                    {
                        // The drag carries the row recorded by GrdRuleMouseDown2 and requests a
                        // Move effect.
                        JAKDKFHCKFMINEGAAADIAOKELFMNPCCJJHPL.DoDragDrop(JAKDKFHCKFMINEGAAADIAOKELFMNPCCJJHPL.Rows[LDJBMMNEADJEHBFPMMDFFOIMFENKDHGMGPOD], DragDropEffects.Move);                        
                    }
                }
            }
            catch
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GrdRuleMouseDown2(object e, MouseEventArgs f)
        {
            try
            {
                // HitTest returns -1 as RowIndex when the point is on no data row, such as the
                // header or the empty area below the rows.
                LDJBMMNEADJEHBFPMMDFFOIMFENKDHGMGPOD = JAKDKFHCKFMINEGAAADIAOKELFMNPCCJJHPL.HitTest(f.X, f.Y).RowIndex;
                if (LDJBMMNEADJEHBFPMMDFFOIMFENKDHGMGPOD != -1)
                {
                    // Remember the point where the mouse down occurred. The DragSize indicates the size that the mouse can move before a drag event should be started.                
                    Size dragSize = SystemInformation.DragSize;

                    // Create a rectangle using the DragSize, with the mouse position being at the center of the rectangle.
                    AADBBKONPHFFDICGGNLIMLDDAPAFJDDDHCKP = new Rectangle(new Point(f.X - dragSize.Width / 2, f.Y - dragSize.Height / 2), dragSize);
                }
                else
                {
                    // An empty rectangle marks that no drag may start from this press.
                    AADBBKONPHFFDICGGNLIMLDDAPAFJDDDHCKP = Rectangle.Empty;
                }
            }
            catch
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GrdRuleDragOver(object e, DragEventArgs f)
        {
            try
            {
                // Every drag over the grid is accepted as a move, which matches the effect
                // requested in GrdRuleMouseDown1.
                f.Effect = DragDropEffects.Move;
            }
            catch
            {
            }
        }
        #endregion



        #endregion
    }
}
