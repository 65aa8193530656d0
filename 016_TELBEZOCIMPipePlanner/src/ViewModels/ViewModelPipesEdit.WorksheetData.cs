/*
 * Fills a SpreadsheetGear worksheet with pipe network part attributes and keeps the DataTable
 * dtPartData, keyed by part id, in step with it. Row 0 of the sheet holds headers that are matched
 * to PropertyList by DisplayName, and column 0 holds part ids. The writing methods take values
 * from attribute lists or from existing dtPartData rows, then style each cell through
 * Common.SetCellStyle and SetCellsProperties. RefreshWorksheet takes the Excel lock, picks the
 * parts to show, removes sheet rows, re-adds the parts and reloads the table.
 * UpdateWorkbookPredefinedColumns must run before any Rows.Find call, because it sets the table's
 * primary key.
 */
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.PipePlanner.BackgroundProcessor;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.AutoCAD.DataExtension;
using TELBEZO.AutoCAD.DataExtension.ModelDataExtensions;
using TELBEZO.C3D.Shared.AutoCAD;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;
using SpreadsheetGear;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using TELBEZO.CIM.PipePlanner.Enums;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        /// <summary>
        /// Writes part row i on the sheet and adds a new dtPartData row for it, taking each value
        /// from partAttributes by part id and attribute id. Column 0 gets the id in light grey with
        /// a hairline border. Columns whose header matches no property, or that have no attribute
        /// value for this part, stay blank in both the sheet and the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrepareExportDataFromSelection(IWorksheet oSheet, int i, PipeNetworkPart item, List<AttributeValue> partAttributes)
        {
            oSheet.Cells.Range[i, 0].Value = item.NetworkPartId.ToString();
            oSheet.Cells.Range[i, 0].Interior.Color = Color.FromArgb(232, 232, 232);
            oSheet.Cells.Range[i, 0].Borders.Color = Color.FromArgb(10, 10, 10);
            oSheet.Cells.Range[i, 0].Borders.Weight = BorderWeight.Hairline;
            DataRow oNewRow = dtPartData.NewRow();
            oNewRow[0] = item.NetworkPartId;

            // UsedRange.ColumnCount counts the header columns; the loop starts at 1 to skip the id
            // column.
            int lastCol = oSheet.UsedRange.ColumnCount;
            if (PropertyList.Count > 0)
            {
                for (int j = 1; j < lastCol; j++)
                {
                    // The header is trimmed only for the property match; the untrimmed header text
                    // below names the DataTable column.
                    var propName = oSheet.Cells[0, j].Value.ToString().Trim();
                    var prop = PropertyList.FirstOrDefault(v => v.DisplayName == propName);
                    if (prop != null)
                    {
                        var colValue = partAttributes.FirstOrDefault(v => v.PartId == item.NetworkPartId && v.Id == prop.AttId);
                        if (colValue != null)
                        {
                            var colName = oSheet.Cells[0, j].Value.ToString();
                            // Columns are created on demand, so the table gains a column only once
                            // some part has a value for it.
                            if (!dtPartData.Columns.Contains(colName))
                                dtPartData.Columns.Add(colName);
                            oNewRow[colName] = colValue.Value;
                            Common.SetCellStyle(oSheet.Cells[i, j], prop, colValue.Value, true);
                            SetCellsProperties(item, prop, oSheet.Cells.Range[i, j]);
                        }
                    }
                }
            }
            dtPartData.Rows.Add(oNewRow);

            // Commits after each part, so the table holds no pending changes when the next row is
            // written.
            dtPartData.AcceptChanges();
            // Column widths are refitted over the whole used range after every row, so they follow
            // the longest value written so far.
            oSheet.Cells[oSheet.UsedRange.Address].WrapText = false;
            oSheet.Cells[oSheet.UsedRange.Address].Columns.AutoFit();
        }

        /// <summary>
        /// Redraws row i for a part whose row already exists in dtPartData, reading each matching
        /// column's value from that row. When partAttributes is given and either isFromDB is true
        /// or the property Id is 8, the attribute value first overwrites the table cell. A part
        /// with no table row gets its id written in column 0, but its other cells are left
        /// unstyled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrepareExportData(IWorksheet oSheet, int i, PipeNetworkPart item, List<AttributeValue> partAttributes = null, bool isFromDB = false)
        {
            // A null part returns before anything is written to the sheet.
            if (item == null)
                return;

            oSheet.Cells.Range[i, 0].Value = item.NetworkPartId.ToString();

            if (item != null)
            {
                oSheet.Cells.Range[i, 0].Interior.Color = Color.FromArgb(232, 232, 232);
                oSheet.Cells.Range[i, 0].Borders.Color = Color.FromArgb(10, 10, 10);
                oSheet.Cells.Range[i, 0].Borders.Weight = BorderWeight.Hairline;
            }

            int lastCol = oSheet.UsedRange.ColumnCount;
            for (int j = 1; j < lastCol; j++)
            {
                var propName = string.Empty;
                string colName = oSheet.Cells[0, j].Value?.ToString().Trim();
                var prop = PropertyList.FirstOrDefault(v => v.DisplayName == colName);
                if (prop != null)
                {
                    // Find searches by the PartId primary key; DataRowCollection.Find throws when
                    // the table has no primary key.
                    var dataRow = dtPartData.Rows.Find(item.NetworkPartId);
                    if (dataRow != null)
                    {
                        {
                            if (partAttributes != null && (isFromDB || (prop.Id == 8)))
                            {
                                var colValue = partAttributes.FirstOrDefault(v => v.PartId == item.NetworkPartId && v.Id == prop.AttId);
                                if (colValue != null)
                                {
                                    propName = colValue.Value;
                                    if (!dtPartData.Columns.Contains(colName))
                                        dtPartData.Columns.Add(colName);
                                    dataRow[colName] = propName;
                                }
                            }
                            // The shown value is always read back from the table row, whether it
                            // was just set or stored earlier; an unset cell is DBNull, whose
                            // ToString gives an empty string.
                            propName = dataRow[colName].ToString();
                            // Group separators are added only to the displayed text, and only when
                            // not loading from the database and the digit grouping setting is
                            // Comma; the table keeps the raw text.
                            if (!isFromDB)
                            {
                                string pVal = propName;
                                if (Common.DigitGroup == Digitgroup.Comma)
                                {
                                    pVal = pVal.AddGroupSeparator();
                                }
                                propName = pVal;
                            }
                        }

                        Common.SetCellStyle(oSheet.Cells[i, j], prop, propName, true);
                        SetCellsProperties(item, prop, oSheet.Cells.Range[i, j]);
                    }
                }
            }

            // Only database loads commit here; other calls leave any attribute writes pending in
            // the table.
            if (isFromDB)
                dtPartData.AcceptChanges();
            oSheet.Cells[oSheet.UsedRange.Address].WrapText = false;
            oSheet.Cells[oSheet.UsedRange.Address].Columns.AutoFit();
        }

        /// <summary>
        /// Acts only for structures and the property named "Adjust Rim to Surface". It passes the
        /// structure's AutomaticRimSurfaceAdjustment flag as the first argument to
        /// SetAutoFormatCellStyle. It does nothing when DBObject is not a Civil Structure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetCellsProperties(PipeNetworkPart part, PropertyItem prop, IRange range)
        {
            if (part.Type == NetworkType.Structure && prop.Name.ToString().Equals("Adjust Rim to Surface"))
            {
                var obj = part.DBObject as Autodesk.Civil.DatabaseServices.Structure;
                if (obj != null)
                {
                    if (obj.AutomaticRimSurfaceAdjustment)
                    {
                        Common.SetAutoFormatCellStyle(range, true, true);
                    }
                    else
                        Common.SetAutoFormatCellStyle(range, false, true);
                }
            }
        }

        /// <summary>
        /// Fills sheet column i, named colName, for every data row from row 1 up to but not
        /// including UsedRange.RowCount. It creates the table column and any missing table row
        /// keyed by the id in column 0. Each cell first gets the auto-format style for the
        /// property's read-only flag. When the part is in _Comps and has a value for its attribute
        /// named colName, that value is stored, committed and styled. An exception in one row is
        /// swallowed, and the loop moves on to the next row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrepareExportData(IWorksheet oSheet, int i, string colName, List<AttributeValue> partAttributes)
        {

            if (!dtPartData.Columns.Contains(colName))
                dtPartData.Columns.Add(colName);

            for (int index = 1; index < oSheet.UsedRange.RowCount; index++)
            {
                try
                {
                    var propName = oSheet.Cells[index, 0].Value?.ToString();
                    var dataRow = dtPartData.Rows.Find(propName);
                    if (dataRow == null)
                    {
                        dataRow = dtPartData.NewRow();
                        // long.Parse throws on an empty or non-numeric id, and the catch then
                        // skips that row.
                        dataRow[0] = long.Parse(propName);
                        dtPartData.Rows.Add(dataRow);
                    }
                    var prop = PropertyList.FirstOrDefault(v => v.DisplayName == colName);
                    Common.SetAutoFormatCellStyle(oSheet.Cells.Range[index, i], prop != null ? prop.IsReadOnly : false, true);
                    var part1 = _Comps.FirstOrDefault(w => w.NetworkPartId == Convert.ToInt64(oSheet.Cells[index, 0].Value));
                    if (part1 != null && partAttributes != null)
                    {
                        var colValue = partAttributes.FirstOrDefault(v => v.PartId == part1.NetworkPartId && v.Id == part1.PartAttributes.FirstOrDefault(w => w.Name == colName).Id);
                        if (colValue != null)
                        {
                            dataRow[colName] = colValue.Value;
                            dtPartData.AcceptChanges();
                            // For properties whose group name contains "Properties", the read-only
                            // flag is copied from each value onto the shared PropertyItem, so the
                            // last row that has a value decides the flag.
                            if (prop.Group.Name.ToString().Contains("Properties"))
                                prop.IsReadOnly = colValue.IsReadOnly;
                            
                            Common.SetCellStyle(oSheet.Cells[index, i], prop, colValue.Value, true);
                            SetCellsProperties(part1, prop, oSheet.Cells.Range[index, i]);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            oSheet.Cells[oSheet.UsedRange.Address].WrapText = false;
            oSheet.Cells[oSheet.UsedRange.Address].Columns.AutoFit();
        }

        /// <summary>
        /// Rewrites column i only from values already in dtPartData, with no attribute lookup. Rows
        /// whose id is not in the table are skipped, and an error such as a missing column is
        /// swallowed for that row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrepareExportData(IWorksheet oSheet, int i, PropertyItem prop)
        {
            for (int index = 1; index < oSheet.UsedRange.RowCount; index++)
            {
                try
                {
                    var partNetworkId = oSheet.Cells[index, 0].Value?.ToString();
                    var dataRow = dtPartData.Rows.Find(partNetworkId);
                    if (dataRow == null)
                    {
                        continue;
                    }
                    var value = dataRow[prop.DisplayName].ToString();
                    Common.SetCellStyle(oSheet.Cells[index, i], prop, value, true);
                }
                catch (Exception)
                {
                }
            }
            oSheet.Cells[oSheet.UsedRange.Address].WrapText = false;
            oSheet.Cells[oSheet.UsedRange.Address].Columns.AutoFit();
        }

        /// <summary>
        /// With toBackup and a selection, collects the parts of the selected data rows and drops
        /// those rows from dtPartData. Otherwise it takes every part in _Comps whose DataFolder's
        /// first value equals ParentFolder. It then removes sheet rows, re-adds the collected parts
        /// and reloads the table. The finally block releases the lock, clears ChangeAllow, ends
        /// progress and re-enables the form, even after an error has been shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RefreshWorksheet(bool toBackup = false)
        {
            IsFormEnable = false;
            try
            {
                ExcelHandler.GetLock();
                var compList = new List<PipeNetworkPart>();
                if (toBackup && ExcelHandler.RangeSelection != null)
                {
                    int lastRow = ActiveWorksheet.UsedRange.RowCount;

                    if (ExcelHandler.RangeSelection != null)
                    {
                        int count = ExcelHandler.RangeSelection.Rows.RowCount;
                        int progressValue = 1;
                        for (int row = 0; row < ExcelHandler.RangeSelection.Rows.RowCount; row++)
                        {
                            // Row 0 is the header, and rows at or past lastRow lie outside the
                            // used range, so blank selected rows below the data are ignored.
                            if (ExcelHandler.RangeSelection.Rows[row, 0].EntireRow.Row != 0 && ExcelHandler.RangeSelection.Rows[row, 0].EntireRow.Row < lastRow)
                            {
                                var cell = ExcelHandler.RangeSelection.Rows[row, 0].EntireRow.Cells[0, 0].Value;
                                if (cell != null && !string.IsNullOrEmpty(cell.ToString()))
                                {
                                    long _tPartId;
                                    if (long.TryParse(cell.ToString(), out _tPartId))
                                        compList.AddRange(_Comps.Where(v => v.NetworkPartId == _tPartId));
                                    // TryParse leaves 0 when it fails, so this check skips
                                    // unparsable ids.
                                    if (_tPartId != 0)
                                    {
                                        var dataRow = dtPartData.Rows.Find(_tPartId);
                                        if (dataRow != null)
                                            dtPartData.Rows.Remove(dataRow);
                                    }
                                }
                                // With 4 qualifying selected rows, progress reads 25, 50, 75, 100;
                                // skipped rows do not advance it.
                                UpdateProgressState(progressValue++ * 100 / count,
                                    "Removing worksheet records that are not in selection", "Please wait until row removing completes");
                            }
                        }
                        dtPartData.AcceptChanges();
                    }
                }
                else
                    compList = _Comps.Where(v => v.DataFolder.GetValue(0, 0).CompareTo(ParentFolder) == 0).ToList();

                RemoveAllSelectedRows(toBackup);
                AddComponentsToTable(compList);

                if (MSelected != null)
                    RefreshRibbon(null);
                LoadTableData();

                return;
            }
            catch (Exception e)
            {
                ExceptionHandler.Show(e, "Error while refreshing worksheet", WindowHandle);
            }
            finally
            {
                ExcelHandler.ReleaseLock();
                ChangeAllow = false;
                FinishProgress();
                IsFormEnable = true;
            }
        }

        /// <summary>
        /// On an empty table, adds the Int64 PartId column and makes it the primary key that every
        /// Rows.Find call in these methods searches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UpdateWorkbookPredefinedColumns(IWorksheet oSheet)
        {
            Common.UpdateWorkbookPredefinedColumns(oSheet);
            if (dtPartData.Columns.Count == 0)
            {
                var column = dtPartData.Columns.Add("PartId", typeof(Int64));
                dtPartData.PrimaryKey = new DataColumn[] { column };
            }
        }

        /// <summary>
        /// Deletes sheet column count, its table column, and its PropertyList and PartAttributes
        /// entries, but only when every data row in that column is empty. The flag turns true on
        /// the first non-empty cell and stops the scan, so a single cell holding "0" keeps the
        /// column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveColumnData(int count, string colName)
        {
            bool isEmpyCol = false;
            for (int j1 = 1; j1 < ExcelHandler.ActiveWorksheet.UsedRange.RowCount; j1++)
            {
                var val = ExcelHandler.ActiveWorksheet.Cells[j1, count].Value;
                if (val != null && !string.IsNullOrEmpty(val.ToString()))
                {
                    isEmpyCol = true;
                    break;
                }
            }
            if (!isEmpyCol)
            {
                ExcelHandler.ActiveWorksheet.Cells[1, count].EntireColumn.Delete();
                if (dtPartData.Columns.Contains(colName))
                    dtPartData.Columns.Remove(colName);
                PropertyList.RemoveAll(x => x.DisplayName == colName);
                PartAttributes.RemoveAll(x => x.Name == colName);
            }
        }

        /// <summary>
        /// Fetches values through GetData, makes sure each part has a table row and each property
        /// has a column named by DisplayName, and copies the matches in. It commits once and
        /// returns the fetched list so callers can reuse it for cell styling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<AttributeValue> GetAssignedData(List<PropertyItem> InViewAttributes, List<PipeNetworkPart> PipePartsList)
        {
            var partAttributes = GetData(PipePartsList, InViewAttributes);

            foreach (var part in PipePartsList)
            {
                var dataRow = dtPartData.Rows.Find(part.NetworkPartId);
                if (dataRow == null)
                {
                    dataRow = dtPartData.NewRow();
                    dataRow[0] = part.NetworkPartId;
                    dtPartData.Rows.Add(dataRow);
                }
                foreach (var prop in InViewAttributes)
                {
                    if (!dtPartData.Columns.Contains(prop.DisplayName))
                        dtPartData.Columns.Add(prop.DisplayName);
                    // Values are matched by part and attribute id, so every part receives its own
                    // value.
                    var colValue = partAttributes.FirstOrDefault(x => x.PartId == part.NetworkPartId && x.Id == prop.AttId);
                    if (colValue != null)
                        dataRow[prop.DisplayName] = colValue.Value;
                }
            }
            dtPartData.AcceptChanges();
            return partAttributes;
        }

        /// <summary>
        /// Without toBackup, clears every data row from the sheet. The Full sheet then empties the
        /// table, while the pipe and structure sheets keep only rows of their own part type. With
        /// toBackup, deletes selected rows that lie between the header and the end of the used
        /// range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveAllSelectedRows(bool toBackup = true)
        {
            if (!toBackup)
            {
                ExcelHandler.EndEdit();
                // UsedRange is re-read after each deletion, so the loop stops once only the header
                // row remains.
                for (int lastRow = ActiveWorksheet.UsedRange.RowCount; lastRow > 1; lastRow = ActiveWorksheet.UsedRange.RowCount)
                {
                    ExcelHandler.ActiveWorksheet.Cells[lastRow - 1, 0].EntireRow.Delete();
                }

                if (SelectedTabIndex == WorkbookSheet.Full)
                    dtPartData.Rows.Clear();
                else
                    FilterDataTableBySheet(SelectedTabIndex);
                dtPartData.AcceptChanges();
            }
            else
            {
                if (ExcelHandler.RangeSelection != null)
                {
                    ExcelHandler.EndEdit();
                    var lastRow = ActiveWorksheet.UsedRange.RowCount;
                    for (int row = 0; row < ExcelHandler.RangeSelection.Rows.RowCount; row++)
                    {
                        if (ExcelHandler.RangeSelection.Rows[row, 0].EntireRow.Row != 0 && ExcelHandler.RangeSelection.Rows[row, 0].EntireRow.Row < lastRow)
                        {
                            // Each qualifying pass deletes the row at the top of the selection.
                            ExcelHandler.RangeSelection.Rows[0, 0].EntireRow.Delete();
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditResetData()
        {
            // The edit reset runs as EditWithLock inside ExcelHandler.WithLock.
            ExcelHandler.WithLock(EditWithLock);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FilterDataTableBySheet(WorkbookSheet sheet)
        {
            // Sheets other than Structure and Pipe leave results null, and so remove no rows;
            // nothing is removed either when _Comps has no part of the sheet's type.
            IEnumerable<long> results = null;
            if (sheet == WorkbookSheet.Structure)
                results = _Comps.Where(x => x.Type == NetworkType.Structure).Select(x => (long)x.NetworkPartId);
            else if (sheet == WorkbookSheet.Pipe)
                results = _Comps.Where(x => x.Type == NetworkType.Pipe).Select(x => (long)x.NetworkPartId);
            if (results != null && results.Count() > 0)
            {
                // Builds a DataTable filter such as "PartId not in (12,15)" and removes
                // every row whose id is not of the sheet's part type, leaving only pipes or only
                // structures.
                string search = "PartId not in (" + string.Join(",", results) + ")";
                // ToList snapshots the selected rows first, so the removals run over that list
                // rather than over the table being changed.
                dtPartData.Select(search).ToList().ForEach(x => dtPartData.Rows.Remove(x));
            }
        }
    }
}
