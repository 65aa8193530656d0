/*
 * Validates the shared style table, pushes edited rows into the drawing, and then rebuilds that
 * table from the redo/undo store. ApplyWindow rejects blank names and duplicate keys, then sends
 * each row to a Civil3DApiCalling setter chosen by its type id. It then calls Trash, which reloads
 * AllStyleListDataTable from the RedoUndoStyleListDataTable snapshot for the current sequence,
 * clears the edit and highlight markers, resets the counters and toolbar flags, and rebinds the
 * worksheet. The Excel export members work together: choosing a file or changing the sheet-writing
 * option refills SheetNames and ExportSheetName. BindDatatable and CheckCompareData act only when
 * a cell value differs from its old value, ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using TELBEZO.CIM.StyleManager.Helpers;
using TELBEZO.CIM.StyleManager.Models;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.StyleManager.Views.Windows;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;
using Autodesk.Aec.DotNetCore;
using TELBEZO.CIM.StyleManager.DataAccess;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    public partial class MainViewModel : CivilMainViewModelBase
    {
        /// <summary>
        /// Backing field for IsExportEnabled, which raises no change notification of its own.
        /// </summary>
        private bool _isExportEnabled = false;

        #region Apply Button
        public void ApplyWindow() 
        {
            // dtResult holds the same reference as AllStyleListDataTable, so the edits below
            // change the bound table directly.
            DataTable dtResult = AllStyleListDataTable;

            int countblank = 0;
            for (int i = 0; i < dtResult.Rows.Count; i++)
            {
                // Column 3 is checked by position. A DBNull cell also counts as blank, because
                // DBNull.ToString() returns an empty string.
                if (dtResult.Rows[i][3].ToString() == "")
                {
                    countblank++;
                }
            }
            // A single blank name stops the whole apply, and nothing is written to the drawing.
            if (countblank != 0)
            {
                MessageBox.Show("Name must not be blank.", "Style Manager", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Rows are grouped on trimmed category name, category path, type and name. For
            // example, two label rows in category "Alignment" named "Std" and "Std " share one
            // key, so that group has 2 members and is reported.
            var duplicateCheck = dtResult.AsEnumerable()
                .GroupBy(r => new
                {
                    CategoryName = r.Field<string>("CategoryName").Trim(),
                    CategoryPath = r.Field<string>("CategoryPath").Trim(),
                    Type = r.Field<string>("Type").Trim(),
                    Name = r.Field<string>("Name").Trim()
                })
                .Where(gr => gr.Count() > 1)
                .ToList();

            if (duplicateCheck.Any())
            {
                // The message lists each duplicate group once, showing only its category name and
                // type.
                string message = "Duplication found in below sections: ";
                for (int i = 0; i < duplicateCheck.Count(); i++)
                {
                    message = message + Environment.NewLine + (duplicateCheck[i].Key.CategoryName + " - " + duplicateCheck[i].Key.Type);
                }
                MessageBox.Show(message, "Style Manager", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Each UserSettings column index is shifted by one to reach the matching DataTable
            // column. Rows whose type id is not "1", "2" or "3" are skipped.
            for (int i = 0; i < dtResult.Rows.Count; i++)
            {
                if (dtResult.Rows[i][UserSettings.ColumnTypeDataId + 1].ToString() == "1")
                {
                    string Type = dtResult.Rows[i][UserSettings.ColumnDateModified + 1].ToString();
                    string Name = dtResult.Rows[i][UserSettings.ColumnName + 1].ToString();
                    string Desc = dtResult.Rows[i][UserSettings.ColumnDescription + 1].ToString();
                    string CreatedBy = dtResult.Rows[i][UserSettings.ColumnCreatedBy + 1].ToString();
                    // For base styles, the "Id:" prefix is removed before the id goes to
                    // SetAllStyleBaseStyles along with the name, description and creator.
                    Civil3DApiCalling.SetAllStyleBaseStyles(dtResult.Rows[i][UserSettings.ColumnId + 1].ToString().Replace("Id:", ""), Name, Desc, CreatedBy);
                    // Clearing the edit marker shows that this row's changes have been written.
                    dtResult.Rows[i][UserSettings.ColumnEditName + 1] = "";
                }
                else if (dtResult.Rows[i][UserSettings.ColumnTypeDataId + 1].ToString() == "2")
                {
                    string Type = dtResult.Rows[i][UserSettings.ColumnDateModified + 1].ToString();
                    string Name = dtResult.Rows[i][UserSettings.ColumnName + 1].ToString();
                    string Desc = dtResult.Rows[i][UserSettings.ColumnDescription + 1].ToString();
                    string CreatedBy = dtResult.Rows[i][UserSettings.ColumnCreatedBy + 1].ToString();

                    string Id = dtResult.Rows[i][UserSettings.ColumnId + 1].ToString();
                    string TextStyle = dtResult.Rows[i][UserSettings.ColumnTextStyle + 1].ToString();
                    string LabelVisibility = dtResult.Rows[i][UserSettings.ColumnLabelVisibility + 1].ToString();
                    // Apostrophes are removed from Layer and ReadabilityBias before they go to
                    // SetAllLabelStyleStyles.
                    string Layer = dtResult.Rows[i][UserSettings.ColumnLayer + 1].ToString().Replace("'", "");
                    string OrientationReference = dtResult.Rows[i][UserSettings.ColumnOrientationReference + 1].ToString();
                    string ForcedInsertion = dtResult.Rows[i][UserSettings.ColumnForcedInsertion + 1].ToString();
                    string ForceInsideCurve = dtResult.Rows[i][UserSettings.ColumnForceInsideCurve + 1].ToString();
                    string PlanReadable = dtResult.Rows[i][UserSettings.ColumnPlanReadable + 1].ToString();
                    string ReadabilityBias = dtResult.Rows[i][UserSettings.ColumnReadabilityBias + 1].ToString().Replace("'", "");
                    string FlipAnchorsWithText = dtResult.Rows[i][UserSettings.ColumnFlipAnchorsWithText + 1].ToString();
                    // Label-style rows carry their visibility, text style, layer, orientation and
                    // readability settings into the drawing in a single call.
                    Civil3DApiCalling.SetAllLabelStyleStyles(Id.Replace("Id:", ""), Name, Desc, CreatedBy,
                                            LabelVisibility, TextStyle, Layer, OrientationReference, ForcedInsertion, ForceInsideCurve,
                                            PlanReadable, ReadabilityBias, FlipAnchorsWithText);
                    dtResult.Rows[i][UserSettings.ColumnEditName + 1] = "";
                }
                else if (dtResult.Rows[i][UserSettings.ColumnTypeDataId + 1].ToString() == "3")
                {
                    string Type = dtResult.Rows[i][UserSettings.ColumnDateModified + 1].ToString();
                    string Name = dtResult.Rows[i][UserSettings.ColumnName + 1].ToString();
                    string Desc = dtResult.Rows[i][UserSettings.ColumnDescription + 1].ToString();
                    string CreatedBy = dtResult.Rows[i][UserSettings.ColumnCreatedBy + 1].ToString();
                    string Id = dtResult.Rows[i][UserSettings.ColumnId + 1].ToString();

                    string WrapText = dtResult.Rows[i][UserSettings.ColumnWrapText + 1].ToString();
                    string MaintainViewOrientation = dtResult.Rows[i][UserSettings.ColumnMaintainViewOrientation + 1].ToString();
                    string RepeatTitleInSplitTables = dtResult.Rows[i][UserSettings.ColumnRepeatTitleInSplitTables + 1].ToString();
                    string RepeatColumnHeadersInSplitTables = dtResult.Rows[i][UserSettings.ColumnRepeatColumnHeadersInSplitTables + 1].ToString();
                    string TransposeTable = dtResult.Rows[i][UserSettings.ColumnTransposeTable + 1].ToString();
                    // Apostrophes are removed from the three text-height values before they go to
                    // SetAllTableStyleStyles.
                    string TextHeightTitle = dtResult.Rows[i][UserSettings.ColumnTextHeightTitle + 1].ToString().Replace("'", "");
                    string TextHeightHeader = dtResult.Rows[i][UserSettings.ColumnTextHeightHeader + 1].ToString().Replace("'", "");
                    string TextHeightData = dtResult.Rows[i][UserSettings.ColumnTextHeightData + 1].ToString().Replace("'", "");
                    string TextStyleTitle = dtResult.Rows[i][UserSettings.ColumnTextStyleTitle + 1].ToString();
                    string TextStyleHeader = dtResult.Rows[i][UserSettings.ColumnTextStyleHeader + 1].ToString();
                    string TextStyleData = dtResult.Rows[i][UserSettings.ColumnTextStyleData + 1].ToString();
                    string SortData = dtResult.Rows[i][UserSettings.ColumnSortData + 1].ToString();
                    string SortColumnNo = dtResult.Rows[i][UserSettings.ColumnSortColumn + 1].ToString();
                    string SortOrder = dtResult.Rows[i][UserSettings.ColumnSortOrder + 1].ToString();
                    // Table-style rows pass their wrap, orientation, split-table, transpose, text
                    // height, text style and sort settings to the drawing as strings.
                    Civil3DApiCalling.SetAllTableStyleStyles(Id.Replace("Id:", ""), Name, Desc, CreatedBy,
                                            WrapText, MaintainViewOrientation, RepeatTitleInSplitTables, RepeatColumnHeadersInSplitTables, TransposeTable,
                                            TextHeightTitle, TextHeightHeader, TextHeightData, TextStyleTitle, TextStyleHeader, TextStyleData,
                                            SortData, SortColumnNo, SortOrder);
                    dtResult.Rows[i][UserSettings.ColumnEditName + 1] = "";
                }
            }
            // The updated table is written back through the property, and Trash replaces it with a
            // fresh copy straight after.
            AllStyleListDataTable = dtResult;
            // Trash has to run after the writes, so the view is rebuilt from the redo/undo store
            // and the markers are cleared.
            this.Trash();
        }
        #endregion

        #region Get Compare Table Data
        /// <summary>
        /// The list is turned into a DataTable, copied, and stored in CompareStyleListDataTable.
        /// That member is assigned from a static method, so it is static state shared by every
        /// instance.
        /// </summary>
        public static void GetTableData(List<StyleInfo> list)
        {
            CompareStyleListDataTable = CopyDatatable(ToDataTable(list));
        }
        #endregion

        #region Trash
        public void Trash()
        {
            // Only the redo/undo rows tagged with the current sequence are kept, and ToTable
            // builds a new table from them. For example, a sequence of 2 keeps only the rows whose
            // RedoUndoId is '2'.
            AllStyleListDataTable = new DataView(RedoUndoStyleListDataTable) { RowFilter = $"RedoUndoId='{RedoUndosquence.ToString()}'" }.ToTable();
            // The three bookkeeping columns are dropped so that the rebuilt table has only the
            // display columns.
            AllStyleListDataTable.Columns.Remove("RedoUndoId");
            AllStyleListDataTable.Columns.Remove("RedoUndoCategoryName");
            AllStyleListDataTable.Columns.Remove("RedoUndoSubCategoryName");

            // Every row loses its pending-edit and highlight markers.
            for (int i = 0; i < AllStyleListDataTable.Rows.Count; i++)
            {
                AllStyleListDataTable.Rows[i]["EditName"] = "";
                AllStyleListDataTable.Rows[i]["HighlightId"] = "";
            }
            RedoUndoCount = 0;
            RedoUndosquence = 0;

            // Both helpers get the table only after its markers are cleared and both counters are
            // zero.
            CopyDataTableNull(AllStyleListDataTable);
            CopyFirstDataTableRedoUndo(AllStyleListDataTable);

            // These setters do not raise notifications themselves, which is why the three
            // RaisePropertyChanged calls follow.
            IsBackwordEnabled = false;
            IsForwordEnabled = false;
            IsTrashEnabled = false;

            RaisePropertyChanged("IsBackwordEnabled");
            RaisePropertyChanged("IsForwordEnabled");
            RaisePropertyChanged("IsTrashEnabled");

            // MainWindow.Instance must exist at this point, because the spreadsheet view is
            // rebound from the rebuilt table.
            MainWindow.Instance.BindSpreadsheetGearworksheet();
        }
        /// <summary>
        /// Setting this property raises no notification, so callers raise it themselves, as Trash
        /// does.
        /// </summary>
        public bool IsBackwordEnabled
        {
            get
            {
                return _isBackwordEnabled;
            }
            set
            {
                _isBackwordEnabled = value;
            }
        }
        public bool IsForwordEnabled
        {
            get
            {
                return _isForwordEnabled;
            }
            set
            {
                _isForwordEnabled = value;
            }
        }
        public bool IsTrashEnabled
        {
            get
            {
                return _isTrashEnabled;
            }
            set
            {
                _isTrashEnabled = value;
            }
        }
        /// <summary>
        /// Like the toolbar flags above, this setter stores the value without notifying.
        /// </summary>
        public bool IsExportEnabled
        {
            get
            {
                return _isExportEnabled;
            }
            set
            {
                _isExportEnabled = value;
            }
        }
        #endregion

        #region EXPAND COLLAPSE

        /// <summary>
        /// The setter does not notify. ShowExpandAll and ShowCollapseAll write the backing field
        /// directly.
        /// </summary>
        public bool IsNodeExpanded
        {
            get
            {
                return _isNodeExpanded;
            }
            set
            {
                _isNodeExpanded = value;
            }
        }
        /// <summary>
        /// Four levels of the category tree are expanded, with children set before their parents.
        /// Nodes below the fourth level are left alone. The argument is ignored, and nothing
        /// happens when StyleCategoryTypes is null or empty.
        /// </summary>
        private void ShowExpandAll(object value)
        {
            _isNodeExpanded = true;
            if (this.StyleCategoryTypes != null && this.StyleCategoryTypes.Count > 0)
            {
                System.Diagnostics.Trace.WriteLine(this.StyleCategoryTypes.Count);
                foreach (StyleCategoryType sct in StyleCategoryTypes)
                {
                    foreach (StyleCategoryType sct1 in sct.SubDirs)
                    {
                        foreach (StyleCategoryType sct2 in sct1.SubDirs)
                        {
                            foreach (StyleCategoryType sct3 in sct2.SubDirs)
                            {
                                sct3.IsCategoryExpanded = true;
                            }
                            sct2.IsCategoryExpanded = true;
                        }
                        sct1.IsCategoryExpanded = true;
                    }
                    sct.IsCategoryExpanded = true;
                }
            }
        }
        /// <summary>
        /// This mirrors ShowExpandAll: the same four levels are set to collapsed, and deeper nodes
        /// keep their state.
        /// </summary>
        private void ShowCollapseAll(object value)
        {
            _isNodeExpanded = false;
            if (this.StyleCategoryTypes != null && this.StyleCategoryTypes.Count > 0)
            {
                foreach (StyleCategoryType sct in StyleCategoryTypes)
                {
                    foreach (StyleCategoryType sct1 in sct.SubDirs)
                    {
                        foreach (StyleCategoryType sct2 in sct1.SubDirs)
                        {
                            foreach (StyleCategoryType sct3 in sct2.SubDirs)
                            {
                                sct3.IsCategoryExpanded = false;
                            }
                            sct2.IsCategoryExpanded = false;
                        }
                        sct1.IsCategoryExpanded = false;
                    }
                    sct.IsCategoryExpanded = false;
                }
            }
        }
        #endregion

        #region EXPORT TO EXCEL
        /// <summary>
        /// This is turned on whenever the writing option is not 0, and off for option 0.
        /// </summary>
        public bool IsStructureControlActive
        {
            get
            {
                return isStructureControlActive;
            }
            set
            {
                isStructureControlActive = value;
                RaisePropertyChanged("IsStructureControlActive");
            }
        }
        public string ExportSheetName
        {
            get { return _exportSheetName; }
            set
            {
                _exportSheetName = value;
                RaisePropertyChanged("ExportSheetName");
            }
        }
        /// <summary>
        /// The default export workbook is Export.xlsx inside TemplatePath.
        /// </summary>
        internal static string GetDefaultExcelFileName()
        {
            return Path.Combine(TemplatePath, "Export.xlsx");
        }
        /// <summary>
        /// Every read of this property also updates IsExportButtonEnabled. When the path is not "",
        /// each read also saves it to UserSettings. A null path counts as non-empty, because only
        /// "" is compared.
        /// </summary>
        public string ExcelExportFilePath
        {
            get
            {
                if (_excelExportFilePath != "")
                {
                    IsExportButtonEnabled = true;
                    UserSettings.Default.ExcelExportFilePath = _excelExportFilePath;
                }
                else
                {
                    IsExportButtonEnabled = false;
                }
                return _excelExportFilePath;
            }
            // The value is stored and announced first. Then option 0 gets the single new-sheet
            // title, and any other option reloads the sheet names from the chosen workbook.
            set
            {
                _excelExportFilePath = value;
                RaisePropertyChanged("ExcelExportFilePath");
                if (_selectedSheetWritingOption == 0)
                {
                    CheckAndSetExportNewSheetTitle();
                }
                else
                {
                    FillSheetNames(_excelExportFilePath);
                }

                if (_excelExportFilePath != "")
                {
                    IsExportButtonEnabled = true;
                    UserSettings.Default.ExcelExportFilePath = _excelExportFilePath;
                }
                else
                {
                    IsExportButtonEnabled = false;
                }
            }
        }
        /// <summary>
        /// Returns the sheet names in workbook order. It returns null when the file does not exist
        /// or when opening the workbook throws for any reason.
        /// </summary>
        internal static List<string> GetSheetNames(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    return SpreadsheetGear.Factory.GetWorkbook(path).Worksheets.Cast<SpreadsheetGear.IWorksheet>().Select(x => x.Name).ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
            return null;
        }
        /// <summary>
        /// The path argument is only checked for being non-empty, and the names are read from
        /// ExcelExportFilePath. If no names come back, SheetNames and ExportSheetName stay as they
        /// were.
        /// </summary>
        public void FillSheetNames(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                List<string> sheetNames = GetSheetNames(ExcelExportFilePath);
                if (sheetNames != null && sheetNames.Count() > 0)
                {
                    string tmpExportSheetName = ExportSheetName;
                    SheetNames.Clear();
                    foreach (string sheetName in sheetNames)
                    {
                        SheetNames.Add(sheetName);
                    }
                    // The previous sheet choice is kept if the workbook still has it, otherwise
                    // the first sheet is taken. For example, "Styles" stays selected in
                    // ["Sheet1","Styles"], but becomes "Sheet1" in ["Sheet1"].
                    ExportSheetName = SheetNames.Any(sheet => sheet == tmpExportSheetName) ? tmpExportSheetName : SheetNames[0];
                }
            }
        }
        /// <summary>
        /// Reading this property is not free of side effects. Each get clears and reloads
        /// SheetNames, resets ExportSheetName, and sets the export flags for the current option.
        /// </summary>
        public int SelectedSheetWritingOption
        {
            get
            {
                // SheetNames is cleared without a null check, so it must be assigned before this
                // property is read.
                SheetNames.Clear();
                ExportSheetName = string.Empty;
                if (File.Exists(ExcelExportFilePath))
                {
                    FillSheetNames(ExcelExportFilePath);
                }
                if (SheetNames != null && SheetNames.Count() > 0)
                {
                    ExportSheetName = SheetNames[0];
                }

                // Option 0 writes to a new sheet: the list holds the export title only, the
                // structure controls are turned off, and writing starts at A1.
                if (_selectedSheetWritingOption == 0)
                {
                    CheckAndSetExportNewSheetTitle();
                    IsStructureControlActive = false;
                    IsExportButtonEnabled = true;
                    TxtStartCellStyles = "A1";
                }
                else
                {
                    IsStructureControlActive = true;
                    IsExportButtonEnabled = true;
                }
                return _selectedSheetWritingOption;
            }
            // The option is saved to UserSettings before anything else. RaisePropertyChanged(null)
            // then announces every property at once, following the INotifyPropertyChanged
            // convention.
            set
            {
                _selectedSheetWritingOption = value;
                UserSettings.Default.SelectedSheetWritingOption = value;
                RaisePropertyChanged(null);
                SheetNames.Clear();
                ExportSheetName = string.Empty;
                if (File.Exists(ExcelExportFilePath))
                {
                    FillSheetNames(ExcelExportFilePath);
                }
                if (SheetNames != null && SheetNames.Count() > 0)
                {
                    ExportSheetName = SheetNames[0];
                }
                // The branch tests the incoming value rather than the field, though the two are
                // already equal by this point.
                if (value == 0)
                {
                    CheckAndSetExportNewSheetTitle();
                    IsStructureControlActive = false;
                    IsExportButtonEnabled = true;
                    TxtStartCellStyles = "A1";
                }
                else
                {
                    IsStructureControlActive = true;
                    IsExportButtonEnabled = true;
                }
            }
        }
        /// <summary>
        /// This only acts in option 0 with a non-empty ExportNameSheetName, replacing the list with
        /// that one name. Otherwise the list is left unchanged.
        /// </summary>
        public void CheckAndSetExportNewSheetTitle()
        {
            if (_selectedSheetWritingOption == 0 && ExportNameSheetName != null && ExportNameSheetName.Length > 0)
            {
                SheetNames.Clear();
                SheetNames.Add(ExportNameSheetName);
                ExportSheetName = SheetNames[0];
            }
        }
        /// <summary>
        /// This is the collection the sheet selector reads from. It is emptied and refilled by the
        /// export members above.
        /// </summary>
        public ObservableCollection<string> SheetNames
        {
            get;
            set;
        }
        public int SelectedExportSheetIndex
        {
            get
            {
                return _selectedExportSheetIndex;
            }
            set
            {
                _selectedExportSheetIndex = value;
                RaisePropertyChanged("SelectedExportSheetIndex");
            }
        }
        /// <summary>
        /// Unlike the other export properties, Folder raises no change notification.
        /// </summary>
        public string Folder
        {
            get
            {
                return _folder;
            }
            set
            {
                _folder = value;
            }
        }
        /// <summary>
        /// The dialog opens in the folder of the last saved export path, or in TemplatePath when
        /// none is saved. If it is cancelled, the saved path is returned, or an empty string when
        /// there is none.
        /// </summary>
        internal static string OpenFileDialogAndSelectExcelFile()
        {
            string path = string.Empty;
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                if (UserSettings.Default.ExcelExportFilePath != "")
                {
                    fileDialog.InitialDirectory = Path.GetDirectoryName(UserSettings.Default.ExcelExportFilePath);
                }
                else
                {
                    fileDialog.InitialDirectory = TemplatePath;
                }
                // The filter accepts .xls, .xlsx and .xlsm files, and RestoreDirectory puts the
                // process's current directory back after the dialog closes.
                fileDialog.DefaultExt = ".xlsx,.xls;";
                fileDialog.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
                fileDialog.RestoreDirectory = true;
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    path = fileDialog.FileName;
                }
                else
                {
                    if (UserSettings.Default.ExcelExportFilePath != "")
                    {
                        path = UserSettings.Default.ExcelExportFilePath;
                    }
                }
            }
            return path;
        }
        /// <summary>
        /// The path is assigned only when it is non-empty, so cancelling with no saved path leaves
        /// the current selection and sheet list alone.
        /// </summary>
        private void GetExcelExportFilePath()
        {
            string path = OpenFileDialogAndSelectExcelFile();
            if (!string.IsNullOrEmpty(path))
            {
                // Assigning runs the ExcelExportFilePath setter, which refreshes the sheet names
                // and the export button state.
                ExcelExportFilePath = path;
            }
        }
        #endregion

        #region Show Folder
        /// <summary>
        /// The command argument is not used, and every call opens the file picker.
        /// </summary>
        private void ShowFolder(object value)
        {
            this.GetExcelExportFilePath();
        }
        #endregion

        #region Bind Datatable

        /// <summary>
        /// Records one edited cell. Nothing changes when the old and new values differ only in
        /// case, for example "Std" and "STD".
        /// </summary>
        private void BindDatatable(string ID, string columnName, string ColumnValue, string ColumnOldValue)
        {
            DataTable dtBind = AllStyleListDataTable;
            if (ColumnValue.ToLower() != ColumnOldValue.ToLower())
            {
                System.Diagnostics.Trace.WriteLine(ColumnValue + "  :  " + ColumnOldValue);
                // Apostrophes in the id are doubled for the DataTable.Select filter, so O'Neil
                // becomes 'O''Neil'. The code then uses rows[0], so a row with that id must exist.
                string expression = "Id = '" + ID?.Replace("'", "''") + "'";
                DataRow[] rows = dtBind.Select(expression);
                if (UserSettings.Default.RbGApplyChecked)
                {
                    // In apply mode the column name is appended to EditName and the new value is
                    // written to that column. For example, editing Layer and then Name gives ",
                    // Layer, Name".
                    rows[0][UserSettings.ColumnEditName + 1] = rows[0][UserSettings.ColumnEditName + 1]?.ToString() + ", " + columnName;
                    rows[0][UserSettings.ColumnOrder.IndexOf(columnName) + 1] = ColumnValue;

                }
                else if (UserSettings.Default.RbGHighlightChecked)
                {
                    // In highlight mode only the marker is appended, and the cell value itself is
                    // left unchanged.
                    rows[0][UserSettings.ColumnHighlightId + 1] = rows[0][UserSettings.ColumnHighlightId + 1]?.ToString() + ", " + columnName;
                }
                // AcceptChanges commits the edits, so every row goes back to the Unchanged state.
                dtBind.AcceptChanges();
                AllStyleListDataTable = dtBind;
            }
        }

        /// <summary>
        /// Counts differences for the compare view without changing any row. A difference raises
        /// GApplyCheckedCount or GHighlightCheckedCount, depending on which radio option is
        /// selected.
        /// </summary>
        private void CheckCompareData(string ID, string columnNo, string ColumnValue, string ColumnOldValue)
        {
            DataTable dtBind = AllStyleListDataTable;
            if (ColumnValue.ToLower() != ColumnOldValue.ToLower())
            {
                System.Diagnostics.Trace.WriteLine(ColumnValue + "  :  " + ColumnOldValue);
                if (UserSettings.Default.RbGApplyChecked)
                    GApplyCheckedCount++;
                else if (UserSettings.Default.RbGHighlightChecked)
                    GHighlightCheckedCount++;
                dtBind.AcceptChanges();
                AllStyleListDataTable = dtBind;
            }
        }

        #endregion
    }
}
