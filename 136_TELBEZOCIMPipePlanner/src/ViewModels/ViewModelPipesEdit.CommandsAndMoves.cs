/*
 * Partial view model for a pipe-network editing window that exposes its commands, tracks the
 * selected sheet and template indexes, saves templates, and moves rows and columns in the grid of
 * the active SpreadsheetGear worksheet. Row 0 of that sheet is the header row, and each data row's
 * column 0 holds a part handle as a number. A row move copies parts between rows through
 * GetPartFromExcelRow and PutPartInSheetRow. It then calls SaveCurrentConfiguration, which reads
 * the handles back in sheet order and passes the CAD parts to UpdateC3DParts in that order. A
 * column move rewrites only the header cells. Access to the worksheet is wrapped in
 * WorkSheet.GetLock and ReleaseLock, with the release in a finally block.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Windows;
using TELBEZO.C3D.Shared;
using System.ComponentModel;
using TELBEZO.Wpf.Shared.Views;
using TELBEZO.Wpf.Shared.Commands;
using System.Linq.Expressions;
using System.Security.Cryptography;
using TELBEZO.Wpf.Shared.Extensions;
using System.Windows.Forms;


using Common = TELBEZO.CIM.PipePlanner.Common;


using System.Resources;
using System.Data;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Civil.ApplicationServices;

using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using TELBEZO.Util.CommonDialogs;
using SpreadsheetGear;
using TELBEZO.CIM.PipePlanner.Enums;
using SpreadsheetGear.Windows.Controls;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        //UI
        public int SelectedStructureSheetIndex
        {
            get { return _selectedStructureSheetIndex; }
            set
            {
                this._selectedStructureSheetIndex = value;
                // The setter raises the change notification on every assignment, even when the new
                // index equals the old one.
                this.RaisePropertyChanged(Cwr202DYNF431HGFKeH13.Ooh04WAEAO4Qg7ZTt127(7466));
            }
        }

        public int SelectedPipeSheetIndex
        {
            get { return _selectedPipeSheetIndex; }
            set
            {
                this._selectedPipeSheetIndex = value;
                this.RaisePropertyChanged(Cwr202DYNF431HGFKeH13.Ooh04WAEAO4Qg7ZTt127(7524));
            }
        }

        public int SelectedTemplateIndex
        {
            get { return _selectedTemplateIndex; }
            set
            {
                this._selectedTemplateIndex = value;
                this.RaisePropertyChanged(Cwr202DYNF431HGFKeH13.Ooh04WAEAO4Qg7ZTt127(7572));
            }
        }

        /// <summary>
        /// Both fields are set before UpdateWorkSheet runs, so any read of them during that rebuild
        /// sees the new column name and direction.
        /// </summary>
        internal void SetCategorySorting(string a, ListSortDirection c)
        {
            _currentPartsListSortDirection = c;
            _currentPartsListSortColumn = a;
            UpdateWorkSheet();
        }
        /// <summary>
        /// Every command property has a private setter, so only this class can assign it.
        /// ExportToExcelCommand and UpdateC3DCommand are LicensedAddInRelayCommand instances, while
        /// the rest are AddInRelayCommand.
        /// </summary>
        public AddInRelayCommand OpenFileSelectionDialogCommand
        {
            get { return _openFileSelectionDialogCommand; }
            private set { _openFileSelectionDialogCommand = value; }
        }
        public AddInRelayCommand CheckBoxCheckedPipeNetWorkCommand
        {
            get { return _checkBoxCheckedPipeNetWorkCommand; }
            private set { _checkBoxCheckedPipeNetWorkCommand = value; }
        }
        public LicensedAddInRelayCommand ExportToExcelCommand
        {
            get { return NMJJBEGKDMGGCAGGAKCMGJNBKBODPJFBNPNM; }
            private set { NMJJBEGKDMGGCAGGAKCMGJNBKBODPJFBNPNM = value; }
        }
        public LicensedAddInRelayCommand UpdateC3DCommand
        {
            get { return HOPDGJDODOFBMOCBJMCNOCGLCOHJGKHKAHEP; }
            private set { HOPDGJDODOFBMOCBJMCNOCGLCOHJGKHKAHEP = value; }
        }
        public AddInRelayCommand SaveTemplateCommand
        {
            get { return _saveTemplateCommand; }
            private set { _saveTemplateCommand = value; }
        }

        public AddInRelayCommand TemplateChangedCommand
        {
            get { return _templateChangedCommand; }

            private set { _templateChangedCommand = value; }
        }
        public AddInRelayCommand DeleteTemplateCommand
        {
            get { return _deleteTemplateCommand; }

            private set { _deleteTemplateCommand = value; }
        }
        public AddInRelayCommand SelectAllCommand
        {
            get { return DMCOBEDGAGHNFJFHDPCGHGBKCAICDLEMIEKH; }

            private set { DMCOBEDGAGHNFJFHDPCGHGBKCAICDLEMIEKH = value; }
        }
        public AddInRelayCommand ClearSelectionCommand
        {
            get { return _clearSelectionCommand; }

            private set { _clearSelectionCommand = value; }
        }
        public AddInRelayCommand PickStructuresFromCADCommand
        {
            get { return _pickStructuresFromCADCommand; }

            private set { _pickStructuresFromCADCommand = value; }
        }
        public AddInRelayCommand PickPartsFromCADCommand
        {
            get { return _pickPartsFromCADCommand; }

            private set { _pickPartsFromCADCommand = value; }
        }
        public AddInRelayCommand CloseWindowCommand
        {
            get { return _closeWindowCommand; }

            private set { _closeWindowCommand = value; }
        }

        public AddInRelayCommand MoveRowsUpCommand
        {
            get { return _moveRowsUpCommand; }

            private set { _moveRowsUpCommand = value; }
        }
        public AddInRelayCommand MoveRowsDownCommand
        {
            get { return _moveRowsDownCommand; }

            private set { _moveRowsDownCommand = value; }
        }

        public AddInRelayCommand MoveColumnsLeftCommand
        {
            get { return _moveColumnsLeftCommand; }

            private set { _moveColumnsLeftCommand = value; }
        }
        public AddInRelayCommand MoveColumnsRightCommand
        {
            get { return _moveColumnsRightCommand; }

            private set { _moveColumnsRightCommand = value; }
        }

        public AddInRelayCommand ExpandAllCategoriesCommand
        {
            get { return _expandAllCategoriesCommand; }

            private set { _expandAllCategoriesCommand = value; }
        }

        public AddInRelayCommand CollapseAllCategoriesCommand
        {
            get { return _collapseAllCategoriesCommand; }

            private set { _collapseAllCategoriesCommand = value; }
        }

        /// <summary>
        /// Matches the object-parameter signature of a command handler and ignores the argument.
        /// </summary>
        private void openTemplate(object a)
        {
            openTemplate();
        }
        private void openTemplate()
        {
            // A null or empty path from GetNewTemplatePath leaves everything unchanged.
            string textpath = Common.GetNewTemplatePath(GetTemplateDialogOptions());
            if (!string.IsNullOrEmpty(textpath))
            {
                // The changes are written to the chosen file before the folder or the list is
                // refreshed, so the new template already exists when the selection below looks it
                // up.
                SaveAllTheChanges(textpath);
                // If the file was saved to a different folder, that folder becomes
                // TemplateFolderPath and is also stored in UserSettings. If the folder is the
                // same, Initilize is called instead.
                if (TemplateFolderPath != Path.GetDirectoryName(textpath))
                {
                    TemplateFolderPath = Path.GetDirectoryName(textpath);
                    UserSettings.Default.TemplatePath = TemplateFolderPath;
                }
                else
                {
                    Initilize();
                }
                TemplateFileName = string.Empty;

                MessageHandler.ShowMessage(Cwr202DYNF431HGFKeH13.Ooh04WAEAO4Qg7ZTt127(7618), System.Windows.Forms.MessageBoxIcon.Asterisk);
                // The template is looked up by file name without extension, so saving
                // "C:\T\Main.xml" selects the entry "Main". The same name is remembered in
                // _lastTemplateName.
                SelectedTemplateIndex = Templatefiles.IndexOf(Path.GetFileNameWithoutExtension(textpath));
                _lastTemplateName = Path.GetFileNameWithoutExtension(textpath);
            }
        }

        private void SaveCurrentConfiguration()
        {
            // Collects the handles from column 0 of each data row in sheet order. Cells that are
            // null or do not parse as a long are skipped.
            List<long> lstPartsAdded = new List<long>();
            try
            {
                WorkSheet.GetLock();
                for (int i = 1; i < WorkSheet.ActiveWorksheet.UsedRange.RowCount; i++)
                {
                    var cellValue = WorkSheet.ActiveWorksheet.Cells[i, 0].Value;
                    if (cellValue != null)
                    {
                        long handle = 0;
                        if (long.TryParse(cellValue.ToString(), out handle))
                        {
                            lstPartsAdded.Add(handle);
                        }
                    }
                }
            }
            finally
            {
                WorkSheet.ReleaseLock();
            }
            // Parts loaded from CAD are sorted by their handle's position in the sheet. A handle
            // missing from the sheet has IndexOf -1, so that part sorts first, and because OrderBy
            // is stable such parts keep their original relative order.
            UpdateC3DParts(LoadPartsFromCad().OrderBy(a => lstPartsAdded.IndexOf(a.Handle)).ToList());
        }
        #region Rows Operation
        /// <summary>
        /// Swaps a block of selected rows with the single row next to it. For a move up with Row=3
        /// and RowCount=2, row 2 is saved, rows 3 and 4 are written to rows 2 and 3, and the saved
        /// part goes to row 3-1+2=4. The selection then becomes rows 2 to 3.
        /// </summary>
        private void MoveRowUpDown(IRange selRange, bool isMoveUp = true)
        {
            if (selRange == null)
                return;
            // Row 0 is the header, so a selection that starts there is never moved.
            if (selRange.Row == 0)
                return;
            // Row 1 is the first data row, so it has nothing above it to swap with.
            if (isMoveUp && selRange.Row <= 1)
                return;
            // With UsedRange.RowCount 6 (rows 0 to 5), a selection with Row=4 and RowCount=2 gives
            // 6, which is not less than 6, so there is no row below to swap with and the method
            // returns.
            if (!isMoveUp && (selRange.Row + selRange.RowCount) >= WorkSheet.ActiveWorksheet.UsedRange.RowCount)
                return;
            if (isMoveUp)
            {
                PipeNetworkPart tempPipePart = GetPartFromExcelRow(selRange.Row - 1);
                for (int i = selRange.Row; i < selRange.Row + selRange.RowCount; i++)
                {
                    PipeNetworkPart PipePart = GetPartFromExcelRow(i);
                    PutPartInSheetRow(WorkSheet.ActiveWorksheet, i - 1, PipePart);
                }
                PutPartInSheetRow(WorkSheet.ActiveWorksheet, selRange.Row - 1 + selRange.RowCount, tempPipePart);
                WorkSheet.ActiveWorksheet.Cells.Range[selRange.Row - 1, selRange.Column, selRange.Row - 2 + selRange.RowCount, selRange.Column - 1 + selRange.ColumnCount].Select();
            }
            else
            {
                // For a move down with Row=3 and RowCount=2, row 5 is saved, and the loop runs
                // from the bottom up so that row 4 goes to 5 before row 3 overwrites row 4. The
                // saved part lands in row 3 and the selection becomes rows 4 to 5.
                PipeNetworkPart tempPipePart = GetPartFromExcelRow(selRange.Row + selRange.RowCount);
                for (int i = selRange.Row + selRange.RowCount - 1; i >= selRange.Row; i--)
                {
                    PipeNetworkPart PipePart = GetPartFromExcelRow(i);
                    PutPartInSheetRow(WorkSheet.ActiveWorksheet, i + 1, PipePart);
                }
                PutPartInSheetRow(WorkSheet.ActiveWorksheet, selRange.Row, tempPipePart);
                WorkSheet.ActiveWorksheet.Cells.Range[selRange.Row + 1, selRange.Column, selRange.Row + selRange.RowCount, selRange.Column - 1 + selRange.ColumnCount].Select();
            }
            // Pushes the new row order to the CAD parts.
            SaveCurrentConfiguration();
            // Clears _currentSortColumn, so the current order is no longer recorded as sorted by a
            // column.
            _currentSortColumn = string.Empty;
        }
        /// <summary>
        /// Moves the current selection up one row while holding the worksheet lock. The lock is
        /// released in the finally block even if the move throws.
        /// </summary>
        public void MaveRowUp(object a)
        {
            try
            {
                WorkSheet.GetLock();
                MoveRowUpDown(WorkSheet.RangeSelection);
            }
            finally
            {
                WorkSheet.ReleaseLock();
            }

        }
        /// <summary>
        /// Same as MaveRowUp, but passes false to move the selection down.
        /// </summary>
        public void MoveRowDown(object a)
        {
            try
            {
                WorkSheet.GetLock();
                MoveRowUpDown(WorkSheet.RangeSelection, false);
            }
            finally
            {
                WorkSheet.ReleaseLock();
            }
        }
        #endregion

        #region Colums Operation
        /// <summary>
        /// Shifts the header cells of the selected columns by one position and moves the displaced
        /// neighbour header to the other end of the block. Each header cell is written with its
        /// display name, given text format and recoloured for its property. Only row 0 is rewritten
        /// here.
        /// </summary>
        private void MoveColumLeftRight(bool isMoveLeft = true)
        {
            try
            {
                WorkSheet.GetLock();
                var selectedRange = WorkSheet.RangeSelection;
                if (selectedRange == null || selectedRange.ColumnCount <= 0)
                    return;
                // The first column has nothing to its left, and the last used column has nothing
                // to its right.
                if (isMoveLeft && selectedRange.Column <= 0)
                    return;
                // The right-hand neighbour must lie inside the used range. With
                // UsedRange.ColumnCount 5, a selection with Column=3 and ColumnCount=2 reaches 5
                // and is rejected.
                if (!isMoveLeft && (selectedRange.Column + selectedRange.ColumnCount) >= WorkSheet.ActiveWorksheet.UsedRange.ColumnCount)
                    return;
                if (isMoveLeft)
                {
                    // Example for a move left with Column=2 and ColumnCount=2: the property of
                    // column 1 is saved, and columns 2 and 3 are written to columns 1 and 2. The
                    // saved property goes to column 2-1+2=3, and the selection shifts to columns 1
                    // to 2 on the same rows.
                    PropertyItem PropertyItem = ReadPropertyFromSheet((selectedRange.Column - 1));
                    for (int i = selectedRange.Column; i < selectedRange.Column + selectedRange.ColumnCount; i++)
                    {
                        var currentProperty = ReadPropertyFromSheet(i);
                        WorkSheet.ActiveWorksheet.Cells[0, i - 1].Value = currentProperty.DisplayName;
                        Common.SetTextFormat(WorkSheet.ActiveWorksheet.Cells[0, i - 1]);
                        UpdateHeaderColumnColor(WorkSheet.ActiveWorksheet, i - 1, currentProperty);
                    }
                    WorkSheet.ActiveWorksheet.Cells[0, selectedRange.Column - 1 + selectedRange.ColumnCount].Value = PropertyItem.DisplayName;
                    Common.SetTextFormat(WorkSheet.ActiveWorksheet.Cells[0, selectedRange.Column - 1 + selectedRange.ColumnCount]);
                    UpdateHeaderColumnColor(WorkSheet.ActiveWorksheet, selectedRange.Column - 1 + selectedRange.ColumnCount, PropertyItem);
                    WorkSheet.ActiveWorksheet.Cells.Range[selectedRange.Row, selectedRange.Column - 1, selectedRange.Row - 1 + selectedRange.RowCount, selectedRange.Column - 2 + selectedRange.ColumnCount].Select();
                }
                else
                {
                    PropertyItem PropertyItem = ReadPropertyFromSheet((selectedRange.Column + selectedRange.ColumnCount));
                    // The loop runs from the rightmost column down, so each header is read before
                    // the column to its left overwrites it. The saved neighbour then takes the
                    // leftmost slot, and the selection shifts one column right.
                    for (int i = selectedRange.Column + selectedRange.ColumnCount - 1; i >= selectedRange.Column; i--)
                    {
                        var currentProperty = ReadPropertyFromSheet(i);
                        WorkSheet.ActiveWorksheet.Cells[0, i + 1].Value = currentProperty.DisplayName;
                        Common.SetTextFormat(WorkSheet.ActiveWorksheet.Cells[0, i + 1]);
                        UpdateHeaderColumnColor(WorkSheet.ActiveWorksheet, i + 1, currentProperty);
                    }
                    WorkSheet.ActiveWorksheet.Cells[0, selectedRange.Column].Value = PropertyItem.DisplayName;
                    Common.SetTextFormat(WorkSheet.ActiveWorksheet.Cells[0, selectedRange.Column]);
                    UpdateHeaderColumnColor(WorkSheet.ActiveWorksheet, selectedRange.Column, PropertyItem);
                    WorkSheet.ActiveWorksheet.Cells.Range[selectedRange.Row, selectedRange.Column + 1, selectedRange.Row - 1 + selectedRange.RowCount, selectedRange.Column + selectedRange.ColumnCount].Select();
                }
            }
            finally
            {
                WorkSheet.ReleaseLock();
            }
        }
        #endregion

    }
}
