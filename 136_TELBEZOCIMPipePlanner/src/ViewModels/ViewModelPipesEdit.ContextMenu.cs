/*
 * Builds the right-click menu for the spreadsheet grid that edits pipe network part properties,
 * and holds the layout and export settings that the editing view binds to. The mouse handler maps
 * the click to a cell, checks it against the active sheet's used range and the current selection,
 * and adds copy, paste, delete and custom-property entries wired to click handlers kept elsewhere
 * in the class. Helper checks compare header-row properties and clipboard text with a cell's data
 * type. Parts move from the selected list to the export list, and the width and sheet-option
 * properties raise change notifications so bound controls refresh.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Properties;
using TELBEZO.Products.Data;
using SpreadsheetGear;
using SW = System.Windows;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit: CivilMainViewModelBase
    {
        #region Methods
        /// <summary>
        /// Rebuilds the workbook view's context menu on each right click; when any guard marks the
        /// event handled, no items are added, so the menu stays empty for that click.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OnWorkbookViewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The view lock is held while the sheet and menu are read and changed; the finally
                // block releases it even if building the menu throws.
                GetWorkbookView().GetLock();

                // Items from the previous right click are removed first, so entries never pile up
                // across clicks.
                GetWorkbookView().ContextMenu.Items.Clear();

                Point _position = e.GetPosition(GetWorkbookView());

                double _rowIndex;
                double _columnIndex;

                // LocationToRange gives fractional row and column positions for the pixel point
                // under the mouse.
                GetWorkbookView().LocationToRange(_position.X, _position.Y, out _rowIndex, out _columnIndex);

                // The fraction is cut off by splitting the invariant-culture text at the dot, e.g.
                // 3.7 becomes "3.7" and then row 3; a small negative value such as -0.4 becomes
                // "-0", which parses to 0.
                int rowIndex = int.Parse(_rowIndex.ToString(CultureInfo.InvariantCulture).Split('.')[0]);
                int columnIndex = int.Parse(_columnIndex.ToString(CultureInfo.InvariantCulture).Split('.')[0]);

                int rowCount = GetActiveWorksheet().UsedRange.RowCount;
                int columnCount = GetActiveWorksheet().UsedRange.ColumnCount;

                // A click outside the used range, e.g. row 6 when the used range has 6 rows (0 to
                // 5), gets no menu.
                if (rowIndex < 0 || columnIndex < 0 || rowIndex >= rowCount || columnIndex >= columnCount)
                {
                    e.Handled = true;
                }

                // The top-left corner cell, where the header row and first column meet, gets no
                // menu.
                if (rowIndex == 0 && columnIndex == 0)
                {
                    e.Handled = true;
                }

                // A selection that starts on the header row combined with a click in the first
                // column also gets no menu.
                if (GetWorkbookView().RangeSelection.Row == 0 && columnIndex == 0)
                {
                    e.Handled = true;
                }

                if (!e.Handled && GetWorkbookView().RangeSelection != null)
                {
                    string menuHeader = string.Empty;
                    // Row copy entries need a click on a data row inside the used range and a
                    // selection that does not start on header row 0.
                    if (rowIndex > 0 && rowIndex < GetWorkbookView().ActiveWorksheet.UsedRange.RowCount && GetWorkbookView().RangeSelection.Row > 0)
                    {
                        menuHeader = "Copy Row";
                        // The label turns plural when the selection spans more than one row, e.g.
                        // "Copy Rows above".
                        if (GetWorkbookView().RangeSelection.RowCount > 1)
                        {
                            menuHeader += "s";
                        }

                        MenuItem menuItem = new MenuItem { Header = menuHeader + " above" };
                        menuItem.Click += MenuItem_Click_CopyRowAbove;
                        GetWorkbookView().ContextMenu.Items.Add(menuItem);

                        menuItem = new MenuItem { Header = menuHeader + " below" };
                        menuItem.Click += MenuItem_Click_CopyRowBelow;
                        GetWorkbookView().ContextMenu.Items.Add(menuItem);
                    }

                    // Column copy entries follow the same rule on the column axis: a click past
                    // column 0, inside the used columns, with a selection not starting in column
                    // 0.
                    if (columnIndex > 0 && columnIndex < GetWorkbookView().ActiveWorksheet.UsedRange.ColumnCount && GetWorkbookView().RangeSelection.Column > 0)
                    {
                        menuHeader = "Copy Column";
                        if (GetWorkbookView().RangeSelection.ColumnCount > 1)
                        {
                            menuHeader += "s";
                        }

                        MenuItem menuItem = new MenuItem { Header = menuHeader + " to the left" };
                        menuItem.Click += MenuItem_Click_CopyColumnLeft;
                        GetWorkbookView().ContextMenu.Items.Add(menuItem);

                        menuItem = new MenuItem { Header = menuHeader + " to the right" };
                        menuItem.Click += MenuItem_Click_CopyColumnRight;
                        GetWorkbookView().ContextMenu.Items.Add(menuItem);
                    }

                    // A separator is added only when earlier entries exist, so the menu never
                    // opens with a separator.
                    if (GetWorkbookView().ContextMenu.Items.Count > 0)
                    {
                        GetWorkbookView().ContextMenu.Items.Add(new Separator());
                    }

                    // Paste to rows needs a click below the header row and a selection that does
                    // not start on it.
                    if (rowIndex > 0 && GetWorkbookView().RangeSelection.Row > 0)
                    {
                        menuHeader = "Paste to Row";
                        if (GetWorkbookView().RangeSelection.RowCount > 1)
                        {
                            menuHeader += "s";
                        }

                        MenuItem menuItem = new MenuItem { Header = menuHeader };
                        menuItem.Click += MenuItem_Click_PasteRow;
                        GetWorkbookView().ContextMenu.Items.Add(menuItem);
                    }

                    // Paste to columns checks only that the click is past column 0.
                    if (columnIndex > 0)
                    {
                        menuHeader = "Paste to Column";
                        if (GetWorkbookView().RangeSelection.ColumnCount > 1)
                        {
                            menuHeader += "s";
                        }

                        MenuItem menuItem = new MenuItem { Header = menuHeader };
                        menuItem.Click += MenuItem_Click_PasteColumn;
                        GetWorkbookView().ContextMenu.Items.Add(menuItem);
                    }

                    if (GetWorkbookView().ContextMenu.Items.Count > 0)
                    {
                        GetWorkbookView().ContextMenu.Items.Add(new Separator());
                    }

                    // Deleting rows above needs the selection to start at row 2 or later, so at
                    // least one data row lies between it and header row 0.
                    if (GetWorkbookView().RangeSelection.Row > 1)
                    {
                        menuHeader = "Delete Row" + (GetWorkbookView().RangeSelection.RowCount > 1 ? "s" : string.Empty) + " Above";

                        MenuItem menuItem = new MenuItem { Header = menuHeader };
                        menuItem.Click += MenuItem_Click_DeleteRowAbove;
                        GetWorkbookView().ContextMenu.Items.Add(menuItem);
                    }

                    // Deleting rows below needs a row after the selection inside the used range,
                    // e.g. selection row 3 with 2 rows and 6 used rows gives 3 + 2 = 5 < 6, so row
                    // 5 can go.
                    if (GetWorkbookView().RangeSelection.Row > 0 && GetWorkbookView().RangeSelection.Row + GetWorkbookView().RangeSelection.RowCount < GetWorkbookView().ActiveWorksheet.UsedRange.RowCount)
                    {
                        menuHeader = "Delete Row" + (GetWorkbookView().RangeSelection.RowCount > 1 ? "s" : string.Empty) + " Below";

                        MenuItem menuItem = new MenuItem { Header = menuHeader };
                        menuItem.Click += MenuItem_Click_DeleteRowBelow;
                        GetWorkbookView().ContextMenu.Items.Add(menuItem);
                    }

                    // Deleting columns to the left needs the selection to start at column 2 or
                    // later, leaving column 0 untouched.
                    if (GetWorkbookView().RangeSelection.Column > 1)
                    {
                        menuHeader = "Delete Column" + (GetWorkbookView().RangeSelection.ColumnCount > 1 ? "s" : string.Empty) + " to the left";

                        MenuItem menuItem = new MenuItem { Header = menuHeader };
                        menuItem.Click += MenuItem_Click_DeleteColumnLeft;
                        GetWorkbookView().ContextMenu.Items.Add(menuItem);
                    }

                    // Deleting columns to the right uses the same end test as rows: Column +
                    // ColumnCount must still be inside the used columns.
                    if (GetWorkbookView().RangeSelection.Column > 0 && GetWorkbookView().RangeSelection.Column + GetWorkbookView().RangeSelection.ColumnCount < GetWorkbookView().ActiveWorksheet.UsedRange.ColumnCount)
                    {
                        menuHeader = "Delete Column" + (GetWorkbookView().RangeSelection.ColumnCount > 1 ? "s" : string.Empty) + " to the right";

                        MenuItem menuItem = new MenuItem { Header = menuHeader };
                        menuItem.Click += MenuItem_Click_DeleteColumnRight;
                        GetWorkbookView().ContextMenu.Items.Add(menuItem);
                    }

                    // The delete entry for a custom property is offered only when the active cell
                    // is a header cell whose property is marked as custom.
                    if (GetWorkbookView().ActiveCell.Row == 0)
                    {
                        PropertyItem customProperty = GetCustomProperty(GetWorkbookView().ActiveCell);
                        if (customProperty != null && customProperty.IsCustomProperty)
                        {
                            if (GetWorkbookView().ContextMenu.Items.Count > 0)
                            {
                                GetWorkbookView().ContextMenu.Items.Add(new Separator());
                            }
                            menuHeader = "Delete Custom Property";
                            MenuItem menuItem = new MenuItem { Header = menuHeader };
                            menuItem.Click += MenuItem_Click_RemoveCustomProperty;
                            GetWorkbookView().ContextMenu.Items.Add(menuItem);
                        }
                    }
                }
            }
            finally
            {
                GetWorkbookView().ReleaseLock();
            }
        }

        /// <summary>
        /// Returns true when the given range starts on header row 0 or column 0, or when its first
        /// cell's property is read-only; otherwise it scans the header cells of the range's later
        /// columns and returns true at the first one that is read-only or of the double attribute
        /// type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool WillDeactivateSelection(IRange rowOrColumn)
        {
            if (rowOrColumn.Row == 0 || rowOrColumn.Column == 0)
            {
                return true;
            }

            bool willDeactivateSelection = false;

            // The first cell is looked up at the range's own row and column, while the loop below
            // reads the header cells on row 0.
            PropertyItem propertyItemFirst = this.GetCustomProperty(GetWorkbookView().ActiveWorksheet.Cells[rowOrColumn.Row, rowOrColumn.Column]);
            willDeactivateSelection = propertyItemFirst != null && propertyItemFirst.IsReadOnly;

            // The loop starts one past the first column, so a single-column range is decided by
            // the first cell alone.
            for (int i = rowOrColumn.Column + 1; i < rowOrColumn.Column + rowOrColumn.ColumnCount; i++)
            {
                PropertyItem propertyItemSecond = this.GetCustomProperty(GetWorkbookView().ActiveWorksheet.Cells[0, i]);
                if (propertyItemSecond != null)
                {
                    if (propertyItemSecond.IsReadOnly || (propertyItemFirst != null && propertyItemFirst.DataType == AttributeDataType.StringAttribute && propertyItemSecond.DataType == AttributeDataType.DoubleAttribute || propertyItemSecond.DataType == AttributeDataType.DoubleAttribute))
                    {
                        willDeactivateSelection = true;
                        break;
                    }
                }
            }

            return willDeactivateSelection;
        }

        /// <summary>
        /// Checks whether clipboard text fits the active cell's data type; no property or a custom
        /// property always counts as valid, and only double and integer types are parsed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool HasInvalidClipboardData()
        {
            bool invalidClipboardData = false;
            IRange activeCell = GetWorkbookView().ActiveCell;
            PropertyItem propertyItem = GetCustomProperty(activeCell);
            if (propertyItem == null || propertyItem.IsCustomProperty)
            {
                return invalidClipboardData;
            }

            if (propertyItem.DataType == AttributeDataType.DoubleAttribute)
            {
                try
                {
                    // The text is split at commas and each trimmed piece must parse, e.g. "1.5, 2"
                    // passes for a double cell but fails for an integer cell; empty text splits
                    // into one empty piece, which fails to parse and so counts as invalid.
                    string[] numbers = Clipboard.GetText().ToString().Split(',');

                    foreach (string number in numbers)
                    {
                        decimal decimalNumber;
                        if (!decimal.TryParse(number.Trim(), out decimalNumber))
                        {
                            invalidClipboardData = true;
                            break;
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }

            if (propertyItem.DataType == AttributeDataType.IntegerAttribute)
            {
                try
                {
                    string[] numbers = Clipboard.GetText().ToString().Split(',');

                    foreach (string number in numbers)
                    {
                        int integerNumber;
                        if (!int.TryParse(number.Trim(), out integerNumber))
                        {
                            invalidClipboardData = true;
                            break;
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }

            return invalidClipboardData;
        }

        /// <summary>
        /// Removes every entry of the export list that compares equal to the given part with ==, so
        /// duplicates go too and a missing part is a no-op.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemovePipe(PipeNetworkPart pipeNetworkPart)
        {
            GetSelectedPipeNetworkPartsForExport().RemoveAll(item => item == pipeNetworkPart);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemovePipe(List<PipeNetworkPart> pipeNetworkParts)
        {
            foreach (PipeNetworkPart pipeNetworkPart in pipeNetworkParts)
            {
                RemovePipe(pipeNetworkPart);
            }
        }

        /// <summary>
        /// Copies Name and Description attribute values onto the given parts, then moves the dirty
        /// parts of the selected list into the export list and drops the given parts from the
        /// selected list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PopulateSelectedPipeNetworkParts(List<PipeNetworkPart> pipeNetworkParts)
        {
            // Attributes are read only for properties that are calculated fields or have no
            // parent, where ParentHandle is 0.
            List<AttributeValue> attributeValuesDirty = GetAttributes(pipeNetworkParts, GetCustomProperties().Where(item => item.IsCalculatedField || item.ParentHandle == 0).ToList());

            foreach (var pipe in pipeNetworkParts)
            {
                // An attribute value belongs to a part when its Handle equals the part's
                // ExternalId; a part without a match keeps its current name.
                AttributeValue attributeValueName = attributeValuesDirty.FirstOrDefault(item => item.Handle == pipe.ExternalId && item.Tag == "Name");
                if (attributeValueName != null)
                {
                    pipe.Name = attributeValueName.Value;
                }

                AttributeValue attributeValueDescription = attributeValuesDirty.FirstOrDefault(item => item.Handle == pipe.ExternalId && item.Tag == "Description");
                if (attributeValueDescription != null)
                {
                    pipe.Description = attributeValueDescription.Value;
                }
            }

            // Every dirty part of the selected list is added to the export list, not only the
            // given parts; the ToList snapshot is taken before either list is changed.
            GetSelectedPipeNetworkParts().Where(pnp => pnp.IsDirty).ToList().ForEach(GetSelectedPipeNetworkPartsForExport().Add);
            // Removal matches on ExternalId, so a selected entry is dropped even if it is a
            // different object with the same id.
            GetSelectedPipeNetworkParts().RemoveAll(item => pipeNetworkParts.Any(flat => flat.ExternalId == item.ExternalId));

            // Column visibility is recomputed after the selected list has changed.
            UpdateVisibleColumns();
        }

        #endregion
        #region Properties
        /// <summary>
        /// Returns the stored width while the parts grid is visible, the collapsed width when it is
        /// not expanded; when hidden it returns an Auto width of 0.
        /// </summary>
        public GridLength PartsGridColumnDefinition
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (this.PartsGridVisibility.Equals(Visibility.Visible))
                {
                    if (!this.IsPartsGridExpanded)
                    {
                        return _partsGridCollapsedWidth;
                    }

                    return _partsGridWidth;
                }

                // While hidden and not expanded, the getter also copies the full width into the
                // collapsed width, so reading this property has a side effect.
                if (!this.IsPartsGridExpanded)
                {
                    _partsGridCollapsedWidth = _partsGridWidth;
                }

                return new GridLength(0, GridUnitType.Auto);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Writes are accepted only while the grid is expanded or during the initial load;
                // other writes are dropped without a notification.
                if (this.IsPartsGridExpanded || this.OnInitialLoad)
                {
                    // Widths below 250 are raised to 250 pixels, e.g. a drag to 180 stores 250;
                    // the stored unit becomes Pixel in that case.
                    if (value.Value < 250) // do not allow column to get  too small
                    {
                        value = new GridLength(250, GridUnitType.Pixel);
                    }

                    this._partsGridWidth = value;

                    this.RaisePropertyChanged("PartsGridColumnDefinition");
                }
            }
        }

        /// <summary>
        /// Unlike the parts grid, the setter stores every width with no minimum, and the getter
        /// gives an Auto width of 0 while the grid is hidden.
        /// </summary>
        public GridLength PropertiesGridColumnDefinition
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (!this.PropertiesGridVisibility.Equals(Visibility.Visible))
                {
                    return new GridLength(0, GridUnitType.Auto);
                }

                return this._propertiesGridWidth;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._propertiesGridWidth = value;

                this.RaisePropertyChanged("PropertiesGridColumnDefinition");
            }
        }

        /// <summary>
        /// PartsGridColumnDefinition reads this flag in both its getter and setter to choose
        /// between the full and collapsed widths.
        /// </summary>
        public bool IsPartsGridExpanded
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._isPartsGridExpanded;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._isPartsGridExpanded = value;
                this.RaisePropertyChanged("IsPartsGridExpanded");
            }
        }

        public bool IsPropertiesGridExpanded
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._isPropertiesGridExpanded;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._isPropertiesGridExpanded = value;
                this.RaisePropertyChanged("IsPropertiesGridExpanded");
            }
        }

        /// <summary>
        /// PartsGridColumnDefinition reads this value to decide whether it returns a stored width
        /// or an Auto width of 0.
        /// </summary>
        public Visibility PartsGridVisibility
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._partsGridVisibility;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._partsGridVisibility = value;
                this.RaisePropertyChanged("PartsGridVisibility");
            }
        }

        public Visibility PropertiesGridVisibility
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._propertiesGridVisibility;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._propertiesGridVisibility = value;
                this.RaisePropertyChanged("PropertiesGridVisibility");
                // PropertiesGridColumnDefinition is raised here too, because its getter reads this
                // visibility.
                this.RaisePropertyChanged("PropertiesGridColumnDefinition");
            }
        }


        /// <summary>
        /// Option 0 writes to a single sheet; any other value turns on the split-sheet controls and
        /// lets pipe and structure sheets be chosen separately.
        /// </summary>
        public int SelectedSheetWritingOption
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._selectedSheetWritingOption;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _selectedSheetWritingOption = value;

                // A null property name is the usual signal that every bound property may have
                // changed.
                this.RaisePropertyChanged(null);
                this.IsSplitSheetControlActive = value != 0;

                // Sheet names are cleared before reloading, so a missing export file leaves the
                // list empty and both sheet names blank.
                this.SheetNames.Clear();
                this.PipeSheetName = string.Empty;
                this.StructureSheetName = string.Empty;
                // The sheet list is refilled from the export workbook only when that file exists
                // on disk.
                if (File.Exists(this.ExcelExportFilePath))
                {
                    this.LoadExcelSheet(this.ExcelExportFilePath);
                }

                // Both pipe and structure sheet names default to the first sheet found.
                if (this.SheetNames != null && this.SheetNames.Count() > 0)
                {
                    this.PipeSheetName = this.SheetNames[0];
                    this.StructureSheetName = this.SheetNames[0];
                }

                // For option 0 the pipe and structure controls are turned off and both start cells
                // reset to "A1".
                if (value == 0)
                {
                    this.IsPipeControlActive = false;
                    this.IsStructureControlActive = false;
                    this.PipeStartCell = "A1";
                    this.StructureStartCell = "A1";
                }
                else
                {
                    // Otherwise the pipe control follows IsStructureOrPipeChecked, while the
                    // structure control is always turned on.
                    this.IsPipeControlActive = this.IsStructureOrPipeChecked;
                    this.IsStructureControlActive = true;
                }
            }
        }
        #endregion
    }
}
