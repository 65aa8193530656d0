/*
 * Applies a find-and-replace or an add-text edit to the Name, Description and Created By columns
 * of the active worksheet, then carries each changed cell back into the shared style table. The
 * action chosen in Civil3DApiCalling picks the branch: ReplaceAll swaps exact cell matches, while
 * AddAll puts text before or after whole cell values or around an exact match. After editing the
 * sheet, each branch walks the data rows, finds the table row with the same Id and copies over any
 * value that differs. It marks those cells in italic red and appends the edited field to the row's
 * edit list. Last, the table is handed to the undo/redo copy step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Diagnostics; // Trace
using System.Security.Principal;

using TELBEZO.CIM.StyleManager.ViewModels;
using TELBEZO.CIM.StyleManager.Data;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.CIM.StyleManager.Resources;
using TELBEZO.CIM.StyleManager.Helpers;
using TELBEZO.CIM.StyleManager.Managers;
using TELBEZO.CIM.StyleManager.Enums;
using TELBEZO.CIM.StyleManager.Models;

using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.C3D.Shared.Utility;
using Microsoft.Win32;
using Autodesk.AutoCAD.Windows;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.AutoCAD.EditorInput;
using TELBEZO.Wpf.Shared.ViewModel;
using System.Data;
using SpreadsheetGear;

using Log = TELBEZO.Util.LoggingTools;


namespace TELBEZO.CIM.StyleManager.ViewModels.Windows;
public partial class MainViewModel : CivilMainViewModelBase
{
    /// <summary>
    /// Runs while the caller's workbook view is open; the sheet's row layout must match
    /// AllStyleListDataTable, with the header in row 0 and data rows 1 to DataTableRowCount in the
    /// same order the table was loaded.
    /// </summary>
    public void ReplaceDataMV(SpreadsheetGear.Windows.Controls.WorkbookView WbvSheet)
    {
        // Only one of the two action blocks can run, since ActionEnum holds a single value; with
        // any other action, neither block runs and only the final undo/redo copy happens.
        if (Civil3DApiCalling.ActionEnum == ActionEnum.ReplaceAll)
        {
            // The view's lock is held across both the sheet edit and the table sync, so the sheet
            // cannot change between the replacement and the comparison that reads it back.
            WbvSheet.GetLock();
            try
            {
                // Holds the total cell count over all checked columns, and this total picks the
                // message shown; for example, 2 Name cells and 1 Description cell give 3.
                int replacecount = 0;

                if (Civil3DApiCalling.NameChecked)
                {

                    // Row 0 with EntireColumn covers the whole column, header cell included, so a
                    // header that exactly equals the find text is replaced too.
                    IRange IRangeName = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnName].EntireColumn;

                    // LookAt.Whole replaces only cells whose full content equals the find text;
                    // with find "Road", a cell holding "Road" changes but "Main Road" does not.
                    // The match-case flag decides whether "road" also counts.
                    replacecount = replacecount += IRangeName.Replace(Civil3DApiCalling.TxtFindTextBox, Civil3DApiCalling.TxtReplaceTextBox, LookAt.Whole, SearchOrder.ByRows, Civil3DApiCalling.MatchCaseChecked);

                }

                // Same whole-cell replace as for Name, on the Description column and with the same
                // find and replace text.
                if (Civil3DApiCalling.DescriptionChecked)
                {

                    IRange IRangeDesc = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnDescription].EntireColumn;

                    replacecount = replacecount += IRangeDesc.Replace(Civil3DApiCalling.TxtFindTextBox, Civil3DApiCalling.TxtReplaceTextBox, LookAt.Whole, SearchOrder.ByRows, Civil3DApiCalling.MatchCaseChecked);
                }

                // Same whole-cell replace on the Created By column; its count is added to the same
                // running total.
                if (Civil3DApiCalling.CreatedByChecked)
                {
                    IRange IRangeCrBy = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnCreatedBy].EntireColumn;

                    replacecount = replacecount += IRangeCrBy.Replace(Civil3DApiCalling.TxtFindTextBox, Civil3DApiCalling.TxtReplaceTextBox, LookAt.Whole, SearchOrder.ByRows, Civil3DApiCalling.MatchCaseChecked);
                }

                // A zero total skips the sync entirely, so the table and the cell formatting stay
                // as they were.
                if (replacecount == 0)
                {
                    System.Windows.Forms.MessageBox.Show("No cells were replaced.", "Replace", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                else
                {
                    // Making sure that SpreadsheetGear & List are Synced in terms of Edits 
                    if (Civil3DApiCalling.NameChecked)
                    {
                        // The whole-column range is used here only to reach its WorkbookSet for
                        // building cell addresses; each row is read one cell at a time below.
                        IRange IRangeName = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnName].EntireColumn;
                        // Starts at 1 to skip the header row and stops at DataTableRowCount
                        // inclusive; with 3 table rows, sheet rows 1, 2 and 3 are checked.
                        for (int i = 1; i < DataTableRowCount + 1; i++)
                        {
                            // GetAddress builds a single-cell address from the zero-based row and
                            // column, and the indexer turns it back into a range; the Id cell
                            // links this sheet row to its table row.
                            IRange IRangeObjid = WbvSheet.ActiveWorksheet.Cells[IRangeName.WorkbookSet.GetAddress(i, UserSettings.ColumnId)];
                            IRange IRangeName2 = WbvSheet.ActiveWorksheet.Cells[IRangeName.WorkbookSet.GetAddress(i, UserSettings.ColumnName)];

                            DataTable rows = MainViewModel.AllStyleListDataTable;
                            string expression;
                            // Doubling single quotes keeps the value a valid DataTable filter
                            // literal, so an Id of O'Neil becomes 'O''Neil'. An empty Id cell
                            // gives an empty literal.
                            expression = "Id = '" + IRangeObjid.Value?.ToString()?.Replace("'", "''") + "'";
                            Trace.WriteLine(IRangeObjid.Value);
                            DataRow[] foundRows;
                            foundRows = rows.Select(expression);

                            // Select returns an empty array rather than null when no row matches,
                            // so the length check skips sheet rows whose Id has no matching row
                            // in the table.
                            if ((foundRows != null) && (foundRows.Length > 0) && (IRangeName2.Value != null))
                            {
                                // Table columns sit one index to the right of their sheet columns,
                                // hence the + 1; with ColumnName at 2, table column 3 is compared.
                                // Every row in range is compared, so any earlier difference
                                // between sheet and table is picked up here too, not only this
                                // replace.
                                if (foundRows[0][UserSettings.ColumnName + 1].ToString() != IRangeName2.Value.ToString())
                                {
                                    var rrr = WbvSheet.ActiveWorksheet.Cells[IRangeName.WorkbookSet.GetAddress(i, UserSettings.ColumnName)];
                                    var rrr2 = rrr.Font;
                                    // The changed cell is set to italic with FromArgb(255, 0, 0),
                                    // which is red, so the user can see which Name cells now
                                    // differ from the drawing data.
                                    rrr2.Italic = true;
                                    rrr2.Color = Color.FromArgb(255, 0, 0);

                                    // Appends to the row's edit list instead of overwriting it; an
                                    // empty entry becomes ", Name", and a later Description edit
                                    // makes it ", Name, Description".
                                    foundRows[0][UserSettings.ColumnEditName + 1] = foundRows[0][UserSettings.ColumnEditName + 1]?.ToString() + ", Name";
                                    // Writing the sheet value into the table after the comparison
                                    // keeps a later call from seeing this cell as changed again.
                                    foundRows[0][UserSettings.ColumnName + 1] = IRangeName2.Value.ToString();
                                }
                            }
                        }
                    }
                    // Repeats the Name sync for Description: same Id lookup, same + 1 column
                    // offset, same italic red mark and edit-list append.
                    if (Civil3DApiCalling.DescriptionChecked)
                    {
                        IRange IRangeDesc = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnDescription].EntireColumn;
                        for (int i = 1; i < DataTableRowCount + 1; i++)
                        {
                            IRange IRangeObjid = WbvSheet.ActiveWorksheet.Cells[IRangeDesc.WorkbookSet.GetAddress(i, UserSettings.ColumnId)];
                            IRange IRangeDesc2 = WbvSheet.ActiveWorksheet.Cells[IRangeDesc.WorkbookSet.GetAddress(i, UserSettings.ColumnDescription)];

                            DataTable rows = MainViewModel.AllStyleListDataTable;
                            rows.Select();

                            string expression;
                            expression = "Id = '" + IRangeObjid.Value?.ToString()?.Replace("'", "''") + "'";

                            Trace.WriteLine(IRangeObjid.Value);

                            DataRow[] foundRows;
                            foundRows = rows.Select(expression);

                            if ((foundRows != null) && (foundRows.Length > 0) && (IRangeDesc2.Value != null))
                            {
                                Trace.WriteLine(IRangeDesc2);
                                Trace.WriteLine(IRangeDesc2.Value);
                                Trace.WriteLine(foundRows[0][UserSettings.ColumnCreatedBy].ToString());

                                // Compares the table's Description, one column right of the
                                // sheet's, with the sheet cell. A cell left empty by the replace
                                // is skipped by the null check above, so its table value stays
                                // unchanged.
                                if (foundRows[0][UserSettings.ColumnDescription + 1].ToString() != IRangeDesc2.Value.ToString())
                                {

                                    var rrr = WbvSheet.ActiveWorksheet.Cells[IRangeDesc.WorkbookSet.GetAddress(i, UserSettings.ColumnDescription)];
                                    var rrr2 = rrr.Font;
                                    rrr2.Italic = true;
                                    rrr2.Color = Color.FromArgb(255, 0, 0);


                                    foundRows[0][UserSettings.ColumnEditName + 1] = foundRows[0][UserSettings.ColumnEditName + 1]?.ToString() + ", Description";
                                    foundRows[0][UserSettings.ColumnDescription + 1] = IRangeDesc2.Value.ToString();

                                }
                            }
                        }
                    }
                    // Repeats the sync for Created By, tagging the edit list with ", Created By"
                    // when the value differs.
                    if (Civil3DApiCalling.CreatedByChecked)
                    {
                        IRange IRangeCrBy = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnCreatedBy].EntireColumn;

                        for (int i = 1; i < DataTableRowCount + 1; i++)
                        {
                            IRange IRangeObjid = WbvSheet.ActiveWorksheet.Cells[IRangeCrBy.WorkbookSet.GetAddress(i, UserSettings.ColumnId)];
                            IRange IRangeCrBy2 = WbvSheet.ActiveWorksheet.Cells[IRangeCrBy.WorkbookSet.GetAddress(i, UserSettings.ColumnCreatedBy)];

                            DataTable rows = MainViewModel.AllStyleListDataTable;
                            string expression;
                            expression = "Id = '" + IRangeObjid.Value?.ToString()?.Replace("'", "''") + "'";
                            DataRow[] foundRows;
                            foundRows = rows.Select(expression);
                            if ((foundRows != null) && (foundRows.Length > 0) && (IRangeCrBy2.Value != null))
                            {
                                if (foundRows[0][UserSettings.ColumnCreatedBy + 1].ToString() != IRangeCrBy2.Value.ToString())
                                {
                                    var rrr = WbvSheet.ActiveWorksheet.Cells[IRangeCrBy.WorkbookSet.GetAddress(i, UserSettings.ColumnCreatedBy)];
                                    var rrr2 = rrr.Font;
                                    rrr2.Italic = true;
                                    rrr2.Color = Color.FromArgb(255, 0, 0);


                                    foundRows[0][UserSettings.ColumnEditName + 1] = foundRows[0][UserSettings.ColumnEditName + 1]?.ToString() + ", Created By";
                                    foundRows[0][UserSettings.ColumnCreatedBy + 1] = IRangeCrBy2.Value.ToString();
                                }
                            }
                        }
                    }

                    // The count shown is the sum of cells replaced in the sheet, not the number of
                    // table rows updated, which can differ.
                    System.Windows.Forms.MessageBox.Show(replacecount + " cells were replaced.", "Replace", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }

            }
            finally
            {
                // Releasing in finally frees the view even if a replace or table lookup throws, so
                // the workbook does not stay locked.
                WbvSheet.ReleaseLock();
            }
        }


        // AddAll edits the checked columns as set by ActionEnumAddSection, and then syncs the same
        // way ReplaceAll does.
        if (Civil3DApiCalling.ActionEnum == ActionEnum.AddAll)
        {
            WbvSheet.GetLock();
            try
            {
                int replacecount = 0;


                // Prefix and suffix modes work one cell at a time over the data rows. Before-text
                // and after-text modes run one whole-column replace against TxtAddText. A section
                // value matching none of the four modes edits nothing, so the zero message is
                // shown.
                if (Civil3DApiCalling.ActionEnumAddSection == ActionEnumAddSection.Asaprefix)
                {
                    if (Civil3DApiCalling.NameAddChecked)
                    {
                        // Only row 0 of the column is taken here; it serves to reach the
                        // WorkbookSet for addresses, and the header itself is never prefixed.
                        IRange IRangeName = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnName];

                        // Covers sheet rows 1 to DataTableRowCount, the same rows the sync below
                        // compares with the table.
                        for (int i = 1; i < DataTableRowCount + 1; i++)
                        {
                            Trace.WriteLine(IRangeName.WorkbookSet.GetAddress(i, UserSettings.ColumnName));
                            var IRangeName2 = WbvSheet.ActiveWorksheet.Cells[IRangeName.WorkbookSet.GetAddress(i, UserSettings.ColumnName)];
                            // Empty cells are left alone, so no row gains a lone prefix with a
                            // trailing space.
                            if (IRangeName2.Value != null)
                            {
                                // The cell's own text is the search term, so the whole-cell match
                                // hits and adds 1 to the count; "Road" with add text "New" becomes
                                // "New Road". Case matching is off here.
                                replacecount = replacecount += IRangeName2.Replace(IRangeName2.Value.ToString(), Civil3DApiCalling.TxtAddTextBox + " " + IRangeName2.Value.ToString(), LookAt.Whole, SearchOrder.ByRows, false);
                            }

                        }
                    }
                    // Same one-cell prefix step on Description for each non-empty data row.
                    if (Civil3DApiCalling.DescriptionAddChecked)
                    {
                        IRange IRangeDesc = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnDescription];

                        for (int i = 1; i < DataTableRowCount + 1; i++)
                        {
                            var IRangeDesc2 = WbvSheet.ActiveWorksheet.Cells[IRangeDesc.WorkbookSet.GetAddress(i, UserSettings.ColumnDescription)];
                            if (IRangeDesc2.Value != null)
                            {
                                replacecount = replacecount += IRangeDesc2.Replace(IRangeDesc2.Value.ToString(), Civil3DApiCalling.TxtAddTextBox + " " + IRangeDesc2.Value.ToString(), LookAt.Whole, SearchOrder.ByRows, false);
                            }
                        }
                    }
                    // Same prefix step on Created By; each non-empty cell in range adds 1 to the
                    // total.
                    if (Civil3DApiCalling.CreatedByAddChecked)
                    {
                        IRange IRangeCrBy = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnCreatedBy];

                        for (int i = 1; i < DataTableRowCount + 1; i++)
                        {
                            var IRangeCrBy2 = WbvSheet.ActiveWorksheet.Cells[IRangeCrBy.WorkbookSet.GetAddress(i, UserSettings.ColumnCreatedBy)];

                            if (IRangeCrBy2.Value != null)
                            {
                                replacecount = replacecount += IRangeCrBy2.Replace(IRangeCrBy2.Value.ToString(), Civil3DApiCalling.TxtAddTextBox + " " + IRangeCrBy2.Value.ToString(), LookAt.Whole, SearchOrder.ByRows, false);
                            }

                        }
                    }
                }
                else if (Civil3DApiCalling.ActionEnumAddSection == ActionEnumAddSection.Asasuffix)
                {

                    // Suffix mode mirrors prefix mode but places the add text after the value,
                    // still joined by one space.
                    if (Civil3DApiCalling.NameAddChecked)
                    {
                        IRange IRangeName = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnName];

                        for (int i = 1; i < DataTableRowCount + 1; i++)
                        {
                            Trace.WriteLine(IRangeName.WorkbookSet.GetAddress(i, UserSettings.ColumnName));
                            var IRangeName2 = WbvSheet.ActiveWorksheet.Cells[IRangeName.WorkbookSet.GetAddress(i, UserSettings.ColumnName)];
                            if (IRangeName2.Value != null)
                            {
                                // "Road" with add text "Old" becomes "Road Old"; running it twice
                                // gives "Road Old Old", since nothing checks for an existing
                                // suffix.
                                replacecount = replacecount += IRangeName2.Replace(IRangeName2.Value.ToString(), IRangeName2.Value.ToString() + " " + Civil3DApiCalling.TxtAddTextBox, LookAt.Whole, SearchOrder.ByRows, false);
                            }

                        }
                    }
                    // Same one-cell suffix step on Description, skipping empty cells.
                    if (Civil3DApiCalling.DescriptionAddChecked)
                    {
                        IRange IRangeDesc = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnDescription];

                        for (int i = 1; i < DataTableRowCount + 1; i++)
                        {
                            var IRangeDesc2 = WbvSheet.ActiveWorksheet.Cells[IRangeDesc.WorkbookSet.GetAddress(i, UserSettings.ColumnDescription)];
                            if (IRangeDesc2.Value != null)
                            {
                                replacecount = replacecount += IRangeDesc2.Replace(IRangeDesc2.Value.ToString(), IRangeDesc2.Value.ToString() + " " + Civil3DApiCalling.TxtAddTextBox, LookAt.Whole, SearchOrder.ByRows, false);
                            }
                        }
                    }
                    // Same one-cell suffix step on Created By, skipping empty cells.
                    if (Civil3DApiCalling.CreatedByAddChecked)
                    {
                        IRange IRangeCrBy = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnCreatedBy];

                        for (int i = 1; i < DataTableRowCount + 1; i++)
                        {
                            var IRangeCrBy2 = WbvSheet.ActiveWorksheet.Cells[IRangeCrBy.WorkbookSet.GetAddress(i, UserSettings.ColumnCreatedBy)];

                            if (IRangeCrBy2.Value != null)
                            {
                                replacecount = replacecount += IRangeCrBy2.Replace(IRangeCrBy2.Value.ToString(), IRangeCrBy2.Value.ToString() + " " + Civil3DApiCalling.TxtAddTextBox, LookAt.Whole, SearchOrder.ByRows, false);
                            }

                        }
                    }
                }
                else if (Civil3DApiCalling.ActionEnumAddSection == ActionEnumAddSection.Beforetext)
                {
                    // Before-text mode changes only cells whose whole content equals TxtAddText,
                    // across the full column including the header.
                    if (Civil3DApiCalling.NameAddChecked)
                    {
                        IRange IRangeName = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnName].EntireColumn;
                        // With TxtAddText "Road" and add text "Main", each cell holding exactly
                        // "Road" becomes "Main Road"; case matching is off, so "ROAD" also
                        // matches.
                        replacecount = replacecount += IRangeName.Replace(Civil3DApiCalling.TxtAddText, Civil3DApiCalling.TxtAddTextBox + " " + Civil3DApiCalling.TxtAddText, LookAt.Whole, SearchOrder.ByRows, false);

                    }
                    // Same whole-column before-text replace on Description.
                    if (Civil3DApiCalling.DescriptionAddChecked)
                    {
                        IRange IRangeDesc = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnDescription].EntireColumn;

                        replacecount = replacecount += IRangeDesc.Replace(Civil3DApiCalling.TxtAddText, Civil3DApiCalling.TxtAddTextBox + " " + Civil3DApiCalling.TxtAddText, LookAt.Whole, SearchOrder.ByRows, false);
                    }
                    // Same whole-column before-text replace on Created By.
                    if (Civil3DApiCalling.CreatedByAddChecked)
                    {
                        IRange IRangeCrBy = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnCreatedBy].EntireColumn;

                        replacecount = replacecount += IRangeCrBy.Replace(Civil3DApiCalling.TxtAddText, Civil3DApiCalling.TxtAddTextBox + " " + Civil3DApiCalling.TxtAddText, LookAt.Whole, SearchOrder.ByRows, false);
                    }
                }
                else if (Civil3DApiCalling.ActionEnumAddSection == ActionEnumAddSection.Aftertext)
                {
                    // After-text mode is the mirror case: cells exactly equal to TxtAddText get
                    // the add text appended after a space.
                    if (Civil3DApiCalling.NameAddChecked)
                    {
                        IRange IRangeName = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnName].EntireColumn;
                        // With TxtAddText "Road" and add text "East", a cell holding "Road"
                        // becomes "Road East"; cells that only contain "Road" as part of longer
                        // text are skipped.
                        replacecount = replacecount += IRangeName.Replace(Civil3DApiCalling.TxtAddText, Civil3DApiCalling.TxtAddText + " " + Civil3DApiCalling.TxtAddTextBox, LookAt.Whole, SearchOrder.ByRows, false);

                    }
                    // Same whole-column after-text replace on Description.
                    if (Civil3DApiCalling.DescriptionAddChecked)
                    {
                        IRange IRangeDesc = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnDescription].EntireColumn;

                        replacecount = replacecount += IRangeDesc.Replace(Civil3DApiCalling.TxtAddText, Civil3DApiCalling.TxtAddText + " " + Civil3DApiCalling.TxtAddTextBox, LookAt.Whole, SearchOrder.ByRows, false);
                    }
                    // Same whole-column after-text replace on Created By.
                    if (Civil3DApiCalling.CreatedByAddChecked)
                    {
                        IRange IRangeCrBy = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnCreatedBy].EntireColumn;

                        replacecount = replacecount += IRangeCrBy.Replace(Civil3DApiCalling.TxtAddText, Civil3DApiCalling.TxtAddText + " " + Civil3DApiCalling.TxtAddTextBox, LookAt.Whole, SearchOrder.ByRows, false);
                    }
                }


                // As in ReplaceAll, a zero total shows the message and skips the table sync.
                if (replacecount == 0)
                {
                    System.Windows.Forms.MessageBox.Show("No cells were replaced.", "Replace", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                else
                {
                    // Making sure that SpreadsheetGear & List are Synced in terms of Edits 
                    if (Civil3DApiCalling.NameAddChecked)
                    {
                        // The sync is keyed by the Add check boxes, so only columns this action
                        // could have edited are compared with the table.
                        IRange IRangeName = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnName].EntireColumn;
                        for (int i = 1; i < DataTableRowCount + 1; i++)
                        {
                            IRange IRangeObjid = WbvSheet.ActiveWorksheet.Cells[IRangeName.WorkbookSet.GetAddress(i, UserSettings.ColumnId)];
                            IRange IRangeName2 = WbvSheet.ActiveWorksheet.Cells[IRangeName.WorkbookSet.GetAddress(i, UserSettings.ColumnName)];

                            DataTable rows = MainViewModel.AllStyleListDataTable;
                            string expression;
                            // Same quote-doubled Id filter as in the replace sync; a null Id cell
                            // gives an empty literal.
                            expression = "Id = '" + IRangeObjid.Value?.ToString()?.Replace("'", "''") + "'";
                            Trace.WriteLine(IRangeObjid.Value);
                            DataRow[] foundRows;
                            foundRows = rows.Select(expression);

                            if ((foundRows != null) && (foundRows.Length > 0) && (IRangeName2.Value != null))
                            {
                                // The + 1 offset maps the sheet column to its table column; a
                                // prefixed "New Road" differs from the stored "Road", so that row
                                // is updated and marked.
                                if (foundRows[0][UserSettings.ColumnName + 1].ToString() != IRangeName2.Value.ToString())
                                {
                                    var rrr = WbvSheet.ActiveWorksheet.Cells[IRangeName.WorkbookSet.GetAddress(i, UserSettings.ColumnName)];
                                    var rrr2 = rrr.Font;
                                    rrr2.Italic = true;
                                    rrr2.Color = Color.FromArgb(255, 0, 0);

                                    // Adds ", Name" to the row's edit list before the new value is
                                    // stored, as in the replace sync.
                                    foundRows[0][UserSettings.ColumnEditName + 1] = foundRows[0][UserSettings.ColumnEditName + 1]?.ToString() + ", Name";
                                    foundRows[0][UserSettings.ColumnName + 1] = IRangeName2.Value.ToString();
                                }
                            }
                        }
                    }
                    // Description sync for the add action, matching rows by Id and comparing one
                    // column right in the table.
                    if (Civil3DApiCalling.DescriptionAddChecked)
                    {
                        IRange IRangeDesc = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnDescription].EntireColumn;
                        for (int i = 1; i < DataTableRowCount + 1; i++)
                        {
                            IRange IRangeObjid = WbvSheet.ActiveWorksheet.Cells[IRangeDesc.WorkbookSet.GetAddress(i, UserSettings.ColumnId)];
                            IRange IRangeDesc2 = WbvSheet.ActiveWorksheet.Cells[IRangeDesc.WorkbookSet.GetAddress(i, UserSettings.ColumnDescription)];

                            DataTable rows = MainViewModel.AllStyleListDataTable;

                            string expression;
                            expression = "Id = '" + IRangeObjid.Value?.ToString()?.Replace("'", "''") + "'";

                            Trace.WriteLine(IRangeObjid.Value);

                            DataRow[] foundRows;
                            foundRows = rows.Select(expression);

                            if ((foundRows != null) && (foundRows.Length > 0) && (IRangeDesc2.Value != null))
                            {
                                Trace.WriteLine(IRangeDesc2);
                                Trace.WriteLine(IRangeDesc2.Value);
                                Trace.WriteLine(foundRows[0][UserSettings.ColumnCreatedBy + 1].ToString());

                                // A match writes the new Description into the table and adds ",
                                // Description" to the edit list, so later saves can tell which
                                // fields changed.
                                if (foundRows[0][UserSettings.ColumnDescription + 1].ToString() != IRangeDesc2.Value.ToString())
                                {
                                    var rrr = WbvSheet.ActiveWorksheet.Cells[IRangeDesc.WorkbookSet.GetAddress(i, UserSettings.ColumnDescription)];
                                    var rrr2 = rrr.Font;
                                    rrr2.Italic = true;
                                    rrr2.Color = Color.FromArgb(255, 0, 0);


                                    foundRows[0][UserSettings.ColumnEditName + 1] = foundRows[0][UserSettings.ColumnEditName + 1]?.ToString() + ", Description";
                                    foundRows[0][UserSettings.ColumnDescription + 1] = IRangeDesc2.Value.ToString();
                                }
                            }
                        }
                    }
                    // Created By sync for the add action, with the same lookup, marking and
                    // edit-list rules.
                    if (Civil3DApiCalling.CreatedByAddChecked)
                    {
                        IRange IRangeCrBy = WbvSheet.ActiveWorksheet.Cells[0, UserSettings.ColumnCreatedBy].EntireColumn;

                        for (int i = 1; i < DataTableRowCount + 1; i++)
                        {
                            IRange IRangeObjid = WbvSheet.ActiveWorksheet.Cells[IRangeCrBy.WorkbookSet.GetAddress(i, UserSettings.ColumnId)];
                            IRange IRangeCrBy2 = WbvSheet.ActiveWorksheet.Cells[IRangeCrBy.WorkbookSet.GetAddress(i, UserSettings.ColumnCreatedBy)];

                            DataTable rows = MainViewModel.AllStyleListDataTable;
                            string expression;
                            expression = "Id = '" + IRangeObjid.Value?.ToString()?.Replace("'", "''") + "'";
                            DataRow[] foundRows;
                            foundRows = rows.Select(expression);
                            if ((foundRows != null) && (foundRows.Length > 0) && (IRangeCrBy2.Value != null))
                            {
                                if (foundRows[0][UserSettings.ColumnCreatedBy + 1].ToString() != IRangeCrBy2.Value.ToString())
                                {
                                    var rrr = WbvSheet.ActiveWorksheet.Cells[IRangeCrBy.WorkbookSet.GetAddress(i, UserSettings.ColumnCreatedBy)];
                                    var rrr2 = rrr.Font;
                                    rrr2.Italic = true;
                                    rrr2.Color = Color.FromArgb(255, 0, 0);


                                    foundRows[0][UserSettings.ColumnEditName + 1] = foundRows[0][UserSettings.ColumnEditName + 1]?.ToString() + ", Created By";
                                    foundRows[0][UserSettings.ColumnCreatedBy + 1] = IRangeCrBy2.Value.ToString();
                                }
                            }
                        }
                    }

                    // Reports the total from the add step; in prefix and suffix modes that equals
                    // the number of non-empty cells edited.
                    System.Windows.Forms.MessageBox.Show(replacecount + " cells were replaced.", "Replace", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            finally
            {
                // Released in finally so that a failure during the add or the sync still frees the
                // workbook view.
                WbvSheet.ReleaseLock();
            }
        }

        // Runs after either branch, and also when neither ran, passing the table as it now stands
        // with any synced edits.
        CopyDataTableRedoUndo(MainViewModel.AllStyleListDataTable);

    }
}
