/*
 * Handles the Excel side of the main view model: picking the target workbook, filling the
 * sheet-name list, switching the sheet-writing mode, and marking or counting style edits. Both the
 * getter and the setter of the sheet-writing option reload SheetNames from ExcelExportFilePath
 * when that file exists and select its first name. Option 0 then replaces that list with
 * ExportNameSheetName and turns structure controls off. GetExcelExportFilePath supplies the path
 * that the export command stores. CheckChanges and CheckChangesCount compare values
 * case-insensitively, and either edit the matching row of AllStyleListDataTable or add to a
 * difference counter.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.C3D.Shared.ViewModels;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    public partial class MainViewModel : CivilMainViewModelBase
    {
        public int SelectedSheetWritingOption
        {
            // Every read has side effects: it clears and refills SheetNames and resets
            // ExportSheetName, so each binding read reloads the workbook's sheet list.
            get
            {
                {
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
                    // Option 0 keeps structure controls off and uses the export name sheet; any
                    // other value turns structure controls on, and the export button is enabled
                    // either way.
                    if (_selectedSheetWritingOption == 0)
                    {
                       
                        CheckAndSetExportNewSheetTitle();
                        IsStructureControlActive = false;
                        IsExportButtonEnabled = true;
                        TxtStartCellStyles = "Start final style list { A1:{0} }";
                    }
                    else
                    {
                        IsStructureControlActive = true;
                        IsExportButtonEnabled = true;
                    }
                }
                return _selectedSheetWritingOption;
            }
            set
            {
                _selectedSheetWritingOption = value;
                // Stored in user settings as well as the field, so the choice is kept outside this
                // view model.
                UserSettings.Instance().SelectedSheetWritingOption = value;
                // A null property name follows the INotifyPropertyChanged convention for "all
                // properties changed", so bound views re-read everything, including this
                // property's reloading getter.
                RaisePropertyChanged(null);
                {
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
                    if (value == 0)
                    {
                        CheckAndSetExportNewSheetTitle();
                        IsStructureControlActive = false;
                        IsExportButtonEnabled = true;
                        TxtStartCellStyles = "Start final style list { A1:{0} }";
                    }
                    else
                    {
                        IsStructureControlActive = true;
                        IsExportButtonEnabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Acts only in option 0 with a non-empty ExportNameSheetName; the list then holds exactly
        /// that one name, which becomes the export sheet, and otherwise the list is left as loaded.
        /// </summary>
        public void CheckAndSetExportNewSheetTitle()
        {
            if (_selectedSheetWritingOption == 0)
            {
                if (ExportNameSheetName != null && ExportNameSheetName.Length > 0)
                {
                    SheetNames.Clear();
                    SheetNames.Add(ExportNameSheetName);
                    ExportSheetName = SheetNames[0];
                }
            }
        }

        public ObservableCollection<string> SheetNames
        {
            get { return _sheetNames; }
            set { _sheetNames = value; }
        }

        public int SelectedExportSheetIndex
        {
            get { return _selectedExportSheetIndex; }
            set
            {
                _selectedExportSheetIndex = value;
                RaisePropertyChanged(nameof(SelectedExportSheetIndex));
            }
        }

        public string Folder
        {
            get { return _folder; }
            set { _folder = value; }
        }

        /// <summary>
        /// Starts the dialog in the folder of the saved export path, or in TemplatePath when none
        /// is saved, and accepts only .xlsx files.
        /// </summary>
        internal static string GetExcelExportFilePath()
        {
            var result = string.Empty;
            using (var objOpenFileDialog = new OpenFileDialog())
            {
                if (UserSettings.Instance().ExcelExportFilePath != "")
                {
                    objOpenFileDialog.InitialDirectory =
                        Path.GetDirectoryName(UserSettings.Instance().ExcelExportFilePath);
                }
                else
                {
                    objOpenFileDialog.InitialDirectory = TemplatePath;
                }

                objOpenFileDialog.DefaultExt = "xlsx";
                objOpenFileDialog.Filter =
                    "Excel files (*.xlsx)|*.xlsx";
                objOpenFileDialog.RestoreDirectory = true;

                if (objOpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    result = objOpenFileDialog.FileName;
                }
                else
                {                 

                    if (UserSettings.Instance().ExcelExportFilePath != "")
                        result = UserSettings.Instance().ExcelExportFilePath;
                }
            }
            return result;
        }

        private void ExportButtonCommandExecute()
        {
            var result = GetExcelExportFilePath();
            // An empty result leaves the current export path unchanged.
            if (!string.IsNullOrEmpty(result))
            {
                ExcelExportFilePath = result;                
            }
        }

        /// <summary>
        /// The parameter is ignored; this overload only fits the command's signature.
        /// </summary>
        private void ExportButtonCommandExecute(object obj)
        {
            ExportButtonCommandExecute();
        }
        /// <summary>
        /// Does nothing when afterValue equals values ignoring case, e.g. "Road" against "ROAD";
        /// otherwise it edits the row whose Name is beforeValue.
        /// </summary>
        private void CheckChanges(string beforeValue, string comment, string afterValue, string values)
        {
            DataTable allStylesListDataTable = AllStyleListDataTable;
            if (afterValue.ToLower() != values.ToLower())
            {
                Trace.WriteLine(afterValue + " != " + values);
                // Single quotes are doubled for the DataTable filter syntax, so O'Neil becomes
                // [Name] = 'O''Neil'.
                string strTestFilter = "[Name] = '" + beforeValue?.Replace("'", "''") + "'";
                DataRow[] drFilter = allStylesListDataTable.Select(strTestFilter);
                // The first matching row is indexed directly, so a row with that name must exist.
                // Column indexes are offset by one from the settings values, e.g. a comment at
                // position 2 in ColumnOrder writes afterValue into column 3.
                if (UserSettings.Instance().RbGApplyChecked)
                {
                    drFilter[0][UserSettings.ColumnEditName + 1] =
                        drFilter[0][UserSettings.ColumnEditName + 1] + "(" + comment;
                    drFilter[0][UserSettings.ColumnOrder.IndexOf(comment) + 1] = afterValue;
                }
                else if (UserSettings.Instance().RbGHighlightChecked)
                {
                    // Highlight mode only appends the marker and leaves the style value as it was.
                    drFilter[0][UserSettings.ColumnHighlightId + 1] =
                        drFilter[0][UserSettings.ColumnHighlightId + 1] + "(" + comment;
                }
                {
                    // Commits the row edits so the table holds no pending changes; this runs
                    // whichever mode is set.
                    allStylesListDataTable.AcceptChanges();
                }
                AllStyleListDataTable = allStylesListDataTable;
            }
        }
        /// <summary>
        /// Takes the comment first, unlike CheckChanges, and only counts a difference per mode
        /// without touching any row's values.
        /// </summary>
        private void CheckChangesCount(string comment, string beforeValue, string afterValue, string values)
        {
            DataTable allStylesListDataTable = AllStyleListDataTable;
            if (afterValue.ToLower() != values.ToLower())
            {
                Trace.WriteLine(afterValue + " != " + values);
                if (UserSettings.Instance().RbGApplyChecked)
                {
                    applyDifferenceCount++;
                }
                else if (UserSettings.Instance().RbGHighlightChecked)
                {
                    highlightDifferenceCount++;
                }
                {
                    allStylesListDataTable.AcceptChanges();
                }
                AllStyleListDataTable = allStylesListDataTable;
            }
        }
    }
}
