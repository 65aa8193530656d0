/*
 * Moves Civil 3D pipe network parts into a SpreadsheetGear edit workbook and writes edited
 * workbook values back to the drawing. Parts enter through AddPartsToWorkBook, which writes one
 * sheet row per part and mirrors each row into the middle-grid DataTable, then adds derived
 * property columns and re-sorts. AppendPropertyItemToSheet adds property columns for parts already
 * present. Row 0 of the sheet holds property headers and column 0 holds part ids, and later steps
 * use the header text to match values back to properties. The RefillSheets overloads rewrite rows
 * from row 1 onward, and UpdateC3DFile pushes an imported DataTable into the drawing inside one
 * transaction, with sheet writes run under the workbook view's lock.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.CIM.PipePlanner.UserControls;
using TELBEZO.Wpf.Shared;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Exception = System.Exception;


namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        /// <summary>
        /// Adds parts that are not yet in the workbook, then fills derived columns, re-sorts and
        /// refreshes the grids. Any error is shown to the user rather than thrown, and the form is
        /// re-enabled in finally, even on the early return for a null or empty list.
        /// </summary>
        internal void AddPartsToWorkBook(List<PipeNetworkPart> pipeNetworkParts, bool bRemovePartsFromLeftGrid = true)
        {
            UpdateProgressState(-1, "Processing..", "Please wait...", true, false);
            IsFormEnable = false;
            try
            {
                if (pipeNetworkParts == null || pipeNetworkParts.Count == 0) return;

                var partIds = WbViewParts.GetCurrentWorkbookParts();

                // Mutates the caller's list: parts whose id is already in the workbook are
                // dropped, so they are neither written twice nor passed to the derived-property
                // steps below.
                pipeNetworkParts.RemoveAll(p => partIds.Any(id => p.NetworkPartId == id));
                AddPartsToSheets(pipeNetworkParts, bRemovePartsFromLeftGrid);

                // Each call returns the property items it added for the new parts; they are pooled
                // so that the sheet and property lists are refreshed once rather than three times.
                var addCalculatedPropertyItems = AddCalculatedPropertiesToWorkBook(pipeNetworkParts);
                var addPipePropertyItems = AddPipeInOutPropertiesToWorkBook(pipeNetworkParts);
                var addCatchmentPropertyItems = AddCatchmentPropertiesToWorkBook(pipeNetworkParts);

                List<PropertyItem> refillSheet = [];

                refillSheet.AddRange(addCalculatedPropertyItems);
                refillSheet.AddRange(addPipePropertyItems);
                refillSheet.AddRange(addCatchmentPropertyItems);

                if (refillSheet.Count() > 0)
                {
                    RefreshSheetAndProperties(refillSheet);
                    refillSheet.Clear();
                }

                UpdateProgressState(85, "Processing..", "Please wait...", true, false);
                // The sort is reapplied only when the remembered sort column is one of the
                // workbook's properties, compared case-insensitively, so that rows appended at the
                // bottom fall into sorted order.
                if (!string.IsNullOrEmpty(_currentSortColumn) &&
                    PropertiesAddedToWorkbook.Any(p => p.DisplayName.ToLower() == _currentSortColumn.ToLower()))
                {
                    try
                    {
                        // AddPartsToSheets has released its own lock by this point, so the sort
                        // takes the lock again.
                        WbViewParts.GetLock();
                        SortWorkBookSheetByProperty(_currentSortColumn, _currentSortOrder);
                    }
                    finally
                    {
                        WbViewParts.ReleaseLock();
                    }
                }

                UpdatePipeNetworkElementsGridData();
                UpdatePropertyGridData();
                EnabledDisabledOKApplyExportButtons();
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

        /// <summary>
        /// Appends one sheet row per part under the workbook lock. Attribute values for all parts
        /// and all workbook properties are fetched in one call before the loop, and
        /// FillAttributeToSheet then picks each part's values from that list.
        /// </summary>
        private void AddPartsToSheets(List<PipeNetworkPart> pipeNetworkParts, bool bRemovePartsFromLeftGrid = true)
        {
            try
            {
                WbViewParts.GetLock();
                var _ = pipeNetworkParts.Count();
                UpdateProgressState(10, "Processing..", "Please wait...", true, false);
                var attributeValuesList = GetAttributesValues(pipeNetworkParts, PropertiesAddedToWorkbook);

                UpdateProgressState(30, "Processing..", "Please wait...", true, false);
                foreach (var rowItem in pipeNetworkParts)
                {
                    // Rechecks the workbook before each write, so a part already present is
                    // skipped instead of producing a second row.
                    if (WbViewParts.GetCurrentWorkbookParts().Any(partId => partId == rowItem.NetworkPartId)) continue;
                    // The used range's row count serves as the index of the next free row; when
                    // the used range starts at row 0 and holds a header and two parts, the part
                    // goes to row 3.
                    var row = WorkSheetAll.UsedRange.RowCount;
                    FillAttributeToSheet(WorkSheetAll, row, rowItem, attributeValuesList);
                    // When false, the part is written to the sheet but stays in the left grid and
                    // is not recorded in PipeNetworkPartsAddedToWorkbook.
                    if (bRemovePartsFromLeftGrid)
                    {
                        RemoveLeftGridItem(rowItem);
                        PipeNetworkPartsAddedToWorkbook.Add(rowItem);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                WbViewParts.ReleaseLock();
                FinishProgress();
            }
        }

        /// <summary>
        /// Adds one column per property item after the last used column, for every part already in
        /// the workbook. It then updates the middle-grid table for the selected tab and hides the
        /// added properties from the available list. Errors are swallowed, and the lock is released
        /// in finally.
        /// </summary>
        private void AppendPropertyItemToSheet(List<PropertyItem> propertyItems, IWorksheet worksheet)
        {
            var progressArgs = new ProgressEventArgs(true, false);
            try
            {
                WbViewParts.GetLock();
                var cells = worksheet.Cells;
                // The used range's column count is the index of the first empty column, where the
                // first new header goes.
                var column = worksheet.UsedRange.ColumnCount;

                var count = propertyItems.Count;
                var counter = 50;
                var attributeValuesList = GetAttributesValues(PipeNetworkPartsAddedToWorkbook, propertyItems);
                foreach (var propertyItem in propertyItems)
                {
                    var range = cells[0, column];
                    // The header text carries the suffix from AddSuffixToPropertyName.
                    // FillAttributeToSheet and the later column lookups go by this text, so values
                    // are read back under the same form.
                    var propertyName = AddSuffixToPropertyName(propertyItem);
                    range.Value = propertyName;
                    Common.AddHeaderFormatting(range);
                    FillAttributeToSheet(worksheet, column, propertyName, attributeValuesList);
                    // Calculated fields may have their column removed by
                    // RemoveDepthRangeFieldIfNoValues, so the next column index is read again from
                    // the used range instead of being incremented.
                    if (propertyItem.Group.ToString().Contains(AttributeGroup.Calculated_Fields.ReplaceUnderScoreToBlank()))
                    {
                        RemoveDepthRangeFieldIfNoValues(column, propertyName);
                    }
                    column = worksheet.UsedRange.ColumnCount;
                    // Progress starts at an offset of 50 and is scaled into 0 to 90. With 10 items
                    // it runs from 50*90/60 = 75 on the first item up to 59*90/60 = 88 on the
                    // last.
                    ProgressReporter.RaiseProgressEvent(progressArgs, "Sheet changed..", "Please wait...",
                        (counter++ * 90) / (count + 50));
                }

                if (SelectedTabIndex != WorkbookSheet.None)
                {
                    // Parts and properties are filtered by the network type of the selected tab,
                    // with Both included either way, before the middle-grid table is filled.
                    var pipeNetworkParts = SelectedTabIndex == WorkbookSheet.Pipe
                        ? PipeNetworkPartsAddedToWorkbook.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.Structure).ToList()
                        : PipeNetworkPartsAddedToWorkbook.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.Pipe).ToList();

                    var properties = SelectedTabIndex == WorkbookSheet.Pipe
                        ? propertyItems.Where(a => a.Type == NetworkType.Both || a.Type == NetworkType.Structure).ToList()
                        : propertyItems.Where(a => a.Type == NetworkType.Both || a.Type == NetworkType.Pipe).ToList();

                    FillAttributeToDataTable(properties, pipeNetworkParts);
                }

                // Properties just added are marked not visible in PropertyItemListAll, matched by
                // Id.
                PropertyItemListAll.ForEach(p =>
                {
                    if (propertyItems.Any(pi => pi.Id == p.Id))
                        p.IsVisible = false;
                });
            }
            catch (Exception)
            {
            }
            finally
            {
                WbViewParts.ReleaseLock();
            }
        }

        /// <summary>
        /// Rewrites the sheet rows for the parts that match the selected tab, starting at row 1
        /// below the header, after reapplying the current sort. With isFromUpdate set, fresh
        /// attribute values are loaded through FillAttributeToDataTable and a success or error
        /// message is shown at the end. Otherwise an empty value list is passed.
        /// </summary>
        private void RefillSheets(bool isFromUpdate = false)
        {
            // Holds the exception message so that the finally block can report it after the lock
            // is released.
            string refillError = null;
            try
            {
                WbViewParts.GetLock();
                if (!string.IsNullOrEmpty(_currentSortColumn) &&
                    PropertiesAddedToWorkbook.Any(p => p.DisplayName.ToLower() == _currentSortColumn.ToLower()))
                    SortWorkBookSheetByProperty(_currentSortColumn, _currentSortOrder);
                List<PipeNetworkPart> parts = new();
                // None takes every added part. The Pipe and Structure tabs keep parts of their own
                // type plus parts of type Both.
                if (SelectedTabIndex == WorkbookSheet.None) parts.AddRange(PipeNetworkPartsAddedToWorkbook);
                else if (SelectedTabIndex == WorkbookSheet.Pipe) parts.AddRange(PipeNetworkPartsAddedToWorkbook.Where(x => x.Type == NetworkType.Both || x.Type == NetworkType.Pipe));
                else parts.AddRange(PipeNetworkPartsAddedToWorkbook.Where(x => x.Type == NetworkType.Both || x.Type == NetworkType.Structure));

                var attributeValuesList = new List<AttributeValue>();
                if (isFromUpdate) attributeValuesList = FillAttributeToDataTable(PropertiesAddedToWorkbook, PipeNetworkPartsAddedToWorkbook);

                var row = 1;
                foreach (var rowItem in parts)
                {
                    RefillPartToSheet(WorkSheetAll, row, rowItem, attributeValuesList, isFromUpdate);
                    row++;
                }
            }
            catch (Exception ex)
            {
                refillError = ex.Message;
            }
            finally
            {
                WbViewParts.ReleaseLock();
                // The success message is shown only when the refill did not throw.
                if (isFromUpdate)
                {
                    UpdateProgressState(101, "Processing...", "Please wait...", true, false);
                    if (refillError == null)
                        MessageHandler.ShowMessage("Drawing updated successfully", MessageBoxIcon.Information);
                    else
                        MessageHandler.ShowMessage(refillError, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Rewrites sheet rows in the order of the given list, whose entries are part ids held as
        /// objects. Each entry is matched by its parsed id against parts of the selected tab's
        /// type. Entries that are null or match no part are skipped without advancing the row, so
        /// the written rows stay contiguous from row 1. Errors are swallowed.
        /// </summary>
        private void RefillSheets(List<object> PartsList)
        {
            try
            {
                WbViewParts.WithLock(() =>
                {
                    var row = 1;
                    foreach (var part in PartsList)
                    {
                        if (part != null)
                        {
                            // An entry that does not parse leaves partId at 0 for the lookup.
                            long.TryParse(part.ToString(), out var partId);
                            var rowItem = SelectedTabIndex == WorkbookSheet.Pipe
                            ? PipeNetworkPartsAddedToWorkbook.FirstOrDefault(p => p.NetworkPartId == partId && (p.Type == NetworkType.Both || p.Type == NetworkType.Pipe))
                            : SelectedTabIndex == WorkbookSheet.Structure
                                ? PipeNetworkPartsAddedToWorkbook.FirstOrDefault(p => p.NetworkPartId == partId && (p.Type == NetworkType.Both || p.Type == NetworkType.Structure))
                                : PipeNetworkPartsAddedToWorkbook.FirstOrDefault(p => p.NetworkPartId == partId);
                            if (rowItem != null)
                            {

                                // A null value list and false are passed, so RefillPartToSheet
                                // works without a preloaded list of attribute values.
                                RefillPartToSheet(WorkSheetAll, row, rowItem, null, false);
                                row++;
                            }
                        }
                    }
                });
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Writes one part into the given sheet row and adds a matching row to the middle-grid
        /// table. Column 0 gets the part id with a grey fill. Each other column is resolved from
        /// its row-0 header to a workbook property, and a value is written only when the attribute
        /// list holds one for this part and that property.
        /// </summary>
        private void FillAttributeToSheet(IWorksheet worksheet, int row, PipeNetworkPart pipeNetworkPart, List<AttributeValue> attributeValues)
        {
            worksheet.Cells.Range[row, 0].Value = pipeNetworkPart.NetworkPartId.ToString();
            worksheet.Cells.Range[row, 0].Interior.Color = SpreadsheetGear.Color.FromArgb(232, 232, 232);
            worksheet.Cells.Range[row, 0].Borders.Color = SpreadsheetGear.Color.FromArgb(10, 10, 10);
            worksheet.Cells.Range[row, 0].Borders.Weight = 0;
            var dataRow = _dtMiddleGrid.NewRow();
            dataRow[0] = pipeNetworkPart.NetworkPartId;
            var columnMaxCount = worksheet.UsedRange.ColumnCount;
            // With no workbook properties, only the id cell and an id-only table row are written.
            if (PropertiesAddedToWorkbook.Count > 0)
            {
                for (var column = 1; column < columnMaxCount; column++)
                {
                    // The header text is trimmed for the property lookup, while the untrimmed text
                    // read below names the table column.
                    var propertyValue = worksheet.Cells[0, column].Value.ToString().Trim();
                    var propertyItem = PropertiesAddedToWorkbook.GetCellPropertyItem(propertyValue);
                    if (propertyItem != null)
                    {
                        var attributeValue = attributeValues.FirstOrDefault(a => (a.PartId == pipeNetworkPart.NetworkPartId && a.AttributeId == propertyItem.Id));
                        if (attributeValue != null)
                        {
                            var propertyName = worksheet.Cells[0, column].Value.ToString();
                            // Table columns are created on demand from the header text, so the
                            // DataTable gains a column the first time any part has a value under
                            // that header.
                            if (!_dtMiddleGrid.Columns.Contains(propertyName))
                                _dtMiddleGrid.Columns.Add(propertyName);

                            dataRow[propertyName] = attributeValue.Value;

                            // Formatting is based on the property and the raw value, and
                            // FormatInsertionRimElevationCell may then adjust the same cell for
                            // this part.
                            Common.ApplyFormatting(worksheet.Cells[row, column], propertyItem, attributeValue.Value, true);

                            FormatInsertionRimElevationCell(pipeNetworkPart,
                                propertyItem,
                                worksheet.Cells.Range[row, column]);
                        }
                    }
                }
            }

            _dtMiddleGrid.Rows.Add(dataRow);
            // AcceptChanges marks the new row as unchanged, so the row state reflects later edits
            // only.
            _dtMiddleGrid.AcceptChanges();
            // Text wrap is cleared and columns are autofitted over the whole used range after each
            // row is written.
            worksheet.Cells[worksheet.UsedRange.Address].WrapText = false;
            worksheet.Cells[worksheet.UsedRange.Address].Columns.AutoFit();
        }

        /// <summary>
        /// Writes edited workbook values into the drawing. Pending cell edits are ended first, then
        /// duplicate part names and catchment names are checked; if either check fails, the update
        /// stops before any transaction starts. Each table row names a part id in column 0, and
        /// each column is matched to a writable attribute and set on the part inside one
        /// transaction.
        /// </summary>
        private void UpdateC3DFile(object parameter, DataTable dtImportValues)
        {
            bool bContinue = true;
            WbViewParts.WithLock(() =>
            {
                WbViewParts.EndEdit();
                // The duplicate-name check runs only when a property with Id 120 is in the
                // workbook.
                if (PropertiesAddedToWorkbook.Any(p => p.Id == 120))
                {
                    bContinue = Common.CheckDuplicatePartNames(dtImportValues, PipeNetworkPartsAddedToWorkbook, PipeNetworkPartsAll);
                }
            });

            if (!bContinue)
            {
                return;
            }

            // Catchment names are validated only when a workbook property belongs to a group whose
            // name contains Catchment.
            if (PropertiesAddedToWorkbook.Any(p => p.Group.Name.ToString().Contains("Catchment")))
            {
                if (!(Common.ValidateCathmentNames(dtImportValues, PipeNetworkPartsAddedToWorkbook, PartAttributes)))
                {
                    return;
                }
            }

            ProgressEventArgs e = new(true, false);

            try
            {
                WbViewParts.GetLock();

                var isUpdated = false;
                // A null table and an empty table both lead to the no-data message.
                if (dtImportValues is { Rows.Count: > 0 })
                {
                    int num = dtImportValues.Rows.Count;
                    int count = 1;

                    using (DwgDocument.LockDocument())
                    {
                        using (Autodesk.AutoCAD.DatabaseServices.Transaction acTran = DwgDocument.Database.TransactionManager.StartTransaction())
                        {
                            foreach (DataRow dr in dtImportValues.Rows)
                            {
                                // Column 0 is parsed as a long, and a non-numeric id throws to the
                                // outer handler. Rows whose id is not among the added parts are
                                // skipped but still advance the progress.
                                var drr = PipeNetworkPartsAddedToWorkbook.Where(x => x.NetworkPartId == long.Parse(dr[0].ToString())).FirstOrDefault();
                                if (drr != null)
                                {
                                    // A failure on one part is passed to the outer handler, which
                                    // ends the whole update before anything is committed.
                                    try
                                    {
                                        DBObject part = Common.GetDbObjectFromHandleWriteMode(drr.NetworkPartId, acTran);
                                        // Any object whose type is not exactly Pipe is treated as
                                        // a structure when attributes are matched.
                                        NetworkType networkType = part.GetType() == typeof(Pipe) ? NetworkType.Pipe : NetworkType.Structure;
                                        foreach (DataColumn column in dtImportValues.Columns)
                                        {
                                            PartAttribute attribute = null;
                                            // Pipe In and Pipe Out headers match writable
                                            // attributes of that group by trimmed display name.
                                            // Other headers match writable attributes outside the
                                            // Pipe In, Pipe Out and calculated groups, either by
                                            // the name with pipe, structure and rule words removed
                                            // or as catchment attributes whose name appears in the
                                            // header. The first match for the part's network type
                                            // or Both is used.
                                            if (column.ColumnName.Contains(AttributeGroup.Pipe_In.ReplaceUnderScoreToBlank()))
                                            {
                                                attribute = PartAttributes.Where(x => x.DisplayName == column.ColumnName.Trim()
                                                && (x.NetworkType == networkType || x.NetworkType == NetworkType.Both) && x.AttributeGroup == AttributeGroup.Pipe_In && x.IsReadOnly == false).FirstOrDefault();
                                            }
                                            else if (column.ColumnName.Contains(AttributeGroup.Pipe_Out.ReplaceUnderScoreToBlank()))
                                            {
                                                attribute = PartAttributes.Where(x => x.DisplayName == column.ColumnName.Trim()
                                                && (x.NetworkType == networkType || x.NetworkType == NetworkType.Both) && x.AttributeGroup == AttributeGroup.Pipe_Out && x.IsReadOnly == false).FirstOrDefault();
                                            }
                                            else
                                            {
                                                attribute = PartAttributes.Where(x => x.IsReadOnly == false && x.AttributeGroup != AttributeGroup.Pipe_In && x.AttributeGroup != AttributeGroup.Pipe_Out && x.AttributeGroup != AttributeGroup.Calculated_Fields
                                                                && (x.NetworkType == networkType || x.NetworkType == NetworkType.Both)
                                                                && (x.DisplayName == column.ColumnName.RemovePipeWord().RemoveStructureWord().Trim().RemoveRuleWord() ||
                                                                (x.DisplayName.Contains("\n(Catchment)") && column.ColumnName.Contains(x.Name)))).FirstOrDefault();
                                            }

                                            if (attribute != null)
                                            {
                                                // Cell text is parsed through
                                                // GetDoubleFromCulturalFormat before being set, and
                                                // isUpdated records that at least one attribute was
                                                // written.
                                                var value = dr[column.ColumnName].ToString().GetDoubleFromCulturalFormat();
                                                AttributeUtility.SetAttributeValue(part, C3DDocument, DwgDocument, acTran, attribute, value, false);
                                                isUpdated = true;
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        throw;
                                    }
                                }

                                // Progress scales the row counter into 0 to 95, so with 4 rows it
                                // reports 23, 47, 71 and 95.
                                ProgressReporter.RaiseProgressEvent(e, "Processing...", "Please wait...", ((count++ * 95) / num));
                            }

                            // The transaction is committed only when no row failed. Regen and
                            // UpdateScreen then make the edited parts redraw before the grid is
                            // reloaded.
                            acTran.Commit();
                            DwgDocument.Editor.Regen();
                            DwgDocument.Editor.UpdateScreen();

                            // Any parameter other than ok refreshes the catchments, rewrites the
                            // sheet with fresh values and rebuilds the left grid from the selected
                            // networks. With ok, the window is closed instead once the document
                            // lock is released.
                            if (parameter.ToString().GetForMatchValue() != "ok")
                            {
                                if (isUpdated)
                                {
                                    Common.RefreshCatchmentList();

                                    // isUpdated is true here, so this takes the update path of
                                    // RefillSheets, which reloads values and shows the result
                                    // message.
                                    RefillSheets(isUpdated);


                                    // The full part list is cleared so that FillLeftGridItem
                                    // rebuilds it from the selected networks.
                                    PipeNetworkPartsAll.Clear();
                                    FillLeftGridItem(Common.GetSelectedNetworks(PipeNetworks));
                                    UpdatePipeNetworkElementsGridData();
                                }
                                else
                                    MessageHandler.ShowMessage($@"There is no valid data to update", MessageBoxIcon.Information);
                            }
                        }
                    }

                    if (parameter.ToString().GetForMatchValue() == "ok")
                    {
                        IsFormEnable = true;
                        PipePlannerEditWindow.Instance.Close();
                    }
                }
                else
                    MessageHandler.ShowMessage($@"There is no data to update", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageHandler.ShowMessage(ex.Message, MessageBoxIcon.Error);
            }
            finally
            {
                WbViewParts.ReleaseLock();
            }
            return;
        }
    }
}
