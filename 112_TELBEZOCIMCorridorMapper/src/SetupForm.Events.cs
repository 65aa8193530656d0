/*
 * Handles clicks, painting and filter edits on the setup form, keeping each grid row's
 * SubassemblyTargetData and its target count in step with what the user picks. Target-picking
 * clicks open a ManageTargetsForm, write the chosen handles back onto the row's data, then call
 * _refreshTargetGridRowCount, which recounts the row and copies its settings onto any
 * subassemblies that mirror it. Filter controls lead to _refreshGridUsingFilters, either directly
 * or through the refresh chain in _ctrlNumericUpDownValueChanged. The name textbox swaps its
 * placeholder text in and out with its TextChanged handler detached, so those swaps never start a
 * refilter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.CIM.CorridorMapper.Classes;
using TELBEZO.CIM.CorridorMapper.Forms;
using TELBEZO.CIM.CorridorMapper.Properties;
using SDebugTools = TELBEZO.Util.DebugTools;
namespace TELBEZO.CIM.CorridorMapper {
    public partial class SetupForm : Form {

        #region Events 
        /// <summary>
        /// Detaches a subassembly from the main entry that lists it as mirrored, then wipes its own
        /// target settings. First throws InvalidOperationException when no entry in
        /// _subassemblyTargetData lists it, and the catch in the calling code, if any, decides what
        /// the user sees.
        /// </summary>
        [SDebugTools.DebugTools.Obfuscation(Feature = "ctrl flow", Exclude = false)]
        private void _clearMirroredTarget(SubassemblyTargetData reflectingSubassembly) {
            SubassemblyTargetData mainSubassemblyTargetData = _subassemblyTargetData.First((data) => { return data.MirroredSubassemblies.Contains(reflectingSubassembly); });
            mainSubassemblyTargetData.MirroredSubassemblies.Remove(reflectingSubassembly);
            // The remaining mirrors are re-synced from the main entry after the removal.
            foreach (SubassemblyTargetData mirrored in mainSubassemblyTargetData.MirroredSubassemblies) {
                mirrored.Mirror(mainSubassemblyTargetData);
            }
            // Reset reflecting subassembly
            reflectingSubassembly.LayerFilters = new List<string>();
            // The entry is left with no filters, no handles, a count of 0 and no source, so it no
            // longer carries targets copied from the main entry.
            reflectingSubassembly.StyleFilters = new List<string>();
            reflectingSubassembly.ObjectHandles = new List<string>();
            reflectingSubassembly.NumberOfTargets = 0;
            reflectingSubassembly.SourceTargetData = null;
        }

        /// <summary>
        /// Applies the same-side flag to one row, or to every row in _selectedRows when Ctrl or
        /// Shift is held or the clicked row is already selected. The == comparison means Ctrl+Shift
        /// held together matches neither key.
        /// </summary>
        [SDebugTools.DebugTools.Obfuscation(Feature = "ctrl flow", Exclude = false)]
        private void _sameSideAsSubassemblyClicked(DataGridView grid, bool sameSide) {
            try {
                if (ModifierKeys == Keys.Control || ModifierKeys == Keys.Shift || _selectedRows.Contains(grid.CurrentRow)) {
                    // The selection handler is detached so that marking each row Selected below
                    // does not fire it once per row.
                    _setupGridView.SelectionChanged -= _gridSelectionChangedBeforeRefresh;
                    if (!_selectedRows.Contains(grid.CurrentRow)) {
                        _selectedRows.Add(grid.CurrentRow);
                    }

                    // count tracks how many selected rows are still to be matched. With three
                    // selected rows it goes 3, 2, 1, and on the pass that starts at 1 the handler
                    // is re-attached. As a result, only the last row's Selected change fires it.
                    int count = _selectedRows.Count;
                    foreach (DataGridViewRow selectedRow in _selectedRows) {
                        if (count == 1)
                            grid.SelectionChanged += _gridSelectionChangedBeforeRefresh;
                        // Rows are matched by reference against the grid's own rows.
                        foreach (DataGridViewRow row in grid.Rows) {
                            if (selectedRow == row) {
                                (row.DataBoundItem as SubassemblyTargetData).SameSideAsSubassembly = sameSide;
                                _refreshTargetGridRowCount(row);
                                row.Selected = true;
                                count--;
                                // This break only leaves the inner row scan; the outer loop still
                                // visits the remaining selected rows.
                                if (count == 0)
                                    break;
                            }
                        }
                    }
                } else {
                    (_setupGridView.CurrentRow.DataBoundItem as SubassemblyTargetData).SameSideAsSubassembly = sameSide;
                    // Without a multi-selection, only _setupGridView's current row changes,
                    // whichever grid was passed in.
                    _refreshTargetGridRowCount(_setupGridView.CurrentRow);
                }
                _setupGridView.Refresh();
            } catch (Exception ex) {
                Common.ShowErrorMessageBox(ex, SDebugTools.DebugTools.DecryptString(-12636), this);
            }
        }

        /// <summary>
        /// Recounts the targets for one row and pushes the row's settings to each subassembly that
        /// mirrors it. Any exception is shown in a message box rather than thrown.
        /// </summary>
        [SDebugTools.DebugTools.Obfuscation(Feature = "ctrl flow", Exclude = false)]
        private void _refreshTargetGridRowCount(DataGridViewRow gridRow) {
            try {
                SubassemblyTargetData subassemblyTargetData = gridRow.DataBoundItem as SubassemblyTargetData;
                // Rows not bound to a SubassemblyTargetData give null here and are skipped.
                if (subassemblyTargetData != null) {
                    var acceptedTypes = _getAcceptableObjects(subassemblyTargetData.TargetType);
                    ((DataGridViewLinkCell)gridRow.Cells[SDebugTools.DebugTools.DecryptString(-10620)]).ToolTipText = MapperStatics.LinkCellToolTipText;
                    subassemblyTargetData.NumberOfTargets = _getNumberOfTargets(subassemblyTargetData, acceptedTypes);

                    // if mirrored refresh the mirrored subassemblies
                    if (subassemblyTargetData.MirroredSubassemblies.Count > 0) {
                        // Each mirrored entry is located by reference in _subassemblyTargetData
                        // before it is updated.
                        foreach (SubassemblyTargetData mirrored in subassemblyTargetData.MirroredSubassemblies) {
                            foreach (SubassemblyTargetData targetData in _subassemblyTargetData) {
                                if (targetData == mirrored) {
                                    targetData.Mirror(subassemblyTargetData);
                                    // Mirrored entries are counted with the accepted types worked
                                    // out from the source row's TargetType, not from their own.
                                    targetData.NumberOfTargets = _getNumberOfTargets(targetData, acceptedTypes);
                                    break;
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                Common.ShowErrorMessageBox(ex, SDebugTools.DebugTools.DecryptString(-12690), this);
            }
        }

        /// <summary>
        /// The count depends on showAllTargetsCheckbox, so toggling that box changes the result for
        /// the same row.
        /// </summary>
        [SDebugTools.DebugTools.Obfuscation(Feature = "ctrl flow", Exclude = false)]
        private int _getNumberOfTargets(SubassemblyTargetData targetData, List<string> acceptedTypes) {
            return TargetMapping.GetFilteredTargetObjects(showAllTargetsCheckbox.Checked, _allTargetObjects, targetData, acceptedTypes).Count;
        }

        /// <summary>
        /// Handles clicks on the trash-image column, the same column _setupGridCellPainting draws,
        /// found by one decrypted name in either setupGrid or targetGrid. The user picks targets in
        /// a dialog, and the result replaces the row's handles.
        /// </summary>
        [SDebugTools.DebugTools.Obfuscation(Feature = "ctrl flow", Exclude = false)]
        private void _setupGridCellContentClick(object sender, DataGridViewCellEventArgs e) {
            try {
                // A RowIndex of -1 means the header row was clicked.
                if (e.RowIndex < 0) {
                    return;
                }

                if ((e.ColumnIndex == setupGrid.Columns[SDebugTools.DebugTools.DecryptString(-10484)].Index
                    ||
                e.ColumnIndex == targetGrid.Columns[SDebugTools.DebugTools.DecryptString(-10484)].Index)) {

                    var row = _setupGridView.Rows[e.RowIndex];
                    var subassemblyTargetData = row.DataBoundItem as SubassemblyTargetData;

                    // Mirrored rows take their targets from their source entry, so they are not
                    // edited here.
                    if (subassemblyTargetData.AssignmentMethod == AssignmentMethod.Mirror) {
                        return;
                    }
                    List<TargetObject> previouslySelectedObjects = new List<TargetObject>();

                    // Handles that no longer match a loaded TargetObject are dropped from the
                    // preselection.
                    foreach (string h in subassemblyTargetData.ObjectHandles) {
                        TargetObject targetObject = _allTargetObjects.FirstOrDefault((candidate) => { return candidate.Handle == h; });
                        if (targetObject != null) {
                            previouslySelectedObjects.Add(targetObject);
                        }
                    }

                    var types = _getAcceptableObjectInfos();
                    // With no acceptable object types, a message is shown and the dialog never
                    // opens.
                    if (types.Count == 0) {
                        MessageBox.Show(SDebugTools.DebugTools.DecryptString(-12758), SDebugTools.DebugTools.DecryptString(-12950), MessageBoxButtons.OK);
                        return;
                    }
                    List<TargetObject> result = new List<TargetObject>();
                    // display other form for selecting surfaces
                    this.InContext(() => {
                        using (var form = new ManageTargetsForm(previouslySelectedObjects, result)) {
                            form.ShowDialog();
                        }
                    });
                    // The handles are cleared before the result is read; an empty result leaves
                    // the row with no handles.
                    subassemblyTargetData.ObjectHandles.Clear();
                    // write the handles back because AutoCAD might have recreated objects (Issue with Proposed surfaces)
                    foreach (var dbObject in result) {
                        var match = _allTargetObjects.FirstOrDefault(o => { return o.Handle == dbObject.Handle; });
                        // Only objects present in _allTargetObjects are kept, and a handle already
                        // added is not added twice.
                        if (match != null && !subassemblyTargetData.ObjectHandles.Any(h => { return h == match.Handle; })) {
                            // The path from the dialog is copied only when the loaded object has
                            // none.
                            if (match.Path == Autodesk.AutoCAD.DatabaseServices.FullSubentityPath.Null) {
                                match.Path = dbObject.Path;
                            }
                            subassemblyTargetData.ObjectHandles.Add(match.Handle);
                        }
                    }

                    // After the recount, the selection is reduced to this single row.
                    _refreshTargetGridRowCount(_setupGridView.Rows[e.RowIndex]);
                    _setupGridView.ClearSelection();
                    _setupGridView.Rows[e.RowIndex].Selected = true;
                    _setupGridView.Refresh();
                }
            } catch (Exception ex) {
                Common.ShowErrorMessageBox(ex, SDebugTools.DebugTools.DecryptString(-12996), this);
            }
        }

        /// <summary>
        /// Draws the trash image centred over the normally painted cell. For a 100×22 cell and a
        /// 16×16 image, the offsets are x = Left + 42 and y = Top + 3.
        /// </summary>
        [SDebugTools.DebugTools.Obfuscation(Feature = "ctrl flow", Exclude = false)]
        private void _setupGridCellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            try {
                if (e.RowIndex < 0) {
                    return;
                }
                if ((e.ColumnIndex == setupGrid.Columns[SDebugTools.DebugTools.DecryptString(-10484)].Index
                    ||
                e.ColumnIndex == targetGrid.Columns[SDebugTools.DebugTools.DecryptString(-10484)].Index)) {
                    e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                    var w = Resources.trashCellReducedSize.Width;
                    var h = Resources.trashCellReducedSize.Height;

                    var x = e.CellBounds.Left + (e.CellBounds.Width - w) / 2;
                    var y = e.CellBounds.Top + (e.CellBounds.Height - h) / 2;

                    e.Graphics.DrawImage(Resources.trashCellReducedSize, new Rectangle(x, y, w, h));
                    // Handled stops the grid from painting over the image.
                    e.Handled = true;
                }
            } catch {
                // Ignore errors with cell painting
            }
        }

        /// <summary>
        /// Handles clicks on any link-cell column. The row's current objects are preselected, and
        /// the other filtered candidates are offered for selection.
        /// </summary>
        [SDebugTools.DebugTools.Obfuscation(Feature = "ctrl flow", Exclude = false)]
        private void _aviationObjectsCellContentClick(object sender, DataGridViewCellEventArgs e) {
            try {
                if (e.RowIndex < 0) {
                    return;
                }
                if (_setupGridView.Columns[e.ColumnIndex].CellType == typeof(DataGridViewLinkCell)) {
                    var showAllItems = showAllTargetsCheckbox.Checked;
                    DrawingSource source = DrawingSource.FromString(drawingSourceComboBox.Text);
                    var drt = _setupGridView.Rows[e.RowIndex].DataBoundItem as SubassemblyTargetData;
                    List<TargetObject> selectedObjects = new List<TargetObject>();
                    List<TargetObject> result = new List<TargetObject>();
                    // A row with no handles keeps the empty preselection.
                    if (drt.ObjectHandles.Count > 0) {
                        selectedObjects = _allTargetObjects.Where((v) => { return drt.ObjectHandles.Contains(v.Handle); }).ToList();
                    }
                    var acceptedTypes = _getAcceptableObjects(drt.TargetType);
                    result = TargetMapping.GetFilteredTargetObjects(showAllItems, _allTargetObjects, drt, acceptedTypes);

                    // we want to filter out the ones we already have in the target handle list
                    // , as we want to save the OriginalHandleIndex property
                    foreach (TargetObject v in selectedObjects) {
                        if (result.Contains(v)) {
                            result.Remove(v);
                        }
                    }

                    bool isMirrored = (drt.AssignmentMethod == AssignmentMethod.Mirror);
                    // display other form for selecting surfaces
                    var form = new ManageTargetsForm(selectedObjects, result, isMirrored);
                    // Handles are replaced only when the dialog returns OK and the row is not
                    // mirrored. The recount below still runs on cancel.
                    if (form.ShowDialog() == DialogResult.OK) {
                        if (!isMirrored) {
                            drt.ObjectHandles.Clear();
                            // write the objectIds back because AutoCAD might have recreated objects (Issue with Proposed surfaces)
                            foreach (TargetObject dbObj in form.SelectedTargetObjects) {
                                drt.ObjectHandles.Add(dbObj.Handle);
                            }
                        }
                    }

                    _refreshTargetGridRowCount(_setupGridView.Rows[e.RowIndex]);
                    _setupGridView.Refresh();
                }
            } catch (Exception ex) {
                Common.ShowErrorMessageBox(ex, SDebugTools.DebugTools.DecryptString(-13060), this);
            }
        }
        [SDebugTools.DebugTools.Obfuscation(Feature = "ctrl flow", Exclude = false)]
        private void _setupFormFormClosing(object sender, EventArgs e) {
            try {
                if (assemblyGrid.Focused) {
                    _toggleSequenceNumberButtons();
                    _highlightSelectedAssemblies();
                }
            } catch (Exception ex) {
                Common.ShowErrorMessageBox(ex, SDebugTools.DebugTools.DecryptString(-13096), this);
            }
        }
        [SDebugTools.DebugTools.Obfuscation(Feature = "ctrl flow", Exclude = false)]
        private void _subassemblyFilterTextboxClick(object sender, EventArgs e) {
            try {
                subassemblyFilterTextbox.Text = "";
                subassemblyFilterTextbox.Focus();
            } catch (Exception ex) {
                Common.ShowErrorMessageBox(ex, SDebugTools.DebugTools.DecryptString(-13194), this);
            }
        }

        [SDebugTools.DebugTools.Obfuscation(Feature = "ctrl flow", Exclude = false)]
        private void _ctrlNumericUpDownValueChanged(object sender, EventArgs e) {
            try {
                _refreshGridUsingFilters();
                _refreshFilteredRows();
                _refreshRowSelection();
                _refreshTargetCounts();
                _refreshBaselineComboBox();
                _refreshRegionComboBox();
                _refreshButtons();
                _refreshStatusText();
                // A true _reverseSortOrder shows an Ascending glyph and a false one shows
                // Descending.
                setupGrid.Columns[_clickedColumn].HeaderCell.SortGlyphDirection = _reverseSortOrder ? SortOrder.Ascending : SortOrder.Descending;
            } catch (Exception ex) {
                Common.ShowErrorMessageBox(ex, SDebugTools.DebugTools.DecryptString(-13262), this);
            }
        }

        /// <summary>
        /// When the textbox is left blank or whitespace, it shows the placeholder again.
        /// TextChanged is detached around the swap, so the placeholder does not start a refilter.
        /// </summary>
        [SDebugTools.DebugTools.Obfuscation(Feature = "ctrl flow", Exclude = false)]
        private void _nameFilterTextboxLeave(object sender, EventArgs e) {
            try {
                if (string.IsNullOrWhiteSpace(subassemblyFilterTextbox.Text)) {
                    subassemblyFilterTextbox.TextChanged -= _ctrlNumericUpDownValueChanged;
                    subassemblyFilterTextbox.Text = MapperStatics.SubassemblyFilterPlaceholderText;
                    subassemblyFilterTextbox.TextChanged += _ctrlNumericUpDownValueChanged;
                }
            } catch {
                // Ignore errors with this method
            }
        }

        // filter by name between enter and leave
        // to give name filtering main priority.
        [SDebugTools.DebugTools.Obfuscation(Feature = "ctrl flow", Exclude = false)]
        private void _subassemblyFilterTextboxEnter(object sender, EventArgs e) {
            // On entry, the placeholder is cleared with the same detach and reattach, so typing
            // starts from an empty box without a refresh.
            try {
                if (subassemblyFilterTextbox.Text == MapperStatics.SubassemblyFilterPlaceholderText) {
                    subassemblyFilterTextbox.TextChanged -= _ctrlNumericUpDownValueChanged;
                    subassemblyFilterTextbox.Text = "";
                    subassemblyFilterTextbox.TextChanged += _ctrlNumericUpDownValueChanged;
                }
            } catch {
                // Ignore errors with this method
            }
        }

        // the filtering stuff
        [SDebugTools.DebugTools.Obfuscation(Feature = "ctrl flow", Exclude = false)]
        private void _setupGridCellMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            try {
                // A ColumnIndex of -1 is the row header, which has no column to sort by.
                if (e.ColumnIndex < 0) {
                    return;
                }
                DataGridViewColumn c = _setupGridView.Columns[e.ColumnIndex];
                if (c.CellType != typeof(DataGridViewButtonCell)) {
                    if (_reverseSortOrder) {
                        _reverseSortOrder = false;
                    }
                    else {
                        _reverseSortOrder = true;
                    }

                    _clickedColumn = c.Name;

                    _refreshGridUsingFilters();
                    setupGrid.Columns[_clickedColumn].HeaderCell.SortGlyphDirection = _reverseSortOrder ? SortOrder.Ascending : SortOrder.Descending;
                    _refreshSetupGridView();
                }
            } catch (Exception ex) {
                Common.ShowErrorMessageBox(ex, SDebugTools.DebugTools.DecryptString(-13338), this);
            }
        }

        // refreshes the Main.Grid using the Filter textboxes
        // ANY change in filter should trigger refresh.
        [SDebugTools.DebugTools.Obfuscation(Feature = "ctrl flow", Exclude = false)]
        private void _refreshGridUsingFilters() {
            string name = "";
            if (!subassemblyFilterTextbox.Text.Equals(MapperStatics.SubassemblyFilterPlaceholderText)) {
                name = subassemblyFilterTextbox.Text.ToLower();
            }
            string drawingSource = drawingSourceComboBox.Text.ToLower();
            string baseline = "";
            if (!baselineComboBox.Text.Equals(MapperStatics.NoBaselineFilter)) {
                baseline = baselineComboBox.Text.ToLower();
            }
            string region = "";
            if (!regionComboBox.Text.Equals(MapperStatics.NoRegionFilter)) {
                region = regionComboBox.Text.ToLower();
            }

            _setButtonStates(name, drawingSource, baseline, region);

        }
        #endregion
    }
}
