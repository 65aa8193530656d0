/*
 * Keeps the setup form's target grids in sync with what the user edits: the object-type
 * checkboxes, checkbox cells, and the two combo-box columns. Mouse-down and dirty-state handlers
 * capture the selected rows into selectedTargetRows, so a later combo commit can apply one value
 * to every captured row. Changing a row's assignment method between Reference and Mirror can ask
 * for confirmation through MirroredSubassemblyAlert, then clears or detaches mirror links through
 * ClearMirroredTargets or RemoveFromMirrorSource. After each change the handlers re-run
 * UpdateRowState or the summary and button updates, and refresh the grids so the shown state
 * matches the bound SubassemblyTargetData objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.CIM.CorridorMapper.Classes;
using TELBEZO.CIM.CorridorMapper.Tools;

namespace TELBEZO.CIM.CorridorMapper {
  public partial class SetupForm : System.Windows.Forms.Form {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ResetTargetSelections(bool removeFilteredEntries) {
      // Both subassembly grids get the same treatment: optionally strip the matching filter
      // entries, then re-evaluate each row's state. Each grid is refreshed once after its loop
      // rather than once per row.
      foreach (DataGridViewRow row in primarySubassemblyGrid.Rows) {
        SubassemblyTargetData targetData = row.DataBoundItem as SubassemblyTargetData;
        if (removeFilteredEntries) {
          RemoveFilteredLayers(targetData);
          RemoveFilteredStyles(targetData);
        }
        UpdateRowState(row);
      }
      primarySubassemblyGrid.Refresh();
      foreach (DataGridViewRow row in secondarySubassemblyGrid.Rows) {
        SubassemblyTargetData targetData = row.DataBoundItem as SubassemblyTargetData;
        if (removeFilteredEntries) {
          RemoveFilteredLayers(targetData);
          RemoveFilteredStyles(targetData);
        }
        UpdateRowState(row);
      }
      secondarySubassemblyGrid.Refresh();
      // Once the grids are done, every layer and style check is cleared. The binding sources are
      // then given fresh lists so the layer and style grids show the unchecked state.
      foreach (CorridorMapperLayer layer in corridorMapperLayers) {
        layer.CheckState = CheckState.Unchecked;
      }
      foreach (CorridorMapperStyle style in corridorMapperStyles) {
        style.CheckState = CheckState.Unchecked;
      }
      layerSource.DataSource = GetLayerList();
      layerGrid.Refresh();
      styleSource.DataSource = GetStyleList();
      styleGrid.Refresh();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void RemoveFilteredLayers(SubassemblyTargetData targetData) {
      // The list is copied before clearing it, because the loop below rebuilds LayerFilters from
      // that copy. Kept entries stay in their original order. An empty list is left untouched.
      List<string> layerList = targetData.LayerFilters.ToList();
      if (targetData.LayerFilters.Count > 0) {
        targetData.LayerFilters.Clear();
        foreach (string layer in layerList) {
          // An entry is dropped if it contains the string table entry anywhere, not only if it
          // equals it. For example, with three filters where only the second contains it, two
          // remain.
          if (!layer.Contains(StringTable.Get(11860))) { 
            targetData.LayerFilters.Add(layer);
          }
        }
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void RemoveFilteredStyles(SubassemblyTargetData targetData) {
      // This works the same way as RemoveFilteredLayers, but on StyleFilters: copy the list, clear
      // it, then re-add each entry that does not contain the string table entry.
      List<string> styleList = targetData.StyleFilters.ToList();
      if (targetData.StyleFilters.Count > 0) {
        targetData.StyleFilters.Clear();
        foreach (string style in styleList) {
          if (!style.Contains(StringTable.Get(11860))) { 
            targetData.StyleFilters.Add(style);
          }
        }
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ObjectTypeCheckBox_CheckedChanged(object sender, EventArgs e) {
      try {
        CheckBox checkbox = sender as CheckBox;
        string checkboxName = checkbox.Name;
        // The sender's control Name is compared with string table entries to pick the object type
        // it controls. A name that matches none leaves selectedObjectTypes unchanged, but the rows
        // are still re-evaluated below.
        if (checkboxName == StringTable.Get(9440)) {
          // Each type is added only if it is absent and the box is checked. It is removed only if
          // it is present and the box is unchecked. This keeps selectedObjectTypes free of
          // duplicates when the event fires more than once for the same state.
          if (!selectedObjectTypes.Contains(MapperStatics.PolylineType) && checkbox.Checked) {
            selectedObjectTypes.Add(MapperStatics.PolylineType);
          } else if (selectedObjectTypes.Contains(MapperStatics.PolylineType) && !checkbox.Checked) {
            selectedObjectTypes.Remove(MapperStatics.PolylineType);
          }
        } else if (checkboxName == StringTable.Get(11866)) {
          if (!selectedObjectTypes.Contains(MapperStatics.SurveyFigureType) && checkbox.Checked) {
            selectedObjectTypes.Add(MapperStatics.SurveyFigureType);
          } else if (selectedObjectTypes.Contains(MapperStatics.SurveyFigureType) && !checkbox.Checked) {
            selectedObjectTypes.Remove(MapperStatics.SurveyFigureType);
          }
        } else if (checkboxName == StringTable.Get(9278)) {
          if (!selectedObjectTypes.Contains(MapperStatics.ProfileType) && checkbox.Checked) {
            selectedObjectTypes.Add(MapperStatics.ProfileType);
          } else if (selectedObjectTypes.Contains(MapperStatics.ProfileType) && !checkbox.Checked) {
            selectedObjectTypes.Remove(MapperStatics.ProfileType);
          }
        } else if (checkboxName == StringTable.Get(9190)) {
          if (!selectedObjectTypes.Contains(MapperStatics.FeatureLineType) && checkbox.Checked) {
            selectedObjectTypes.Add(MapperStatics.FeatureLineType);
          } else if (selectedObjectTypes.Contains(MapperStatics.FeatureLineType) && !checkbox.Checked) {
            selectedObjectTypes.Remove(MapperStatics.FeatureLineType);
          }
        } else if (checkboxName == StringTable.Get(9112)) {
          if (!selectedObjectTypes.Contains(MapperStatics.AlignmentType) && checkbox.Checked) {
            selectedObjectTypes.Add(MapperStatics.AlignmentType);
          } else if (selectedObjectTypes.Contains(MapperStatics.AlignmentType) && !checkbox.Checked) {
            selectedObjectTypes.Remove(MapperStatics.AlignmentType);
          }
        } else if (checkboxName == StringTable.Get(9028)) {
          if (!selectedObjectTypes.Contains(MapperStatics.Polyline3DType) && checkbox.Checked) {
            selectedObjectTypes.Add(MapperStatics.Polyline3DType);
          } else if (selectedObjectTypes.Contains(MapperStatics.Polyline3DType) && !checkbox.Checked) {
            selectedObjectTypes.Remove(MapperStatics.Polyline3DType);
          }
        }
        // Row state in both grids depends on selectedObjectTypes, so every row is re-evaluated
        // after the set changes.
        foreach (DataGridViewRow row in primarySubassemblyGrid.Rows) {
          UpdateRowState(row);
        }
        primarySubassemblyGrid.Refresh();
        foreach (DataGridViewRow row in secondarySubassemblyGrid.Rows) {
          UpdateRowState(row);
        }
        secondarySubassemblyGrid.Refresh();
        // The assign-targets tab is rebuilt only while it is the visible tab.
        if (mainTabControl.SelectedTab == assignTargetsTab) {
          RefreshAssignTargetsTab(sender, e);
        }
      } catch (Exception ex) {
        Common.HandleException(ex, StringTable.Get(11926), this);
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void TargetGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
      try {
        DataGridView currentDataGridView = (DataGridView)sender;
        // This snapshot of the selected rows is what the combo-box handlers later use to decide
        // which rows a committed value applies to.
        selectedTargetRows = currentDataGridView.SelectedRows.OfType<DataGridViewRow>().ToList();
      } catch { }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void TargetGrid_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
      try {
        // The equality check means only Shift on its own re-captures the selection here. Shift
        // combined with another modifier does not.
        if (ModifierKeys == Keys.Shift) {
          DataGridView currentDataGridView = (DataGridView)sender;
          selectedTargetRows = currentDataGridView.SelectedRows.OfType<DataGridViewRow>().ToList();
        }
        // Committing the pending edit at once makes a checkbox or combo change take effect right
        // away, instead of waiting until the user leaves the cell.
        if (targetGrid.IsCurrentCellDirty) {
          targetGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
      } catch { }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
      try {
        DataGridView currentDataGridView = (DataGridView)sender;
        // Only checkbox columns are handled, and only for data rows. A negative RowIndex is a
        // header cell.
        if (currentDataGridView.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && e.RowIndex >= 0) {
          // The value is read from CurrentCell, not from the cell named in the event args.
          // SetSelectedRowsChecked then applies it across the selected rows.
          bool isChecked = (bool)currentDataGridView.CurrentCell.Value;
          SetSelectedRowsChecked(currentDataGridView, isChecked);
        }
      } catch (Exception ex) {
        Common.HandleException(ex, "", this);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void TargetGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
      try {
        DataGridView currentDataGridView = sender as DataGridView;
        if (e.Control is ComboBox cb) {
          // The grid can reuse one editing ComboBox across cells. Removing the handler before
          // adding it keeps a single subscription when the same column is edited again, and
          // removing a handler that is not attached has no effect.
          if (currentDataGridView.CurrentCell.OwningColumn.Name == StringTable.Get(10448)) {
            cb.SelectionChangeCommitted -= new EventHandler(AssignmentMethodCombo_SelectionChangeCommitted);
            cb.SelectionChangeCommitted += new EventHandler(AssignmentMethodCombo_SelectionChangeCommitted);
          } else if (currentDataGridView.CurrentCell.OwningColumn.Name == StringTable.Get(10500)) {
            cb.SelectionChangeCommitted -= new EventHandler(TargetToOptionCombo_SelectionChangeCommitted);
            cb.SelectionChangeCommitted += new EventHandler(TargetToOptionCombo_SelectionChangeCommitted);
          }
        }
      } catch { }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void TargetToOptionCombo_SelectionChangeCommitted(object sender, EventArgs e) {
      try {
        // A held Control or Shift key, or a current row that is already part of the captured
        // selection, makes the chosen option apply to all captured rows. Otherwise only the
        // current row changes.
        if (ModifierKeys == Keys.Control || ModifierKeys == Keys.Shift || selectedTargetRows.Contains(targetGrid.CurrentRow)) {
          // SelectionChanged is detached while rows are re-selected below, so that marking them
          // Selected does not run that handler for each one.
          targetGrid.SelectionChanged -= new EventHandler(TargetGrid_SelectionChanged);
          if (!selectedTargetRows.Contains(targetGrid.CurrentRow)) {
            selectedTargetRows.Add(targetGrid.CurrentRow);
          }
          // countAmount counts the captured rows still to be matched. With two rows, the handler
          // is re-attached at the start of the second outer pass, when countAmount is 1. The inner
          // loop stops once countAmount reaches 0.
          int countAmount = selectedTargetRows.Count;
          foreach (DataGridViewRow rowTarget in selectedTargetRows) {
            if (countAmount == 1) {
              targetGrid.SelectionChanged += new EventHandler(TargetGrid_SelectionChanged);
            }
            foreach (DataGridViewRow row in targetGrid.Rows) {
              if (rowTarget == row) {
                (row.DataBoundItem as SubassemblyTargetData).TargetToOption = (TargetToOption)((ComboBox)sender).SelectedItem;
                // Re-selecting the row keeps the multi-row selection visible after the combo
                // commit.
                row.Selected = true;
                countAmount--;
                if (countAmount == 0) {
                  break;
                }
              }
            }
          }
        } else {
          (targetGrid.CurrentRow.DataBoundItem as SubassemblyTargetData).TargetToOption = (TargetToOption)((ComboBox)sender).SelectedItem;
        }
        targetGrid.Refresh();
      } catch (Exception ex) {
        Common.HandleException(ex, StringTable.Get(12000), this);
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void AssignmentMethodCombo_SelectionChangeCommitted(object sender, EventArgs e) {
      try {
        // The same rule as the option combo decides between a multi-row change and a single-row
        // change. The current row is added to the captured rows if it is missing.
        if (ModifierKeys == Keys.Control || ModifierKeys == Keys.Shift || selectedTargetRows.Contains(targetGrid.CurrentRow)) {
          if (!selectedTargetRows.Contains(targetGrid.CurrentRow)) {
            selectedTargetRows.Add(targetGrid.CurrentRow);
          }
          AssignmentMethod newMethod = (AssignmentMethod)((ComboBox)sender).SelectedItem;
          // changedTargets holds every captured row whose method differs from the new one, so the
          // alert can list them all together. Each row is removed from it once handled, so a
          // dialog shown later lists only the rows still pending.
          List<SubassemblyTargetData> changedTargets = new System.Collections.Generic.List<SubassemblyTargetData>();
          foreach (DataGridViewRow row in selectedTargetRows) {
            SubassemblyTargetData targetData = row.DataBoundItem as SubassemblyTargetData;
            if (newMethod != targetData.AssignmentMethod) {
              changedTargets.Add(targetData);
            }
          }
          // The confirmation dialog is shared by all selected rows. OK sets applyToAll and Cancel
          // sets skipAll, so later rows reuse that answer without asking again. Any other result
          // applies only to the current row. findingResult is reset for each row. None means
          // no confirmation was needed.
          DialogResult findingResult = DialogResult.None;
          TELBEZO.CIM.CorridorMapper.Forms.MirroredSubassemblyAlert mirroredAlert = new TELBEZO.CIM.CorridorMapper.Forms.MirroredSubassemblyAlert();
          bool applyToAll = false;
          bool skipAll = false;
          foreach (DataGridViewRow row in selectedTargetRows) {
            findingResult = DialogResult.None;
            SubassemblyTargetData targetData = row.DataBoundItem as SubassemblyTargetData;
            if (newMethod != targetData.AssignmentMethod) {
              string alertMessage = string.Empty;
              switch (newMethod) {
                case AssignmentMethod.Reference:
                    alertMessage = StringTable.Get(12076);
                    // A confirmation is needed only when leaving Mirror with targets already
                    // assigned. Without targets, a row linked to a source is detached from it. In
                    // both non-dialog cases findingResult stays None, so the method is set below.
                    if (targetData.NumberOfTargets > 0 && targetData.AssignmentMethod == AssignmentMethod.Mirror) {
                      if (!applyToAll && !skipAll) {
                        mirroredAlert.LoadSubassemblies(changedTargets, alertMessage);
                        findingResult = mirroredAlert.ShowDialog();
                        if (findingResult == DialogResult.OK) {
                          applyToAll = true;
                          findingResult = DialogResult.Yes;
                        } else if (findingResult == DialogResult.Cancel) {
                          skipAll = true;
                          findingResult = DialogResult.No;
                        }
                      } else if (applyToAll) {
                        findingResult = DialogResult.Yes;
                      } else if (skipAll) {
                        findingResult = DialogResult.No;
                      }
                    } else if (targetData.SourceTargetData != null) {
                      RemoveFromMirrorSource(targetData);
                    } else {
                      targetData.AssignmentMethod = (AssignmentMethod)((ComboBox)sender).SelectedItem;
                    }
                    break;
                case AssignmentMethod.Mirror:
                    alertMessage = StringTable.Get(12308);
                    // Going from Reference to Mirror asks for confirmation only when other
                    // subassemblies already mirror this row. A row that just has targets gets them
                    // cleared without a prompt.
                    if (targetData.MirroredSubassemblies.Count > 0 && targetData.AssignmentMethod == AssignmentMethod.Reference) {
                      if (!applyToAll && !skipAll) {
                        mirroredAlert.LoadSubassemblies(changedTargets, alertMessage);
                        findingResult = mirroredAlert.ShowDialog();
                        if (findingResult == DialogResult.OK) {
                          applyToAll = true;
                          findingResult = DialogResult.Yes;
                        } else if (findingResult == DialogResult.Cancel) {
                          skipAll = true;
                          findingResult = DialogResult.No;
                        }
                      } else if (applyToAll) {
                        findingResult = DialogResult.Yes;
                      } else if (skipAll) {
                        findingResult = DialogResult.No;
                      }
                    } else if (targetData.NumberOfTargets > 0) {
                      ClearMirroredTargets(targetData);
                    } else {
                      targetData.AssignmentMethod = (AssignmentMethod)((ComboBox)sender).SelectedItem;
                    }
                    break;
              }
              // Yes, whether chosen or carried by applyToAll, sets the method and then clears the
              // old links. The cell is also written directly so the grid shows the new value. Any
              // answer other than Yes or None puts the cell back to the row's unchanged method.
              if (findingResult == DialogResult.Yes) {
                targetData.AssignmentMethod = (AssignmentMethod)((ComboBox)sender).SelectedItem;
                if (newMethod == AssignmentMethod.Mirror) {
                  ClearMirroredTargets(targetData);
                  targetGrid.Rows[row.Index].Cells[StringTable.Get(10448)].Value = AssignmentMethod.Mirror;
                } else {
                  RemoveFromMirrorSource(targetData);
                  targetGrid.Rows[row.Index].Cells[StringTable.Get(10448)].Value = AssignmentMethod.Reference;
                }
              } else if (findingResult == DialogResult.None) {
                targetData.AssignmentMethod = (AssignmentMethod)((ComboBox)sender).SelectedItem;
              } else {
                targetGrid.Rows[row.Index].Cells[StringTable.Get(10448)].Value = targetData.AssignmentMethod;
              }
            }
            changedTargets.Remove(targetData);
          }
          // The captured rows are re-selected after the loop so the user still sees the multi-row
          // selection.
          foreach (DataGridViewRow row in selectedTargetRows) {
            targetGrid.Rows[row.Index].Selected = true;
          }
        } else {
          // On the single-row path, a dialog result other than Yes or None puts the cell back to
          // the opposite of the requested method. This path has only two methods, so that is the
          // method the row had before.
          AssignmentMethod newMethod = (AssignmentMethod)((ComboBox)sender).SelectedItem;
          SubassemblyTargetData targetData = targetGrid.CurrentRow.DataBoundItem as SubassemblyTargetData;
          DialogResult findingResult = DialogResult.None;
          TELBEZO.CIM.CorridorMapper.Forms.MirroredSubassemblyAlert mirroredAlert = new TELBEZO.CIM.CorridorMapper.Forms.MirroredSubassemblyAlert();
          if (newMethod != targetData.AssignmentMethod) {
            string alertMessage = string.Empty;
            switch (newMethod) {
              case AssignmentMethod.Reference:
                  alertMessage = StringTable.Get(12076);
                  if (targetData.NumberOfTargets > 0 && targetData.AssignmentMethod == AssignmentMethod.Mirror) {
                    mirroredAlert.LoadSubassemblies(new List<SubassemblyTargetData> { targetData }, alertMessage);
                    findingResult = mirroredAlert.ShowDialog();
                  } else if (targetData.SourceTargetData != null) {
                    RemoveFromMirrorSource(targetData);
                  } else {
                    targetData.AssignmentMethod = (AssignmentMethod)((ComboBox)sender).SelectedItem;
                  }
                  break;
              case AssignmentMethod.Mirror:
                  alertMessage = StringTable.Get(12308);
                  if (targetData.MirroredSubassemblies.Count > 0 && targetData.AssignmentMethod == AssignmentMethod.Reference) {
                    mirroredAlert.LoadSubassemblies(new List<SubassemblyTargetData> { targetData }, alertMessage);
                    findingResult = mirroredAlert.ShowDialog();
                  } else if (targetData.NumberOfTargets > 0) {
                    ClearMirroredTargets(targetData);
                  } else {
                    targetData.AssignmentMethod = (AssignmentMethod)((ComboBox)sender).SelectedItem;
                  }
                  break;
              default:
                  break;
            }
            if (findingResult == DialogResult.Yes) {
              targetData.AssignmentMethod = (AssignmentMethod)((ComboBox)sender).SelectedItem;
              if (newMethod == AssignmentMethod.Mirror) {
                ClearMirroredTargets(targetData);
              } else {
                RemoveFromMirrorSource(targetData);
              }
            } else if (findingResult == DialogResult.None) {
              targetData.AssignmentMethod = (AssignmentMethod)((ComboBox)sender).SelectedItem;
            } else {
              targetGrid.CurrentRow.Cells[StringTable.Get(10448)].Value = newMethod == AssignmentMethod.Mirror ? AssignmentMethod.Reference : AssignmentMethod.Mirror;
            }
          } else {
            targetData.AssignmentMethod = (AssignmentMethod)((ComboBox)sender).SelectedItem;
          }
        }
      } catch (Exception ex) {
        Common.HandleException(ex, StringTable.Get(12580), this);
      }
      // These updates follow the try/catch, so they run even when the change above failed.
      UpdateAssignmentSummary();
      targetGrid.Refresh();
      assignmentSummaryGrid.Refresh();
      UpdateButtonStates();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ClearMirroredTargets(SubassemblyTargetData targetData) {
      // subassemblyTargets is walked in order. Each entry found in this row's mirror list is reset
      // and unlinked. Once the list is empty, the row itself is reset and the method returns. For
      // example, with targets A, B, C, D where B and D mirror the row, the row is reset right
      // after D.
      foreach (SubassemblyTargetData mirrorData in subassemblyTargets) {
        if (targetData.MirroredSubassemblies.Contains(mirrorData)) {
          mirrorData.LayerFilters = new System.Collections.Generic.List<string>();
          mirrorData.StyleFilters = new System.Collections.Generic.List<string>();
          mirrorData.ObjectHandles = new System.Collections.Generic.List<string>();
          mirrorData.NumberOfTargets = 0;
          mirrorData.SourceTargetData = null;
          targetData.MirroredSubassemblies.Remove(mirrorData);
        }
        // A row with no mirrors at all is reset as soon as the first entry has been checked. If
        // subassemblyTargets is empty, the row is never reset.
        if (targetData.MirroredSubassemblies.Count == 0) {
          targetData.LayerFilters = new System.Collections.Generic.List<string>();
          targetData.StyleFilters = new System.Collections.Generic.List<string>();
          targetData.ObjectHandles = new System.Collections.Generic.List<string>();
          targetData.NumberOfTargets = 0;
          targetData.SourceTargetData = null;
          return;
        }
      }
    }
  }
}
