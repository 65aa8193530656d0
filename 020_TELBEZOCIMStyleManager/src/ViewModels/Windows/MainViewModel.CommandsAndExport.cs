/*
 * Runs the style grid's undo, redo and apply commands, expands and collapses the category tree,
 * and handles the Excel export path and sheet list for the main view model.
 * RedoUndoStyleListDataTable holds grid snapshots, and each row is tagged with a RedoUndoSequance
 * number. Undo and redo move RedoUndosquence, rebuild AllStyleListDataTable from the rows that
 * match it, and rebind the worksheet. Apply checks the grid, sends each row to Civil3DApiCalling
 * according to its type code, and then Trash rebuilds the grid from the current snapshot and
 * resets the history to sequence 0. Setting ExcelExportFilePath either refreshes the sheet title
 * or reloads the workbook's sheet names, depending on noPath.
 */
using System;
using TELBEZO.C3D.Shared.ViewModels;
using System.Data;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Linq;
using System.IO;
using SpreadsheetGear;
using TELBEZO.CIM.StyleManager.Helpers;
using TELBEZO.CIM.StyleManager.Enums;
using System.Diagnostics;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.CIM.StyleManager.Views.Windows;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    public partial class MainViewModel : CivilMainViewModelBase
    {
        /// <summary>
        /// Steps one snapshot back and rebuilds the grid from the history rows stamped with the new
        /// sequence number.
        /// </summary>
        private void UndoCommandExecute(object parameter)
        {
            // Traces every column name except the last one, so it only writes to the trace log and
            // changes no state.
            for (int i = 0; i < RedoUndoStyleListDataTable.Columns.Count - 1; i++)
            {
                Trace.WriteLine(RedoUndoStyleListDataTable.Columns[i]);
            }
            // The sequence is decremented with no lower bound here, so the call below is what
            // keeps the buttons in step with the new value.
            RedoUndosquence = RedoUndosquence - 1;
            // Called after the sequence changes so that the button state reflects the snapshot
            // being shown.
            IsBackwordForwordEnabled();
            DataView rd = new DataView(RedoUndoStyleListDataTable);
            Trace.WriteLine(RedoUndoStyleListDataTable.Rows.Count);
            // For example, if RedoUndosquence drops from 3 to 2, the filter becomes
            // "[RedoUndoSequance] = 2" and only the rows saved as snapshot 2 pass.
            rd.RowFilter = "[RedoUndoSequance] = " + RedoUndosquence.ToString() + "";
            Trace.WriteLine(rd.RowFilter);
            AllStyleListDataTable = rd.ToTable();
            // The grid table does not carry these three history columns.
            // DataColumnCollection.Remove throws if a named column is missing, so the history
            // table must contain all three.
            AllStyleListDataTable.Columns.Remove("RedoUndoSequance");
            AllStyleListDataTable.Columns.Remove("GUIDReference");
            AllStyleListDataTable.Columns.Remove("StyleCategory");
            Trace.WriteLine(rd.ToTable().Rows.Count);

            // The worksheet is bound again because AllStyleListDataTable now refers to a new
            // table.
            MainWindow.GetInstance().BindSpreadsheetGearworksheet();
        }

        /// <summary>
        /// Mirrors UndoCommandExecute but moves one snapshot forward.
        /// </summary>
        private void RedoCommandExecute(object parameter)
        {
            // For example, a sequence of 2 becomes 3 and the filter then selects the rows stamped
            // 3.
            RedoUndosquence = RedoUndosquence + 1;
            IsBackwordForwordEnabled();
            DataView rd = new DataView(RedoUndoStyleListDataTable);
            rd.RowFilter = "[RedoUndoSequance] = " + RedoUndosquence.ToString() + "";
            AllStyleListDataTable = rd.ToTable();
            AllStyleListDataTable.Columns.Remove("RedoUndoSequance");
            AllStyleListDataTable.Columns.Remove("GUIDReference");
            AllStyleListDataTable.Columns.Remove("StyleCategory");

            MainWindow.GetInstance().BindSpreadsheetGearworksheet();
        }

        private void ApplyCommandExecute(object parameter)
        {
            // The settings path and the Apply action are stored before the prompt, so they stay
            // set even when the user answers No.
            Civil3DApiCalling.Filepath = UserSettings.GetInstance().SettingsFilePath;
            Civil3DApiCalling.action = ActionEnum.Apply;
            var txt = "Do you really want to apply the style changes?";
            var res = System.Windows.Forms.MessageBox.Show(Civil3DApiCalling.Filepath, txt, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

            if (res == System.Windows.Forms.DialogResult.Yes)
            {
                ApplyWindow();
            }
        }

        /// <summary>
        /// Checks the grid and then pushes each row to Civil3DApiCalling. On either failed check it
        /// shows a message and returns before any row is sent.
        /// </summary>
        public void ApplyWindow()
        {
            System.Data.DataTable dtStyle = AllStyleListDataTable;

            int count = 0;
            // Counts rows whose fourth column (index 3) is empty. A DBNull cell also counts,
            // because DBNull.ToString returns an empty string.
            for (int i = 0; i < dtStyle.Rows.Count; i++)
            {
                if (dtStyle.Rows[i][3].ToString() == "")
                {
                    count++;
                }
            }
            if (count != 0)
            {
                System.Windows.Forms.MessageBox.Show("Style name cannot be empty ", "Apply Style", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            // Groups rows by name, description, type code and category, and keeps only groups with
            // more than one row. For example, two rows "Standard", "", "LAB", "Alignment" form one
            // duplicate group. Field<string> returns null for DBNull, so rows with empty cells in
            // the same positions also group together.
            var duplicatenames = dtStyle.AsEnumerable().GroupBy(row => new
            {
                Name = row.Field<string>(UserSettings.ColumnName + 1),
                Descr = row.Field<string>(UserSettings.ColumnDescription + 1),
                Type = row.Field<string>(UserSettings.ColumnTypeDataId + 1),
                CategoryName = row.Field<string>(UserSettings.ColumnCategoryName + 1),
            }).Where(g => g.Count() > 1).ToList();

            if (duplicatenames.Any())
            {
                string dupNames = "There are duplicate Style names and Descriptions for the given Style Types";
                // Each line of the message names a group's category and type code, not the style
                // name.
                for (int i = 0; i < duplicatenames.Count(); i++)
                {
                    dupNames = dupNames + Environment.NewLine + duplicatenames[i].Key.CategoryName + " " + duplicatenames[i].Key.Type;
                }
                System.Windows.Forms.MessageBox.Show(dupNames, "Apply Style", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            // Each row is dispatched by its type code: "DATA", "LAB" or "TBL". Rows with any other
            // code are not sent and keep their edit marker.
            for (int i = 0; i < dtStyle.Rows.Count; i++)
            {
                if (dtStyle.Rows[i][UserSettings.ColumnTypeDataId + 1].ToString() == "DATA")
                {
                    string Guidupdate = dtStyle.Rows[i][UserSettings.ColumnDateModified + 1].ToString();
                    string Stylename = dtStyle.Rows[i][UserSettings.ColumnName + 1].ToString();
                    string StyleDescription = dtStyle.Rows[i][UserSettings.ColumnDescription + 1].ToString();
                    string StyleCreatedBy = dtStyle.Rows[i][UserSettings.ColumnCreatedBy + 1].ToString();
                    // Strips the literal text "System.Object[" from the id before it is passed as
                    // the style GUID.
                    string StyleGUID = dtStyle.Rows[i][UserSettings.ColumnId + 1].ToString().Replace("System.Object[", "");
                    // DATA rows send only the name, description, creator and GUID.
                    Civil3DApiCalling.StyleLabelCategotryUpdate(StyleGUID, Stylename, StyleDescription, StyleCreatedBy);
                    // Clears the row's edit marker once its values have been sent.
                    dtStyle.Rows[i][UserSettings.ColumnEditName + 1] = "";
                    continue;
                }
                if (dtStyle.Rows[i][UserSettings.ColumnTypeDataId + 1].ToString() == "LAB")
                {
                    string Guidupdate = dtStyle.Rows[i][UserSettings.ColumnDateModified + 1].ToString();
                    string Stylename = dtStyle.Rows[i][UserSettings.ColumnName + 1].ToString();
                    string StyleDescription = dtStyle.Rows[i][UserSettings.ColumnDescription + 1].ToString();
                    string StyleCreatedBy = dtStyle.Rows[i][UserSettings.ColumnCreatedBy + 1].ToString();
                    string StyleGUID = dtStyle.Rows[i][UserSettings.ColumnId + 1].ToString();
                    string TextStyle = dtStyle.Rows[i][UserSettings.ColumnTextStyle + 1].ToString();
                    string LabelVisibility = dtStyle.Rows[i][UserSettings.ColumnLabelVisibility + 1].ToString();
                    // Layer, ReadabilityBias and the GUID have the same "System.Object[" text
                    // stripped. The other label fields are passed exactly as the cells read.
                    string Layer = dtStyle.Rows[i][UserSettings.ColumnLayer + 1].ToString().Replace("System.Object[", "");
                    string OrientationReference = dtStyle.Rows[i][UserSettings.ColumnOrientationReference + 1].ToString();
                    string ForcedInsertion = dtStyle.Rows[i][UserSettings.ColumnForcedInsertion + 1].ToString();
                    string ForceInsideCurve = dtStyle.Rows[i][UserSettings.ColumnForceInsideCurve + 1].ToString();
                    string PlanReadable = dtStyle.Rows[i][UserSettings.ColumnPlanReadable + 1].ToString();
                    string ReadabilityBias = dtStyle.Rows[i][UserSettings.ColumnReadabilityBias + 1].ToString().Replace("System.Object[", "");
                    string FlipAnchorsWithText = dtStyle.Rows[i][UserSettings.ColumnFlipAnchorsWithText + 1].ToString();
                    // LAB rows send the shared fields together with the label-specific fields, in
                    // the order the parameter list expects.
                    Civil3DApiCalling.StyleLabelStyleUpdate(StyleGUID.Replace("System.Object[", ""), Stylename, StyleDescription, StyleCreatedBy, LabelVisibility, TextStyle, Layer, OrientationReference, ForcedInsertion, ForceInsideCurve, PlanReadable, ReadabilityBias, FlipAnchorsWithText);
                    dtStyle.Rows[i][UserSettings.ColumnEditName + 1] = "";
                    continue;
                }
                if (dtStyle.Rows[i][UserSettings.ColumnTypeDataId + 1].ToString() == "TBL")
                {
                    string Guidupdate = dtStyle.Rows[i][UserSettings.ColumnDateModified + 1].ToString();
                    string Stylename = dtStyle.Rows[i][UserSettings.ColumnName + 1].ToString();
                    string StyleDescription = dtStyle.Rows[i][UserSettings.ColumnDescription + 1].ToString();
                    string StyleCreatedBy = dtStyle.Rows[i][UserSettings.ColumnCreatedBy + 1].ToString();
                    string StyleGUID = dtStyle.Rows[i][UserSettings.ColumnId + 1].ToString();
                    string WrapText = dtStyle.Rows[i][UserSettings.ColumnWrapText + 1].ToString();
                    string MaintainViewOrientation = dtStyle.Rows[i][UserSettings.ColumnMaintainViewOrientation + 1].ToString();
                    string RepeatTitleInSplitTables = dtStyle.Rows[i][UserSettings.ColumnRepeatTitleInSplitTables + 1].ToString();
                    string RepeatColumnHeadersInSplitTables = dtStyle.Rows[i][UserSettings.ColumnRepeatColumnHeadersInSplitTables + 1].ToString();
                    string TransposeTable = dtStyle.Rows[i][UserSettings.ColumnTransposeTable + 1].ToString();
                    // Of the table fields, only the three text heights and the GUID have
                    // "System.Object[" stripped.
                    string TextHeightTitle = dtStyle.Rows[i][UserSettings.ColumnTextHeightTitle + 1].ToString().Replace("System.Object[", "");
                    string TextHeightHeader = dtStyle.Rows[i][UserSettings.ColumnTextHeightHeader + 1].ToString().Replace("System.Object[", "");
                    string TextHeightData = dtStyle.Rows[i][UserSettings.ColumnTextHeightData + 1].ToString().Replace("System.Object[", "");
                    string TextStyleTitle = dtStyle.Rows[i][UserSettings.ColumnTextStyleTitle + 1].ToString();
                    string TextStyleHeader = dtStyle.Rows[i][UserSettings.ColumnTextStyleHeader + 1].ToString();
                    string TextStyleData = dtStyle.Rows[i][UserSettings.ColumnTextStyleData + 1].ToString();
                    string SortData = dtStyle.Rows[i][UserSettings.ColumnSortData + 1].ToString();
                    string SortColumn = dtStyle.Rows[i][UserSettings.ColumnSortColumn + 1].ToString();
                    string SortOrder = dtStyle.Rows[i][UserSettings.ColumnSortOrder + 1].ToString();

                    // TBL rows send the shared fields, then wrapping, orientation, split-table,
                    // transpose, text height, text style and sort settings.
                    Civil3DApiCalling.StyleTableStyleUpdate(StyleGUID.Replace("System.Object[", ""), Stylename, StyleDescription, StyleCreatedBy, WrapText, MaintainViewOrientation, RepeatTitleInSplitTables, RepeatColumnHeadersInSplitTables, TransposeTable, TextHeightTitle, TextHeightHeader, TextHeightData, TextStyleTitle, TextStyleHeader, TextStyleData, SortData, SortColumn, SortOrder);
                    dtStyle.Rows[i][UserSettings.ColumnEditName + 1] = "";
                    continue;
                }
            }
            // dtStyle already refers to AllStyleListDataTable, so the edits above were made in
            // place. This line assigns the same reference back.
            AllStyleListDataTable = dtStyle;
            // Trash then replaces AllStyleListDataTable with a table rebuilt from the history at
            // the current sequence.
            Trash();
        }

        /// <summary>
        /// Converts the list to a DataTable, copies it, and stores the copy in the static
        /// CompareStyleListDataTable.
        /// </summary>
        public static void GetTableData(List<Models.StyleInfo> list)
        {
            CompareStyleListDataTable = CopyDatatable(ToDataTable(list));
        }

        /// <summary>
        /// Makes the current snapshot the new baseline: it rebuilds the grid from it, clears the
        /// per-row history flags, and resets the counters and buttons.
        /// </summary>
        public void Trash()
        {
            // Filters at the current sequence before the counters are reset, so the grid keeps the
            // snapshot the user was viewing.
            AllStyleListDataTable = new DataView(RedoUndoStyleListDataTable) { RowFilter = "[RedoUndoSequance] = " + RedoUndosquence.ToString() + "" }.ToTable();
            AllStyleListDataTable.Columns.Remove("RedoUndoSequance");
            AllStyleListDataTable.Columns.Remove("GUIDReference");
            AllStyleListDataTable.Columns.Remove("StyleCategory");
            // Indexing a row by column name throws if the column is absent, so the snapshot table
            // must contain CheckJustCreatedItem and CheckRedo.
            for (int i = 0; i < AllStyleListDataTable.Rows.Count; i++)
            {
                AllStyleListDataTable.Rows[i]["CheckJustCreatedItem"] = "";
                AllStyleListDataTable.Rows[i]["CheckRedo"] = "";
            }
            // Both counters return to 0, the sequence number that the rebuilt baseline is passed
            // on with below.
            RedoUndoCount = 0;
            RedoUndosquence = 0;
            // Both helpers receive the rebuilt table after the counters reach zero.
            CopyDataTableNull(AllStyleListDataTable);
            CopyFirstDataTableRedoUndo(AllStyleListDataTable);
            IsBackwordEnabled = false;
            IsForwordEnabled = false;
            IsTrashEnabled = false;
            // The three properties do not raise change events themselves, so the events are raised
            // here after all three are set.
            RaisePropertyChanged(nameof(IsForwordEnabled));
            RaisePropertyChanged(nameof(IsBackwordEnabled));
            RaisePropertyChanged(nameof(IsTrashEnabled));
            MainWindow.GetInstance().BindSpreadsheetGearworksheet();
        }

        /// <summary>
        /// These are plain wrappers over fields with no change notification. Setting them alone
        /// does not refresh bindings.
        /// </summary>
        public bool IsBackwordEnabled { get { return _IsBackwordEnabled; } set { _IsBackwordEnabled = value; } }
        public bool IsForwordEnabled { get { return _IsForwordEnabled; } set { _IsForwordEnabled = value; } }
        public bool IsTrashEnabled { get { return _IsTrashEnabled; } set { _IsTrashEnabled = value; } }
        public bool IsExportEnabled { get { return _IsExportEnabled; } set { _IsExportEnabled = value; } }
        public bool IsNodeExpanded { get { return _IsNodeExpanded; } set { _IsNodeExpanded = value; } }

        /// <summary>
        /// Sets IsCategoryExpanded on the top four levels of the category tree. Any deeper nodes
        /// are left as they were.
        /// </summary>
        private void ExpandAllCommandExecute(object parameter)
        {
            IsNodeExpanded = true;
            // A null or empty tree leaves only IsNodeExpanded changed.
            if (StyleCategoryTypes != null)
            {
                if (StyleCategoryTypes.Count > 0)
                {
                    Trace.WriteLine(StyleCategoryTypes.Count);
                    foreach (StyleCategoryType item in StyleCategoryTypes)
                    {
                        foreach (StyleCategoryType item1 in item.SubDirs)
                        {
                            foreach (StyleCategoryType item2 in item1.SubDirs)
                            {
                                foreach (StyleCategoryType item3 in item2.SubDirs)
                                {
                                    item3.IsCategoryExpanded = true;
                                }
                                item2.IsCategoryExpanded = true;
                            }
                            item1.IsCategoryExpanded = true;
                        }
                        item.IsCategoryExpanded = true;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors ExpandAllCommandExecute but sets every node down to the fourth level to
        /// collapsed.
        /// </summary>
        private void CollapseAllCommandExecute(object parameter)
        {
            IsNodeExpanded = false;

            if (StyleCategoryTypes != null)
            {
                if (StyleCategoryTypes.Count > 0)
                {
                    foreach (StyleCategoryType item in StyleCategoryTypes)
                    {
                        foreach (StyleCategoryType item1 in item.SubDirs)
                        {
                            foreach (StyleCategoryType item2 in item1.SubDirs)
                            {
                                foreach (StyleCategoryType item3 in item2.SubDirs)
                                {
                                    item3.IsCategoryExpanded = false;
                                }
                                item2.IsCategoryExpanded = false;
                            }
                            item1.IsCategoryExpanded = false;
                        }
                        item.IsCategoryExpanded = false;
                    }
                }
            }
        }

        public bool IsStructureControlActive
        {
            get
            {
                return _IStructureControlActive;
            }

            set
            {
                _IStructureControlActive = value;
                RaisePropertyChanged(nameof(IsStructureControlActive));
            }
        }

        public string ExportSheetName
        {
            get
            {
                return _ExportSheetName;
            }

            set
            {
                _ExportSheetName = value;
                RaisePropertyChanged(nameof(ExportSheetName));
            }
        }

        /// <summary>
        /// Static folder that GetTempExcelFilePath combines with the template file name.
        /// </summary>
        public static string TemplatePath { get; set; }

        /// <summary>
        /// Path.Combine throws if TemplatePath is null, so it must be set before this is called.
        /// </summary>
        internal static string GetTempExcelFilePath()
        {
            return Path.Combine(TemplatePath, "Templatefile.xlsx");
        }

        /// <summary>
        /// The getter has side effects: it updates IsExportButtonEnabled and, for a non-empty path,
        /// stores the path in UserSettings.
        /// </summary>
        public string ExcelExportFilePath
        {
            get
            {
                // The path is compared only with "", so a null path counts as non-empty here.
                if (_ExcelExportFilePath != "")
                {
                    IsExportButtonEnabled = true;
                    UserSettings.GetInstance().ExcelExportFilePath = _ExcelExportFilePath;
                }
                else
                {
                    IsExportButtonEnabled = false;
                }
                return _ExcelExportFilePath;
            }

            set
            {
                _ExcelExportFilePath = value;
                RaisePropertyChanged(nameof(ExcelExportFilePath));

                // When noPath is 0, only the new-sheet title is updated. Otherwise the sheet list
                // is reloaded from the new file.
                if (noPath == 0)
                {
                    CheckAndSetExportNewSheetTitle();
                }
                else
                {
                    FillSheetNames(_ExcelExportFilePath);
                }

                // Repeats the getter's logic so that the button state and the saved setting update
                // as soon as the path is set.
                if (_ExcelExportFilePath != "")
                {
                    IsExportButtonEnabled = true;
                    UserSettings.GetInstance().ExcelExportFilePath = _ExcelExportFilePath;
                }
                else
                {
                    IsExportButtonEnabled = false;
                }
            }
        }

        /// <summary>
        /// Returns the sheet names in workbook order, or null when the file is missing or fails to
        /// load, so callers must check for null.
        /// </summary>
        internal static List<string> GetWorkSheets(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    IWorkbook wb = Factory.GetWorkbook(path);
                    return wb.Worksheets.Cast<IWorksheet>().Select(s => s.Name).ToList(); ;
                }
            }
            catch (Exception)
            {
                return null;
            }
            return null;
        }

        public void FillSheetNames(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                // Reads the sheets through the ExcelExportFilePath property rather than the path
                // argument, and that property's getter also updates the export button and the
                // saved setting.
                var worksheets = GetWorkSheets(ExcelExportFilePath);
                // A null or empty result leaves SheetNames and ExportSheetName unchanged.
                if (worksheets != null && worksheets.Count() > 0)
                {
                    // The current choice is saved before the list is cleared so that it can be
                    // restored afterwards.
                    var tmpExportSheetName = ExportSheetName;
                    SheetNames.Clear();
                    foreach (var sheet in worksheets)
                    {
                        SheetNames.Add(sheet);
                    }

                    // Keeps the previous sheet if the new workbook still has it, and otherwise
                    // picks the first. For example, a prior "Styles" with sheets ["Sheet1",
                    // "Styles"] stays "Styles", but with only ["Sheet1"] it becomes "Sheet1".
                    ExportSheetName = SheetNames.Any(sn => sn == tmpExportSheetName) ? tmpExportSheetName : SheetNames[0];
                }
            }
        }
    }
}
