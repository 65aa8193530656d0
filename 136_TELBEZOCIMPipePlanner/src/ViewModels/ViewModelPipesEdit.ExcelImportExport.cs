/*
 * Provides the Excel side of the pipe and structure edit window: merging, exporting the selected
 * parts to a workbook, and importing edited values back into drawing objects. On export, browsing
 * a file rebuilds the preview from the drawing selection, which fills the structure parts list and
 * the export table, and the export button then validates the path and sheet options before handing
 * those parts to ExcelOperations. On import, each row of a DataTable is matched to a part by
 * number or handle, and its attribute columns are written to the drawing objects in a single
 * transaction. Each operation takes the workbook view lock and releases it in a finally block, and
 * the button handlers use IsFormEnable to keep a second run from starting while one is under way.
 */
using System;
using System.Collections.Generic;
using TELBEZO.CIM.PipePlanner.Classes;
using Autodesk.Civil.ApplicationServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using System.Linq;
using TELBEZO.Wpf.Shared;
using TELBEZO.C3D.Shared.ViewModels;
using System.IO;
using Autodesk.AutoCAD.Geometry;
using System.Data;
using System.Text.RegularExpressions;
using System.Diagnostics;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        /// <summary>
        /// Merge Excel
        /// </summary>
        /// <param name="parameter"></param>
        [LogMethod()]
        public void MergeExcelButtonAction(object parameter)
        {
            // The lock is released in the finally block, so it is also released when the user
            // cancels and the method returns early.
            try
            {
                GetWorkbookView().GetLock();
                // The user is asked to confirm only when there are unapplied edits and the active
                // worksheet has at least one used row and one used column.
                if (_hasUnappliedEdits && GetWorkbookView().ActiveWorksheet.UsedRange.ColumnCount > 0 && GetWorkbookView().ActiveWorksheet.UsedRange.RowCount > 0)
                {
                    // Declining the replacement leaves the merge flag unset and keeps the window
                    // open.
                    if (!MessageHandler.ShowMessageResult("Would you like to replace existing data to new merged data?", MessageBoxIcon.Question))
                    {
                        return;
                    }
                }
            }
            catch { }
            finally { GetWorkbookView().ReleaseLock(); }
            // The merge flag is set before Close is called.
            _isMergeRequested = true;
            PipePlannerEditWindow.GetInstance().Close();
        }

        /// <summary>
        /// Browse export file
        /// </summary>
        /// <param name="parameter"></param>
        [LogMethod()]
        public void BrowseExportFileButtonAction(object parameter)
        {
            // The preview is rebuilt even if the file dialog was cancelled, so the table always
            // matches the current drawing selection.
            GetFilePath();
            RefreshExportFilePreview();
        }

        /// <summary>
        /// Refresh the pipe and structure table for export to excel
        /// </summary>
        [LogMethod()]
        private void RefreshExportFilePreview()
        {
            // Parts are read from the current selection in the active document, and nothing is
            // rebuilt when the selection is null or empty.
            List<PipeNetworkPart> structureParts = PipeNetworkUtility.GetPipeNetworkPartsFromSelection(GetActiveDocument());
            if (structureParts != null && structureParts.Count() > 0)
            {
                List<PipeNetworkPart> selectedPipeNetworkParts = new List<PipeNetworkPart>();
                // The selected tab decides which parts go into the attribute collection: Structure
                // keeps only structures, Pipe keeps only pipes, and any other tab keeps every
                // selected part.
                if (SelectedTabIndex == Enums.WorkbookSheet.Structure)
                {
                    selectedPipeNetworkParts.AddRange(structureParts.Where(x => x.NetworkType == Enums.NetworkType.Structure));
                }
                else if (SelectedTabIndex == Enums.WorkbookSheet.Pipe)
                {
                    selectedPipeNetworkParts.AddRange(structureParts.Where(x => x.NetworkType == Enums.NetworkType.Pipe));
                }
                else
                {
                    selectedPipeNetworkParts = structureParts;
                }
                // The returned attribute values are not kept here.
                FillPipeAttributeCollection(selectedPipeNetworkParts, GetExportAttributes());
                List<PipeNetworkPart> dupControlStructurePipe = new List<PipeNetworkPart>();
                // When the selection mixes both kinds, the parts of the other kind are also
                // checked with IsMissingStructure or IsMissingPipe, depending on the tab, and any
                // matches are gathered for the export table.
                if (SelectedTabIndex == Enums.WorkbookSheet.Pipe)
                {
                    if (structureParts.Any(x => x.NetworkType == Enums.NetworkType.Structure))
                    {
                        dupControlStructurePipe.AddRange(structureParts.Where(IsMissingStructure));
                    }
                }
                if (SelectedTabIndex == Enums.WorkbookSheet.Structure)
                {
                    if (structureParts.Any(x => x.NetworkType == Enums.NetworkType.Pipe))
                    {
                        dupControlStructurePipe.AddRange(structureParts.Where(IsMissingPipe));
                    }
                }
                // Extra parts get their export attributes filled, are added as table rows and are
                // appended to the structure parts list that ExportExcel writes.
                if (dupControlStructurePipe.Count > 0)
                {
                    FillPipeNetworkPartAttributes(GetExportAttributes(), dupControlStructurePipe);
                    AddExportTableRows(dupControlStructurePipe);
                    GetStructureParts().AddRange(dupControlStructurePipe);
                }
                RefreshPipeNetworks();
                bool selectionChanged = false;
                // Each network that holds a selected part is marked as selected, so the network
                // list agrees with the drawing selection.
                foreach (PipeNetwork pipeNetwork in PipeNetworks)
                {
                    if (!pipeNetwork.IsSelected && structureParts.Any(x => x.PipeNetworkId == pipeNetwork.PipeNetworkId))
                    {
                        pipeNetwork.IsSelected = true;
                        selectionChanged = true;
                    }
                }
                // The selection-changed handler runs once after the loop, however many networks
                // were newly selected.
                if (selectionChanged)
                {
                    PipeNetworkSelectionChangedAction(null);
                }
                // OK, Apply and Export share one enabled state, which depends on whether any part
                // is selected.
                IsOkButtonEnabled = HasSelectedParts();
                IsApplyButtonEnabled = IsOkButtonEnabled;
                IsExportButtonEnabled = IsOkButtonEnabled;
            }
            // The window is restored and brought to the front even when nothing was selected.
            PipePlannerEditWindow.GetInstance().WindowState = System.Windows.WindowState.Normal;
            // Setting Topmost to true and then false raises the window above others without
            // pinning it there.
            PipePlannerEditWindow.GetInstance().Topmost = true;
            PipePlannerEditWindow.GetInstance().Topmost = false;
            PipePlannerEditWindow.GetInstance().Activate();
        }

        /// <summary>
        /// Export Excel
        /// </summary>
        /// <param name="parameter"></param>
        [LogMethod()]
        public void ExportExcelButtonAction(object parameter)
        {
            // IsFormEnable acts as a re-entry guard: a second click while an export is running
            // does nothing, and the finally block turns the form back on even if the export
            // throws.
            if (IsFormEnable)
            {
                IsFormEnable = false;
                try
                {
                    // The export parts are updated before ExportExcel reads GetStructureParts and
                    // the export attributes.
                    UpdateExportParts();
                    ExportExcel();
                }
                finally
                {
                    IsFormEnable = true;
                    _hasUnappliedEdits = false;
                }
                // Passing null to RaisePropertyChanged tells WPF bindings that every property may
                // have changed, so all bound controls refresh.
                base.RaisePropertyChanged((string)null);
            }
        }

        /// <summary>
        /// Write the pipe and structure table to the export file
        /// </summary>
        [LogMethod()]
        public void ExportExcel()
        {
            try
            {
                GetWorkbookView().GetLock();
                GetWorkbookView().EndEdit();
                // Any pending cell edit is committed first, then the path must be fully qualified
                // and its directory must exist before anything is written.
                if (!Extensions.IsPathFullyQualified(ExcelExportFilePath))
                {
                    MessageHandler.ShowMessage("Please enter a valid export file path!", MessageBoxIcon.Asterisk);
                    return;
                }
                if (!Directory.Exists(Path.GetDirectoryName(ExcelExportFilePath)))
                {
                    MessageHandler.ShowMessage("Please enter a valid export file path!", MessageBoxIcon.Asterisk);
                    return;
                }
                // The checks run in a fixed order (parts present, supported extension, sheet
                // options, overwrite prompt), and the first failure shows a message and returns.
                if (GetStructureParts().Count() > 0)
                {
                    // The lowercased path only has to contain one of the two supported extension
                    // strings, so the match does not depend on letter case.
                    if (ExcelExportFilePath.ToLower().ToString().Contains("<first excel file extension>") || ExcelExportFilePath.ToLower().ToString().Contains("<second excel file extension>"))
                    {
                        // Writing option 1 writes into an existing workbook, so the file must
                        // already exist and both start cells must be present and must match the
                        // cell reference pattern.
                        if (SelectedSheetWritingOption == 1)
                        {
                            if (!File.Exists(ExcelExportFilePath))
                            {
                                MessageHandler.ShowMessage("The export file does not exist!", MessageBoxIcon.Asterisk);
                                return;
                            }
                            // The two sheet names only have to differ when pipes and structures
                            // are exported together, that is, when IsStructureOrPipeChecked is
                            // true.
                            if (PipeSheetName == StructureSheetName && IsStructureOrPipeChecked)
                            {
                                MessageHandler.ShowMessage("Pipe and structure sheet names must be different!", MessageBoxIcon.Asterisk);
                                return;
                            }
                            if (string.IsNullOrEmpty(PipeStartCell))
                            {
                                MessageHandler.ShowMessage("Please enter the pipe start cell!", MessageBoxIcon.Asterisk);
                                return;
                            }
                            if (!Regex.IsMatch(PipeStartCell, "<cell reference pattern>"))
                            {
                                MessageHandler.ShowMessage("The pipe start cell is not valid!", MessageBoxIcon.Asterisk);
                                return;
                            }
                            // The second start cell is labelled for structures when both kinds are
                            // exported, and for pipes otherwise.
                            string sheetLabel = IsStructureOrPipeChecked ? "<structure label>" : "<pipe label>";
                            if (string.IsNullOrEmpty(StructureStartCell))
                            {
                                MessageHandler.ShowMessage("Please enter the " + sheetLabel + " start cell!", MessageBoxIcon.Asterisk);
                                return;
                            }
                            if (!Regex.IsMatch(StructureStartCell, "<cell reference pattern>"))
                            {
                                MessageHandler.ShowMessage("The " + sheetLabel + " start cell is not valid!", MessageBoxIcon.Asterisk);
                                return;
                            }
                        }
                        // Under option 1 the file always exists at this point, so the overwrite
                        // question is always asked there.
                        if (File.Exists(ExcelExportFilePath) && !MessageHandler.ShowMessageResult("The export file already exists. Would you like to replace it?", MessageBoxIcon.Question))
                        {
                            return;
                        }
                        // Settings are saved before the write, so they persist even if the export
                        // then fails.
                        SaveExportSettings();
                        // Any writing option other than 0 is passed as true, and the parts table
                        // is passed along with the sheet names and start cells.
                        if (ExcelOperations.ExportToExcel(ExcelExportFilePath, IsExportHeader, GetStructureParts(), GetExportAttributes(), GetPipeColumns(), GetStructureColumns(), IsStructureOrPipeChecked, PipeSheetName, StructureSheetName, SelectedSheetWritingOption != 0, PipeStartCell, StructureStartCell, _partsTable))
                        {
                            AddRecentExportFile(ExcelExportFilePath);
                            // Process.Start on the file path opens the workbook with the
                            // application the system associates with that file type.
                            Process.Start(ExcelExportFilePath);
                        }
                        else
                        {
                            MessageHandler.ShowMessage("Export failed!", MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageHandler.ShowMessage("The export file type is not supported!", MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageHandler.ShowMessage("No pipe or structure data to export!", MessageBoxIcon.Asterisk);
                }
                return;
            }
            catch (System.Exception ex)
            {
                MessageHandler.ShowMessage(ex.Message, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // The workbook lock is released on every exit path, including the validation
                // returns and the error message from the catch block.
                GetWorkbookView().ReleaseLock();
            }
        }

        /// <summary>
        /// Convert value with format to alphabetic value for Excel column
        /// </summary>
        /// <param name="columnNumber">Column number</param>
        /// <returns></returns>
        [LogMethod()]
        public string GetAlphabeticValue(int columnNumber)
        {
            // Column numbers are one-based and the result is in bijective base 26; zero or a
            // negative number gives an empty string.
            string alphabetic = string.Empty;
            decimal dividend = columnNumber;
            while (dividend > 0)
            {
                // Subtracting 1 before the modulo maps 1 to 26 onto the letters A to Z. For
                // example, 28 gives modulo 1 ('B') and then a dividend of 1, which gives modulo 0
                // ('A'), so the result is "AB"; 26 gives 'Z' and then stops.
                decimal modulo = (dividend - 1) % 26;
                alphabetic = Convert.ToChar(Convert.ToInt32(65 + modulo)) + alphabetic;
                // Letters are prepended, so the last digit computed ends up as the first letter.
                dividend = (dividend - modulo - 1) / 26;
            }
            return alphabetic;
        }
        /// <summary>
        /// Get pipe / structure attribute
        /// </summary>
        /// <param name="structureParts"></param>
        /// <param name="properties"></param>
        /// <returns></returns>
        [LogMethod()]
        public List<AttributeValue> FillPipeAttributeCollection(List<PipeNetworkPart> structureParts, List<PropertyItem> properties)
        {
            // Only part attributes whose accessory attribute name equals the AccessoryAttribute of
            // some given property are passed on, so an empty property list yields no attributes.
            return AttributeUtility.GetAttributeValues(structureParts, GetAllPartAttributes().Where(x => properties.Any(y => x.AttributeValues.AccAttributeName == y.AccessoryAttribute)), GetActiveDocument());
        }
        /// <summary>
        /// Import Excel
        /// </summary>
        /// <param name="parameter"></param>
        [LogMethod()]
        public void ImportExcelButtonAction(object parameter)
        {
            // The re-entry guard is the same as for export, and _hasUnappliedEdits is cleared in
            // the finally block whether or not the import succeeds.
            if (IsFormEnable)
            {
                IsFormEnable = false;
                try
                {
                    ImportExcel(parameter, _partsTable);
                }
                finally
                {
                    IsFormEnable = true;
                    _hasUnappliedEdits = false;
                }
            }
        }

        /// <summary>
        /// Fill import excel data table
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="dtImportValues"></param>
        [LogMethod()]
        public void ImportExcel(object parameter, DataTable dtImportValues)
        {
            ProgressEventArgs e = new ProgressEventArgs(true, false);

            // Returning from inside the lambda only leaves the lambda, so bContinue carries the
            // stop signal out to the method.
            bool bContinue = true;
            GetWorkbookView().WithLock(() =>
            {
                // If any listed part's drawing object has been erased, the whole import is refused
                // before any write begins.
                for (int i = 0; i < GetStructureParts().Count; i++)
                {
                    if (GetStructureParts()[i]._oObject.IsErased)
                    {
                        MessageHandler.ShowMessage("Please check nothing was deleted!", MessageBoxIcon.Asterisk);
                        bContinue = false; return;
                    }
                }
            });
            if (!bContinue)
            {
                return;
            }
            try
            {
                GetWorkbookView().GetLock();
                bool valuesImported = false;
                // A null or empty table shows a message, and nothing is written.
                if (dtImportValues != null && dtImportValues.Rows.Count > 0)
                {
                    // Start a transaction
                    int nTotalRecords = dtImportValues.Rows.Count;
                    // The counter starts at 1 so that the last row reports 95. For example, 4 rows
                    // report 23, 47, 71 and 95 with integer division.
                    int nTargetRecords = 1;

                    // The document is locked around the transaction because objects are opened for
                    // write from a window rather than from a command.
                    using (GetActiveDocument().LockDocument())
                    {
                        using (Transaction transaction = GetActiveDocument().Database.TransactionManager.StartTransaction())
                        {
                            foreach (DataRow dataRow in dtImportValues.Rows)
                            {
                                // A row matches the first part whose Number or handle text equals
                                // either the HeaderNumber cell or the "PipePlanner Part Number"
                                // cell, so the table needs both columns, and rows that match no
                                // part are skipped.
                                var _pipeNetworkPart = GetStructureParts().FirstOrDefault(x => x.Number == dataRow[HeaderNumber].ToString() || x.PipeNetworkPartId.ToString() == dataRow[HeaderNumber].ToString() || x.Number == dataRow["PipePlanner Part Number"].ToString() || x.PipeNetworkPartId.ToString() == dataRow["PipePlanner Part Number"].ToString());
                                if (_pipeNetworkPart != null)
                                {
                                    try
                                    {
                                        // An exception for one part is caught below, so that
                                        // part's remaining columns are skipped while the other
                                        // rows continue in the same transaction.
                                        DBObject dbObj = PipeNetworkUtility.GetDbObjectFromHandleWriteMode(_pipeNetworkPart.PipeNetworkPartId, GetActiveDocument(), transaction);
                                        // Only an object whose exact runtime type is Pipe counts
                                        // as a pipe; every other object is treated as a structure.
                                        var NetworkType = dbObj.GetType() == typeof(Autodesk.Civil.DatabaseServices.Pipe) ? Enums.NetworkType.Pipe : Enums.NetworkType.Structure;

                                        foreach (DataColumn dataColumn in dtImportValues.Columns)
                                        {
                                            PartAttribute partAttribute = null;
                                            // Columns carrying the Pipe_In or Pipe_Out group label
                                            // have that label and its colon removed to get the
                                            // accessory attribute name, while other columns are
                                            // matched by their full name, and unmatched columns
                                            // are ignored.
                                            if (dataColumn.ColumnName.Contains(Enums.AttributeGroup.Pipe_In.ReplaceUnderScoreToBlank()))
                                            {
                                                partAttribute = GetAllPartAttributes().Where(x => x.AttributeValues.AccAttributeName == dataColumn.ColumnName.Replace($"{Enums.AttributeGroup.Pipe_In.ReplaceUnderScoreToBlank()}:", "")).FirstOrDefault();
                                            }
                                            else if (dataColumn.ColumnName.Contains(Enums.AttributeGroup.Pipe_Out.ReplaceUnderScoreToBlank()))
                                            {
                                                partAttribute = GetAllPartAttributes().Where(x => x.AttributeValues.AccAttributeName == dataColumn.ColumnName.Replace($"{Enums.AttributeGroup.Pipe_Out.ReplaceUnderScoreToBlank()}:", "")).FirstOrDefault();
                                            }
                                            else
                                            {
                                                partAttribute = GetAllPartAttributes().Where(x => x.AttributeValues.AccAttributeName == dataColumn.ColumnName).FirstOrDefault();
                                            }
                                            if (partAttribute != null)
                                            {
                                                // The cell text goes through
                                                // GetDoubleFromCulturalFormat before it is written
                                                // with SetAttributeValue.
                                                string value = dataRow[dataColumn.ColumnName].ToString().GetDoubleFromCulturalFormat();
                                                AttributeUtility.SetAttributeValue(dbObj, GetCivilDocument(), GetActiveDocument(), transaction, partAttribute, value, false);
                                                valuesImported = true;
                                            }
                                        }
                                    }
                                    catch (System.Exception)
                                    { }
                                }
                                ProgressReporter.RaiseProgressEvent(e, "Import Excel Progress", "Checking parts done", (nTargetRecords++) * 95 / nTotalRecords);
                            }

                            // All rows are committed together after the loop, and the editor is
                            // then regenerated so the changes appear on screen.
                            transaction.Commit();
                            GetActiveDocument().Editor.Regen();
                            GetActiveDocument().Editor.UpdateScreen();

                            // Apply/Save
                            if (parameter.ToString().GetForMatchValue() != "OK")
                            {
                                // For any parameter other than OK, imported values cause
                                // accessories to be reloaded, the structures database to be
                                // updated, the loaded networks to be cleared and the current
                                // properties and networks to be refreshed.
                                if (valuesImported)
                                {
                                    Common.LoadAccessories();
                                    // Add/Update current part to Structures Database
                                    AddUpdateStructuresToDB(valuesImported);
                                    GetLoadedNetworks().Clear();

                                    // Update Current properties
                                    FillCurrentProperties(GetProductNetworks());
                                    RefreshPipeNetworks();
                                }
                                else
                                {
                                    MessageHandler.ShowMessage("No pipe or structure datas found!", MessageBoxIcon.Asterisk);
                                }
                            }
                        }
                    }
                    // With OK, the window is closed only after the transaction and the document
                    // lock have been disposed.
                    if (parameter.ToString().GetForMatchValue() == "OK")
                    {
                        IsFormEnable = true;
                        PipePlannerEditWindow.GetInstance().Close();
                    }
                }
                else
                {
                    MessageHandler.ShowMessage("No pipe data found!", MessageBoxIcon.Asterisk);
                }
                return;
            }
            catch (System.Exception ex)
            {
                MessageHandler.ShowMessage(ex.Message, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // The workbook lock taken for the import is released here on every path, including
                // the message from the catch block.
                GetWorkbookView().ReleaseLock();
            }
        }
    }
}
