/*
 * Provides the edit window's commands and click handlers: removing custom properties, deleting
 * selected or all network parts, collapsing or expanding property groups, inserting custom columns
 * and rows into the spreadsheet, adding a pipe, moving, formatting cells and selecting. The
 * long-running commands share one pattern: show progress, disable the form, run the work inside
 * try, report failures through ExceptionHandler, and in finally finish progress and re-enable the
 * form. Spreadsheet edits take the workbook lock through RibbonBar.Excel before touching cells and
 * release it in finally. New columns are mirrored into PropertyItemList and _partsTable columns,
 * and new rows into PipeNetworkElementsList and _partsTable rows, so the sheet and the backing
 * data stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Util.DebugTools;
using DataRow = System.Data.DataRow;
using DataTable = System.Data.DataTable;
using SpreadsheetGear;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using HAlign = SpreadsheetGear.HAlign;
using TELBEZO.Analytics.Shared;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanExecuteDeleteProperty(object m)
        {

            // Reads the right-hand grid's current selection each time the command is queried, so
            // delete-property is enabled only while at least one property row is selected.
            IEnumerable<PropertyItem> collection = ((PipePlannerEditWindow)Window).dgAllRight.SelectedItems.Cast<PropertyItem>();
            return collection != null && collection.Count<PropertyItem>() > 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExecuteDeleteProperty(object m)
        {
            // The form is disabled while properties are removed so no other edit can start; the
            // finally block restores it and ends progress even if removal throws.
            UpdateProgressState(-1, TELBEZOText.PIPE_REMOVE_CUSTOM_PROPERTY, TELBEZOText.PLEASE_WAIT, false, false);
            IsFormEnable = false;
            try
            {
                // The selection is copied into a list, so RemoveCustomPropertyFromPipes receives a
                // fixed set of items rather than the grid's live selection.
                IEnumerable<PropertyItem> collection = ((PipePlannerEditWindow)Window).dgAllRight.SelectedItems.Cast<PropertyItem>();
                RemoveCustomPropertyFromPipes(collection.ToList());
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.Show(ex, TELBEZOText.PIPE_REMOVE_CUSTOM_PROPERTY, WindowHandle);
            }
            finally
            {
                FinishProgress();
                IsFormEnable = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanExecuteDeletePipe(object m)
        {

            // Null-safe: the command stays disabled when no selection collection exists or it is
            // empty.
            return SelectedPipeNetworkElements != null && SelectedPipeNetworkElements.Count > 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExecuteDeletePipe(object m)
        {

            UpdateProgressState(-1, TELBEZOText.PIPE_REMOVE_OBJECT, TELBEZOText.PLEASE_WAIT, false, false);
            IsFormEnable = false;

            try
            {
                // Only the selected elements are deleted, each cast to PipeNetworkPart before the
                // list is handed to DeletePipes.
                DeletePipes(SelectedPipeNetworkElements.Cast<PipeNetworkPart>().ToList(), true);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.Show(ex, TELBEZOText.PIPE_REMOVE_OBJECT, WindowHandle);
            }
            finally
            {
                FinishProgress();
                IsFormEnable = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExecuteExpand(object m)
        {
            // Sets IsExpanded to false on every property's group, collapsing them all, then
            // rebuilds the grid for the current tab so the new state is shown.
            foreach (PropertyItem item in this.PropertyItemList)
            {
                item.Group.IsExpanded = false;
            }
            ReloadGrid(this.SelectedTabIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExecuteExpandAll(object m)
        {
            // Counterpart of ExecuteExpand: marks every group expanded and reloads the current
            // tab's grid.
            foreach (PropertyItem item in this.PropertyItemList)
            {
                item.Group.IsExpanded = true;
            }
            ReloadGrid(this.SelectedTabIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanExecuteDelete(object m)
        {

            // Enabled whenever any network element exists, since ExecuteDelete removes all of them
            // rather than a selection.
            return PipeNetworkElements != null && PipeNetworkElements.Count > 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExecuteDelete(object m)
        {
            UpdateProgressState(-1, TELBEZOText.PIPE_REMOVE_OBJECT, TELBEZOText.PLEASE_WAIT, false, false);
            IsFormEnable = false;
            try
            {
                // Deletes every element in PipeNetworkElements, not only the selected ones.
                DeletePipes(PipeNetworkElements.ToList<PipeNetworkPart>(), true);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.Show(ex, TELBEZOText.PIPE_REMOVE_OBJECT, WindowHandle);
            }
            finally
            {
                FinishProgress();
                IsFormEnable = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertColumnRight(object sender, RoutedEventArgs e)
        {
            // False means insert to the right of the selection.
            InsertColumns(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertColumnLeft(object sender, RoutedEventArgs e)
        {
            // True means insert at the selection's left edge.
            InsertColumns(true);
        }

        /// <summary>
        /// Adds one custom property column for each selected column. Any failure is reported, and
        /// the lock is still released.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertColumns(bool isleft = true)
        {
            try
            {
                // The lock must be held while cells, the property list and the table are changed
                // together; finally releases it on every path.
                RibbonBar.Excel.GetLock();

                IRange startCell = RibbonBar.Excel.ActiveWorksheet.Cells;

                // One new column per selected column. The target index comes from RangeSelection:
                // with columns 3–4 selected (Column 3, ColumnCount 2), a left insert targets index
                // 3 and a right insert targets index 5.
                for (int i = 0; i < RibbonBar.Excel.RangeSelection.ColumnCount; i++)
                {
                    // The name produced here is used for the header cell, the PropertyItem and the
                    // DataTable column, tying all three together.
                    string customPropertyName = NameOfUniqeCorCustomPropertyColumnNumber();
                    int column = isleft ? RibbonBar.Excel.RangeSelection.Column : RibbonBar.Excel.RangeSelection.Column + RibbonBar.Excel.RangeSelection.ColumnCount;

                    // Inserting shifts existing columns right; Clear then wipes the new column's
                    // contents and formatting before the header is written into row 0.
                    startCell[0, column].EntireColumn.Insert(InsertShiftDirection.Right);
                    startCell[0, column].EntireColumn.Clear();
                    startCell[0, column].Value = customPropertyName;
                    Common.FormatHeaderCell(startCell[0, column]);
                    startCell[0, column].ColumnWidth = 12; // Set default width for colunm

                    // Formats rows 1 up to UsedRange.RowCount - 1 of the new column with a dark
                    // hairline border and centred text; row 0 is the header handled above.
                    for (int j = 1; j < RibbonBar.Excel.ActiveWorksheet.UsedRange.RowCount; j++)
                    {
                        RibbonBar.Excel.ActiveWorksheet.Cells[j, column].Borders.Color = SpreadsheetGear.Color.FromArgb(10, 10, 10);
                        RibbonBar.Excel.ActiveWorksheet.Cells[j, column].Borders.Weight = SpreadsheetGear.BorderWeight.Hairline;
                        RibbonBar.Excel.ActiveWorksheet.Cells[j, column].HorizontalAlignment = HAlign.Center;
                    }
                    // Column 0 of the sheet holds the part id, so sheet column n maps to list
                    // index n - 1; a column inserted at index 5 becomes list entry 4.
                    PropertyItemList.Insert(column - 1, new PropertyItem
                    {
                        Id = NextUniqueId(),
                        Name = customPropertyName,
                        DisplayName = customPropertyName,
                        IsCustomProperty = true,
                        Type = NetworkType.Both,
                        Group = new ExpandableGroupName
                        {
                            Name = AttributeGroup.Custom
                        }
                    });

                    // The column is added only if absent, because DataTable.Columns.Add throws on
                    // a duplicate name; AcceptChanges commits the schema change.
                    if (!_partsTable.Columns.Contains(customPropertyName))
                    {
                        _partsTable.Columns.Add(customPropertyName);
                        _partsTable.AcceptChanges();
                    }
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.Show(ex, ADD_COLUMN_PROGRESS_TITLE, WindowHandle);
            }
            finally
            {
                RibbonBar.Excel.ReleaseLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertRowsAbove(object sender, RoutedEventArgs e)
        {
            InsertRows(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertRowsBelow(object sender, RoutedEventArgs e)
        {
            InsertRows(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertRows(bool isAbove = true)
        {

            try
            {
                RibbonBar.Excel.GetLock();

                IRange startCell = RibbonBar.Excel.ActiveWorksheet.Cells;

                for (int i = 0; i < RibbonBar.Excel.RangeSelection.RowCount; i++)
                {
                    // The same start-or-past-end rule as columns: rows 10–12 selected gives index
                    // 10 for above and 13 for below.
                    int row = isAbove ? RibbonBar.Excel.RangeSelection.Row : RibbonBar.Excel.RangeSelection.Row + RibbonBar.Excel.RangeSelection.RowCount;

                    // Each new row gets a fresh id and a custom part of type Both, registered in
                    // PipeNetworkElementsList before the sheet row is created.
                    long pipeNetworkPartId = NewPipeObjectId();
                    PipeNetworkElementsList.Add(new PipeNetworkPart
                    {
                        PipeNetworkPartId = pipeNetworkPartId,
                        IsCustomPart = true,
                        PipeNetworks = new PipeNetwork
                        {
                            PipeNetworkId = 99999
                        },
                        Type = NetworkType.Both
                    });
                    // Rows.Find looks up by primary key, so _partsTable must have one; a table row
                    // holding the id in column 0 is created only when none exists yet.
                    var row1 = _partsTable.Rows.Find(pipeNetworkPartId);
                    if (row1 == null)
                    {
                        row1 = _partsTable.NewRow();
                        row1[0] = pipeNetworkPartId;
                        _partsTable.Rows.Add(row1);
                        _partsTable.AcceptChanges();
                    }
                    // The sheet row is inserted and cleared, then column 0 receives the id with a
                    // grey fill and hairline border, matching the id column layout.
                    startCell[row, 0].EntireRow.Insert();
                    startCell[row, 0].EntireRow.Clear();
                    startCell[row, 0].Value = pipeNetworkPartId;
                    startCell[row, 0].Interior.Color = SpreadsheetGear.Color.FromArgb(232, 232, 232);
                    startCell[row, 0].Borders.Color = SpreadsheetGear.Color.FromArgb(10, 10, 10);
                    startCell[row, 0].Borders.Weight = SpreadsheetGear.BorderWeight.Hairline;

                    // Every data column from 1 to UsedRange.ColumnCount - 1 is formatted according
                    // to the PropertyItem for that column, with an empty value.
                    for (int j = 1; j < RibbonBar.Excel.ActiveWorksheet.UsedRange.ColumnCount; j++)
                    {
                        IRange range = RibbonBar.Excel.ActiveWorksheet.Cells[row, j];
                        PropertyItem propertyItem = GetPropertItemByRange(range);
                        Common.FormatDataCell(range, propertyItem, string.Empty, true);
                        range.HorizontalAlignment = HAlign.Center;
                    }
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // The lock is released however the loop ends; exceptions here are caught without
                // any message, so rows added before a failure stay in place.
                RibbonBar.Excel.ReleaseLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BtnInsertPipe_Click(object sender, RoutedEventArgs e)
        {
            // Same disable-work-restore pattern as the delete commands, wrapped around
            // InsertNewPipe.
            UpdateProgressState(-1, TELBEZOText.INC_ID_PIPE_ADD, TELBEZOText.SHORT_TIME_REQUIRED, true, false);
            IsFormEnable = false;
            try
            {
                InsertNewPipe(true);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.Show(ex, TELBEZOText.PIPE_ADD_NEW_OBJECT, WindowHandle);
            }
            finally
            {
                FinishProgress();
                IsFormEnable = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BtnMove_Click(object sender, RoutedEventArgs e)
        {
            // Passes null and false to MoveObject.
            MoveObject(null, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BtnFormat_Header_Click(object sender, RoutedEventArgs e)
        {
            // No catch here: a formatting error propagates to the caller, but finally still
            // releases the lock.
            try
            {
                RibbonBar.Excel.GetLock();
                // True formats the selection as header cells; BtnFormat_Input_Click passes false
                // for input cells.
                FormatSelectedCells(RibbonBar.Excel.RangeSelection, true);
            }
            finally
            {
                RibbonBar.Excel.ReleaseLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BtnFormat_Input_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RibbonBar.Excel.GetLock();
                FormatSelectedCells(RibbonBar.Excel.RangeSelection, false);
            }
            finally
            {
                RibbonBar.Excel.ReleaseLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MenuItemSelectAll_Click(object sender, RoutedEventArgs e)
        {
            // Select all and select none both go through SelectUnSelectPipe, differing only in the
            // flag.
            SelectUnSelectPipe(isSelect: true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MenuItemSelectNone_Click(object sender, RoutedEventArgs e)
        {
            SelectUnSelectPipe(isSelect: false);
        }
    }
}
