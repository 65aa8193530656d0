/*
 * Event handlers for a grid of sheet rows on a layout-creation form. They cover picking a template
 * drawing, drawing a zoom icon in the browse column and zooming to a row's site polyline,
 * reordering rows, loading sheet template blocks into the template combo boxes, and renumbering
 * sheet names down the grid. Each row carries a SheetGeneratorSitePolyline, which the zoom,
 * highlight and renumber handlers read from the row's cells. Changing the selection clears the old
 * transient highlight and highlights the new row's selection box, so MoveRow detaches that handler
 * while it shuffles rows.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Utils;
using TELBEZO.CIM.SheetGenerator.Classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using UserSettings = TELBEZO.CIM.SheetGenerator.Properties.Settings;

namespace TELBEZO.CIM.SheetGenerator.Forms
{
    partial class CreateLayoutsGridForm : Form, ISheetGeneratorForm
    {
        #region Event Handlers


        /// <summary>
        /// Lets the user choose a template file and passes the chosen path to
        /// UpdateFromWhatDwgTemplatePath; any exception is shown through Common.HandleException
        /// with this form as owner.
        /// </summary>
        private void FindButton_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog { Filter = UserMessages.DialogFilters_TemplateFiles };
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    UpdateFromWhatDwgTemplatePath(dialog.FileName);
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, UserMessages.CreateLayoutsDialog_Find_ErrorMessage, this);
            }
        }

        /// <summary>
        /// Draws the zoom image in the browse button cell.
        /// </summary>
        private void DataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // The header row has a negative index and is left to default painting.
            if (e.RowIndex < 0)
            {
                return;
            }

            //Draw button in cell.
            if (e.ColumnIndex == dataGridView.Columns[BrowseColumn.Name].Index)
            {
                ///Prepaint cell as background for image
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);

                // The image's own size is used both to centre it and as the draw size, so it is
                // never scaled.
                int x = Properties.Resources.Zoom_I.Width;
                int y = Properties.Resources.Zoom_I.Height;

                //Calculate offsets
                var offsetX = e.CellBounds.Left + ((e.CellBounds.Width - x) / 2);
                // Integer division centres the image; for example, a 75-pixel cell and a 16-pixel
                // image give Left + 29.
                var offsetY = e.CellBounds.Top + ((e.CellBounds.Height - y) / 2);

                //Draw image in cell
                e.Graphics.DrawImage(Properties.Resources.Zoom_I, new Rectangle(offsetX, offsetY, x, y));
                //Set column width
                dataGridView.Columns[e.ColumnIndex].Width = 75;
                // Marking the event handled stops the grid from painting over the image
                // afterwards.
                e.Handled = true;
            }
        }

        /// <summary>
        /// A click released on the browse column zooms the drawing to that row's geometry; header
        /// clicks are ignored.
        /// </summary>
        private void DataGridView_CellMouseUp(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex == dataGridView.Columns[BrowseColumn.Name].Index)
            {
                var row = dataGridView.Rows[e.RowIndex];
                ZoomToGeometry(row);
            }
        }

        private void ZoomToGeometry(DataGridViewRow row)
        {
            // The pattern match also rejects a null or differently typed cell value, in which case
            // nothing is zoomed.
            if (!(row.Cells[SitePolylineColumn.Name].Value is SheetGeneratorSitePolyline sheetGeneratorSitePolyline))
            {
                return;
            }

            ZoomUtils.ZoomObject(sheetGeneratorSitePolyline.Geometry, 1.75, new Point3d());
        }

        private void MoveFirstButton_Click(object sender, EventArgs e)
        {
            // Every move button acts on the row owning the first selected cell, so at least one
            // cell must be selected.
            int originalRowIndex = dataGridView.SelectedCells[0].OwningRow.Index;
            if (originalRowIndex == 0)
            {
                return;
            }

            MoveRow(originalRowIndex, 0);
        }

        private void MoveUpButton_Click(object sender, EventArgs e)
        {
            int originalRowIndex = dataGridView.SelectedCells[0].OwningRow.Index;
            if (originalRowIndex == 0)
            {
                return;
            }

            MoveRow(originalRowIndex, originalRowIndex - 1);
        }


        private void MoveDownButton_Click(object sender, EventArgs e)
        {
            // The last row's index is Count - 1, which is what the guard and the move target
            // compare against.
            int highestRowIndex = dataGridView.Rows.Count;
            int originalRowIndex = dataGridView.SelectedCells[0].OwningRow.Index;
            if (originalRowIndex == highestRowIndex - 1)
            {
                return;
            }

            MoveRow(originalRowIndex, originalRowIndex + 1);
        }

        private void MoveLastButton_Click(object sender, EventArgs e)
        {
            int highestRowIndex = dataGridView.Rows.Count;
            int originalRowIndex = dataGridView.SelectedCells[0].OwningRow.Index;
            if (originalRowIndex == highestRowIndex - 1)
            {
                return;
            }

            MoveRow(originalRowIndex, highestRowIndex - 1);
        }


        /// <summary>
        /// The row is removed and then inserted at the target index. For example, moving index 2
        /// down to 3 removes it, leaving four rows shifted up, and inserting at 3 places it after
        /// the row that was at 3.
        /// </summary>
        private void MoveRow(int originalIndex, int newIndex)
        {
            // Detaching the handler keeps Remove, Insert and ClearSelection from firing highlight
            // updates on intermediate selections.
            dataGridView.SelectionChanged -= this.DataGridView_SelectionChanged;
            // An exception during the move is swallowed, so the handler below is always
            // re-attached.
            try
            {
                DataGridViewRow row = dataGridView.Rows[originalIndex];
                dataGridView.Rows.Remove(row);
                dataGridView.Rows.Insert(newIndex, row);
                dataGridView.ClearSelection();
                // Reselecting the moved row lets repeated clicks keep moving the same row.
                dataGridView.Rows[newIndex].Selected = true;
            }
            catch
            {
            }

            dataGridView.SelectionChanged += this.DataGridView_SelectionChanged;
        }

        private void FindEntitiesInDrawingButton_Click(object sender, EventArgs e)
        {
            // The two Find buttons load a named template block into the document; only when the
            // loader returns true is the combo box refilled and the loaded block selected.
            string blockName = Common.GetSheetGeneratorBlockName("ViewportItem");
            var sheetTemplateBlockName = "AUTOGEN_GRID_SHEET_TEMPLATE";

            var block = AcadBlockLoader.LoadBlock(Document, sheetTemplateBlockName, blockName, true, true);

            if (block)
            {
                // The combo box is rebuilt from the template blocks now held directly in the
                // drawing, so the newly loaded block appears in the list.
                ControlsHelpers.AddItemsToComboBox(cboSheetTemplate, SheetGenerator.GetTemplateBlocks(Document.Database, ObjectHostStatus.Direct).Select(templateBlock => templateBlock.Name).ToList(), false);
                ControlsHelpers.SetSelectedItemOnComboBox(this.cboSheetTemplate, sheetTemplateBlockName, true);
            }
        }

        private void FindEntitiesInAnotherDrawingButton_Click(object sender, EventArgs e)
        {
            string blockName = Common.GetSheetGeneratorBlockName("ViewportItem");
            var sheetTemplateBlockName = "AUTOGEN_AGGREGATE_SHEET_TEMPLATE";
            // Same flow as the grid template button, but for the aggregate template and its combo
            // box.
            var block = AcadBlockLoader.LoadBlock(Document, sheetTemplateBlockName, blockName, true, true);

            if (block)
            {
                ControlsHelpers.AddItemsToComboBox(cboAggSheetTemplate, SheetGenerator.GetTemplateBlocks(Document.Database, ObjectHostStatus.Direct).Select(templateBlock => templateBlock.Name).ToList(), false);
                ControlsHelpers.SetSelectedItemOnComboBox(this.cboAggSheetTemplate, sheetTemplateBlockName, true);
            }
        }


        private void DataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // The previous highlight is cleared first, so at most one row's selection box is
            // highlighted at a time.
            ClearCurrentRowColors();
            // Cell 0 is expected to hold the site polyline. With no selected row there is nothing
            // to highlight.
            if (dataGridView.SelectedRows.Count == 0)
            {
                return;
            }

            var sheetGeneratorSitePolyline = dataGridView.SelectedRows[0].Cells[0].Value as SheetGeneratorSitePolyline;

            // The document is locked before the transaction is started so the database can be read
            // from this form event.
            using (Document.LockDocument())
            using (var transaction = Document.Database.TransactionManager.StartTransaction())
            {
                // The selection box is only read to be highlighted. The transaction is not
                // committed, so it is aborted on dispose and no database change persists.
                var entity = transaction.GetObject(sheetGeneratorSitePolyline.SelectionBoxObjectId, OpenMode.ForRead) as Entity;
                _transientGraphicsHighlighter.HighlightRegion(entity, 1, LineWeight.LineWeight200);
            }
        }

        private void UpdateStartingNumberButton_Click(object sender, EventArgs e)
        {
            // Trailing spaces are removed so that a number at the end of the name is found by the
            // end-of-string check below.
            var originalCellValue = dataGridView.SelectedRows[0].Cells[SheetNameColumn.Name].Value.ToString().TrimEnd();// No trailing spaces allowed
            var number = NameMatchRegex;
            var matches = Regex.Matches(originalCellValue, number);
            if (matches.Count == 0)
            {
                System.Windows.MessageBox.Show($"Sheet name value in Sheet Names column must end with a number." + Environment.NewLine + "Please try again.", Common.GetAssemblyTitle(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // Only the last match can be the trailing number; the check below rejects it unless it
            // ends exactly at the string's end.
            var match = matches[matches.Count - 1]; // Last match found

            // Ensure the value is at the end of the cell value
            if (!match.Success || match.Index + match.Length != originalCellValue.Length)
            {
                System.Windows.MessageBox.Show($"Sheet name value in Sheet Names column must end with a number." + Environment.NewLine + "Please try again.", Common.GetAssemblyTitle(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            var originalRowIndex = dataGridView.SelectedCells[0].OwningRow.Index;
            var startingNumber = decimal.Parse(match.Value);

            // A whole number steps by 1, otherwise by its fractional part; for example, a start of
            // 5 gives 5, 6, 7 and a start of 2.5 gives 2.5, 3.0, 3.5.
            var increment = (startingNumber % 1) == 0 ? 1 : startingNumber % 1;

            int incrementCountIndex = 0;

            // Renumbering runs from the selected row to the end of the grid; rows above it keep
            // their names.
            for (int i = originalRowIndex; i < dataGridView.RowCount; i++)
            {
                var row = dataGridView.Rows[i];

                // Unchecked rows are skipped and do not use up a number, so the checked rows stay
                // consecutive.
                if ((bool)row.Cells[CheckBoxColumn.Name].Value) // Only update rows that are checked.
                {
                    // The text before the matched number is kept as the prefix, and the stepped
                    // number replaces the old suffix.
                    var newCellValue = originalCellValue.Substring(0, match.Index) + (startingNumber + (incrementCountIndex * increment)).ToString();
                    var sitePolyline = row.Cells[SitePolylineColumn.Name].Value as SheetGeneratorSitePolyline;

                    // The polyline is renamed and flagged for modification only when its name
                    // actually changes; the cell is written either way.
                    if (!sitePolyline.SheetName.Equals(newCellValue))
                    {
                        sitePolyline.UpdateSheetName(newCellValue);
                        sitePolyline.ShouldBeModified = true;
                    }
                    row.Cells[SheetNameColumn.Name].Value = newCellValue;

                    incrementCountIndex = incrementCountIndex + 1;
                }
            }
        }

        /// <summary>
        /// Reloads the site settings table only when the chosen index differs from the last one
        /// handled, then records the new index.
        /// </summary>
        private void AggSiteSettingsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If the selected index is the same don't update the tables
            if (_prevCreateLayoutsSiteSettings == this.aggSiteSettingsComboBox.SelectedIndex)
            {
                return;
            }

            UpdateSettingsTableFromDatabase(CurrentSiteSettingsTable.SiteSettings, UserSettings.Default.CreateLayoutsSiteSettings);
            _prevCreateLayoutsSiteSettings = this.aggSiteSettingsComboBox.SelectedIndex;
        }

        private void EditParameterNameTemplateButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the template editor on the current sheet name template and, on OK,
                // replaces the text box content with the editor's calculated text; errors are
                // reported through Common.HandleException.
                TemplateEditorForm dlg = new TemplateEditorForm(true)
                {
                    CurrentTemplate = this.sheetNameTemplateTextBox.Text
                };
                dlg.StartPosition = FormStartPosition.CenterParent;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.sheetNameTemplateTextBox.Text = dlg.CalculatedText;
                }
            }
            catch (Exception caught)
            {
                Common.HandleException(caught, UserMessages.CreateLayoutsDialog_EditParameterNameTemplateButton_ErrorMessage, this);
            }
        }

        #endregion

        /// <summary>
        /// The designer components are released only on an explicit dispose, then base disposal
        /// runs in both cases.
        /// </summary>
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
