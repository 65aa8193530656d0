/*
 * Drives the setup form's layer grid and subassembly target grid: filtering, sorting, check states
 * and row selection. Layer filtering and sorting share the fields layers, layerSortColumnName and
 * layerSortAscending. GetFilteredLayers sorts the layers list in place through SortLayers, then
 * applies the filter box text, and both the filter box and the column headers rebind
 * layersBindingSource through it. Each of two filter pages keeps its own filter text, saved on
 * every text change and written back by RestoreLayerFilterText. While the filter box is empty it
 * shows a placeholder, which is swapped in and out with the TextChanged handler detached so the
 * swap does not refilter the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.PlottingServices;
using TELBEZO.CIM.CorridorMapper.Classes;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.CIM.CorridorMapper
{
    public partial class SetupForm : Form
    {
        /// <summary>
        /// Rebinds the subassembly target grid to the targets whose subassembly, surface, baseline
        /// and region names contain the given texts, ordered by the current sort column and
        /// direction. Contains is ordinal and case-sensitive, and an empty text matches everything.
        /// corridorText is matched against surfaceName. If the sort column's name matches none of
        /// columns 0 to 4, the data source is left as it was.
        /// </summary>
        private void FilterSubassemblyTargets(string filterText, string corridorText, string baselineText,
            string regionText)
        {
            // The previous column's sort glyph is cleared, and no glyph is set again here. With no
            // sort column yet, column 3 (ordered by regionName) becomes the default.
            if (subassemblySortColumnName != null)
                checkLayoutsDataGrid.Columns[subassemblySortColumnName].HeaderCell.SortGlyphDirection = SortOrder.None;
            else
                subassemblySortColumnName = checkLayoutsDataGrid.Columns[3].Name;

            if (subassemblySortAscending)
            {
                // Columns 0 to 4 map in order to subassemblyName, surfaceName, baselineName,
                // regionName and targetName, and the descending branch below uses the same
                // mapping.
                if (string.Equals(subassemblySortColumnName, checkLayoutsDataGrid.Columns[0].Name))
                    subassemblyTargetsBindingSource.DataSource = subassemblyTargets
                        .Where(o => o.subassemblyName.Contains(filterText) && o.surfaceName.Contains(corridorText)
                                                                           && o.baselineName.Contains(baselineText) &&
                                                                           o.regionName.Contains(regionText)).OrderBy(i => i.subassemblyName);
                else if (string.Equals(subassemblySortColumnName, checkLayoutsDataGrid.Columns[1].Name))
                    subassemblyTargetsBindingSource.DataSource = subassemblyTargets
                        .Where(o => o.subassemblyName.Contains(filterText) && o.surfaceName.Contains(corridorText)
                                                                           && o.baselineName.Contains(baselineText) &&
                                                                           o.regionName.Contains(regionText)).OrderBy(i => i.surfaceName);
                else if (string.Equals(subassemblySortColumnName, checkLayoutsDataGrid.Columns[2].Name))
                    subassemblyTargetsBindingSource.DataSource = subassemblyTargets
                        .Where(o => o.subassemblyName.Contains(filterText) && o.surfaceName.Contains(corridorText)
                                                                           && o.baselineName.Contains(baselineText) &&
                                                                           o.regionName.Contains(regionText)).OrderBy(i => i.baselineName);
                else if (string.Equals(subassemblySortColumnName, checkLayoutsDataGrid.Columns[3].Name))
                    subassemblyTargetsBindingSource.DataSource = subassemblyTargets
                        .Where(o => o.subassemblyName.Contains(filterText) && o.surfaceName.Contains(corridorText)
                                                                           && o.baselineName.Contains(baselineText) &&
                                                                           o.regionName.Contains(regionText)).OrderBy(i => i.regionName);
                else if (string.Equals(subassemblySortColumnName, checkLayoutsDataGrid.Columns[4].Name))
                    subassemblyTargetsBindingSource.DataSource = subassemblyTargets
                        .Where(o => o.subassemblyName.Contains(filterText) && o.surfaceName.Contains(corridorText)
                                                                           && o.baselineName.Contains(baselineText) &&
                                                                           o.regionName.Contains(regionText)).OrderBy(i => i.targetName);
            }
            else
            {
                if (string.Equals(subassemblySortColumnName, checkLayoutsDataGrid.Columns[0].Name))
                    subassemblyTargetsBindingSource.DataSource = subassemblyTargets
                        .Where(o => o.subassemblyName.Contains(filterText) && o.surfaceName.Contains(corridorText)
                                                                           && o.baselineName.Contains(baselineText) &&
                                                                           o.regionName.Contains(regionText)).OrderByDescending(i => i.subassemblyName);
                else if (string.Equals(subassemblySortColumnName, checkLayoutsDataGrid.Columns[1].Name))
                    subassemblyTargetsBindingSource.DataSource = subassemblyTargets
                        .Where(o => o.subassemblyName.Contains(filterText) && o.surfaceName.Contains(corridorText)
                                                                           && o.baselineName.Contains(baselineText) &&
                                                                           o.regionName.Contains(regionText)).OrderByDescending(i => i.surfaceName);
                else if (string.Equals(subassemblySortColumnName, checkLayoutsDataGrid.Columns[2].Name))
                    subassemblyTargetsBindingSource.DataSource = subassemblyTargets
                        .Where(o => o.subassemblyName.Contains(filterText) && o.surfaceName.Contains(corridorText)
                                                                           && o.baselineName.Contains(baselineText) &&
                                                                           o.regionName.Contains(regionText)).OrderByDescending(i => i.baselineName);
                else if (string.Equals(subassemblySortColumnName, checkLayoutsDataGrid.Columns[3].Name))
                    subassemblyTargetsBindingSource.DataSource = subassemblyTargets
                        .Where(o => o.subassemblyName.Contains(filterText) && o.surfaceName.Contains(corridorText)
                                                                           && o.baselineName.Contains(baselineText) &&
                                                                           o.regionName.Contains(regionText)).OrderByDescending(i => i.regionName);
                else if (string.Equals(subassemblySortColumnName, checkLayoutsDataGrid.Columns[4].Name))
                    subassemblyTargetsBindingSource.DataSource = subassemblyTargets
                        .Where(o => o.subassemblyName.Contains(filterText) && o.surfaceName.Contains(corridorText)
                                                                           && o.baselineName.Contains(baselineText) &&
                                                                           o.regionName.Contains(regionText)).OrderByDescending(i => i.targetName);
            }
        }

        private void LayersDataGrid_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Snapshots the grid's selected rows into selectedLayerRows after each mouse
                // release; errors are swallowed, leaving the previous snapshot in place.
                selectedLayerRows = layersDataGrid.SelectedRows.OfType<DataGridViewRow>().ToList();
            }
            catch
            {
            }
        }

        private void LayersDataGrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                // With Shift held, the selection is also captured here, before the commit below.
                if (ModifierKeys == Keys.Shift)
                {
                    var dataGridView = (DataGridView)sender;
                    selectedLayerRows = dataGridView.SelectedRows.OfType<DataGridViewRow>().ToList();
                }

                // Committing now pushes a check-box click into the bound CorridorMapperLayer at
                // once, rather than when the cell loses focus, so the next line can read the new
                // state.
                if (layersDataGrid.IsCurrentCellDirty) layersDataGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);

                // A click that would move the row to Indeterminate is turned into Unchecked, so
                // clicking only toggles between checked and unchecked. EndEdit and Refresh then
                // make the grid show the changed value.
                if ((layersDataGrid.CurrentRow.DataBoundItem as CorridorMapperLayer).CheckState ==
                    CheckState.Indeterminate)
                {
                    layersDataGrid.CurrentCell.Value = CheckState.Unchecked;
                    layersDataGrid.EndEdit();
                    layersDataGrid.Refresh();
                }
            }
            catch
            {
            }
        }

        private void SelectAllLayersCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checks or unchecks every layer to match the box and repaints the grid before
                // UpdateSelectAllCheckBox is called.
                if (selectAllLayersCheckBox.Checked)
                {
                    CheckAllLayers();
                    layersDataGrid.Refresh();
                }
                else
                {
                    UncheckAllLayers();
                    layersDataGrid.Refresh();
                }

                UpdateSelectAllCheckBox();
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, StringDecryptor.Get(13698), this);
            }
        }

        private void LayersDataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                var dataGridView = (DataGridView)sender;
                // Acts only on check-box cells in data rows; RowIndex is -1 for the header row.
                if (dataGridView.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && e.RowIndex >= 0)
                {
                    // EditedFormattedValue already holds the state the click produced, before it
                    // is committed, and it is read as a CheckState. That state is then applied to
                    // every selected row.
                    var state = (CheckState)dataGridView.CurrentCell.EditedFormattedValue;
                    SetCheckStateOfSelectedRows(state);
                    UpdateSelectAllCheckBox();
                }
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, StringDecryptor.Get(13698), this);
            }
        }

        private void ClearLayerFilterButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Emptying the text raises TextChanged, which refilters the grid so it shows every
                // layer. Focusing the box keeps the placeholder from coming back until the box is
                // left.
                LayerFilterTextBox.Text = "";
                LayerFilterTextBox.Focus();
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, StringDecryptor.Get(13750), this);
            }
        }

        private void LayerFilterTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The text is saved for the active filter page first, so switching pages can bring
                // it back.
                StoreLayerFilterText();
                layersBindingSource.DataSource = GetFilteredLayers();
                // Rebinding creates new grid rows. UncheckAllLayers clears the check state and
                // selection of the rows now shown before RestoreLayerSelection runs on them.
                UncheckAllLayers();
                RestoreLayerSelection();
                // GetFilteredLayers cleared the sort glyph through SortLayers, so it is set again
                // here. SortLayers also guarantees that layerSortColumnName is not null at this
                // point.
                layersDataGrid.Columns[layerSortColumnName].HeaderCell.SortGlyphDirection =
                    layerSortAscending ? SortOrder.Ascending : SortOrder.Descending;
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, StringDecryptor.Get(13796), this);
            }
        }

        private void LayerFilterTextBox_Leave(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(LayerFilterTextBox.Text))
                {
                    // The handler is detached while the placeholder is written, so the placeholder
                    // is neither stored as a page's filter text nor used to refilter. A
                    // whitespace-only filter is replaced as well.
                    LayerFilterTextBox.TextChanged -= LayerFilterTextBox_TextChanged;
                    LayerFilterTextBox.Text = MapperStatics.LayerFilterPlaceholderText;
                    LayerFilterTextBox.TextChanged += LayerFilterTextBox_TextChanged;
                }
            }
            catch
            {
            }
        }

        private void LayerFilterTextBox_Enter(object sender, EventArgs e)
        {
            try
            {
                if (LayerFilterTextBox.Text == MapperStatics.LayerFilterPlaceholderText)
                {
                    // Clearing the placeholder without firing TextChanged keeps the current list,
                    // which already shows all layers because the placeholder counts as no filter.
                    LayerFilterTextBox.TextChanged -= LayerFilterTextBox_TextChanged;
                    LayerFilterTextBox.Text = "";
                    LayerFilterTextBox.TextChanged += LayerFilterTextBox_TextChanged;
                }
            }
            catch
            {
            }
        }

        private void LayersDataGrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                var dataGridViewColumn = layersDataGrid.Columns[e.ColumnIndex];
                // Only columns 1 (layerName) and 2 (layerLongName) sort.
                if (dataGridViewColumn.Index == 1 || dataGridViewColumn.Index == 2)
                {
                    // The direction flips on every click, even when a different column is clicked.
                    // For example, with the grid sorted ascending by column 1, a click on column 2
                    // sorts column 2 descending.
                    if (layerSortAscending)
                        layerSortAscending = false;
                    else
                        layerSortAscending = true;

                    layerSortColumnName = dataGridViewColumn.Name;
                    // Unlike a filter change, re-sorting leaves the layers' check states alone;
                    // the list is only reordered and rebound.
                    layersBindingSource.DataSource = GetFilteredLayers();
                    layersDataGrid.Columns[layerSortColumnName].HeaderCell.SortGlyphDirection =
                        layerSortAscending ? SortOrder.Ascending : SortOrder.Descending;
                }
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, StringDecryptor.Get(13832), this);
            }
        }

        /// <summary>
        /// Sorts layers in place, then returns a new list filtered by the box text without regard
        /// to case, since both sides are lower-cased. With include matching on, a layer is kept if
        /// its name or long name contains the text. With it off, only layers where neither contains
        /// it are kept. For example, with the filter "road" and layers ROAD-EDGE and C-TOPO,
        /// include mode gives [ROAD-EDGE] and exclude mode gives [C-TOPO].
        /// </summary>
        private List<CorridorMapperLayer> GetFilteredLayers()
        {
            SortLayers();
            var layerFilterText = "";

            // The placeholder counts as no filter: the filter text stays empty, and every name
            // contains the empty string. An empty filter shows all layers, whether "include
            // matching" is on or off.
            if (!LayerFilterTextBox.Text.Equals(MapperStatics.LayerFilterPlaceholderText))
                layerFilterText = LayerFilterTextBox.Text.ToLower();

            return includeMatchingLayersCheckBox.Checked
                ? layers.Where(i =>
                    i.layerName.ToLower().Contains(layerFilterText) ||
                    i.layerLongName.ToLower().Contains(layerFilterText)).ToList()
                : layers.Where(i => layerFilterText.Length == 0 ||
                    !i.layerName.ToLower().Contains(layerFilterText) &&
                    !i.layerLongName.ToLower().Contains(layerFilterText)).ToList();
        }

        /// <summary>
        /// Reorders the layers field by layerName (column 1) or layerLongName (column 2), replacing
        /// it with a new list sorted by the default culture-sensitive string comparer. OrderBy is
        /// stable, so layers with equal keys keep their previous order. A sort column that matches
        /// neither column leaves the list untouched.
        /// </summary>
        private void SortLayers()
        {
            // The old glyph is cleared here, and callers set the new one after binding. With no
            // column chosen yet, column 1 is the default.
            if (layerSortColumnName != null)
            {
                layersDataGrid.Columns[layerSortColumnName].HeaderCell.SortGlyphDirection =
                    SortOrder.None;
            }
            else
            {
                layerSortColumnName = layersDataGrid.Columns[1].Name;
            }

            if (layerSortAscending)
            {
                if (string.Equals(layerSortColumnName, layersDataGrid.Columns[1].Name))
                {
                    layers = layers
                        .OrderBy(j => j.layerName).ToList();
                    return;
                }

                if (string.Equals(layerSortColumnName, layersDataGrid.Columns[2].Name))
                {
                    layers =
                        layers.OrderBy(j => j.layerLongName).ToList();
                    return;
                }
            }
            else
            {
                if (string.Equals(layerSortColumnName, layersDataGrid.Columns[1].Name))
                {
                    layers = layers
                        .OrderByDescending(j => j.layerName).ToList();
                    return;
                }

                if (string.Equals(layerSortColumnName, layersDataGrid.Columns[2].Name))
                {
                    layers = layers
                        .OrderByDescending(j => j.layerLongName).ToList();
                }
            }
        }

        /// <summary>
        /// Writes the active page's saved text into the box and runs the Leave logic, so an empty
        /// text shows the placeholder. Setting Text fires TextChanged, which stores the same text
        /// back and refilters the grid. An active page matching neither page changes nothing.
        /// </summary>
        private void RestoreLayerFilterText()
        {
            // The object casts make these reference comparisons, so only the exact page instance
            // matches.
            if ((object)activeLayerFilterPage == (object)firstLayerFilterPage)
            {
                LayerFilterTextBox.Text = firstLayerFilterText;
                LayerFilterTextBox_Leave(LayerFilterTextBox, EventArgs.Empty);
                return;
            }

            if ((object)activeLayerFilterPage == (object)secondLayerFilterPage)
            {
                LayerFilterTextBox.Text = secondLayerFilterText;
                LayerFilterTextBox_Leave(LayerFilterTextBox, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Saves the box text under whichever of the two pages is active; with neither active, the
        /// text is not kept.
        /// </summary>
        private void StoreLayerFilterText()
        {
            if ((object)activeLayerFilterPage == (object)firstLayerFilterPage)
            {
                firstLayerFilterText = LayerFilterTextBox.Text;
                return;
            }

            if ((object)activeLayerFilterPage == (object)secondLayerFilterPage)
                secondLayerFilterText = LayerFilterTextBox.Text;
        }

        /// <summary>
        /// Clears the check state and selection of the rows currently in the grid. After filtering,
        /// these are only the layers shown, so layers filtered out keep their state.
        /// </summary>
        private void UncheckAllLayers()
        {
            // Layout is suspended around the loop and resumed once at the end.
            layersDataGrid.SuspendLayout();

            foreach (DataGridViewRow row in layersDataGrid.Rows)
            {
                var item = row.DataBoundItem as CorridorMapperLayer;
                // Only items that are not already unchecked are written.
                if (item.CheckState != CheckState.Unchecked) item.CheckState = CheckState.Unchecked;
                row.Selected = false;
            }

            layersDataGrid.ResumeLayout();
        }
    }
}
