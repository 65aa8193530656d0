/*
 * Handles the check boxes, selection, sorting and filtering of the layers grid
 * (BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH) and the styles grid
 * (KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC) on the setup form. It also copies layer check states into
 * the targets selected in CFCACNFEFOEJBAJCDAHLGJIHKECLKHFDEPJH. Rows are bound to
 * CorridorMapperLayer or CorridorMapperStyle objects, so check states are written on those objects
 * and the grids are then refreshed. The styles grid is rebound to a fresh list taken from
 * GHMDICLCFLNNJLALIOCOLCFJNEFGCDCDABHC, which is first sorted by a remembered column and direction
 * and then filtered by the filter box text. That text is saved and restored separately for each of
 * two grids that CFCACNFEFOEJBAJCDAHLGJIHKECLKHFDEPJH can be.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using TELBEZO.CIM.CorridorMapper.Classes;

namespace TELBEZO.CIM.CorridorMapper
{
    public partial class SetupForm : Form
    {
        /// <summary>
        /// Checks every row of the layers grid, but selects only the rows whose state actually
        /// changes. Layout is suspended around the loop. Each DataBoundItem must be a
        /// CorridorMapperLayer, or the null from the 'as' cast throws.
        /// </summary>
        private void CheckDisplayedLayers()
        {
            BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.SuspendLayout();
            foreach (DataGridViewRow layerRow in (IEnumerable)BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.Rows)
            {
                CorridorMapperLayer layer = layerRow.DataBoundItem as CorridorMapperLayer;
                if (layer.CheckState != CheckState.Checked)
                {
                    layer.CheckState = CheckState.Checked;
                    layerRow.Selected = true;
                }
            }
            BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.ResumeLayout();
        }

        /// <summary>
        /// Applies the state to a group of rows when Control or Shift is held alone, or when the
        /// current row is already in NNPOABOHMLGAHGBFPFHBBBPFAPFJMHJAAOBH; otherwise only the
        /// current row changes. Because the modifier tests are exact matches, Ctrl+Shift together
        /// takes the single-row path. Any state other than Checked, including Indeterminate, is
        /// stored as Unchecked.
        /// </summary>
        private void SetLayerCheckState(CheckState checkState)
        {
            if (Control.ModifierKeys == Keys.Control || Control.ModifierKeys == Keys.Shift ||
                NNPOABOHMLGAHGBFPFHBBBPFAPFJMHJAAOBH.Contains(BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.CurrentRow))
            {
                // The SelectionChanged handler is detached for the loop and attached again when
                // the last layers-grid row of the collection is reached. For example, with rows A
                // and B of this grid plus a row X of another grid, remaining starts at 2, the
                // handler returns while B is handled, and X is skipped.
                CFCACNFEFOEJBAJCDAHLGJIHKECLKHFDEPJH.SelectionChanged -= new EventHandler(OEKMHNBFHFCFEELOLMHCMGBEIOFONMPHLOAN);
                if (!NNPOABOHMLGAHGBFPFHBBBPFAPFJMHJAAOBH.Contains(BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.CurrentRow))
                    NNPOABOHMLGAHGBFPFHBBBPFAPFJMHJAAOBH.Add(BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.CurrentRow);
                // Only rows that belong to the layers grid are counted, because the collection can
                // also hold rows of other grids, and those never match below.
                int remaining = NNPOABOHMLGAHGBFPFHBBBPFAPFJMHJAAOBH.OfType<DataGridViewRow>()
                    .Count(r => r.DataGridView == BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH);
                foreach (DataGridViewRow selectedLayerRow in NNPOABOHMLGAHGBFPFHBBBPFAPFJMHJAAOBH)
                {
                    if (remaining == 1 && selectedLayerRow.DataGridView == BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH)
                        CFCACNFEFOEJBAJCDAHLGJIHKECLKHFDEPJH.SelectionChanged += new EventHandler(OEKMHNBFHFCFEELOLMHCMGBEIOFONMPHLOAN);
                    foreach (DataGridViewRow layerRow in (IEnumerable)BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.Rows)
                    {
                        if (layerRow == selectedLayerRow)
                        {
                            CorridorMapperLayer layer = layerRow.DataBoundItem as CorridorMapperLayer;
                            if (checkState == CheckState.Checked)
                                layer.CheckState = CheckState.Checked;
                            else
                                layer.CheckState = CheckState.Unchecked;
                            layerRow.Selected = true;
                            // Once every counted row has been matched, the inner scan stops early
                            // instead of walking the rest of the grid.
                            remaining--;
                            if (remaining == 0)
                                break;
                        }
                    }
                }
            }
            else
            {
                // Here the current row alone is set and selected. CurrentRow must not be null.
                CorridorMapperLayer currentLayer = BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.CurrentRow.DataBoundItem as CorridorMapperLayer;
                if (checkState == CheckState.Checked)
                    currentLayer.CheckState = CheckState.Checked;
                else
                    currentLayer.CheckState = CheckState.Unchecked;
                BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.CurrentRow.Selected = true;
            }
            BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.Refresh();
        }

        /// <summary>
        /// For each selected target row, brings LayerFilters into line with the layers grid.
        /// Checked layer names are added once, unchecked names are removed, and Indeterminate
        /// layers leave the list as it is. For example, {A, C} with A unchecked, B checked and C
        /// indeterminate ends with A removed, B added and C kept.
        /// </summary>
        private void ApplyLayerFiltersToSelectedTargets()
        {
            foreach (DataGridViewRow gridViewRow in CFCACNFEFOEJBAJCDAHLGJIHKECLKHFDEPJH.SelectedRows)
            {
                SubassemblyTargetData assemblyTargetData = gridViewRow.DataBoundItem as SubassemblyTargetData;
                foreach (DataGridViewRow layerRow in (IEnumerable)BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.Rows)
                {
                    CorridorMapperLayer layer = layerRow.DataBoundItem as CorridorMapperLayer;
                    if (layer.CheckState == CheckState.Checked && !assemblyTargetData.LayerFilters.Contains(layer.LayerName))
                        assemblyTargetData.LayerFilters.Add(layer.LayerName);
                    if (layer.CheckState == CheckState.Unchecked && assemblyTargetData.LayerFilters.Contains(layer.LayerName))
                        assemblyTargetData.LayerFilters.Remove(layer.LayerName);
                }
                // Called for each target only after its LayerFilters has been updated.
                NJMAOOGALBKDHOFJLNFKMCIKLCPKOBNIGDCM(gridViewRow);
            }
            BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.Refresh();
            CFCACNFEFOEJBAJCDAHLGJIHKECLKHFDEPJH.Refresh();
        }

        /// <summary>
        /// Keeps a list copy of the styles grid's selected rows as they stand at the mouse event.
        /// On an exception the previous snapshot is left in place.
        /// </summary>
        private void RememberSelectedStyleRows(object sender,
            DataGridViewCellMouseEventArgs e)
        {
            try
            {
                AHANHGOMGHPEKGOIAHBNEBGNEFECFEIAAGHP = KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.SelectedRows.OfType<DataGridViewRow>().ToList();
            }
            catch { }
        }

        /// <summary>
        /// Commits any pending cell edit first, so that the bound CheckState reflects the click.
        /// Only an Indeterminate style is then forced to Unchecked through the current cell.
        /// Errors, such as having no current row, are ignored.
        /// </summary>
        private void ResetIndeterminateStyleCheck(object sender, EventArgs e)
        {
            try
            {
                if (KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.IsCurrentCellDirty)
                    KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.CommitEdit(DataGridViewDataErrorContexts.Commit);
                if ((KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.CurrentRow.DataBoundItem as CorridorMapperStyle).CheckState !=
                    CheckState.Indeterminate)
                    return;
                KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.CurrentCell.Value = CheckState.Unchecked;
                KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.EndEdit();
                KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Refresh();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks or unchecks only the style rows currently bound to the grid, which means the
        /// filtered set, and then calls PNBKCBPIMNFLDNJLPNDEKAJOLPOIOHAKEIGA in both cases.
        /// </summary>
        private void SelectAllStyles_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if(AMLJMMOEIFLPMBIAFDGFOFFMPNPACIEINMJN.Checked)
                {
                    CheckDisplayedStyles();
                    KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Refresh();
                }
                else
                {
                    UncheckDisplayedStyles();
                    KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Refresh();
                }

                PNBKCBPIMNFLDNJLPNDEKAJOLPOIOHAKEIGA();
            }
            catch (Exception ex)
            {
                Common.ExceptionDialog(ex, null, this);
            }
        }

        /// <summary>
        /// This handler is shared by grids through sender. Non-check-box columns and the header row
        /// (RowIndex -1) are ignored. The value comes from the current cell's edited formatted
        /// value, cast to CheckState, rather than from the cell in e.
        /// </summary>
        private void CheckBoxCell_ValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dataGridView = (DataGridView) sender;
                if (!(dataGridView.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) ||
                    e.RowIndex < 0)
                    return;
                OIEBKHELINAAIMHNLMBGKCHNKLONGDLLMNAA((CheckState) dataGridView.CurrentCell.EditedFormattedValue);
                PNBKCBPIMNFLDNJLPNDEKAJOLPOIOHAKEIGA();
            }
            catch (Exception ex)
            {
                Common.ExceptionDialog(ex, null, this);
            }
        }

        private void ClearStyleFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing the text raises StyleFilter_TextChanged, which re-filters to an empty
                // filter. Focus then raises Enter, which does nothing because the text is not the
                // placeholder.
                MJJLJHEADEOHILOHOGKLOFLKAEIIOKJNJJFJ.Text = "";
                MJJLJHEADEOHILOHOGKLOFLKAEIIOKJNJJFJ.Focus();
            }
            catch (Exception ex)
            {
                Common.ExceptionDialog(ex, null, this);
            }
        }

        /// <summary>
        /// The text is saved before the grid is rebound. After that the displayed rows are
        /// unchecked, and so is every style in the full list, so no style hidden by the new filter
        /// stays checked. The sort glyph is set again last, because SortStyles clears it on the
        /// sort column.
        /// </summary>
        private void StyleFilter_TextChanged(object sender, EventArgs e)
        {
            try
            {
                SaveFilterText();
                HJALOMKBIIFDGOHIGKMIJLKIAOEAHFJDCDIF.DataSource = FilteredAndSortedStyles();
                UncheckDisplayedStyles();
                foreach (CorridorMapperStyle hiddenStyle in GHMDICLCFLNNJLALIOCOLCFJNEFGCDCDABHC)
                    hiddenStyle.CheckState = CheckState.Unchecked;
                ELCGGDHJDKOLDFGHOGCEANFGGKGPFIFFGGHI();
                KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns[NLPPBDNEDAONLALAFBNLHMNMMKBGGMPOLFKH].HeaderCell.SortGlyphDirection =
                    FHOFBHMBPDLPBMCPEPFKCOIJBFPMJHBNIAMO ? SortOrder.Ascending : SortOrder.Descending;
            }
            catch (Exception ex)
            {
                Common.ExceptionDialog(ex, null, this);
            }
        }

        /// <summary>
        /// A blank box gets the placeholder back. TextChanged is detached around the assignment so
        /// the placeholder is neither saved nor used to filter.
        /// </summary>
        private void StyleFilter_Leave(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(MJJLJHEADEOHILOHOGKLOFLKAEIIOKJNJJFJ.Text))
                    return;
                MJJLJHEADEOHILOHOGKLOFLKAEIIOKJNJJFJ.TextChanged -= new EventHandler(StyleFilter_TextChanged);
                MJJLJHEADEOHILOHOGKLOFLKAEIIOKJNJJFJ.Text = MapperStatics.StyleFilterPlaceholderText;
                MJJLJHEADEOHILOHOGKLOFLKAEIIOKJNJJFJ.TextChanged += new EventHandler(StyleFilter_TextChanged);
            }
            catch
            {
            }
        }

        /// <summary>
        /// This is the reverse of StyleFilter_Leave: it removes the placeholder on entry without
        /// raising the filter handler.
        /// </summary>
        private void StyleFilter_Enter(object sender, EventArgs e)
        {
            try
            {
                if (!(MJJLJHEADEOHILOHOGKLOFLKAEIIOKJNJJFJ.Text == MapperStatics.StyleFilterPlaceholderText))
                    return;
                MJJLJHEADEOHILOHOGKLOFLKAEIIOKJNJJFJ.TextChanged -= new EventHandler(StyleFilter_TextChanged);
                MJJLJHEADEOHILOHOGKLOFLKAEIIOKJNJJFJ.Text = "";
                MJJLJHEADEOHILOHOGKLOFLKAEIIOKJNJJFJ.TextChanged += new EventHandler(StyleFilter_TextChanged);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only columns 1 to 3 sort. Every click flips the direction, even when it moves to another
        /// column. For example, column 1 ascending (flag true) followed by a click on column 2
        /// gives column 2 descending.
        /// </summary>
        private void StylesGrid_ColumnHeaderMouseClick(object sender,
            DataGridViewCellMouseEventArgs e)
        {
            try
            {
                DataGridViewColumn column = KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns[e.ColumnIndex];
                int index = column.Index;
                if (index != 1 && index != 2 && index != 3)
                    return;
                if (FHOFBHMBPDLPBMCPEPFKCOIJBFPMJHBNIAMO) FHOFBHMBPDLPBMCPEPFKCOIJBFPMJHBNIAMO = false;
                else FHOFBHMBPDLPBMCPEPFKCOIJBFPMJHBNIAMO = true;

                NLPPBDNEDAONLALAFBNLHMNMMKBGGMPOLFKH = column.Name;
                HJALOMKBIIFDGOHIGKMIJLKIAOEAHFJDCDIF.DataSource = FilteredAndSortedStyles();
                KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns[NLPPBDNEDAONLALAFBNLHMNMMKBGGMPOLFKH].HeaderCell.SortGlyphDirection =
                    FHOFBHMBPDLPBMCPEPFKCOIJBFPMJHBNIAMO ? SortOrder.Ascending : SortOrder.Descending;
            }
            catch (Exception ex)
            {
                Common.ExceptionDialog(ex, null, this);
            }
        }

        /// <summary>
        /// The full list is sorted in place before filtering, so the field keeps every style and
        /// the grid gets a new filtered list. The placeholder text counts as an empty filter, and
        /// real text is lowercased. AIKEEJAIIKFDHOGGFBABOGMIOKBPGHLCEMIG.Checked picks which of the
        /// two predicates on the u instance is applied.
        /// </summary>
        private List<CorridorMapperStyle> FilteredAndSortedStyles()
        {
            var filter = new u();
            SortStyles();
            filter.styleFilterText = "";
            if (!MJJLJHEADEOHILOHOGKLOFLKAEIIOKJNJJFJ.Text.Equals(MapperStatics.StyleFilterPlaceholderText))
                filter.styleFilterText = MJJLJHEADEOHILOHOGKLOFLKAEIIOKJNJJFJ.Text.ToLower();
            if (AIKEEJAIIKFDHOGGFBABOGMIOKBPGHLCEMIG.Checked)
                return GHMDICLCFLNNJLALIOCOLCFJNEFGCDCDABHC
                    .Where(filter.kz).ToList();
            return GHMDICLCFLNNJLALIOCOLCFJNEFGCDCDABHC
                .Where(filter.la).ToList();
        }

        /// <summary>
        /// Clears the glyph on the previous sort column. If no column has been chosen yet, column
        /// 1's name becomes the default. True means OrderBy and false means OrderByDescending,
        /// using the key selector for the matching column. A name that matches none of columns 1 to
        /// 3 leaves the order unchanged.
        /// </summary>
        private void SortStyles()
        {
            if (NLPPBDNEDAONLALAFBNLHMNMMKBGGMPOLFKH != null)
                KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns[NLPPBDNEDAONLALAFBNLHMNMMKBGGMPOLFKH].HeaderCell.SortGlyphDirection = SortOrder.None;
            else
                NLPPBDNEDAONLALAFBNLHMNMMKBGGMPOLFKH = KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns[1].Name;
            if (FHOFBHMBPDLPBMCPEPFKCOIJBFPMJHBNIAMO)
            {
                if (string.Equals(NLPPBDNEDAONLALAFBNLHMNMMKBGGMPOLFKH, KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns[1].Name))
                    GHMDICLCFLNNJLALIOCOLCFJNEFGCDCDABHC = GHMDICLCFLNNJLALIOCOLCFJNEFGCDCDABHC.OrderBy<CorridorMapperStyle, string>(c.ce.hw)
                        .ToList();
                else if (string.Equals(NLPPBDNEDAONLALAFBNLHMNMMKBGGMPOLFKH, KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns[2].Name))
                    GHMDICLCFLNNJLALIOCOLCFJNEFGCDCDABHC = GHMDICLCFLNNJLALIOCOLCFJNEFGCDCDABHC.OrderBy<CorridorMapperStyle, string>(c.ce.hx)
                        .ToList();
                else if (string.Equals(NLPPBDNEDAONLALAFBNLHMNMMKBGGMPOLFKH, KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns[3].Name))
                    GHMDICLCFLNNJLALIOCOLCFJNEFGCDCDABHC = GHMDICLCFLNNJLALIOCOLCFJNEFGCDCDABHC.OrderBy<CorridorMapperStyle, string>(c.ce.hy)
                        .ToList();
            }
            else if (string.Equals(NLPPBDNEDAONLALAFBNLHMNMMKBGGMPOLFKH, KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns[1].Name))
                GHMDICLCFLNNJLALIOCOLCFJNEFGCDCDABHC = GHMDICLCFLNNJLALIOCOLCFJNEFGCDCDABHC.OrderByDescending<CorridorMapperStyle, string>(c.ce.hz)
                    .ToList();
            else if (string.Equals(NLPPBDNEDAONLALAFBNLHMNMMKBGGMPOLFKH, KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns[2].Name))
                GHMDICLCFLNNJLALIOCOLCFJNEFGCDCDABHC = GHMDICLCFLNNJLALIOCOLCFJNEFGCDCDABHC.OrderByDescending<CorridorMapperStyle, string>(c.ce.ia)
                    .ToList();
            else if (string.Equals(NLPPBDNEDAONLALAFBNLHMNMMKBGGMPOLFKH, KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns[3].Name))
                GHMDICLCFLNNJLALIOCOLCFJNEFGCDCDABHC = GHMDICLCFLNNJLALIOCOLCFJNEFGCDCDABHC.OrderByDescending<CorridorMapperStyle, string>(c.ce.ib)
                    .ToList();
        }

        /// <summary>
        /// Writes back the text saved for whichever of the two grids
        /// CFCACNFEFOEJBAJCDAHLGJIHKECLKHFDEPJH currently is, then runs the Leave logic so a blank
        /// value shows the placeholder. Any other grid leaves the box alone. Setting Text raises
        /// StyleFilter_TextChanged while that handler is attached.
        /// </summary>
        private void RestoreFilterText()
        {
            if (CFCACNFEFOEJBAJCDAHLGJIHKECLKHFDEPJH == GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB)
            {
                MJJLJHEADEOHILOHOGKLOFLKAEIIOKJNJJFJ.Text = CMILJGJDMHLCENANLHHDNHOBBIBMBPMPJNOP;
                StyleFilter_Leave(MJJLJHEADEOHILOHOGKLOFLKAEIIOKJNJJFJ, EventArgs.Empty);
            }
            else
            {
                if (CFCACNFEFOEJBAJCDAHLGJIHKECLKHFDEPJH != BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB)
                    return;
                MJJLJHEADEOHILOHOGKLOFLKAEIIOKJNJJFJ.Text = GDIIAKJFIGALHICDIPPFGKKBAANEPDFGILDP;
                StyleFilter_Leave(MJJLJHEADEOHILOHOGKLOFLKAEIIOKJNJJFJ, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Stores the raw box text, placeholder included, in the slot for the current grid. Nothing
        /// is stored for any other grid.
        /// </summary>
        private void SaveFilterText()
        {
            if (CFCACNFEFOEJBAJCDAHLGJIHKECLKHFDEPJH == GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB)
            {
                CMILJGJDMHLCENANLHHDNHOBBIBMBPMPJNOP = MJJLJHEADEOHILOHOGKLOFLKAEIIOKJNJJFJ.Text;
            }
            else
            {
                if (CFCACNFEFOEJBAJCDAHLGJIHKECLKHFDEPJH != BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB)
                    return;
                GDIIAKJFIGALHICDIPPFGKKBAANEPDFGILDP = MJJLJHEADEOHILOHOGKLOFLKAEIIOKJNJJFJ.Text;
            }
        }

        /// <summary>
        /// Unchecks and deselects every displayed style row, so no row stays selected.
        /// CheckDisplayedStyles, by contrast, selects only the rows it changes.
        /// </summary>
        private void UncheckDisplayedStyles()
        {
            KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.SuspendLayout();
            foreach (DataGridViewRow styleRow in (IEnumerable)KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Rows)
            {
                CorridorMapperStyle mapperStyle = styleRow.DataBoundItem as CorridorMapperStyle;
                if (mapperStyle.CheckState != CheckState.Unchecked)
                    mapperStyle.CheckState = CheckState.Unchecked;
                styleRow.Selected = false;
            }
            KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.ResumeLayout();
        }

        private void CheckDisplayedStyles()
        {
            KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.SuspendLayout();
            foreach (DataGridViewRow styleRow in (IEnumerable)KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Rows)
            {
                CorridorMapperStyle mapperStyle = styleRow.DataBoundItem as CorridorMapperStyle;
                if (mapperStyle.CheckState != CheckState.Checked)
                {
                    mapperStyle.CheckState = CheckState.Checked;
                    styleRow.Selected = true;
                }
            }
            KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.ResumeLayout();
        }
    }
}
