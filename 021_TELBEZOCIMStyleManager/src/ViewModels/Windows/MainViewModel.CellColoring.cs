/*
 * Checks one edited spreadsheet cell against a reference row and either puts the stored value back
 * or records the change as an edit. SetColorAndValue handles cells that hold a value. For a few
 * columns it passes an empty cell to SetColorAndValueNull, which applies the same rules. A
 * restored cell gets black upright text on a light gray fill, and a recorded edit gets red italic
 * text. Each recorded edit appends the column's UserSettings.ColumnOrder entry to the row's
 * edit-name cell and to the matching AllStyleListDataTable row, writes the new value into that
 * table, and then passes the table to CopyDataTableRedoUndo.
 */
using TELBEZO.C3D.Shared.ViewModels;
using System.Data;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using DataTable = System.Data.DataTable;
using TELBEZO.CIM.StyleManager.Settings;
using System.Diagnostics;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{


    public partial class MainViewModel : CivilMainViewModelBase
    {

        #region Methods

        /// <summary>
        /// Compares the cell at row i and column index with column index of the first row of
        /// DtCheck; rangeFont only supplies the workbook set used to build the cell addresses.
        /// Nothing happens when the texts match, or when the cell is empty and index is not one of
        /// the columns passed on to SetColorAndValueNull.
        /// </summary>
        private void SetColorAndValue(WorkbookView WbvSheet,IRange rangeFont,int i ,IRange editNameCell, DataTable DtCheck, int index)
        {
            SpreadsheetGear.IRange cell_value = WbvSheet.ActiveWorksheet.Cells[rangeFont.WorkbookSet.GetAddress(i, index)];
            // idCell and styleNameCell are read from the same row i, so the Id and the style kind
            // always belong to the edited row.
            SpreadsheetGear.IRange idCell = WbvSheet.ActiveWorksheet.Cells[rangeFont.WorkbookSet.GetAddress(i, UserSettings.ColumnId)];
            SpreadsheetGear.IRange styleNameCell = WbvSheet.ActiveWorksheet.Cells[rangeFont.WorkbookSet.GetAddress(i, UserSettings.ColumnStyleName)];
            if (cell_value != null && cell_value.Value != null)
            {
                Trace.WriteLine(cell_value.Value);
                var DtCheckValue = DtCheck.Rows[0][index].ToString();
                // For these columns the reference text has its apostrophes removed before
                // comparing, so a stored "'2.5" becomes "2.5" and matches a cell showing 2.5, and
                // no edit is recorded.
                if (index == UserSettings.ColumnLayer || index == UserSettings.ColumnReadabilityBias || index == UserSettings.ColumnTextHeightTitle || index == UserSettings.ColumnTextHeightHeader || index == UserSettings.ColumnTextHeightData)
                {
                    DtCheckValue = DtCheck.Rows[0][index].ToString().Replace("'", "");
                }
                if (DtCheckValue != cell_value.Value.ToString())
                {
                    // Set to 1 when one of the restore branches below puts the reference value
                    // back; while it stays 0 the new value is kept and recorded.
                    var exitModif = 0;
                    // If the style name cell is empty, none of the restore branches run, so any
                    // difference is recorded as an edit.
                    if (styleNameCell.Value != null)
                    {
                        
                        Trace.WriteLine(styleNameCell.Value);
                        if (styleNameCell.Value.ToString() == "LabelStyle")
                        {
                            
                            // For a LabelStyle row, a change in any of these columns is undone.
                            // Example: the reference holds "'2.5" in the title text height column
                            // and the user types 3, so the cell is reset to "2.5" on a gray fill.
                            // That column is not in the TableStyle list, so in a TableStyle row
                            // the 3 is recorded instead.
                            if (index == UserSettings.ColumnType || index == UserSettings.ColumnDateModified || index == UserSettings.ColumnOrientationReference ||
                                index == UserSettings.ColumnForcedInsertion || index == UserSettings.ColumnForceInsideCurve || index == UserSettings.ColumnWrapText ||
                                index == UserSettings.ColumnMaintainViewOrientation || index == UserSettings.ColumnRepeatTitleInSplitTables ||
                                index == UserSettings.ColumnRepeatColumnHeadersInSplitTables || index == UserSettings.ColumnTransposeTable || 
                                index == UserSettings.ColumnTextHeightTitle || index == UserSettings.ColumnTextHeightHeader || index == UserSettings.ColumnTextHeightData ||
                                index == UserSettings.ColumnTextStyleTitle || index == UserSettings.ColumnTextStyleHeader || index == UserSettings.ColumnTextStyleData ||
                                index == UserSettings.ColumnSortData || index == UserSettings.ColumnSortColumn || index == UserSettings.ColumnSortOrder)
                            {
                                cell_value.Font.Italic = false;
                                cell_value.Font.Color = Colors.Black;
                                cell_value.Interior.Color = Color.FromArgb(235, 235, 235);
                                cell_value.Value = DtCheckValue;
                                exitModif = 1;

                            }

                        }
                        else if (styleNameCell.Value.ToString() == "TableStyle")
                        {
                            
                            // For a TableStyle row, a change to any of these columns is undone in
                            // the same way.
                            if (index == UserSettings.ColumnType || index == UserSettings.ColumnDateModified || index == UserSettings.ColumnTextStyle ||
                                index == UserSettings.ColumnLabelVisibility || index == UserSettings.ColumnLayer || index == UserSettings.ColumnOrientationReference ||
                                index == UserSettings.ColumnForcedInsertion || index == UserSettings.ColumnForceInsideCurve || index == UserSettings.ColumnPlanReadable ||
                                index == UserSettings.ColumnReadabilityBias || index == UserSettings.ColumnFlipAnchorsWithText)
                            {
                                cell_value.Font.Italic = false;
                                cell_value.Font.Color = Colors.Black;
                                cell_value.Interior.Color = Color.FromArgb(235, 235, 235);
                                cell_value.Value = DtCheckValue;
                                exitModif = 1;

                            }

                        }else if(index != UserSettings.ColumnName && index != UserSettings.ColumnDescription && index != UserSettings.ColumnCreatedBy)
                        {
                            // A row of any other style kind has every change undone except in the
                            // Name, Description and CreatedBy columns. Those three columns are in
                            // neither list above, so for every style kind a change to them is
                            // recorded.
                            cell_value.Font.Italic = false;
                            cell_value.Font.Color = Colors.Black;
                            cell_value.Interior.Color = Color.FromArgb(235, 235, 235);
                            cell_value.Value = DtCheckValue;
                            exitModif = 1;
                        }
                    }

                    if (exitModif == 0)
                    {
                        Trace.WriteLine(cell_value.Value);
                        Trace.WriteLine(DtCheckValue);
                        cell_value.Font.Italic = true;
                        cell_value.Font.Color = Color.FromArgb(255, 0, 0);
                        cell_value.Interior.Color = Colors.White;


                        // The edit-name cell collects a comma-separated list of edited columns;
                        // when the cell starts empty, the text begins with a comma.
                        editNameCell.Value = editNameCell.Value ?. ToString() + "," + UserSettings.ColumnOrder[index];

                        // dtNew refers to the same DataTable object as AllStyleListDataTable, so
                        // the writes below change that table directly.
                        var dtNew = AllStyleListDataTable;
                        // The row is found by matching the Id column against the text of the row's
                        // Id cell, and only the first match is changed.
                        string filterCondition = "Id = '" + idCell.Value ?. ToString() + "'";
                        var rows = dtNew.Select(filterCondition);
                        
                        // Table columns sit one position to the right of the sheet columns, so
                        // both the edit-name column and the value column use +1. Entries here are
                        // separated by ", " rather than the "," used in the sheet.
                        rows[0][UserSettings.ColumnEditName + 1] = rows[0][UserSettings.ColumnEditName + 1] ?. ToString() + ", " + UserSettings.ColumnOrder[index];
                        // For these columns the new value is stored with a leading apostrophe, the
                        // same form that is stripped before comparing, so a typed 3 is stored as
                        // "'3".
                        if (index == UserSettings.ColumnReadabilityBias || index == UserSettings.ColumnTextHeightTitle || index == UserSettings.ColumnTextHeightHeader || index == UserSettings.ColumnTextHeightData)
                        {
                            rows[0][index + 1] = "'"+cell_value.Value ?. ToString();
                        }
                        else if (index == UserSettings.ColumnLayer && char.IsDigit(cell_value.Value.ToString(), 0))
                        {
                            // A layer value whose first character is a digit also gets a leading
                            // apostrophe, so 10A is stored as "'10A"; other layer values are
                            // stored as typed.
                            rows[0][index + 1] = "'" + cell_value.Value?.ToString();
                        }
                        else
                        {
                            rows[0][index + 1] = cell_value.Value ?. ToString();
                        }
                        // AcceptChanges commits the pending changes, so the edited row no longer
                        // shows as modified.
                        dtNew.AcceptChanges();
                        // The same table object is assigned back through the property before
                        // CopyDataTableRedoUndo receives it.
                        AllStyleListDataTable = dtNew;
                        CopyDataTableRedoUndo(AllStyleListDataTable);
                    }
                }
            }else if(index == UserSettings.ColumnType || index == UserSettings.ColumnDateModified || index == UserSettings.ColumnName || index == UserSettings.ColumnDescription || index == UserSettings.ColumnCreatedBy
                || index == UserSettings.ColumnReadabilityBias || index == UserSettings.ColumnTextHeightTitle || index == UserSettings.ColumnTextHeightHeader || index == UserSettings.ColumnTextHeightData)
            {
                // Reached only for an empty cell in one of the columns listed above; an empty cell
                // in any other column is left untouched.
                SetColorAndValueNull(editNameCell, DtCheck, index, cell_value, idCell, styleNameCell);
            }
            
        }
        /// <summary>
        /// Handles an emptied cell. If the reference value is empty, nothing has changed and
        /// nothing is done. Otherwise the restore rules of SetColorAndValue apply, and if no rule
        /// restores the value, the clearing is recorded and the table entry becomes an empty
        /// string.
        /// </summary>
        private void SetColorAndValueNull(IRange editNameCell, DataTable DtCheck, int index, IRange cellvalue, IRange idCell, IRange styleNameCell)
        {
            // The only caller passes a cell whose Value is null, so this check passes on that
            // path.
            if ((string)cellvalue.Value == null)
            {
                
                Trace.WriteLine(DtCheck.Rows[0][index].ToString());
                Trace.WriteLine((string)cellvalue.Value);
                if (DtCheck.Rows[0][index].ToString() != "")
                {
                    
                    // Unlike SetColorAndValue, this uses the reference text with its apostrophes
                    // kept, so a restored cell gets the stored text exactly as it is.
                    var DtCheckValueNull = DtCheck.Rows[0][index].ToString();
                    var exitmodifNull = 0;
                    if (styleNameCell.Value != null)
                    {
                        Trace.WriteLine(styleNameCell.Value);
                        if (styleNameCell.Value.ToString() == "LabelStyle")
                        {

                            if (index == UserSettings.ColumnType || index == UserSettings.ColumnDateModified || index == UserSettings.ColumnOrientationReference ||
                                index == UserSettings.ColumnForcedInsertion || index == UserSettings.ColumnForceInsideCurve || index == UserSettings.ColumnWrapText ||
                                index == UserSettings.ColumnMaintainViewOrientation || index == UserSettings.ColumnRepeatTitleInSplitTables ||
                                index == UserSettings.ColumnRepeatColumnHeadersInSplitTables || index == UserSettings.ColumnTransposeTable ||
                                index == UserSettings.ColumnTextHeightTitle || index == UserSettings.ColumnTextHeightHeader || index == UserSettings.ColumnTextHeightData ||
                                index == UserSettings.ColumnTextStyleTitle || index == UserSettings.ColumnTextStyleHeader || index == UserSettings.ColumnTextStyleData ||
                                index == UserSettings.ColumnSortData || index == UserSettings.ColumnSortColumn || index == UserSettings.ColumnSortOrder)
                            {
                                cellvalue.Font.Italic = false;
                                cellvalue.Font.Color = Colors.Black;
                                cellvalue.Interior.Color = Color.FromArgb(235, 235, 235);
                                cellvalue.Value = DtCheckValueNull;
                                exitmodifNull = 1;

                            }

                        }
                        else if (styleNameCell.Value.ToString() == "TableStyle")
                        {

                            if (index == UserSettings.ColumnType || index == UserSettings.ColumnDateModified || index == UserSettings.ColumnTextStyle ||
                                index == UserSettings.ColumnLabelVisibility || index == UserSettings.ColumnLayer || index == UserSettings.ColumnOrientationReference ||
                                index == UserSettings.ColumnForcedInsertion || index == UserSettings.ColumnForceInsideCurve || index == UserSettings.ColumnPlanReadable ||
                                index == UserSettings.ColumnReadabilityBias || index == UserSettings.ColumnFlipAnchorsWithText)
                            {
                                cellvalue.Font.Italic = false;
                                cellvalue.Font.Color = Colors.Black;
                                cellvalue.Interior.Color = Color.FromArgb(235, 235, 235);
                                cellvalue.Value = DtCheckValueNull;
                                exitmodifNull = 1;

                            }

                        }else if(index != UserSettings.ColumnName && index != UserSettings.ColumnDescription && index != UserSettings.ColumnCreatedBy)
                        {
                            cellvalue.Font.Italic = false;
                            cellvalue.Font.Color = Colors.Black;
                            cellvalue.Interior.Color = Color.FromArgb(235, 235, 235);
                            cellvalue.Value = DtCheckValueNull;
                            exitmodifNull = 1;
                        }
                    }

                    // A recorded clearing gets red italic text, but its fill colour is not changed
                    // here.
                    if (exitmodifNull == 0)
                    {
                        cellvalue.Font.Italic = true;
                        cellvalue.Font.Color = Color.FromArgb(255, 0, 0);
                        editNameCell.Value = editNameCell.Value ?. ToString() + "," + UserSettings.ColumnOrder[index];
                        var dtNew = AllStyleListDataTable;
                        string filterCondition = "Id = '" + idCell.Value ?. ToString() + "'";
                        var rows = dtNew.Select(filterCondition);

                        rows[0][UserSettings.ColumnEditName + 1] = rows[0][UserSettings.ColumnEditName + 1] ?. ToString() + ", " + UserSettings.ColumnOrder[index];

                        // The cleared column is stored as an empty string, using the same +1
                        // column offset as above.
                        rows[0][index + 1] = "";

                        dtNew.AcceptChanges();
                        AllStyleListDataTable = dtNew;
                        CopyDataTableRedoUndo(AllStyleListDataTable);
                    }
                }
            }
        }

        #endregion Methods
    }
}
