/*
 * Applies the dialog's bulk text edits to the style grid and carries the results back into the
 * style table. ReplaceDataMV reads the chosen action and options from Civil3DApiCalling, edits the
 * Name, Description and Created-by columns of the active worksheet while holding the view lock,
 * and adds up what each Replace call returns. When that total is non-zero it walks the data rows,
 * finds each row's style record by ID in AllStyleListDataTable, and for every checked column whose
 * cell now differs it colours the cell red italic, appends a field label to the record's edit
 * column and copies the new text in. The table is then passed to CopyDataTableRedoUndo at the end
 * of every call.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.StyleManager.Enums;
using TELBEZO.CIM.StyleManager.Helpers;
using TELBEZO.CIM.StyleManager.Settings;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    public partial class MainViewModel : CivilMainViewModelBase
    {
        /// <summary>
        /// Keeps the JIT from inlining this method. Dispatches on Civil3DApiCalling.SelectedAction:
        /// ReplaceAll runs a find-and-replace and AddAll adds text to cells. Both tests read the
        /// same property, so at most one branch runs, and for any other action only the final
        /// CopyDataTableRedoUndo call happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReplaceDataMV(WorkbookView WbvSheet)
        {
            // Find-and-replace branch: TxtFindTextBox is matched anywhere inside a cell
            // (LookAt.Part), honouring the match-case flag, and that part is swapped for
            // TxtReplaceTextBox.
            if (Civil3DApiCalling.SelectedAction == ActionEnum.ReplaceAll)
            {
                // The workbook view is locked while cells are edited; the finally block releases
                // it, so an exception during replacement or table sync cannot leave the view
                // locked.
                WbvSheet.GetLock();
                try
                {
                    // Sum of the values returned by each column's Replace call; it decides between
                    // the no-change message and the sync pass, and it is the number shown to the
                    // user afterwards.
                    Int32 ReplaceCount = 0;
                    // Each column is replaced on its own, so the order of the three checks does
                    // not change the total; with no box checked the total stays 0 and only the
                    // no-change message appears.
                    if (Civil3DApiCalling.NameChecked)
                    {
                        // Row 0 of the configured column widened with EntireColumn covers the
                        // whole column, header row included, so matching text in the header is
                        // replaced and counted as well.
                        IRange CellRangeName = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnName].EntireColumn;
                        ReplaceCount = ReplaceCount + CellRangeName.Replace(Civil3DApiCalling.TxtFindTextBox, Civil3DApiCalling.TxtReplaceTextBox, LookAt.Part, SearchOrder.ByRows, Civil3DApiCalling.MatchCaseChecked);
                    }
                    if (Civil3DApiCalling.DescriptionChecked)
                    {
                        IRange CellRangeDescription = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnDescription].EntireColumn;
                        ReplaceCount = ReplaceCount + CellRangeDescription.Replace(Civil3DApiCalling.TxtFindTextBox, Civil3DApiCalling.TxtReplaceTextBox, LookAt.Part, SearchOrder.ByRows, Civil3DApiCalling.MatchCaseChecked);
                    }
                    if (Civil3DApiCalling.CreatedByChecked)
                    {
                        IRange CellRangeCreatedBy = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnCreatedBy].EntireColumn;
                        ReplaceCount = ReplaceCount + CellRangeCreatedBy.Replace(Civil3DApiCalling.TxtFindTextBox, Civil3DApiCalling.TxtReplaceTextBox, LookAt.Part, SearchOrder.ByRows, Civil3DApiCalling.MatchCaseChecked);
                    }
                    // Nothing matched in any checked column, so the style table is left untouched.
                    if (ReplaceCount == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("No Changes made", "StyleManager", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    } else
                    {
                        // Sync pass: the sheet now holds the edited text, so each checked column
                        // is compared row by row with the style table and differences are written
                        // back. A column's pass runs whenever its box is checked, even if that
                        // column had no matches; unchanged rows compare equal and are skipped.
                        if (Civil3DApiCalling.NameChecked)
                        {
                            // Used here only to reach WorkbookSet.GetAddress, which builds the
                            // address that indexes each per-row cell below.
                            IRange CellRangeName = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnName].EntireColumn;
                            // Sheet row 0 holds the headers, so data rows run from 1 through
                            // DataTableRowCount inclusive; with a count of 3 the loop visits rows
                            // 1, 2 and 3.
                            for (Int32 iii = 1; iii < DataTableRowCount + 1; iii++)
                            {
                                // The ID cell on the same sheet row tells which style record this
                                // row shows.
                                IRange CellRangeID = WbvSheet.ActiveWorksheet.Cells[CellRangeName.WorkbookSet.GetAddress(iii, UserSettings.ColumnId)];
                                IRange CellRangeCheck = WbvSheet.ActiveWorksheet.Cells[CellRangeName.WorkbookSet.GetAddress(iii, UserSettings.ColumnName)];
                                DataTable dataTableStyle = AllStyleListDataTable;
                                // Builds a DataTable filter on the ID column. Table columns sit
                                // one position to the right of the matching sheet columns, hence
                                // the +1 on every table index. Single quotes in the ID are doubled
                                // so the string literal stays intact: an ID of Road'1 gives
                                // [column name]='Road''1'. A null ID cell becomes an empty string
                                // through Convert.ToString.
                                string strIDSearch = "[" + dataTableStyle.Columns[UserSettings.ColumnId + 1].ColumnName + "]='" + Convert.ToString(CellRangeID.Value).Replace("'", "''") + "'";
                                // Writes the ID to the trace listeners for diagnostics; it has no
                                // effect on the result.
                                Trace.WriteLine(CellRangeID.Value);
                                // Select returns every matching row, but only the first is read
                                // and written below, so later rows sharing the same ID are not
                                // updated.
                                DataRow[] foundRowsStyle = dataTableStyle.Select(strIDSearch);
                                // A sheet row whose ID has no record in the table is skipped.
                                if (foundRowsStyle.Length > 0)
                                {
                                    // An empty cell (null value) is not compared, so the record
                                    // keeps its old value for that field.
                                    if (CellRangeCheck.Value != null)
                                    {
                                        // Both sides are compared as text, so a cell holding the
                                        // number 5 equals a table value of "5"; only a real
                                        // difference is marked and copied back.
                                        if (foundRowsStyle[0][UserSettings.ColumnName + 1].ToString() != CellRangeCheck.Value.ToString())
                                        {
                                            // Marks the edited cell red and italic in the grid so
                                            // the change stands out to the user.
                                            IFont modifiedTextFont = WbvSheet.ActiveWorksheet.Cells[CellRangeName.WorkbookSet.GetAddress(iii, UserSettings.ColumnName)].Font;
                                            modifiedTextFont.Italic = true;
                                            modifiedTextFont.Color = Color.FromArgb(255, 0, 0);
                                            // Appends the field label with a trailing space to the
                                            // record's edit column, so labels build up across
                                            // fields: an empty value becomes "Name ", and a later
                                            // description change makes it "Name Description ".
                                            foundRowsStyle[0][UserSettings.ColumnEditName + 1] = foundRowsStyle[0][UserSettings.ColumnEditName + 1].ToString() + "Name ";
                                            // Copies the new cell text into the record, so running
                                            // the sync again finds the two equal and does not mark
                                            // the row a second time.
                                            foundRowsStyle[0][UserSettings.ColumnName + 1] = CellRangeCheck.Value.ToString();

                                        }
                                    }
                                }
                            }
                        }
                        // Same sync for the Description column, labelling changes "Description ".
                        if (Civil3DApiCalling.DescriptionChecked)
                        {
                            IRange CellRangeDescription = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnDescription].EntireColumn;
                            for (Int32 iii = 1; iii < DataTableRowCount + 1; iii++)
                            {
                                IRange CellRangeID = WbvSheet.ActiveWorksheet.Cells[CellRangeDescription.WorkbookSet.GetAddress(iii, UserSettings.ColumnId)];
                                IRange CellRangeCheck = WbvSheet.ActiveWorksheet.Cells[CellRangeDescription.WorkbookSet.GetAddress(iii, UserSettings.ColumnDescription)];
                                DataTable dataTableStyle = AllStyleListDataTable;
                                dataTableStyle.Select();
                                string strIDSearch = "[" + dataTableStyle.Columns[UserSettings.ColumnId + 1].ColumnName + "]='" + Convert.ToString(CellRangeID.Value).Replace("'", "''") + "'";
                                Trace.WriteLine(CellRangeID.Value);
                                DataRow[] foundRowsStyle = dataTableStyle.Select(strIDSearch);
                                // Rows without a matching record are left alone, as in the Name
                                // pass.
                                if (foundRowsStyle.Length > 0)
                                {
                                    if (CellRangeCheck.Value != null)
                                    {
                                        // Diagnostic trace of the cell, its value and a table
                                        // field; it does not affect the comparison below.
                                        Trace.WriteLine(CellRangeCheck);
                                        Trace.WriteLine(CellRangeCheck.Value);
                                        Trace.WriteLine(foundRowsStyle[0][UserSettings.ColumnCreatedBy].ToString());
                                        if (foundRowsStyle[0][UserSettings.ColumnDescription + 1].ToString() != CellRangeCheck.Value.ToString())
                                        {
                                            IFont modifiedTextFont = WbvSheet.ActiveWorksheet.Cells[CellRangeDescription.WorkbookSet.GetAddress(iii, UserSettings.ColumnDescription)].Font;
                                            modifiedTextFont.Italic = true;
                                            modifiedTextFont.Color = Color.FromArgb(255, 0, 0);
                                            // The label follows any labels already there, e.g.
                                            // "Name " becomes "Name Description ".
                                            foundRowsStyle[0][UserSettings.ColumnEditName + 1] = foundRowsStyle[0][UserSettings.ColumnEditName + 1].ToString() + "Description ";
                                            foundRowsStyle[0][UserSettings.ColumnDescription + 1] = CellRangeCheck.Value.ToString();
                                        }
                                    }
                                }
                            }
                        }
                        // Same sync for the Created-by column, labelling changes "Created by ".
                        if (Civil3DApiCalling.CreatedByChecked)
                        {
                            IRange CellRangeCreatedBy = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnCreatedBy].EntireColumn;
                            for (Int32 iii = 1; iii < DataTableRowCount + 1; iii++)
                            {
                                IRange CellRangeID = WbvSheet.ActiveWorksheet.Cells[CellRangeCreatedBy.WorkbookSet.GetAddress(iii, UserSettings.ColumnId)];
                                IRange CellRangeCheck = WbvSheet.ActiveWorksheet.Cells[CellRangeCreatedBy.WorkbookSet.GetAddress(iii, UserSettings.ColumnCreatedBy)];
                                DataTable dataTableStyle = AllStyleListDataTable;
                                string strIDSearch = "[" + dataTableStyle.Columns[UserSettings.ColumnId + 1].ColumnName + "]='" + Convert.ToString(CellRangeID.Value).Replace("'", "''") + "'";
                                DataRow[] foundRowsStyle = dataTableStyle.Select(strIDSearch);
                                if (foundRowsStyle.Length > 0)
                                {
                                    if (CellRangeCheck.Value != null)
                                    {
                                        // Text comparison of the record's Created-by field with
                                        // the edited cell.
                                        if (foundRowsStyle[0][UserSettings.ColumnCreatedBy + 1].ToString() != CellRangeCheck.Value.ToString())
                                        {
                                            IFont modifiedTextFont = WbvSheet.ActiveWorksheet.Cells[CellRangeCreatedBy.WorkbookSet.GetAddress(iii, UserSettings.ColumnCreatedBy)].Font;
                                            modifiedTextFont.Italic = true;
                                            modifiedTextFont.Color = Color.FromArgb(255, 0, 0);
                                            foundRowsStyle[0][UserSettings.ColumnEditName + 1] = foundRowsStyle[0][UserSettings.ColumnEditName + 1].ToString() + "Created by ";
                                            // Keeps the record in step with the grid for later
                                            // comparisons and later runs.
                                            foundRowsStyle[0][UserSettings.ColumnCreatedBy + 1] = CellRangeCheck.Value.ToString();

                                        }

                                    }

                                }
                            }
                        }

                        // Reports the summed Replace results, not the number of records the sync
                        // pass changed.
                        System.Windows.Forms.MessageBox.Show(ReplaceCount + " Changes made", "StyleManager", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                    }

                }
                finally
                {
                    WbvSheet.ReleaseLock();
                }
            }

            // Add-text branch. SelectedAddSection decides where TxtAddTextBox goes: underlying
            // value 0 prefixes every non-empty cell, Asasuffix appends to every non-empty cell,
            // and Beforetext and Aftertext place it beside each occurrence of TxtAddText. Every
            // add operation passes false for match case.
            if (Civil3DApiCalling.SelectedAction == ActionEnum.AddAll)
            {
                // Locked for the same reason as the replace branch, with the release in finally.
                WbvSheet.GetLock();
                try
                {
                    Int32 replaceCount = 0;
                    // The enum is compared by its integer value; this branch runs when the
                    // underlying value is 0.
                    if ((Int32)Civil3DApiCalling.SelectedAddSection == 0)
                    {
                        if (Civil3DApiCalling.NameAddChecked)
                        {
                            // The single header cell of the column, used only to reach GetAddress
                            // for the per-row cells.
                            IRange CellRangeName = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnName];
                            for (Int32 i = 1; i < DataTableRowCount + 1; i++)
                            {
                                // Traces the address of each cell visited, for diagnostics only.
                                Trace.WriteLine(CellRangeName.WorkbookSet.GetAddress(i, UserSettings.ColumnName));
                                IRange thisCellName2 = WbvSheet.ActiveWorksheet.Cells[CellRangeName.WorkbookSet.GetAddress(i, UserSettings.ColumnName)];
                                // Empty cells are skipped, so a blank name gets no prefix.
                                if (thisCellName2.Value != null)
                                {
                                    // Prefixes by replacing the cell's whole text with the added
                                    // text, a space and the old text; the search text is the
                                    // cell's own value, searched only inside that cell. Example:
                                    // "Road" with added text "New" becomes "New Road". Only rows 1
                                    // through DataTableRowCount are visited, so the header stays
                                    // as it is.
                                    replaceCount = replaceCount + thisCellName2.Replace(thisCellName2.Value.ToString(), Civil3DApiCalling.TxtAddTextBox + " " + thisCellName2.Value.ToString(), LookAt.Part, SearchOrder.ByRows, false);
                                }
                            }
                        }
                        // Same prefix step for the Description column.
                        if (Civil3DApiCalling.DescriptionAddChecked)
                        {
                            IRange CellRangeDescription = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnDescription];
                            for (Int32 ijk = 1; ijk < DataTableRowCount + 1; ijk++)
                            {
                                IRange CellRangeCheck = WbvSheet.ActiveWorksheet.Cells[CellRangeDescription.WorkbookSet.GetAddress(ijk, UserSettings.ColumnDescription)];
                                if (CellRangeCheck.Value != null)
                                {
                                    // Each cell's text is rewritten as a whole: "Survey" with
                                    // added text "Draft" becomes "Draft Survey".
                                    replaceCount = replaceCount + CellRangeCheck.Replace(CellRangeCheck.Value.ToString(), Civil3DApiCalling.TxtAddTextBox + " " + CellRangeCheck.Value.ToString(), LookAt.Part, SearchOrder.ByRows, false);
                                }
                            }
                        }
                        // Same prefix step for the Created-by column.
                        if (Civil3DApiCalling.CreatedByAddChecked)
                        {
                            IRange CellRangeCreatedBy = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnCreatedBy];
                            for (Int32 l = 1; l < DataTableRowCount + 1; l++)
                            {
                                IRange CellRangeCheck = WbvSheet.ActiveWorksheet.Cells[CellRangeCreatedBy.WorkbookSet.GetAddress(l, UserSettings.ColumnCreatedBy)];
                                if (CellRangeCheck.Value != null)
                                {
                                    replaceCount = replaceCount + CellRangeCheck.Replace(CellRangeCheck.Value.ToString(), Civil3DApiCalling.TxtAddTextBox + " " + CellRangeCheck.Value.ToString(), LookAt.Part, SearchOrder.ByRows, false);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Suffix mode: each non-empty cell becomes old text, a space and the added
                        // text, so "Road" with "New" becomes "Road New".
                        if (Civil3DApiCalling.SelectedAddSection == ActionEnumAddSection.Asasuffix)
                        {
                            if (Civil3DApiCalling.NameAddChecked)
                            {
                                IRange CellRangeName = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnName];
                                for (Int32 i = 1; i < DataTableRowCount + 1; i++)
                                {
                                    Trace.WriteLine(CellRangeName.WorkbookSet.GetAddress(i, UserSettings.ColumnName));
                                    IRange thisCellName2 = WbvSheet.ActiveWorksheet.Cells[CellRangeName.WorkbookSet.GetAddress(i, UserSettings.ColumnName)];
                                    if (thisCellName2.Value != null)
                                    {
                                        replaceCount = replaceCount + thisCellName2.Replace(thisCellName2.Value.ToString(), thisCellName2.Value.ToString() + " " + Civil3DApiCalling.TxtAddTextBox, LookAt.Part, SearchOrder.ByRows, false);
                                    }
                                }
                            }
                            // Same suffix step for the Description column.
                            if (Civil3DApiCalling.DescriptionAddChecked)
                            {
                                IRange CellRangeDescription = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnDescription];
                                for (Int32 ijk = 1; ijk < DataTableRowCount + 1; ijk++)
                                {
                                    IRange CellRangeCheck = WbvSheet.ActiveWorksheet.Cells[CellRangeDescription.WorkbookSet.GetAddress(ijk, UserSettings.ColumnDescription)];
                                    if (CellRangeCheck.Value != null)
                                    {
                                        replaceCount = replaceCount + CellRangeCheck.Replace(CellRangeCheck.Value.ToString(), CellRangeCheck.Value.ToString() + " " + Civil3DApiCalling.TxtAddTextBox, LookAt.Part, SearchOrder.ByRows, false);
                                    }
                                }
                            }
                            // Same suffix step for the Created-by column.
                            if (Civil3DApiCalling.CreatedByAddChecked)
                            {
                                IRange CellRangeCreatedBy = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnCreatedBy];
                                for (Int32 l = 1; l < DataTableRowCount + 1; l++)
                                {
                                    IRange CellRangeCheck = WbvSheet.ActiveWorksheet.Cells[CellRangeCreatedBy.WorkbookSet.GetAddress(l, UserSettings.ColumnCreatedBy)];
                                    if (CellRangeCheck.Value != null)
                                    {
                                        replaceCount = replaceCount + CellRangeCheck.Replace(CellRangeCheck.Value.ToString(), CellRangeCheck.Value.ToString() + " " + Civil3DApiCalling.TxtAddTextBox, LookAt.Part, SearchOrder.ByRows, false);
                                    }
                                }
                            }

                        }
                        else
                        {
                            // Before-text mode works on the whole column at once, header row
                            // included: every occurrence of TxtAddText gains TxtAddTextBox and a
                            // space in front. With TxtAddText "Pipe" and TxtAddTextBox "Storm",
                            // "Main Pipe" becomes "Main Storm Pipe".
                            if (Civil3DApiCalling.SelectedAddSection == ActionEnumAddSection.Beforetext)
                            {
                                if (Civil3DApiCalling.NameAddChecked)
                                {
                                    IRange CellRangeName = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnName].EntireColumn;
                                    // Matching ignores case, but the inserted text uses
                                    // TxtAddText's own casing, so "main pipe" searched with "Pipe"
                                    // becomes "main Storm Pipe".
                                    replaceCount = replaceCount + CellRangeName.Replace(Civil3DApiCalling.TxtAddText, Civil3DApiCalling.TxtAddTextBox + " " + Civil3DApiCalling.TxtAddText, LookAt.Part, SearchOrder.ByRows, false);
                                }
                                if (Civil3DApiCalling.DescriptionAddChecked)
                                {
                                    IRange CellRangeDescription = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnDescription].EntireColumn;
                                    replaceCount = replaceCount + CellRangeDescription.Replace(Civil3DApiCalling.TxtAddText, Civil3DApiCalling.TxtAddTextBox + " " + Civil3DApiCalling.TxtAddText, LookAt.Part, SearchOrder.ByRows, false);
                                }
                                if (Civil3DApiCalling.CreatedByAddChecked)
                                {
                                    IRange CellRangeCreatedBy = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnCreatedBy].EntireColumn;
                                    replaceCount = replaceCount + CellRangeCreatedBy.Replace(Civil3DApiCalling.TxtAddText, Civil3DApiCalling.TxtAddTextBox + " " + Civil3DApiCalling.TxtAddText, LookAt.Part, SearchOrder.ByRows, false);
                                }
                            }
                            else
                            {
                                // After-text mode: the same whole-column search, with the added
                                // text placed after each occurrence, so "Main Pipe" becomes "Main
                                // Pipe Storm". Any other section value leaves the count at 0.
                                if (Civil3DApiCalling.SelectedAddSection == ActionEnumAddSection.Aftertext)
                                {
                                    if (Civil3DApiCalling.NameAddChecked)
                                    {
                                        IRange CellRangeName = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnName].EntireColumn;
                                        // Mirror of the before-text call, with the two parts of
                                        // the replacement swapped.
                                        replaceCount = replaceCount + CellRangeName.Replace(Civil3DApiCalling.TxtAddText, Civil3DApiCalling.TxtAddText + " " + Civil3DApiCalling.TxtAddTextBox, LookAt.Part, SearchOrder.ByRows, false);
                                    }
                                    if (Civil3DApiCalling.DescriptionAddChecked)
                                    {
                                        IRange CellRangeDescription = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnDescription].EntireColumn;
                                        replaceCount = replaceCount + CellRangeDescription.Replace(Civil3DApiCalling.TxtAddText, Civil3DApiCalling.TxtAddText + " " + Civil3DApiCalling.TxtAddTextBox, LookAt.Part, SearchOrder.ByRows, false);
                                    }
                                    if (Civil3DApiCalling.CreatedByAddChecked)
                                    {
                                        IRange CellRangeCreatedBy = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnCreatedBy].EntireColumn;
                                        replaceCount = replaceCount + CellRangeCreatedBy.Replace(Civil3DApiCalling.TxtAddText, Civil3DApiCalling.TxtAddText + " " + Civil3DApiCalling.TxtAddTextBox, LookAt.Part, SearchOrder.ByRows, false);
                                    }
                                }

                            }

                        }

                    }
                    // No cell was changed, so the table sync is skipped.
                    if (replaceCount == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("No Changes made", "StyleManager", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                    }
                    else
                    {
                        // Same sync pass as in the replace branch, keyed on the add-mode
                        // checkboxes instead: changed cells are marked red italic, labelled in the
                        // edit column and copied into the first matching record.
                        if (Civil3DApiCalling.NameAddChecked)
                        {
                            IRange CellRangeName = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnName].EntireColumn;
                            for (Int32 iii = 1; iii < DataTableRowCount + 1; iii++)
                            {
                                IRange CellRangeID = WbvSheet.ActiveWorksheet.Cells[CellRangeName.WorkbookSet.GetAddress(iii, UserSettings.ColumnId)];
                                IRange CellRangeCheck = WbvSheet.ActiveWorksheet.Cells[CellRangeName.WorkbookSet.GetAddress(iii, UserSettings.ColumnName)];
                                DataTable dataTableStyle = AllStyleListDataTable;
                                // Same ID filter, with quotes doubled and the +1 offset from sheet
                                // column to table column.
                                string strIDSearch = "[" + dataTableStyle.Columns[UserSettings.ColumnId + 1].ColumnName + "]='" + Convert.ToString(CellRangeID.Value).Replace("'", "''") + "'";
                                Trace.WriteLine(CellRangeID.Value);
                                DataRow[] foundRowsStyle = dataTableStyle.Select(strIDSearch);
                                if (foundRowsStyle.Length > 0)
                                {
                                    if (CellRangeCheck.Value != null)
                                    {

                                        if (foundRowsStyle[0][UserSettings.ColumnName + 1].ToString() != CellRangeCheck.Value.ToString())
                                        {
                                            IFont modifiedTextFont = WbvSheet.ActiveWorksheet.Cells[CellRangeName.WorkbookSet.GetAddress(iii, UserSettings.ColumnName)].Font;
                                            modifiedTextFont.Italic = true;
                                            modifiedTextFont.Color = Color.FromArgb(255, 0, 0);
                                            foundRowsStyle[0][UserSettings.ColumnEditName + 1] = foundRowsStyle[0][UserSettings.ColumnEditName + 1].ToString() + "Name ";
                                            foundRowsStyle[0][UserSettings.ColumnName + 1] = CellRangeCheck.Value.ToString();

                                        }
                                    }
                                }
                            }
                        }
                        // Description sync, labelling changes "Description ".
                        if (Civil3DApiCalling.DescriptionAddChecked)
                        {
                            IRange CellRangeDescription = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnDescription].EntireColumn;
                            for (Int32 iii = 1; iii < DataTableRowCount + 1; iii++)
                            {
                                IRange CellRangeID = WbvSheet.ActiveWorksheet.Cells[CellRangeDescription.WorkbookSet.GetAddress(iii, UserSettings.ColumnId)];
                                IRange CellRangeCheck = WbvSheet.ActiveWorksheet.Cells[CellRangeDescription.WorkbookSet.GetAddress(iii, UserSettings.ColumnDescription)];
                                DataTable dataTableStyle = AllStyleListDataTable;
                                string strIDSearch = "[" + dataTableStyle.Columns[UserSettings.ColumnId + 1].ColumnName + "]='" + Convert.ToString(CellRangeID.Value).Replace("'", "''") + "'";
                                Trace.WriteLine(CellRangeID.Value);
                                DataRow[] foundRowsStyle = dataTableStyle.Select(strIDSearch);
                                if (foundRowsStyle.Length > 0)
                                {
                                    if (CellRangeCheck.Value != null)
                                    {
                                        // Diagnostics only; the comparison below does not depend
                                        // on these traces.
                                        Trace.WriteLine(CellRangeCheck);
                                        Trace.WriteLine(CellRangeCheck.Value);
                                        Trace.WriteLine(foundRowsStyle[0][UserSettings.ColumnCreatedBy + 1].ToString());
                                        if (foundRowsStyle[0][UserSettings.ColumnDescription + 1].ToString() != CellRangeCheck.Value.ToString())
                                        {
                                            IFont modifiedTextFont = WbvSheet.ActiveWorksheet.Cells[CellRangeDescription.WorkbookSet.GetAddress(iii, UserSettings.ColumnDescription)].Font;
                                            modifiedTextFont.Italic = true;
                                            modifiedTextFont.Color = Color.FromArgb(255, 0, 0);
                                            foundRowsStyle[0][UserSettings.ColumnEditName + 1] = foundRowsStyle[0][UserSettings.ColumnEditName + 1].ToString() + "Description ";
                                            foundRowsStyle[0][UserSettings.ColumnDescription + 1] = CellRangeCheck.Value.ToString();

                                        }
                                    }
                                }
                            }
                        }
                        // Created-by sync, labelling changes "Created by ".
                        if (Civil3DApiCalling.CreatedByAddChecked)
                        {
                            IRange CellRangeCreatedBy = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnCreatedBy].EntireColumn;
                            for (Int32 iii = 1; iii < DataTableRowCount + 1; iii++)
                            {
                                IRange CellRangeID = WbvSheet.ActiveWorksheet.Cells[CellRangeCreatedBy.WorkbookSet.GetAddress(iii, UserSettings.ColumnId)];
                                IRange CellRangeCheck = WbvSheet.ActiveWorksheet.Cells[CellRangeCreatedBy.WorkbookSet.GetAddress(iii, UserSettings.ColumnCreatedBy)];
                                DataTable dataTableStyle = AllStyleListDataTable;
                                string strIDSearch = "[" + dataTableStyle.Columns[UserSettings.ColumnId + 1].ColumnName + "]='" + Convert.ToString(CellRangeID.Value).Replace("'", "''") + "'";
                                DataRow[] foundRowsStyle = dataTableStyle.Select(strIDSearch);
                                if (foundRowsStyle.Length > 0)
                                {
                                    if (CellRangeCheck.Value != null)
                                    {
                                        if (foundRowsStyle[0][UserSettings.ColumnCreatedBy + 1].ToString() != CellRangeCheck.Value.ToString())
                                        {
                                            IFont modifiedTextFont = WbvSheet.ActiveWorksheet.Cells[CellRangeCreatedBy.WorkbookSet.GetAddress(iii, UserSettings.ColumnCreatedBy)].Font;
                                            modifiedTextFont.Italic = true;
                                            modifiedTextFont.Color = Color.FromArgb(255, 0, 0);
                                            foundRowsStyle[0][UserSettings.ColumnEditName + 1] = foundRowsStyle[0][UserSettings.ColumnEditName + 1].ToString() + "Created by ";
                                            foundRowsStyle[0][UserSettings.ColumnCreatedBy + 1] = CellRangeCheck.Value.ToString();

                                        }

                                    }

                                }
                            }
                        }

                        // Reports the summed Replace results for the add operation.
                        System.Windows.Forms.MessageBox.Show(replaceCount + " Changes made", "StyleManager", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                    }

                }
                finally
                {
                    // Releases the view lock even if an add or sync step threw.
                    WbvSheet.ReleaseLock();
                }
            }
            // Runs after either branch, and also when no action matched or nothing changed,
            // passing the current style table to CopyDataTableRedoUndo.
            CopyDataTableRedoUndo(AllStyleListDataTable);
        }
        
    }
}
