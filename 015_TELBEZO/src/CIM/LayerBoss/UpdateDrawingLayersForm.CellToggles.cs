/*
 * Handles two grid cell actions for the layer-update form. SetIgnoreCell flips the Ignore flag on
 * all selected rows and locks or unlocks their swap cells. SetSwapCell collects the clicked row's
 * non-blank swapLayers list entries and shows them in a SwapLayersForm. On OK it writes
 * Common.swapLayer into each selected row that is not ignored. Both methods clear oldSelectionRow
 * afterwards and discard any exception.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TELBEZO.Authentication;
using Infragistics.Win.UltraWinGrid;

namespace TELBEZO.CIM.LayerBoss {
    internal partial class UpdateDrawingLayersForm : Form {
        private void SetIgnoreCell(UltraGrid senderGrid, UltraGridCell selectedCell) {
            try {
                // Toggle the 'ignore' cell on every selected row.
                if (selectedCell.Row.Cells["Ignore"].Value.Equals(true)) {
                    foreach (var selectRow in senderGrid.Selected.Rows) {
                        selectRow.Cells["Ignore"].Value = false;
                        selectRow.Cells["swapLayers"].Activation = Activation.AllowEdit;
                        // Swap is re-enabled only on the clicked row, and only when exactly one
                        // row is selected. With a multi-row selection, Swap stays locked.
                        if (senderGrid.Selected.Rows.Count == 1)
                            selectedCell.Row.Cells["Swap"].Activation = Activation.AllowEdit;
                    }
                }
                else {
                    foreach (var selectRow in senderGrid.Selected.Rows) {
                        selectRow.Cells["Ignore"].Value = true;
                        selectRow.Cells["swapLayers"].Activation = Activation.NoEdit;
                        selectRow.Cells["Swap"].Activation = Activation.NoEdit;
                    }
                }
                oldSelectionRow = null;
            }
            catch {
            }
        }

        private void SetSwapCell(UltraGrid senderGrid, UltraGridCell selectedCell) {
            try {
                // A row whose swapLayers cell is NoEdit, as when SetIgnoreCell marks it ignored,
                // gets no dialog and keeps oldSelectionRow.
                if (selectedCell.Row.Cells["swapLayers"].Activation == Activation.AllowEdit)
                {
                    var theLayerList = new List<string>();
                    var valueList = selectedCell.Row.Cells["swapLayers"].ValueListResolved;
                    // Blank entries are skipped, so the dialog lists only real layer names.
                    for (int i = 0; i < valueList.ItemCount; i++) {
                        if (!string.IsNullOrWhiteSpace(valueList.GetValue(i).ToString()))
                            theLayerList.Add(valueList.GetValue(i).ToString());
                    }

                    var swapLayerForm = new SwapLayersForm(theLayerList);
                    if (swapLayerForm.ShowDialog(this) == DialogResult.OK)
                    {
                        foreach (var selectRow in senderGrid.Selected.Rows) {
                            // Ignored rows are left untouched even when they are selected.
                            if (selectRow.Cells["Ignore"].Value.Equals(false))
                            {
                                selectRow.Cells["swapLayers"].Activation = Activation.AllowEdit;
                                selectRow.Cells["swapLayers"].Value = Common.swapLayer;
                            }
                        }
                    }

                    oldSelectionRow = null;
                }
            }
            catch {
            }
        }

        protected override void Dispose(bool disposing) {
            // components is null when the form created no designer components.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
