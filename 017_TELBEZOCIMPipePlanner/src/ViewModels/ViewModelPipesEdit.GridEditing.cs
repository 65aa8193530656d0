/*
 * Drives editing of the middle spreadsheet grid (WbViewParts) in the pipe edit view model.
 * Commands move parts and properties from the side lists into the workbook. A right-click handler
 * rebuilds the context menu from the clicked cell and the current selection, and its items call
 * the insert, remove and move helpers. Inserting keeps three stores in step: worksheet cells, the
 * PropertiesAddedToWorkbook or PipeNetworkPartsAddedToWorkbook list, and the _dtMiddleGrid
 * DataTable. Workbook access is bracketed by GetLock and ReleaseLock, and longer commands disable
 * the form until a finally block restores it. Layout properties work out the parts and properties
 * column widths from visibility and expansion state.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Collections.Generic;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.C3D.Shared.ViewModels;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using MenuItem = System.Windows.Controls.MenuItem;
using Separator = System.Windows.Controls.Separator;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        #region Command Builders

        /// <summary>
        /// Reads the rows selected in the window's dgAllRight grid as PropertyItem objects and
        /// hands them to AddPropertiesToWorkBook. Window must be a PipePlannerEditWindow. Cast is
        /// lazy, so ToList enumerates it inside the try, and an item of another type lands in the
        /// catch.
        /// </summary>
        private void MoveSelectedPropertyToMiddleExecute(object obj)
        {
            UpdateProgressState(-1, "Moving selected properties to middle grid");
            // The form stays disabled while the workbook changes, and the finally block re-enables
            // it and ends progress even when adding fails.
            IsFormEnable = false;
            try
            {
                var propertyItems = ((PipePlannerEditWindow)Window).dgAllRight.SelectedItems.Cast<PropertyItem>();
                AddPropertiesToWorkBook(propertyItems.ToList());
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Unable to move selected properties,", WindowHandle);
            }
            finally
            {
                FinishProgress();
                IsFormEnable = true;
            }
        }

        /// <summary>
        /// A null selection counts as empty, so the command is enabled only when at least one
        /// element is selected.
        /// </summary>
        private bool CanMoveSelectedPartsToMiddleExecute(object obj) => SelectedPipeNetworkElements != null && SelectedPipeNetworkElements.Count > 0;

        private void MoveSelectedPartsToMiddleExecute(object obj)
        {
            UpdateProgressState(-1, "Moving all parts to middle grid");
            IsFormEnable = false;
            try
            {
                // Each selected element is cast to PipeNetworkPart, so the selection may hold only
                // that type; a mismatch throws into the catch.
                AddPartsToWorkBook(SelectedPipeNetworkElements.Cast<PipeNetworkPart>().ToList());
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Unable to move selected parts,", WindowHandle);
            }
            finally
            {
                FinishProgress();
                IsFormEnable = true;
            }
        }

        /// <summary>
        /// Collapses the group of every property item, then reapplies the expander state for the
        /// current tab so the view reflects the change.
        /// </summary>
        private void CollapseAllCategoriesExecute(object obj)
        {
            foreach (var propertyItem in PropertyItemList)
            {
                propertyItem.Group.IsExpanded = false;
            }

            AssignPropertyExpanderState(SelectedTabIndex);
        }

        /// <summary>
        /// Mirror of the collapse command: sets each group expanded, then reapplies the state for
        /// the selected tab.
        /// </summary>
        private void ExpandAllCategoriesExecute(object obj)
        {
            foreach (var propertyItem in PropertyItemList)
            {
                propertyItem.Group.IsExpanded = true;
            }

            AssignPropertyExpanderState(SelectedTabIndex);
        }

        private bool CanMoveAllPartsToMiddleExecute(object obj)
        {
            return PipeNetworkElements != null && PipeNetworkElements.Count > 0;
        }

        /// <summary>
        /// Same flow as moving the selected parts, but it passes every element in
        /// PipeNetworkElements.
        /// </summary>
        private void MoveAllPartsToMiddleExecute(object obj)
        {
            UpdateProgressState(-1, "Moving all parts to middle grid");
            IsFormEnable = false;
            try
            {
                AddPartsToWorkBook(PipeNetworkElements.ToList());
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Unable to move parts,", WindowHandle);
            }
            finally
            {
                FinishProgress();
                IsFormEnable = true;
            }
        }

        #endregion

        #region Context Menu Methods

        private void OnInsertColumnRightMenuItemClicked(object sender, RoutedEventArgs e)
        {
            InsertColumns(false);
        }

        private void OnInsertColumnLeftMenuItemClicked(object sender, RoutedEventArgs e)
        {
            InsertColumns();
        }

        /// <summary>
        /// Inserts as many blank custom columns as the selection is wide. The default adds them at
        /// the selection's first column; with false they go just past its last column. Each new
        /// column gets a generated heading, a PropertyItem in PropertiesAddedToWorkbook and a
        /// DataColumn in _dtMiddleGrid.
        /// </summary>
        private void InsertColumns(bool AddToLeft = true)
        {
            try
            {
                WbViewParts.GetLock();
                var range = WbViewParts.ActiveWorksheet.Cells;
                for (var i = 0; i < WbViewParts.RangeSelection.ColumnCount; i++)
                {
                    string newColumn = GetNewColumnHeading();

                    // The index is recomputed from RangeSelection on each pass. Example: a
                    // selection at column 3 spanning 2 columns, inserting right, gives 3 + 2 = 5,
                    // so both new columns are inserted at column 5.
                    int columnIndex = AddToLeft ? WbViewParts.RangeSelection.Column : WbViewParts.RangeSelection.Column + WbViewParts.RangeSelection.ColumnCount;
                    range[0, columnIndex].EntireColumn.Insert(InsertShiftDirection.Down);
                    // Clearing the freshly inserted column removes any content or formatting
                    // before the heading is written into row 0.
                    range[0, columnIndex].EntireColumn.Clear();
                    range[0, columnIndex].Value = newColumn;
                    Common.AddHeaderFormatting(range[0, columnIndex]);

                    range[0, columnIndex].ColumnWidth = 12;
                    // Row 0 is the header and is formatted by AddHeaderFormatting, so only rows 1
                    // up to the used row count get hairline borders and centred text.
                    for (int j = 1; j < WbViewParts.ActiveWorksheet.UsedRange.RowCount; j++)
                    {
                        WbViewParts.ActiveWorksheet.Cells[j, columnIndex].Borders.Color = Color.FromArgb(10, 10, 10);
                        WbViewParts.ActiveWorksheet.Cells[j, columnIndex].Borders.Weight = BorderWeight.Hairline;
                        WbViewParts.ActiveWorksheet.Cells[j, columnIndex].HorizontalAlignment = HAlign.Center;
                    }

                    // Worksheet column 0 holds part ids and is not a property, so column i maps to
                    // list index i - 1. Example: a column inserted at 5 is stored at index 4.
                    PropertiesAddedToWorkbook.Insert(columnIndex - 1, new PropertyItem
                    {
                        Id = GetNewPropertyId(),
                        Name = newColumn,
                        DisplayName = newColumn,
                        IsCustomProperty = true,
                        Type = NetworkType.Both,
                        Group = new ExpandableGroupName { Name = AttributeGroup.Custom }
                    });

                    // A DataTable rejects duplicate column names, so the column is added only when
                    // the heading is new, and AcceptChanges then commits the schema change.
                    if (!_dtMiddleGrid.Columns.Contains(newColumn))
                    {
                        _dtMiddleGrid.Columns.Add(newColumn);
                        _dtMiddleGrid.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Unable to insert columns,", WindowHandle);
            }
            finally
            {
                WbViewParts.ReleaseLock();
            }
        }

        private void OnInsertRowAboveMenuItemClicked(object sender, RoutedEventArgs e)
        {
            InsertRows();
        }

        private void OnInsertRowBelowMenuItemClicked(object sender, RoutedEventArgs e)
        {
            InsertRows(false);
        }

        /// <summary>
        /// Inserts as many custom rows as the selection is tall. The default adds them at the
        /// selection's first row; with false they go just below its last row. Each row gets a new
        /// part id, which is used as the part key, the DataTable key and the text in worksheet
        /// column 0.
        /// </summary>
        private void InsertRows(bool AddAbove = true)
        {
            try
            {
                WbViewParts.GetLock();
                var range = WbViewParts.ActiveWorksheet.Cells;
                for (int i = 0; i < WbViewParts.RangeSelection.RowCount; i++)
                {
                    int rowIndex = AddAbove ? WbViewParts.RangeSelection.Row : WbViewParts.RangeSelection.Row + WbViewParts.RangeSelection.RowCount;
                    var id = GetNewPartId();

                    // The custom part is tied to CustomPartPipeNetworkId rather than a real
                    // network, and it is appended at the end of the list whatever the worksheet
                    // row index.
                    PipeNetworkPartsAddedToWorkbook.Add(new PipeNetworkPart
                    {
                        NetworkPartId = id,
                        IsCustomPart = true,
                        NetworkInformation = new NetworkInfo { NetworkId = CustomPartPipeNetworkId },
                        Type = NetworkType.Both
                    });

                    // Rows.Find looks up by primary key, so _dtMiddleGrid must have one. A row is
                    // created only when no row with this id exists yet, and the id goes into its
                    // first column.
                    var row = _dtMiddleGrid.Rows.Find(id);

                    if (row == null)
                    {
                        row = _dtMiddleGrid.NewRow();
                        row[0] = id;
                        _dtMiddleGrid.Rows.Add(row);
                        _dtMiddleGrid.AcceptChanges();
                    }

                    // The inserted row is cleared and then styled like the id column: grey fill
                    // and a hairline border on column 0.
                    range[rowIndex, 0].EntireRow.Insert();
                    range[rowIndex, 0].EntireRow.Clear();
                    range[rowIndex, 0].Value = id;
                    range[rowIndex, 0].Interior.Color = Color.FromArgb(232, 232, 232);
                    range[rowIndex, 0].Borders.Color = Color.FromArgb(10, 10, 10);
                    range[rowIndex, 0].Borders.Weight = BorderWeight.Hairline;

                    // Each property cell in the new row gets the formatting of its column's
                    // PropertyItem, resolved through GetCellPropertyItem, with an empty value.
                    for (int j = 1; j < WbViewParts.ActiveWorksheet.UsedRange.ColumnCount; j++)
                    {
                        var cell = WbViewParts.ActiveWorksheet.Cells[rowIndex, j];
                        var propertyItem = cell.GetCellPropertyItem(WbViewParts, PropertiesAddedToWorkbook);

                        Common.ApplyFormatting(cell, propertyItem, string.Empty, true);

                        cell.HorizontalAlignment = HAlign.Center;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Unable to insert rows,", WindowHandle);
            }
            finally
            {
                WbViewParts.ReleaseLock();
            }
        }

        /// <summary>
        /// Shows progress and disables the form while RemovePartsFromMiddleGrid runs on the current
        /// selection; failures are reported and the form is always re-enabled.
        /// </summary>
        public void OnRemoveRowMenuItemClicked(object sender, RoutedEventArgs e)
        {
            UpdateProgressState(-1, "Processing..", "Please wait...", true);
            IsFormEnable = false;
            try
            {
                RemovePartsFromMiddleGrid(true);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Unable to remove rows,", WindowHandle);
            }
            finally
            {
                FinishProgress();
                IsFormEnable = true;
            }
        }

        /// <summary>
        /// Column removal goes straight to RemovePropertyItemsFromWorkbookView, without a progress
        /// display or a form lock here.
        /// </summary>
        public void OnRemoveColumnMenuItemClicked(object sender, RoutedEventArgs e)
        {
            RemovePropertyItemsFromWorkbookView();
        }

        /// <summary>
        /// MoveRows runs under the workbook lock. There is no catch, so an exception propagates
        /// after the finally block releases the lock.
        /// </summary>
        private void OnMoveRowsUpMenuItemClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                WbViewParts.GetLock();
                MoveRows(WbViewParts.RangeSelection);
            }
            finally
            {
                WbViewParts.ReleaseLock();
            }
        }

        private void OnMoveRowsDownMenuItemClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                WbViewParts.GetLock();
                MoveRows(WbViewParts.RangeSelection, false);
            }
            finally
            {
                WbViewParts.ReleaseLock();
            }
        }

        public void OnMoveColumnLeftMenuItemClicked(object sender, RoutedEventArgs e)
        {
            MoveColumns();
        }

        public void OnMoveColumnsRightMenuItemClicked(object sender, RoutedEventArgs e)
        {
            MoveColumns(false);
        }

        /// <summary>
        /// Rebuilds the workbook context menu on every right-click. The click position is mapped to
        /// a cell, and each menu item is added only when the clicked cell and the current selection
        /// allow that action.
        /// </summary>
        internal void OnMouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                WbViewParts.GetLock();
                WbViewParts.ContextMenu.Items.Clear();
                var mousePosition = e.GetPosition(WbViewParts);
                WbViewParts.LocationToRange(mousePosition.X, mousePosition.Y, out double rowPosition, out double columnPosition);

                // LocationToRange returns fractional positions, and the casts truncate them to
                // whole row and column indexes.
                int row = (int)rowPosition;
                int col = (int)columnPosition;

                var usedCellRangeRowCount = WorkSheetAll.UsedRange.RowCount;
                var usedCellRangeColumnCount = WorkSheetAll.UsedRange.ColumnCount;

                // Clicks outside the used range of WorkSheetAll are marked handled, and a handled
                // event gets no menu items.
                if (row < 0 || col < 0 || row >= usedCellRangeRowCount || col >= usedCellRangeColumnCount)
                {
                    e.Handled = true;
                }

                // The corner cell at row 0, column 0 sits above the id column under no property,
                // so it offers no actions.
                if (row == 0 && col == 0)
                {
                    e.Handled = true;
                }

                // A click in the id column while the selection starts in the header row is also
                // excluded.
                if (WbViewParts.RangeSelection.Row == 0 && col == 0)
                {
                    e.Handled = true;
                }

                if (!e.Handled && WbViewParts.RangeSelection != null)
                {
                    string menuItemHeader;

                    //Insert option
                    if (row > 0 && row < WbViewParts.ActiveWorksheet.UsedRange.RowCount && WbViewParts.RangeSelection.Row > 0)
                    {
                        //Add rows
                        menuItemHeader = "Insert Row";
                        // Menu headers become plural when the selection spans more than one row;
                        // the column items use the same rule for width.
                        if (WbViewParts.RangeSelection.RowCount > 1)
                        {
                            menuItemHeader += "s";
                        }

                        var menuItem = new MenuItem { Header = menuItemHeader + " Above" };
                        menuItem.Click += (a, b) =>
                        {
                            OnInsertRowAboveMenuItemClicked(a, b);
                        };
                        WbViewParts.ContextMenu.Items.Add(menuItem);

                        menuItem = new MenuItem { Header = menuItemHeader + " Below" };
                        menuItem.Click += (a, b) =>
                        {
                            OnInsertRowBelowMenuItemClicked(a, b);
                        };
                        WbViewParts.ContextMenu.Items.Add(menuItem);
                    }

                    // Inserting columns needs a property column inside the used range and a
                    // selection that does not start in the id column.
                    if (col > 0 && col < WbViewParts.ActiveWorksheet.UsedRange.ColumnCount && WbViewParts.RangeSelection.Column > 0)
                    {
                        //Add columns
                        menuItemHeader = "Insert Column";
                        if (WbViewParts.RangeSelection.ColumnCount > 1)
                        {
                            menuItemHeader += "s";
                        }

                        var menuItem = new MenuItem { Header = menuItemHeader + " Left" };
                        menuItem.Click += (a, b) =>
                        {
                            OnInsertColumnLeftMenuItemClicked(a, b);
                        };
                        WbViewParts.ContextMenu.Items.Add(menuItem);

                        menuItem = new MenuItem { Header = menuItemHeader + " Right" };
                        menuItem.Click += (a, b) =>
                        {
                            OnInsertColumnRightMenuItemClicked(a, b);
                        };
                        WbViewParts.ContextMenu.Items.Add(menuItem);

                    }

                    // A separator is added only after a group that produced items, so the menu
                    // never starts with one.
                    if (WbViewParts.ContextMenu.Items.Count > 0)
                    {
                        WbViewParts.ContextMenu.Items.Add(new Separator());
                    }

                    //Remove option
                    if (row > 0 && WbViewParts.RangeSelection.Row > 0)
                    {
                        //Remove Rows
                        menuItemHeader = "Remove Row";
                        if (WbViewParts.RangeSelection.RowCount > 1)
                        {
                            menuItemHeader += "s";
                        }
                        var menuItem = new MenuItem { Header = menuItemHeader };
                        menuItem.Click += (a, b) =>
                        {
                            OnRemoveRowMenuItemClicked(a, b);
                        };
                        WbViewParts.ContextMenu.Items.Add(menuItem);
                    }

                    if (col > 0)
                    {
                        //Remove Columns
                        menuItemHeader = "Remove Column";
                        if (WbViewParts.RangeSelection.ColumnCount > 1)
                        {
                            menuItemHeader += "s";
                        }
                        var menuItem = new MenuItem { Header = menuItemHeader };
                        menuItem.Click += (a, b) =>
                        {
                            OnRemoveColumnMenuItemClicked(a, b);
                        };
                        WbViewParts.ContextMenu.Items.Add(menuItem);
                    }

                    if (WbViewParts.ContextMenu.Items.Count > 0)
                    {
                        WbViewParts.ContextMenu.Items.Add(new Separator());
                    }

                    //move options
                    if (WbViewParts.RangeSelection.Row > 1)
                    {
                        //Move Rows current workbook
                        menuItemHeader = $"Move Row{(WbViewParts.RangeSelection.RowCount > 1 ? "s" : string.Empty)} Up";

                        var menuItem = new MenuItem { Header = menuItemHeader };
                        menuItem.Click += (a, b) =>
                        {
                            OnMoveRowsUpMenuItemClicked(a, b);
                        };
                        WbViewParts.ContextMenu.Items.Add(menuItem);
                    }

                    // Move Down needs at least one used row past the selection. Example: rows 3–4
                    // (Row 3, RowCount 2) with 6 used rows gives 5 < 6, so it is shown; with 5
                    // used rows it is hidden.
                    if (WbViewParts.RangeSelection.Row > 0 && WbViewParts.RangeSelection.Row + WbViewParts.RangeSelection.RowCount < WbViewParts.ActiveWorksheet.UsedRange.RowCount)
                    {
                        //Move Rows current workbook
                        menuItemHeader = $"Move Row{(WbViewParts.RangeSelection.RowCount > 1 ? "s" : string.Empty)} Down";

                        var menuItem = new MenuItem { Header = menuItemHeader };
                        menuItem.Click += (a, b) =>
                        {
                            OnMoveRowsDownMenuItemClicked(a, b);
                        };
                        WbViewParts.ContextMenu.Items.Add(menuItem);
                    }

                    // Column moves follow the same rule: Left needs the selection to start at
                    // column 2 or beyond, and Right needs a used column after it.
                    if (WbViewParts.RangeSelection.Column > 1)
                    {
                        //Move Coulumns current workbook
                        menuItemHeader = $"Move Column{(WbViewParts.RangeSelection.ColumnCount > 1 ? "s" : string.Empty)} Left";

                        var menuItem = new MenuItem { Header = menuItemHeader };
                        menuItem.Click += (a, b) =>
                        {
                            OnMoveColumnLeftMenuItemClicked(a, b);
                        };
                        WbViewParts.ContextMenu.Items.Add(menuItem);
                    }

                    if (WbViewParts.RangeSelection.Column > 0 && WbViewParts.RangeSelection.Column + WbViewParts.RangeSelection.ColumnCount < WbViewParts.ActiveWorksheet.UsedRange.ColumnCount)
                    {
                        //Move Coulumns current workbook
                        menuItemHeader = $"Move Column{(WbViewParts.RangeSelection.ColumnCount > 1 ? "s" : string.Empty)} Right";

                        var menuItem = new MenuItem { Header = menuItemHeader };
                        menuItem.Click += (a, b) =>
                        {
                            OnMoveColumnsRightMenuItemClicked(a, b);
                        };
                        WbViewParts.ContextMenu.Items.Add(menuItem);
                    }

                    // Only custom property headers can be renamed. The item puts the active header
                    // cell into in-place edit mode through BeginEdit.
                    if (WbViewParts.ActiveCell.Row == 0)
                    {
                        var propertyItem = WbViewParts.ActiveCell.GetCellPropertyItem(WbViewParts, PropertiesAddedToWorkbook);

                        if (propertyItem != null && propertyItem.IsCustomProperty)
                        {
                            if (WbViewParts.ContextMenu.Items.Count > 0)
                            {
                                WbViewParts.ContextMenu.Items.Add(new Separator());
                            }

                            var menuItem = new MenuItem { Header = "Rename Header" };
                            menuItem.Click += (a, b) =>
                            {
                                WbViewParts.BeginEdit();
                            };

                            WbViewParts.ContextMenu.Items.Add(menuItem);
                        }
                    }
                }
            }
            finally
            {
                WbViewParts.ReleaseLock();
            }
        }

        #endregion

        #region Workbook Helper Methods

        /// <summary>
        /// Returns true when an autofill over the range should be reverted. That happens when the
        /// range touches the header row or the id column, when the first cell's property is
        /// read-only, or when a later column is read-only or is numeric while the first column
        /// holds strings.
        /// </summary>
        internal bool ShouldUndoAutoFill(IRange rangeSelection)
        {
            if (rangeSelection.Row == 0 || rangeSelection.Column == 0)
            {
                return true;
            }

            var undoAutoFill = false;
            var cellPropertyItem = WbViewParts.ActiveWorksheet.Cells[rangeSelection.Row, rangeSelection.Column].GetCellPropertyItem(WbViewParts, PropertiesAddedToWorkbook);
            undoAutoFill = cellPropertyItem != null && cellPropertyItem.IsReadOnly;

            // The first column was checked through its data cell, so the loop starts one column
            // later and reads each column's property from its header cell. Example: columns 2–4
            // check column 2 by cell, then 3 and 4 by header, and stop at the first reason to
            // undo.
            for (int i = rangeSelection.Column + 1; i < rangeSelection.Column + rangeSelection.ColumnCount; i++)
            {
                var propertyItem = WbViewParts.ActiveWorksheet.Cells[0, i].GetCellPropertyItem(WbViewParts, PropertiesAddedToWorkbook);
                if (propertyItem != null)
                {
                    if (propertyItem.IsReadOnly || cellPropertyItem != null && cellPropertyItem.DataType == AttributeDataType.StringAttribute && propertyItem.DataType == AttributeDataType.DoubleAttribute)
                    {
                        undoAutoFill = true;
                        break;
                    }
                }
            }

            return undoAutoFill;
        }

        /// <summary>
        /// Returns true when the clipboard text does not fit the active cell's column; the name of
        /// the return flag means invalid. Custom or unresolved properties, and data types other
        /// than double and integer, are never checked and return false.
        /// </summary>
        private bool ValidatePasteinMiddleGrid()
        {
            var InValidDataType = false;

            var cellPropertyItem = WbViewParts.ActiveCell.GetCellPropertyItem(WbViewParts, PropertiesAddedToWorkbook);

            if (cellPropertyItem == null || cellPropertyItem.IsCustomProperty)
            {
                return InValidDataType;
            }

            if (cellPropertyItem.DataType == AttributeDataType.DoubleAttribute)
            {
                try
                {
                    // The text is split on commas only, and every piece must parse. "1.5, 2"
                    // passes for a double column, while "1.5" fails an integer column. Clipboard
                    // errors are swallowed and leave the result false.
                    foreach (var val in Clipboard.GetText().ToString().Split(','))
                    {
                        if (!decimal.TryParse(val.Trim(), out _))
                        {
                            InValidDataType = true;
                            break;
                        }
                    }
                }
                catch (Exception) { }
            }

            if (cellPropertyItem.DataType == AttributeDataType.IntegerAttribute)
            {
                try
                {
                    foreach (var val in Clipboard.GetText().ToString().Split(','))
                    {
                        if (!int.TryParse(val.Trim(), out _))
                        {
                            InValidDataType = true;
                            break;
                        }
                    }
                }
                catch (Exception) { }
            }

            return InValidDataType;
        }

        /// <summary>
        /// Removes every PipeNetworkParts entry whose NetworkPartId matches, so equal ids match
        /// even when the objects differ.
        /// </summary>
        private void RemoveLeftGridItem(PipeNetworkPart pipeNetworkPart)
        {
            PipeNetworkParts.RemoveAll(x => x.NetworkPartId == pipeNetworkPart.NetworkPartId);
        }

        private void RemoveLeftGridItem(List<PipeNetworkPart> pipeNetworkParts)
        {
            foreach (var pipeNetworkPart in pipeNetworkParts)
            {
                RemoveLeftGridItem(pipeNetworkPart);
            }
        }

        /// <summary>
        /// Returns parts from the workbook to PipeNetworkParts. Name and Description are first
        /// refreshed from the workbook values of attributes 120 and 2, but only if those properties
        /// are in the workbook.
        /// </summary>
        private void AddElementsToPipeNetWorkGrid(List<PipeNetworkPart> pipeNetworkParts)
        {
            var attributesValues = GetAttributesValues(pipeNetworkParts, PropertiesAddedToWorkbook.Where(p => p.Id == 120 || p.Id == 2).ToList());

            foreach (var part in pipeNetworkParts)
            {
                var nameAttributeValue = attributesValues.FirstOrDefault(p => p.PartId == part.NetworkPartId && p.AttributeId == 120);
                if (nameAttributeValue != null)
                {
                    part.Name = nameAttributeValue.Value;
                }
                var desctriptionAttributeValue = attributesValues.FirstOrDefault(p => p.PartId == part.NetworkPartId && p.AttributeId == 2);
                if (desctriptionAttributeValue != null)
                {
                    part.Description = desctriptionAttributeValue.Value;
                }
            }

            // Only non-custom parts are returned, using the instances held in
            // PipeNetworkPartsAddedToWorkbook. Ids already in PipeNetworkParts are skipped, which
            // prevents duplicates.
            PipeNetworkPartsAddedToWorkbook
                     .Where(p => !p.IsCustomPart
                                 && pipeNetworkParts.Any(i => i.NetworkPartId == p.NetworkPartId)
                                 && !PipeNetworkParts.Any(e => e.NetworkPartId == p.NetworkPartId))
                     .ToList()
                     .ForEach(PipeNetworkParts.Add);

            // Every given id leaves the workbook list, custom parts included, so custom parts are
            // dropped rather than returned.
            PipeNetworkPartsAddedToWorkbook.RemoveAll(x => pipeNetworkParts.Any(p => x.NetworkPartId == p.NetworkPartId));

            UpdatePipeNetworkElementsGridData();
        }

        /// <summary>
        /// While the parts grid is visible, the width is the current value when expanded and the
        /// saved original when not. While hidden, it reports an auto width of 0 and, if not
        /// expanded, saves the current width as the original.
        /// </summary>
        public GridLength PartsGridColumnDefinition
        {
            get
            {
                if (PartsGridVisibility == Visibility.Visible)
                {
                    return IsPartsGridExpanded ? _partsGridColumnDefinition : _partsGridOriginalColumnDefinition;
                }
                else
                {
                    if (!IsPartsGridExpanded)
                        _partsGridOriginalColumnDefinition = _partsGridColumnDefinition;
                    return new GridLength(0, GridUnitType.Auto);
                }
            }

            set
            {
                // Changes are kept only while expanded or during initial load, and anything under
                // 250 becomes 250 pixels. Example: a value of 180 is stored as 250 pixels, and so
                // is a star width of 1. Otherwise the value is dropped without notification.
                if (IsPartsGridExpanded || OnInitialLoad)
                {
                    if (value.Value < 250)
                    {
                        value = new GridLength(250, GridUnitType.Pixel);
                    }

                    _partsGridColumnDefinition = value;
                    RaisePropertyChanged(nameof(PartsGridColumnDefinition));

                }
            }
        }

        /// <summary>
        /// Hiding the properties grid reports an auto width of 0 without losing the stored width,
        /// which returns once the grid is visible again.
        /// </summary>
        public GridLength PropertiesGridColumnDefinition
        {
            get
            {
                if (PropertiesGridVisibility == Visibility.Visible)
                {
                    return _propertiesGridColumnDefinition;
                }
                else
                {
                    return new GridLength(0, GridUnitType.Auto);

                }
            }
            set
            {
                _propertiesGridColumnDefinition = value;
                RaisePropertyChanged(nameof(PropertiesGridColumnDefinition));
            }
        }

        /// <summary>
        /// Raises only its own change notification, although the PartsGridColumnDefinition getter
        /// depends on this value.
        /// </summary>
        public bool IsPartsGridExpanded
        {
            get => _isPartsGridExpanded;
            set
            {
                _isPartsGridExpanded = value;
                RaisePropertyChanged(nameof(IsPartsGridExpanded));
            }
        }

        public bool IsPropertiesGridExpanded
        {
            get => _isPropertiesGridExpanded;
            set
            {
                _isPropertiesGridExpanded = value;
                RaisePropertyChanged(nameof(IsPropertiesGridExpanded));
            }
        }

        public Visibility PartsGridVisibility
        {
            get => _partsGridVisibility;
            set
            {
                _partsGridVisibility = value;
                RaisePropertyChanged(nameof(PartsGridVisibility));
            }
        }

        #endregion
    }
}
