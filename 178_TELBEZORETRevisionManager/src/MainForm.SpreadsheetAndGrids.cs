/*
 * Moves revision data between the Revit model, the form's sheet and cloud grids, and spreadsheet
 * files. LoadRevisions adds one check box column per revision sequence number after the four fixed
 * detail columns, then fills the sheet rows, the cloud rows and both filter lists from the shared
 * revisionInfo field. CollectCheckedRevisions reads the check boxes into a map from sheet element
 * id to checked sequence numbers. ReadRevisionSheet builds the same kind of map from an imported
 * worksheet, and ApplyCheckedRevisions writes it back into the editable cells. Revision columns
 * start at index 4 in both the grid and the worksheet.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Util.CommonDialogs;
using SpreadsheetGear;
using Document = Autodesk.Revit.DB.Document;
using Linq = System.Linq.Enumerable;
using Cursor = System.Windows.Forms.Cursor;
using Screen = System.Windows.Forms.Screen;

namespace TELBEZO.RET.RevisionManager
{
    partial class MainForm : System.Windows.Forms.Form
    {
        private void ImportFromSpreadsheet()
        {
            var fd = new OpenFileDialog
            {
                Filter = "Excel Files (*.xlsx)|*.xlsx|Excel Files 97-2003 (*.xls)|*.xls|CSV (Comma delimited) (*.csv)|*.csv",
                DefaultExt = "xlsx", FilterIndex = 0
            };

            if (fd.ShowDialog() == DialogResult.OK)
            {
                // Only the first worksheet of the chosen file is read, so a revision table on any
                // other worksheet is ignored; cancelling the dialog does nothing.
                var wb = Factory.GetWorkbook(fd.FileName);
                ApplyCheckedRevisions(ReadRevisionSheet(wb.Worksheets[0]));
            }
        }

        private void ExportToSpreadsheet(DataGridView grid)
        {
            // show save file dialog
            var sfd = new SaveFileDialog
            {
                Filter = "Excel Files (*.xlsx)|*.xlsx|Excel Files 97-2003 (*.xls)|*.xls|CSV (Comma delimited) (*.csv)|*.csv",
                DefaultExt = "xlsx",
                OverwritePrompt = true, FilterIndex = 0
            };
            var doc = Common.GetActiveDocument(false);
            // The default name is built from the active model's file name, e.g. a model saved as
            // Tower.rvt suggests "Tower Sep Sheet", and the dialog supplies the extension.
            if (doc != null) sfd.FileName = Path.GetFileNameWithoutExtension(doc.PathName) + " Sep Sheet";

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Cursor.Show();
                    var workbook = ExportToWorkbook(grid);
                    bool bSuccess = true;
                    // The save format follows the extension of the chosen path, not the filter
                    // index; upper-casing lets ".Xlsx" and ".xlsx" both match.
                    switch (Path.GetExtension(sfd.FileName).ToUpperInvariant())
                    {
                        case ".XLS":
                            workbook.SaveAs(sfd.FileName, FileFormat.Excel8);
                            break; //excel 97-2003
                        case ".XLSX":
                            workbook.SaveAs(sfd.FileName, FileFormat.OpenXMLWorkbook);
                            break; //excel 2007
                        case ".CSV":
                            workbook.SaveAs(sfd.FileName, FileFormat.CSV);
                            break; //csv
                        default:
                            // For an unknown extension nothing is saved, and clearing bSuccess
                            // suppresses the prompt to open the file.
                            bSuccess = false;
                            TaskDialog.Show("File Extension not supported.", "Supported file " +
                                "extensions are .xlsx (Excel 2007 or later), .xls (Excel 97-2003)" +
                                "or .csv (Comma delimited)");
                            break;
                    }

                    if (bSuccess && TaskDialog.Show("Excel File Saved",
                            "Excel file has been sucessfully saved. Would you like to open the file?",
                            TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No,
                            TaskDialogResult.Yes) == TaskDialogResult.Yes)
                    {
                        // Starting the saved path opens it in whatever application the system
                        // associates with its extension.
                        Process.Start(sfd.FileName);
                    }
                }
                catch (Exception ex)
                {
                    // If a file exists at the target path after the failure, the exception is
                    // wrapped with an explanatory message; otherwise `throw;` rethrows it with its
                    // stack trace intact.
                    if (File.Exists(sfd.FileName))
                    {
                        //wrap our exception to give us msgbox that properly formats the exception msg
                        throw new Exception("The summary file was saved, but the excel sheet could not be built. " +
                            "You will need to generate your own excel sheet.", ex);
                    }

                    throw;

                }
                finally
                {
                    // Runs on success and on failure alike, so the wait cursor is always cleared.
                    Cursor.Current = Cursors.Default;
                    Cursor.Show();
                }
            }
        }

        private void LoadRevisions(Document doc)
        {
            try
            {
                revisionInfo = RevisionManager.LoadRevisionInfo(doc);

                // When the model holds no revisions, the user is told and the form is closed.
                if (revisionInfo.GetTotalRevisionCount() == 0)
                {
                    new TaskDialog("No Revisions Found")
                    {
                        MainInstruction = "No Revisions Found.", 
                        CommonButtons = TaskDialogCommonButtons.Ok
                    }.Show();
                    Close();
                }

                foreach (var ii in revisionInfo.GetSequenceNumbers())
                {
                    // Each column's Tag keeps its sequence number as an int, which later code
                    // casts back. Its header text, e.g. "Revision 3 Needed" for sequence 3, is
                    // what ReadRevisionSheet matches against imported worksheet headers.
                    var dgvc = new DataGridViewCheckBoxColumn();
                    int index = sheetGrid.Columns.Add(dgvc);
                    sheetGrid.Columns[index].Name = string.Format("Revision{0}", ii);
                    sheetGrid.Columns[index].HeaderText = string.Format("Revision {0} Needed", ii);
                    sheetGrid.Columns[index].Width = 50;
                    sheetGrid.Columns[index].ReadOnly = false;
                    sheetGrid.Columns[index].DefaultCellStyle.BackColor = cellBackColor;
                    sheetGrid.Columns[index].Tag = ii;
                }

                //populate grid
                RefreshSheetRows();

                // style sheet columns
                /* if the horizontal scroll bar is hidden....the dgvsheets is not bigger than window */

                if (!Linq.First(Linq.OfType<HScrollBar>(sheetGrid.Controls)).Visible)
                {
                    // Fill spreads the four detail columns across spare width only while the grid
                    // needs no horizontal scroll bar; otherwise AllCells sizes them to their
                    // content.
                    sheetGrid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    sheetGrid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    sheetGrid.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    sheetGrid.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                else
                {
                    sheetGrid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    sheetGrid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    sheetGrid.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    sheetGrid.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }

                //populate filters
                sheetFilter.Items.Clear();
                // Both lists start with "<All>", which is selected below. The sheet filter then
                // lists revision names, while the other list holds fixed categories followed by
                // sheet numbers.
                sheetFilter.Items.Add("<All>");
                foreach (string ns in revisionInfo.GetRevisionNames())
                    sheetFilter.Items.Add(ns);
                filterComboBox.Items.Clear();
                filterComboBox.Items.Add("<All>");
                filterComboBox.Items.Add("Current");
                filterComboBox.Items.Add("Final");
                filterComboBox.Items.Add("Not Applied");
                filterComboBox.Items.Add("Must Include");
                foreach (string s in revisionInfo.GetSheetNumbers())
                    filterComboBox.Items.Add(s);
                sheetFilter.SelectedIndex = 0;
                filterComboBox.SelectedIndex = 0;

                // Cloud rows and tab captions are set last, after the sheet grid and filters are
                // ready.
                PopulateCloudGrid();
                cloudsTab.Text = "Select Revisions";
                revisionsTabPage.Text = "Sheets";
            }
            catch (Exception ex)
            {
                // The message names the startup setting so the user can check which file was read.
                string msg = string.Format("Unable to read Revision and/or Sheets from host. Check the {0} " +
                    "setting to insure this is the correct file.", AddInRevitCommand.GetRevisionsOnStartup.ToString());
                Common.ShowExceptionDialog(ex, msg, this);
            }
        }

        private void RefreshSheetRows()
        {
            // Every row is rebuilt: one row per sheet of each document in revisionInfo, in
            // document order.
            sheetGrid.Rows.Clear();
            foreach (var ii in revisionInfo.Documents)
            foreach (SheetData sheet in ii.Sheets)
            {
                int index = sheetGrid.Rows.Add();
                FillSheetRow(sheetGrid.Rows[index], sheet);
            }

        }

        private void FillSheetRow(DataGridViewRow dgvr, SheetData sheet)
        {
            // The value column holds the SheetData object itself, which GetSheetData reads back.
            // The other three cells show host, sheet number and sheet name.
            dgvr.Cells[detailsValueColumn.Name].Value = sheet;
            dgvr.Cells[detailsNameColumn.Name].Value = sheet.Host;
            dgvr.Cells[detailsTypeColumn.Name].Value = sheet.Number;
            dgvr.Cells[detailsDateColumn.Name].Value = sheet.Name;

            // Revision cells start after the four detail columns and follow GetSequenceNumbers in
            // the same order LoadRevisions used, so each cell lines up with the column whose Tag
            // holds that sequence.
            int startColumn = 4;
            foreach (var revisionIndex in revisionInfo.GetSequenceNumbers())
            {
                // A cell is checked only when the sheet has an application for that sequence and
                // the application reports IsIncluded.
                var ra = Linq.FirstOrDefault(sheet.GetRevisionApplications(), app => app.GetRevision().GetSequence() == revisionIndex);
                dgvr.Cells[startColumn].Value = ra != null && ra.IsIncluded();
                // The cell is locked when the host is inactive, when no application exists, or
                // when the application is a sheet revision. For example, a sheet with no
                // application for revision 2 shows an unchecked, locked box, and later collection
                // and import skip it.
                SetCellReadOnly(dgvr.Cells[startColumn], (!sheet.IsHostActive() || (ra == null || ra.IsSheetRevision())));
                startColumn++;
            }
        }

        private void ApplyRevisionsToDocument(Document doc)
        {
            // Dates are stamped first; each cloud row is then refilled from the data read back out
            // of that row.
            RevisionManager.StampRevisionDates(doc, revisionInfo);

            foreach (DataGridViewRow rowItem in cloudGrid.Rows)
            {
                FillRowFromRevision(rowItem, GetRevisionFromRow(rowItem, true));
            }
        }

        private void ReloadRevisionView(Document doc, bool isCheckForRevCloudsCheckedRow)
        {
            statusLabel.Text = string.Empty;

            // collect the data from check boxes.
            var muscChanged = CollectCloudData();
            // Both cloud data and checked sheet revisions are gathered from the grids before
            // anything is applied, so the whole change is sent to the document in one call.
            Dictionary<int, List<int>> sheetNumberRevisionNumberTable = CollectCheckedRevisions();
    
            if (RevisionManager.ApplyRevisionChanges(doc, sheetNumberRevisionNumberTable, muscChanged))
            {
                statusLabel.Text = "Sheets updated.";
            }
            else
            {
                statusLabel.Text = "No Sheets to Change.";
            }

            // When the caller asks for it, the form closes right after applying and skips the
            // reload below.
            if (isCheckForRevCloudsCheckedRow)
            {
                Close();
                return;
            }

            // The grids are rebuilt from revisionInfo after ApplyRevisionInfo, and then the filter
            // is reapplied to the freshly added sheet rows.
            RevisionManager.ApplyRevisionInfo(doc, revisionInfo);
            RefreshSheetRows();
            PopulateCloudGrid();
            FilterRevisionRows();
            ShowLoadErrorStatus();
        }

        private List<RevisionCloudData> CollectCloudData()
        {
            List<RevisionCloudData> wt = new List<RevisionCloudData>();
            // Iterates the grid's whole Rows collection, so rows hidden by a filter are included,
            // in grid order.
            foreach (DataGridViewRow dgvRow in cloudGrid.Rows)
            {
                wt.Add(GetRevisionFromRow(dgvRow, true));
            }
            return wt;
        }

        private Dictionary<int, List<int>> CollectCheckedRevisions()
        {
            // Only sheets whose host is active get an entry, and a sheet with nothing checked
            // still gets an empty list. For example, sheet id 1234 with revision 1 locked and
            // revision 3 checked gives {1234: [3]}. A sheet id repeated across rows makes Add
            // throw.
            Dictionary<int, List<int>> result = new Dictionary<int, List<int>>();
            foreach (DataGridViewRow sheetRow in sheetGrid.Rows)
            {
                SheetData sd = GetSheetData(sheetRow);
                if (sd.IsHostActive())
                {
                    List<int> revisionNumbers = new List<int>();
                    for (int revIndexColumn = 4; revIndexColumn < sheetGrid.ColumnCount; revIndexColumn++)
                    {
                        // Read-only cells are skipped before the bool cast; FillSheetRow stores a
                        // bool in every revision cell.
                        if (!sheetRow.Cells[revIndexColumn].ReadOnly && (bool)sheetRow.Cells[revIndexColumn].Value)
                        {
                            revisionNumbers.Add((int)sheetGrid.Columns[revIndexColumn].Tag);
                        }
                    }
                    result.Add(sd.Id.IntegerValue, revisionNumbers);
                }
            }
            return result;
        }

        private SheetData GetSheetData(DataGridViewRow dgvr)
        {
            //get sheet data and row information
            return dgvr.Cells[detailsValueColumn.Name].Value as SheetData;
        }


        private Dictionary<int, List<int>> ReadRevisionSheet(IWorksheet ws)
        {
            var result = new Dictionary<int, List<int>>();
            // A usable worksheet needs more than the four detail columns and at least one data row
            // below the header row. Cell indexes are relative to UsedRange, not to cell A1.
            if (ws.UsedRange.ColumnCount > 4 && ws.UsedRange.RowCount > 1)
            {
                // find host file column
                int iHostIndex = -1;
                for (int i = 0; i < ws.UsedRange.ColumnCount; i++)
                {
                    // A header matching the host column's header text must be present, or nothing
                    // is imported.
                    if (ws.UsedRange.Cells[0, i].Text == detailsNameColumn.HeaderText)
                    {
                        iHostIndex = i;
                        break;
                    }
                }

                // find rav sheet column
                if (iHostIndex != -1)
                {
                    int iRevitSheetIndex = -1;
                    for (int i = 0; i < ws.UsedRange.ColumnCount; i++)
                    {
                        // This column, found by matching the value column's header text, supplies
                        // the sheet element id for each row.
                        if (ws.UsedRange.Cells[0, i].Text == detailsValueColumn.HeaderText)
                        {
                            iRevitSheetIndex = i;
                            break;
                        }
                    }

                    if (iRevitSheetIndex != -1)
                    {
                        // get column to revision id map
                        var revisionColumnMap = new List<int>();
                        // Maps each worksheet column from index 4 to a revision sequence by header
                        // text, or to -1 when no grid column matches. For example, "Revision 2
                        // Needed" in the second revision column gives map[1] = 2.
                        for (int col = 4; col < ws.UsedRange.ColumnCount; col++)
                        {
                            int revisionId = -1;
                            for (int gridCol = 4; gridCol < sheetGrid.ColumnCount; gridCol++)
                            {
                                if (ws.UsedRange.Cells[0, col].Text == sheetGrid.Columns[gridCol].HeaderText)
                                {
                                    revisionId = (int)sheetGrid.Columns[gridCol].Tag;
                                    break;
                                }
                            }
                            revisionColumnMap.Add(revisionId);
                        }

                        // for each row, set the applications
                        for (int row = 1; row < ws.UsedRange.RowCount; row++)
                        {
                            // Rows whose id cell does not parse as an integer are skipped.
                            if (int.TryParse(ws.UsedRange.Cells[row, iRevitSheetIndex].Text, out int iRevitSheetRowId))
                            {
                                var rowList = new List<int>();
                                for (int col = 0; col < revisionColumnMap.Count; col++)
                                {
                                    // A cell counts as checked when its text equals the configured
                                    // CheckedString, ignoring case; the mapped sequence is added
                                    // even when it is -1.
                                    if (string.Equals(ws.UsedRange.Cells[row, col + 4].Text, UserSettings.GetInstance().CheckedString,
                                            StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        rowList.Add(revisionColumnMap[col]);
                                    }
                                }

                                // A repeated sheet id in the worksheet makes Add throw.
                                result.Add(iRevitSheetRowId, rowList);
                            }
                        }
                    }
                }
            }
            return result;
        }

        private void ApplyCheckedRevisions(Dictionary<int, List<int>> sheetNumberRevisionNumberTable)
        {
            var sheetNames = new List<string>();

            foreach (DataGridViewRow sheetRow in sheetGrid.Rows)
            {
                SheetData sd = GetSheetData(sheetRow);
                // Only active-host sheets that appear in the imported map change. Their editable
                // cells are set to whether the column's sequence is listed, so unlisted revisions
                // become unchecked, while locked cells keep their values.
                if (sd.IsHostActive() && sheetNumberRevisionNumberTable.ContainsKey(sd.Id.IntegerValue))
                {
                    for (int i = 4; i < sheetGrid.ColumnCount; i++)
                    {
                        if (!sheetRow.Cells[i].ReadOnly)
                        {
                            sheetRow.Cells[i].Value =
                                sheetNumberRevisionNumberTable[sd.Id.IntegerValue].Contains((int)sheetGrid.Columns[i].Tag);
                        }
                    }
                    // Each updated sheet is reported as "number - name" in the summary dialog.
                    sheetNames.Add($"{sheetRow.Cells[detailsTypeColumn.Name].Value} - {sheetRow.Cells[detailsDateColumn.Name].Value}");
                }
            }
            
            if (sheetNames.Count > 0)
            {
                var td = new TaskDialog("Sheet Revisions Imported") {MainInstruction = "The following sheet revisions were imported:", MainContent = string.Empty};
                foreach (string ns in sheetNames)
                    td.MainContent += Environment.NewLine + ns;
                td.Show();
            }
            else
            {
                new TaskDialog("No Sheets Imported")
                {
                    MainInstruction = "The file did not provide any sheet revisions to import",
                    MainContent = "Verify that the file is formatted correctly with 'This is a Revit Sheet' and 'Host File' columns."
                }.Show();
            }

        }

        private void PopulateCloudGrid()
        {
            // Skipped while the form is still initializing.
            if (isInitializing)
                return;

            cloudGrid.Rows.Clear();

            foreach (var revInfo in revisionInfo.Documents)
            foreach (RevisionData rd in revInfo.Revisions)
            foreach (RevisionCloudData rcd in rd.GetClouds())
            {
                // One row is added per cloud, for every revision of every document in
                // revisionInfo.
                int index = cloudGrid.Rows.Add();
                FillRowFromRevision(cloudGrid.Rows[index], rcd);
            }
        }

    }
}
