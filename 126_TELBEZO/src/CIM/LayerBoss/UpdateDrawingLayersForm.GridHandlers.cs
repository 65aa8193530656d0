/*
 * Moves layer rows between the grids of a layer-comparison form and handles clicks on the grids'
 * Delete and Swap columns. The two update methods copy a source grid's table and pass it to a
 * Commands routine along with the selected prefix/suffix option. They then append the returned
 * rows to the matching-layers grid, delete those layers from the source grid and refresh the group
 * box captions with counts. The selection and mouse handlers share the fields ugr and
 * ultraCheckEditorGrid_BeforeSelectChange: ultraGrid_BeforeSelectChange sets them,
 * ultraGrid_MouseDown reads them to decide whether to toggle Delete or open the swap dialog, and
 * the toggle methods reset ugr. Most handlers swallow every exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using SpreadsheetGear;
using TELBEZO.CIM.LayerTrace;
using System.Linq;

namespace TELBEZO.CIM.LayerBoss
{
    partial class UpdateDrawingLayersForm: Form
    {
        /// <summary>
        /// Moves layers that Commands.UpdateLayers reports as matches from the drawing-layers query
        /// grid into the matching-layers grid. Any exception is swallowed, so the grids stay as
        /// they were at the point of failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateMatchingLayersGrid()
        {
            try
            {
                // The copy lets the ref call rewrite or replace rows without touching the table
                // bound to the query grid.
                DataTable layersDataTable = (ultraGridDrawingLayersQuery.DataSource as DataTable).Copy();
                // After the call, layersDataTable holds the rows treated as matches and must have
                // a "Layer" column, which the query below reads.
                Commands.UpdateLayers(comboPrefixOrSuffix.SelectedItem.ToString(), ref layersDataTable);

                // This is a deferred LINQ query, so it runs at the foreach below against the table
                // as it stands then.
                IEnumerable<string> matchingLayersList = from DataRow dr in layersDataTable.AsEnumerable() select dr.Field<string>("Layer");


                int layerCount = 0;
                string message = "";

                // If the matching grid already has rows, the new rows are appended to its existing
                // table rather than replacing it, so matches from earlier runs stay listed.
                if (ultraGridMatchingLayers.Rows.Count > 0)
                {
                    if (layersDataTable.Rows.Count > 0)
                    {
                        DataTable matchingLayersDataTable = this.ultraGridMatchingLayers.DataSource as DataTable;

                        foreach (DataRow dr in layersDataTable.Rows)
                        {
                            // Adding by ItemArray copies values by column position, so both tables
                            // need the same column order.
                            matchingLayersDataTable.Rows.Add(dr.ItemArray);
                        }

                        this.ultraGridMatchingLayers.DataSource = matchingLayersDataTable;
                        this.ultraExpandableGroupBoxMatchingLayers.Expanded = true;
                        layerCount = layersDataTable.Rows.Count;
                        // The caption counts only the rows added by this call, not the grid total.
                        // For example, 3 new rows gives "3) Matching Layers Found in Database".
                        message = String.Format("{0}) Matching Layers Found in Database", layerCount);
                        this.ultraExpandableGroupBoxMatchingLayers.Text = message;
                    }
                }
                else
                {
                    if (layersDataTable.Rows.Count > 0)
                    {
                        this.ultraGridMatchingLayers.DataSource = layersDataTable;
                        this.ultraExpandableGroupBoxMatchingLayers.Expanded = true;
                        layerCount = layersDataTable.Rows.Count;
                        message = String.Format("{0}) Matching Layers Found in Database", layerCount);
                        this.ultraExpandableGroupBoxMatchingLayers.Text = message;
                    }

                }

                // Each matched name is compared exactly and case-sensitively against the text of
                // the query grid's "Layers" cell.
                foreach (string ss in matchingLayersList)
                {
                    string aLayer = ss;

                    UltraGridRow ugr = ultraGridDrawingLayersQuery.Rows.FirstOrDefault((UltraGridRow ugr1) => (ugr1.Cells["Layers"].Value.ToString().Equals(aLayer)));
                    // Delete(false) removes the row without the grid's delete confirmation prompt.
                    ugr.Delete(false);
                }

                // Unlike the matching caption, this one counts the rows left in the grid after the
                // deletions.
                layerCount = ultraGridDrawingLayersQuery.Rows.Count;
                message = String.Format("{0}) Extra Drawing Layers", layerCount);
                this.ultraExpandableGroupBoxLayers.Text = message;
            }
            catch
            {
            }
        }

        /// <summary>
        /// On a double-click, opens MainForm modally with its filter box preset to the clicked
        /// row's layer name. After the dialog closes, it reruns UpdateDrawingLayersGrid so that
        /// newly matched layers move to the matching grid. Errors are reported through
        /// Common.OutputError with this form as the owner.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ultraGridMissingLayers_DoubleClickCell(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            try
            {
                MainForm mainform = new MainForm(new List<string> { "Layer" });
                // The name is taken from the column named by Common.LayerColumnName in the clicked
                // row of ultraGridMissingLayers.
                mainform.filteredListBoxLayers.FilterTextBox.SelectedText = ultraGridMissingLayers.Rows[e.Cell.Row.Index].Cells[Common.LayerColumnName].Value.ToString();
                mainform.ShowDialog();
                // The status is set before the refresh and cleared afterwards only if it still has
                // this exact text, so any different status written during the refresh is kept.
                AddStatus("Layer(s) from database is missing in drawing", Color.Black);
                statusStrip1.Refresh();
                UpdateDrawingLayersGrid();
                if (this.ultraLabelStatus.Text.Equals("Layer(s) from database is missing in drawing"))
                {
                    this.ultraLabelStatus.Text = "";
                }
                e.Cell.Row.Selected = true;
            }
            catch (Exception ex)
            {
                Common.OutputError(ex, "Failed to Create HyperLink Graph from Database.", this);
            }
        }

        /// <summary>
        /// Follows the same steps as UpdateMatchingLayersGrid but starts from the missing-layers
        /// grid and calls Commands.UpdateDrawingLayersGrid. Returned rows are appended to the
        /// matching grid and removed from ultraGridMissingLayers. Exceptions are swallowed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateDrawingLayersGrid()
        {

            try
            {
                DataTable layersDataTable = (ultraGridMissingLayers.DataSource as DataTable).Copy();
                Commands.UpdateDrawingLayersGrid(comboPrefixOrSuffix.SelectedItem.ToString(), ref layersDataTable);

                IEnumerable<string> matchingLayersList = from DataRow dr in layersDataTable.AsEnumerable() select dr.Field<string>("Layer");


                int layerCount = 0;
                string message = "";

                if (ultraGridMatchingLayers.Rows.Count > 0)
                {
                    if (layersDataTable.Rows.Count > 0)
                    {
                        DataTable matchingLayersDataTable = this.ultraGridMatchingLayers.DataSource as DataTable;

                        foreach (DataRow dr in layersDataTable.Rows)
                        {
                            matchingLayersDataTable.Rows.Add(dr.ItemArray);
                        }

                        this.ultraGridMatchingLayers.DataSource = matchingLayersDataTable;
                        this.ultraExpandableGroupBoxMatchingLayers.Expanded = true;
                        layerCount = layersDataTable.Rows.Count;
                        message = String.Format("{0}) Matching Layers Found in Database", layerCount);
                        this.ultraExpandableGroupBoxMatchingLayers.Text = message;
                    }
                }
                else
                {
                    if (layersDataTable.Rows.Count > 0)
                    {
                        this.ultraGridMatchingLayers.DataSource = layersDataTable;
                        this.ultraExpandableGroupBoxMatchingLayers.Expanded = true;
                        layerCount = layersDataTable.Rows.Count;
                        message = String.Format("{0}) Matching Layers Found in Database", layerCount);
                        this.ultraExpandableGroupBoxMatchingLayers.Text = message;
                    }

                }

                foreach (string ss in matchingLayersList)
                {
                    string aLayer = ss;

                    // Here the lookup column is "Layer", the same column name that is read from
                    // the result table.
                    UltraGridRow ugr = ultraGridMissingLayers.Rows.FirstOrDefault((UltraGridRow ugr1) => (ugr1.Cells["Layer"].Value.ToString().Equals(aLayer)));
                    ugr.Delete(false);
                }

                // This is a recount after the deletions; with 5 rows left the caption reads "5)
                // Extra Drawing Layers".
                layerCount = ultraGridMissingLayers.Rows.Count;
                message = String.Format("{0}) Extra Drawing Layers", layerCount);
                this.ultraExpandableGroupBoxMissingLayers.Text = message;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Acts on clicks in the "Delete" and "Swap" columns; Ctrl-clicks are skipped so they only
        /// change the selection. If ugr is among the selected rows, the action runs only while
        /// Shift is held. Otherwise it runs when no selection change was flagged and exactly one
        /// row is selected. In every remaining case the flag is cleared so the next click can act.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ultraGrid_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                UltraGrid aGrid = sender as UltraGrid;
                // Hit-tests the pointer position to find the cell under it; a click outside any
                // cell gives null and does nothing.
                UltraGridCell aCell = aGrid.DisplayLayout.UIElement.ElementFromPoint(new System.Drawing.Point(e.X, e.Y)).GetContext(typeof(UltraGridCell)) as UltraGridCell;
                if (aCell != null && (System.Windows.Forms.Control.ModifierKeys != System.Windows.Forms.Keys.Control))
                {
                    if (aCell.Column.Key.Equals("Delete"))
                    {
                        // ugr holds the active row stored by ultraGrid_BeforeSelectChange when a
                        // Shift-click landed on an already selected row.
                        if (aGrid.Selected.Rows.Contains(ugr))
                        {
                            if ((System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Shift))
                            {
                                toggleSelectedCheckBox(aGrid, aCell);
                            }
                        }
                        else if (!ultraCheckEditorGrid_BeforeSelectChange && aGrid.Selected.Rows.Count == 1)
                        {
                            toggleSelectedCheckBox(aGrid, aCell);
                        }
                        else
                        {
                            // Consumes the flag, so the click that changed the selection does not
                            // also toggle the checkbox.
                            ultraCheckEditorGrid_BeforeSelectChange = false;
                        }
                    }
                    else if (aCell.Column.Key.Equals("Swap"))
                    {
                        if (aGrid.Selected.Rows.Contains(ugr))
                        {
                            if ((System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Shift))
                            {
                                toggleSelectedSwap(aGrid, aCell);
                            }
                        }
                        else if (!ultraCheckEditorGrid_BeforeSelectChange && aGrid.Selected.Rows.Count == 1)
                        {
                            toggleSelectedSwap(aGrid, aCell);
                        }
                        else
                        {
                            ultraCheckEditorGrid_BeforeSelectChange = false;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets whether Swap cells can be edited after each click. With exactly one row selected,
        /// rows marked Delete are locked and all others become editable. With zero or several rows
        /// selected, every Swap cell is locked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ultraGrid_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                UltraGrid aGrid = sender as UltraGrid;

                if (aGrid.Selected.Rows.Count == 1)
                {
                    foreach (UltraGridRow row in aGrid.Rows)
                    {
                        // Equals(true) on the boxed value is false for a false or DBNull cell, so
                        // those rows get AllowEdit.
                        if (row.Cells["Delete"].Value.Equals(true))
                        {
                            row.Cells["Swap"].Activation = Activation.NoEdit;
                        }
                        else
                        {
                            row.Cells["Swap"].Activation = Activation.AllowEdit;
                        }
                    }
                }
                else
                {
                    foreach (UltraGridRow row in aGrid.Rows)
                    {
                        row.Cells["Swap"].Activation = Activation.NoEdit;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// If the active row is already selected and Shift is held, cancels the selection change so
        /// the multi-row selection survives. It also stores that row in ugr for
        /// ultraGrid_MouseDown. If the active row is not selected, it sets the flag that stops the
        /// selecting click from also toggling a cell.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ultraGrid_BeforeSelectChange(object sender, Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventArgs e)
        {
            try
            {
                UltraGrid aGrid = sender as UltraGrid;
                UltraGridRow anActiveRow = aGrid.ActiveRow;
                if (aGrid.Selected.Rows.Contains(anActiveRow))
                {
                    if ((System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Shift))
                    {
                        e.Cancel = true;
                        ugr = anActiveRow;
                    }
                }
                else
                {
                    ultraCheckEditorGrid_BeforeSelectChange = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Flips Delete on every selected row, taking the direction from the clicked row's value,
        /// so a mixed selection ends up uniform. Clearing Delete unlocks Swap and setting it locks
        /// Swap, matching the rule in ultraGrid_MouseUp.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void toggleSelectedCheckBox(UltraGrid aGrid, UltraGridCell aCell)
        {
            try
            {
                // For example, if the clicked row is true, every selected row is set to false,
                // even rows that were already false.
                if (aCell.Row.Cells["Delete"].Value.Equals(true))
                {
                    foreach (UltraGridRow row in aGrid.Selected.Rows)
                    {
                        row.Cells["Delete"].Value = false;
                        row.Cells["Swap"].Activation = Activation.AllowEdit;
                        if (aGrid.Selected.Rows.Count == 1)
                        {
                            aCell.Row.Cells["Swap"].Activation = Activation.AllowEdit;
                        }
                    }
                }
                else
                {
                    foreach (UltraGridRow row in aGrid.Selected.Rows)
                    {
                        row.Cells["Delete"].Value = true;
                        row.Cells["Swap"].Activation = Activation.NoEdit;
                        row.Cells["Swap"].Activation = Activation.NoEdit;
                    }
                }

                // Resets the stored Shift-click row so it does not affect the next click.
                ugr = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Does nothing while the clicked row's Swap cell is locked, which includes rows marked
        /// Delete. Otherwise it offers the row's value list in SwapLayersForm, and on OK writes the
        /// chosen name into Swap on each selected row not marked for deletion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void toggleSelectedSwap(UltraGrid aGrid, UltraGridCell aCell)
        {
            try
            {
                if (aCell.Row.Cells["Swap"].Activation == Activation.AllowEdit)
                {
                    List<string> aList = new List<string>();
                    Infragistics.Win.IValueList valueListDD = aCell.Row.Cells["Swap"].ValueListResolved;

                    // Empty and whitespace-only entries are dropped; for example, the items "A", "
                    // ", "B" give a list of "A" and "B".
                    for (int i = 0; i < valueListDD.ItemCount; i++)
                    {
                        if (!string.IsNullOrWhiteSpace(valueListDD.GetValue(i).ToString()))
                        {
                            aList.Add(valueListDD.GetValue(i).ToString());
                        }
                    }

                    SwapLayersForm frm1 = new SwapLayersForm(aList);

                    if (frm1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        foreach (UltraGridRow row in aGrid.Selected.Rows)
                        {
                            if (row.Cells["Delete"].Value.Equals(false))
                            {
                                row.Cells["Swap"].Activation = Activation.AllowEdit;
                                // The chosen name is read through Common.GetSwapLayerName, not
                                // from frm1, and the same name goes into every eligible row.
                                row.Cells["Swap"].Value = Common.GetSwapLayerName();
                            }
                        }
                    }

                    // ugr is cleared only on this path; when the Swap cell is locked it keeps its
                    // stored row.
                    ugr = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// When disposing, releases the designer component container first and then lets the Form
        /// base class dispose of the window and its controls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
