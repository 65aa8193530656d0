/*
 * Runs the button and tab handlers of the drawing-layer update dialog. The handlers export the
 * drawing's layers, blocks and styles to a spreadsheet report, let the user pick a template or
 * drawing to use as the settings source, and apply the grid choices through the shared Commands
 * helpers. Exceptions in most handlers are written to a log through Common.CreateLogFile rather
 * than shown. Common.CompletionTeardown runs before or after each import step. The list of
 * settings files in cmbSettingsFile is the state that the browse, update and import handlers all
 * read.
 */
using Autodesk.AutoCAD.Interop;
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.CIM.DrawingTools.DrawingManagement;
using TELBEZO.CIM.DrawingTools.Utilities;
using TELBEZO.CIM.DrawingTools;
using TELBEZO.CIM.LayerBoss;
using TELBEZO.Products.Data;
using TELBEZO.RET.Licensing.Modules;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Microsoft.Win32;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.CIM.LayerTrace;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Analytics.Common;
using TELBEZO.Analytics;
using TELBEZO.Analytics.Services;
using System.Data;
using TELBEZO.Authentication;
using TELBEZO.C3D.LayerStyles2018.Forms;

namespace TELBEZO.CIM.LayerBoss
{
    internal partial class UpdateDrawingLayersForm : Form
    {
        /// <summary>
        /// Builds a report of the current layers, blocks and styles and saves it as an Open XML
        /// workbook at a path the user picks. Nothing is saved if the user cancels the dialog.
        /// </summary>
        private void btnReport_Click(object sender, EventArgs e)
        {
            // An unlicensed report feature ends the handler silently, before any drawing data is
            // read.
            if (!Common.IsFeatureLicensed(reportFeature))
            {
                return;
            }
            try
            {
                // Each list becomes a single string, joined by the comment line-break separator,
                // so each category can be placed in one spreadsheet entry.
                List<string> list = DrawingDetails.GetCurrentLayers();
                string itemLayers = string.Join(Strings.CommentLineBreak, list);
                List<string> list2 = DrawingDetails.GetCurrentBlocks();
                string itemNames = string.Join(Strings.CommentLineBreak, list2);
                List<string> list3 = DrawingDetails.GetCurrentStyles(true);
                string itemStyles = string.Join(Strings.CommentLineBreak, list3);
                IWorkbook workbook = SpreadsheetFunctions.CreateLBDReportSpreadsheet(itemLayers, itemNames, itemStyles);
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = Strings.SaveSpreadSheetFile;
                saveFileDialog.FilterIndex = 0;
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.FileName = Strings.CadLayerReport;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = saveFileDialog.FileName;
                    // A file that already exists and is reported as locked is left untouched. The
                    // user is told the report is busy, and nothing is written.
                    if (File.Exists(fileName) && Commands.CheckLockFile(fileName))
                    {
                        MessageBox.Show(string.Format(Strings.LayerReportBusyMessage, fileName), Strings.MessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        workbook.SaveAs(fileName, FileFormat.OpenXMLWorkbook);
                        // The saved file is opened through the shell only if the user answers Yes,
                        // which launches the program that handles that file type.
                        if (MessageBox.Show(string.Format(Strings.OpenLayerReportMessage, fileName), Strings.MessageCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            Process.Start(fileName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.CreateLogFile(ex, Common.CurrentMethodName(), this);
            }
        }

        /// <summary>
        /// Lets the user add a template or drawing file to the settings list. It only acts when the
        /// combo currently shows the CAD layers entry.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                if (!cmbSettingsFile.Text.Equals(Strings.CADLayers))
                {
                    return;
                }
                OpenFileDialog openFileDialog = new OpenFileDialog
                {
                    Title = Strings.TemplateSelection,
                    Filter = Strings.AutocadFileTemplateFiles,
                    FilterIndex = GetDefaultTemplateType()
                };
                // When the saved preference is the template type, the dialog opens in AutoCAD's
                // configured template folder. Otherwise it opens in the last saved drawing folder.
                // An invalid saved path is ignored, and the dialog keeps its default folder.
                if (UserSettings.Default.DrawingSelectionDefault == Strings.DefaultTemplateDirecotryDwt)
                {
                    string templateDwgPath = ((AcadPreferences)Autodesk.AutoCAD.ApplicationServices.Application.Preferences).Profiles.Application.Preferences.Files.TemplateDwgPath;
                    openFileDialog.InitialDirectory = templateDwgPath;
                }
                else
                {
                    try
                    {
                        openFileDialog.InitialDirectory = UserSettings.Default.DwgFilePath;
                    }
                    catch
                    {
                    }
                }
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen file is appended to the combo and selected, so later handlers
                    // read it through SelectedItem.
                    int item = cmbSettingsFile.Items.Add(openFileDialog.FileName);
                    cmbSettingsFile.SelectedIndex = item;
                    // The folder is stored only when the preference was the drawing type before
                    // this pick, because the preference is overwritten just after. The folder is
                    // the path cut at its last backslash, so "C:\a\b.dwg" stores "C:\a".
                    if (UserSettings.Default.DrawingSelectionDefault == Strings.OPT_DrawingType_Drawing)
                    {
                        string fileName = openFileDialog.FileName;
                        fileName = fileName.Substring(0, fileName.LastIndexOf(Strings.IBackSlash));
                        UserSettings.Default.DwgFilePath = fileName;
                    }
                    UserSettings.Default.DrawingSelectionDefault = GetDefaultTemplateType(openFileDialog.FileName);
                    UserSettings.Default.Save();
                }
                else
                {
                    // On cancel, the selection goes back to the current drawing's settings entry.
                    // FindStringExact returns -1 when no entry matches, which leaves nothing
                    // selected.
                    cmbSettingsFile.SelectedIndex = cmbSettingsFile.FindStringExact(Common.CurrentDrawingSettings);
                }
            }
            catch (Exception ex)
            {
                Common.CreateLogFile(ex, "", this);
            }
        }

        /// <summary>
        /// Maps a file path to a drawing-selection preference by comparing its last four
        /// characters. Only an exact match with the Dwt extension string yields the template type,
        /// and every other ending yields the drawing type. Paths shorter than four characters make
        /// Substring throw.
        /// </summary>
        private string GetDefaultTemplateType(string filePath)
        {
            string result;
            string text = filePath.Substring(filePath.Length - 4);
            if (text == Strings.IExtTemp)
            {
                result = Strings.OPT_DrawingType_Drawing;
            }
            else if (text == Strings.ExtDwt)
            {
                result = Strings.DefaultTemplateDirecotryDwt;
            }
            else
            {
                result = Strings.OPT_DrawingType_Drawing;
            }
            return result;
        }

        /// <summary>
        /// Applies the dialog's choices to the drawing and closes the form. It does nothing while
        /// any grid still has its error flag set.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // If any flag in gridErrorFlags is true, a warning lists the flagged grids and the
                // handler returns early. That early return also skips the CompletionTeardown call
                // at the end.
                if (!gridErrorFlags.All((bool x) => !x))
                {
                    MessageBox.Show(GenerateWarningMessage(gridErrorFlags), Strings.MessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // This table pairs each layer name with its new name. It is passed to
                // ImportTemplateV5 for the layers being renamed instead of imported.
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("Layer Name", typeof(string));
                dataTable.Columns.Add("Layer Name to Rename to", typeof(string));
                foreach (UltraGridRow row in GridConstruction.Rows)
                {
                    // Only rows whose Import cell holds a boxed false are added. True, null or
                    // DBNull values are left out, so those layers are not renamed.
                    if (object.Equals(false, row.Cells["Import"].Value))
                    {
                        dataTable.Rows.Add(row.Cells[Common.UltraGridLayerColumn].Value.ToString(), row.Cells["rename"].Value.ToString());
                    }
                }
                foreach (UltraGridRow row2 in GridReferenceFiles.Rows)
                {
                    if (object.Equals(false, row2.Cells["Import"].Value))
                    {
                        dataTable.Rows.Add(row2.Cells[Common.UltraGridLayerColumn].Value.ToString(), row2.Cells["rename"].Value.ToString());
                    }
                }
                // Line types, text styles, dimension styles and layouts come straight from the
                // grids' bound DataTables. The layer rename table goes to the import call that
                // follows.
                Commands.UpdateTemplateV5(cmbSettingsFile.SelectedItem.ToString(), GridLinetype.DataSource as DataTable, GridTextstyles.DataSource as DataTable, GridDimensionStyles.DataSource as DataTable, GridLayouts.DataSource as DataTable);
                Commands.ImportTemplateV5(cmbSettingsFile.SelectedItem.ToString(), dataTable);
                Close();
            }
            catch (Exception ex)
            {
                Common.CreateLogFile(ex, Common.CurrentMethodName(), this);
            }
            // Runs after a successful update or after an exception has been logged.
            Common.CompletionTeardown();
        }

        /// <summary>
        /// Starts from the warning prefix and appends one text for each set flag. The index
        /// constants decide which text is tied to which flag. A flag list shorter than the largest
        /// index throws ArgumentOutOfRangeException.
        /// </summary>
        private string GenerateWarningMessage(List<bool> flags)
        {
            string text = Strings.WarningMessageCheckboxPrefix;
            if (flags[Common.UltraGridLayerColumn])
            {
                text += Strings.ConstructionGridCheck;
            }
            if (flags[Common.conDialogImportTextStylesIndex])
            {
                text += Strings.HatchGridCheck;
            }
            if (flags[Common.conDialogImportLayoutsIndex])
            {
                text += Strings.LibraryGridCheck;
            }
            if (flags[Common.conDialogImportDimensionStylesIndex])
            {
                text += Strings.FeaturesGridCheck;
            }
            if (flags[Common.conDialogImportLayerTableIndex])
            {
                text += Strings.ReferenceFilesGridCheck;
            }
            if (flags[Common.conDialogImportEmbeddedLayersIndex])
            {
                text += Strings.RecommendedLayersGridCheck;
            }
            if (flags[Common.conDialogImportReferenceFilesIndex])
            {
                text += Strings.LineweightsGridCheck;
            }
            if (flags[Common.conDialogImportLayerStatesIndex])
            {
                text += Strings.BlocksGridCheck;
            }
            if (flags[Common.conDialogImportPlotStylesIndex])
            {
                text += Strings.LayerStatesGridCheck;
            }
            if (flags[Common.conDialogImportPrintStylesIndex])
            {
                text += Strings.PlotStylesGridCheck;
            }
            if (flags[Common.conDialogImportShxFontsIndex])
            {
                text += Strings.PrintStylesGridCheck;
            }
            if (flags[Common.conDialogImportSSMIndex])
            {
                text += Strings.ShxFontsGridCheck;
            }
            return text;
        }

        /// <summary>
        /// Runs the shared teardown before closing. If either step throws, the error is logged and
        /// the form stays open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Common.CompletionTeardown();
                Close();
            }
            catch (Exception ex)
            {
                Common.CreateLogFile(ex, Common.CurrentMethodName(), this);
            }
        }

        /// <summary>
        /// Shows a progress message and forces a repaint so it is visible before the import starts.
        /// Then it imports line types, text styles and dimension styles from the selected settings
        /// file. The search text and the auto-rename checkbox are passed to that import.
        /// </summary>
        private void btnLTSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                ShowFlyoutMessage(Strings.TextBoxLblColorUpdate, Color.Black);
                UltraTextBox.Refresh();
                Common.CompletionTeardown();
                Commands.ImportV5LinetypesAndTStylesAndDimStyles(cmbSettingsFile.SelectedItem.ToString(), lbSearch.Text, chkBoxAutoRenameOnConflict.Checked, this, true);
                // The label is cleared only if it still shows the progress text, so any message
                // the import set is kept.
                if (lbMessages.Text.Equals(Strings.TextBoxLblColorUpdate))
                {
                    lbMessages.Text = "";
                }
            }
            catch (Exception ex)
            {
                Common.CreateLogFile(ex, Common.CurrentMethodName(), this);
            }
        }

        /// <summary>
        /// Switching tabs resets the view to the form layout, hides the posting results and clears
        /// the flyout message. Any error here is ignored.
        /// </summary>
        private void tabControl_Selected(object sender, EventArgs e)
        {
            try
            {
                Common.CompletionTeardown();
                panelPostingResults.Visible = false;
                panelFormLayout.Visible = true;
                ShowFlyoutMessage("", Color.Black);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Grids with no rows are skipped, so their group boxes keep their current size and
        /// expanded state.
        /// </summary>
        internal void UpdateGridSize()
        {
            try
            {
                if (GridLinetype.Rows.Count >= 1)
                {
                    ResizeGroupBox(GridLinetype, groupBoxLinetypes);
                }
                if (GridTextstyles.Rows.Count >= 1)
                {
                    ResizeGroupBox(GridTextstyles, groupBoxTextStyles);
                }
                if (GridLayouts.Rows.Count >= 1)
                {
                    ResizeGroupBox(GridLayouts, groupBoxLayouts);
                }
                if (GridDimensionStyles.Rows.Count >= 1)
                {
                    ResizeGroupBox(GridDimensionStyles, groupBoxDimensionStyles);
                }
                if (GridLayers.Rows.Count >= 1)
                {
                    ResizeGroupBox(GridLayers, groupBoxEmbeddedLayers);
                }
                if (GridConstruction.Rows.Count >= 1)
                {
                    ResizeGroupBox(GridConstruction, groupBoxConstruction);
                }
                if (GridReferenceFiles.Rows.Count >= 1)
                {
                    ResizeGroupBox(GridReferenceFiles, groupBoxReferenceFiles);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Expands the group box and sets its height from the grid's row count: up to 5 rows gives
        /// 150, up to 10 gives 240, and more gives 300. For example, 7 rows gives a height of 240.
        /// </summary>
        private void ResizeGroupBox(UltraGrid grid, UltraExpandableGroupBox groupBox)
        {
            try
            {
                groupBox.Expanded = true;
                if (grid.Rows.Count <= 5)
                {
                    groupBox.Height = 150;
                }
                else if (grid.Rows.Count <= 10)
                {
                    groupBox.Height = 240;
                }
                else
                {
                    groupBox.Height = 300;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the help for the LayerBoss support type, using this form as the owner.
        /// </summary>
        private void linkTracking_Click(object sender, EventArgs e)
        {
            Common.ShowHelpFile(TELBEZOSupportType.LayerBoss, this);
        }

        /// <summary>
        /// Double-clicking a construction row opens the layer editor. The editor is pre-filtered to
        /// that row's layer name and shown modally.
        /// </summary>
        private void GridConstruction_DoubleClickCell(object sender, CellEventArgs e)
        {
            try
            {
                MainForm mainForm = new MainForm(new List<string> { Strings.LayersFilterText });
                string text = GridConstruction.Rows[e.Cell.Row.Index].Cells[Common.UltraGridLayerColumn].Value.ToString();
                mainForm.filteredListBoxLayers.FilterTextBox.SelectedText = text;
                mainForm.ShowDialog();
                // After the editor closes, a status message is shown while the grids reload. It is
                // cleared only if nothing replaced it during the refresh, and the clicked row is
                // then selected again.
                ShowFlyoutMessage(Strings.BlockEditorModeColor, Color.Black);
                UltraTextBox.Refresh();
                RefreshGridData();
                if (lbMessages.Text.Equals(Strings.BlockEditorModeColor))
                {
                    lbMessages.Text = "";
                }
                e.Cell.Row.Selected = true;
            }
            catch (Exception ex)
            {
                Common.CreateLogFile(ex, Common.CurrentMethodName(), this);
            }
        }
    }
}
