/*
 * Registers four AutoCAD commands that move point description key sets and survey figure prefix
 * databases between the active drawing and Excel workbooks built with SpreadsheetGear. The two
 * create/edit commands (FPD, DKS) run a loop driven by the shared Common.CurrentUserCommand value.
 * Each pass shows a creator form cached per document, or reads a chosen workbook, moves duplicate
 * codes aside and compares it with the drawing data to fill added, changed, removed and conflict
 * tables for a report form. The two export commands (XFPD, XDKS) read the drawing data into
 * DataTables with fixed column layouts, build a workbook and save it through a file dialog. All
 * comparisons key rows by the string in column 0. Static dictionaries keep the creator forms alive
 * between command runs, and the handler set up in Initialize disposes them when their document
 * closes.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Interop;
using Acad = Autodesk.AutoCAD.Interop;
using AcadApp = Autodesk.AutoCAD.Interop.AcadApplication;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop.Common;

using AECC_Survey_AECC = Autodesk.AECC.Interop.Survey;
using AECC_Survey_UI = Autodesk.AECC.Interop.UiSurvey;

using Autodesk.AutoCAD.DatabaseServices;
using GrxPolyline = Autodesk.AutoCAD.GraphicsInterface.Polyline;
using AcadPolyline = Autodesk.AutoCAD.Interop.Common.AcadPolyline;
using AcadEntity = Autodesk.AutoCAD.Interop.Common.AcadEntity;
using AcadModelSpace = Autodesk.AutoCAD.Interop.Common.AcadModelSpace;

using System.Runtime.InteropServices;

using System.IO;
using System.Data;
using System.Windows.Forms;
using SpreadsheetGear;
using TELBEZO.CIM.SurveyTemplateManager.Classes;
using TELBEZO.CIM.SurveyTemplateManager.Forms;
using System.Diagnostics;
using System.Linq;

namespace TELBEZO.CIM.SurveyTemplateManager
{
    /// <summary>
    /// This class is instantiated by AutoCAD once and kept alive for the 
    /// duration of the session.
    /// </summary>
    public class Commands : Autodesk.AutoCAD.Runtime.IExtensionApplication
    {
        /// <summary>
        /// Export form used by XDKS; a new instance is created on every run, and Terminate clears
        /// this reference.
        /// </summary>
        private DescriptionKeySetExportForm _descriptionKeySetExportForm;
        private DesKeySetCreatorForm _desKeySetCreatorForm;

        /// <summary>
        /// Extractor form used by XFPD; a new instance is created on every run and is not cached.
        /// </summary>
        private FigurePrefixDatabaseExtractorForm _figurePrefixDatabaseExtractorForm;
        private FigurePrefixDatabaseCreatorForm _figurePrefixDatabaseCreatorForm;

        /// <summary>
        /// One description key set creator form per open document, so reopening DKS in the same
        /// drawing shows the same form with its checkbox states. The static helpers below index
        /// this dictionary by the active document, and the indexer throws KeyNotFoundException if
        /// DKS has not yet run in that document. Entries are disposed and removed when the document
        /// is destroyed.
        /// </summary>
        internal static Dictionary<Document, DesKeySetCreatorForm> DescKeySetFormsByDocument = new Dictionary<Document, DesKeySetCreatorForm>();
        /// <summary>
        /// One figure prefix creator form per open document, filled on the first FPD run in that
        /// document and reused after that; the handler in Initialize disposes and removes it when
        /// the document is destroyed.
        /// </summary>
        internal static Dictionary<Document, FigurePrefixDatabaseCreatorForm> FigurePrefixFormsByDocument = new Dictionary<Document, FigurePrefixDatabaseCreatorForm>();

        /// <summary>
        /// Get Figure Prefix Database and create a Survey Template
        /// </summary>
        [CommandMethod("FPD")]
        public void FigurePrefixDatabaseCreateEdit()
        {
            // The version check runs before anything touches the drawing; if it throws, an
            // update-required message is shown and the command ends.
            try
            {
                Common.InitializeVersionInfo();
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, TELBEZO.CIM.SurveyTemplateManager.Properties.Resources.ErrorUpdateRequired, null);
                return;
            }

            // Get the current document and database
            CivilDocument acDoc = CivilApplication.ActiveDocument;
            Editor ed = (Editor)Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
            Document dwg = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

            // The survey application is created through COM from its class ID and must receive the
            // AutoCAD COM application through Init before its ActiveDocument and Database are
            // read.
            AECC_Survey_UI.AeccSurveyApplication autoDeskSurveyApp = (AECC_Survey_UI.AeccSurveyApplication)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("D0DEB06A-D9C3-4A8B-AF99-94C789FF98DA")));
            autoDeskSurveyApp.Init((AcadApplication)Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication);

            AECC_Survey_AECC.AeccSurveyDatabase adSurveyDB = (AECC_Survey_AECC.AeccSurveyDatabase)autoDeskSurveyApp.ActiveDocument.Database;
            AECC_Survey_UI.AeccSurveyDocument adSurveyDoc = (AECC_Survey_UI.AeccSurveyDocument)autoDeskSurveyApp.ActiveDocument;

            // The figure prefix databases are copied into a list once, before the loop, so every
            // reshow of the form during this command gets the same snapshot.
            List<AECC_Survey_AECC.AeccSurveyFigurePrefixDatabase> figurePrefixDatabases = new List<AECC_Survey_AECC.AeccSurveyFigurePrefixDatabase>();
            foreach (AECC_Survey_AECC.AeccSurveyFigurePrefixDatabase FPD in adSurveyDB.FigurePrefixDatabases)
            {
                figurePrefixDatabases.Add(FPD);
            }

            // The loop is a small state machine: it starts in ImportDescriptionKeySet and runs
            // until the state becomes ExitDescriptionKeySet. The state names come from the
            // description key set command but are reused here. No branch handles None, so after
            // the form is shown the next pass depends on the value that the form or a report
            // dialog leaves in Common.CurrentUserCommand.
            Common.CurrentUserCommand = UserCommand.ImportDescriptionKeySet;
            while (Common.CurrentUserCommand != UserCommand.ExitDescriptionKeySet)
            {
                if (Common.CurrentUserCommand == UserCommand.ImportDescriptionKeySet)
                {
                    try
                    {
                        // A cached form is refilled with clear set to false; a new form is
                        // registered for this document first and filled with clear set to true.
                        // Because the loop always starts in this branch, the later branches can
                        // index FigurePrefixFormsByDocument[dwg] without a check.
                        if (FigurePrefixFormsByDocument.ContainsKey(dwg))
                        {
                            _figurePrefixDatabaseCreatorForm = FigurePrefixFormsByDocument[dwg];
                            PopulateForm(_figurePrefixDatabaseCreatorForm, figurePrefixDatabases, false);
                        }
                        else
                        {
                            _figurePrefixDatabaseCreatorForm = new FigurePrefixDatabaseCreatorForm();
                            FigurePrefixFormsByDocument.Add(dwg, _figurePrefixDatabaseCreatorForm);
                            PopulateForm(_figurePrefixDatabaseCreatorForm, figurePrefixDatabases, true);
                        }
                        // The state is reset before the modal ShowDialog so that a command left
                        // over from an earlier pass is not acted on again. ShowDialog blocks until
                        // the form closes.
                        Common.CurrentUserCommand = UserCommand.None;
                        _figurePrefixDatabaseCreatorForm.ShowDialog();
                    }
                    catch (System.Exception ex)
                    {
                        // Any failure while building or showing the form ends the command after
                        // the error dialog; the cached form stays in the dictionary.
                        Common.ShowErrorDialog(ex, "Error on Import Figure Prefix Database Form." + Common.GetProductFolderName(), null);
                        return;
                    }
                }

                else if (Common.CurrentUserCommand == UserCommand.NewDescriptionKeySet)
                {
                    // New import: the cached form supplies the workbook path through its open-file
                    // method.
                    FigurePrefixDatabaseCreatorForm form = FigurePrefixFormsByDocument[dwg];
                    string filename = form.openFigurePrefixDatabase();
                    
                    DataTable spreadsheetData = SpreadsheetFunctions.ReadDataTableFromWorkbook(filename);
                    string surveyTemplateName = Path.GetFileNameWithoutExtension(filename);

                    //7/21/21 Data import needs to match Autodesk default
                    if (spreadsheetData.Columns.Count < Common.PrimaryDescriptionKeys.Count)
                    {
                        string errorFileImport = $"The Figure Prefix Database did not origanlly produced from Description Key Set Creation/Export. Please choose another file. [{filename}]";
                        MessageBox.Show(errorFileImport, "Error on Import Description Key Set Form", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      
                        Common.CurrentUserCommand = UserCommand.ImportDescriptionKeySet;
                    }
                    else
                    {
                        // Comparison Form Show
                        FigurePrefixDatabaseReportForm report = new FigurePrefixDatabaseReportForm(surveyTemplateName, filename, spreadsheetData, null, null, null);
                        PopulateFigureReport(form.RemoveDuplicatesCheckbox.Checked, report, filename);
                        report.ShowDialog();
                    }
                }
                else if (Common.CurrentUserCommand == UserCommand.ModifyDescriptionKeySet)
                {
                    // Modify: the workbook path comes from the cached form, and the drawing
                    // database to compare against is the name shown in the form's
                    // OpenedFigurePrefixDatabase control.
                    string filename = openFigurePrefixDatabaseDatabase();
                    
                    string figurePrefixDatabaseName = GetFigurePrefixTargetName();
                    
                    // This read only feeds the column check; PopulateFigurePrefixDiffReport reads
                    // the same file again for the comparison.
                    DataTable spreadsheetData = SpreadsheetFunctions.ReadDataTableFromWorkbook(filename);
                    //7/21/21 Data import needs to match Autodesk default
                    if (spreadsheetData.Columns.Count < Common.PrimaryDescriptionKeys.Count)
                    {
                        string errorFileImport = $"The Figure Prefix Database did not origanlly produced from Description Key Set Creation/Export. Please choose another file. [{filename}]";
                        MessageBox.Show(errorFileImport, "Error on Import Figure Prefix Database Form", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                        Common.CurrentUserCommand = UserCommand.ImportDescriptionKeySet;
                    }
                    else
                    {
                        // Comparison Form Show
                        FigurePrefixDatabaseReportForm report = new FigurePrefixDatabaseReportForm(figurePrefixDatabaseName, filename, null, null, null, null);
                        // The three checkbox states of the cached form decide which comparison
                        // tables PopulateFigurePrefixDiffReport hands to the report.
                        PopulateFigurePrefixDiffReport(FigurePrefixFormsByDocument[dwg].RemoveDuplicatesCheckbox.Checked, FigurePrefixFormsByDocument[dwg].ShowChangesOnlyCheckbox.Checked, FigurePrefixFormsByDocument[dwg].ShowConflictsOnlyCheckbox.Checked, report, figurePrefixDatabaseName, filename);
                        report.ShowDialog();
                    }
                }
                else if (Common.CurrentUserCommand == UserCommand.ExtractEmptyTemplate)
                {
                    // Empty template: a validation workbook is built before the dialog, so it is
                    // created even if the user cancels.
                    IWorkbook workbook = SpreadsheetFunctions.CreateValidationWorkbook();

                    // Prompt the user to save an exported template
                    SaveFileDialog saveFileDialog = new SaveFileDialog();

                    // If the drawing folder cannot be resolved, the dialog opens in its default
                    // folder.
                    try
                    {
                        saveFileDialog.InitialDirectory = GetDrawingFolder();
                    }
                    catch
                    {
                        //default location will be used if problem
                    }


                    saveFileDialog.Filter = "Excel Files|*.xlsx";
                    saveFileDialog.FilterIndex = 0;
                    saveFileDialog.RestoreDirectory = true;
                    saveFileDialog.FileName = "EmptyFigurePrefixDatabaseTemplate.xlsx";

                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string newFilePath = saveFileDialog.FileName;

                        // Checking if file is already open
                        if (File.Exists(newFilePath) && IsFileInUse(newFilePath))
                        {
                            string messageFileExported = $"This file is already open. [{newFilePath}]";
                            MessageBox.Show(messageFileExported, "Error on Import Figure Prefix Database Form", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

           
                        }
                        else
                        {
                            // Save exported figure prefix database
                            workbook.SaveAs(newFilePath, FileFormat.OpenXMLWorkbook);
                            string messageFileExported = $"The empty figure prefix database spreadsheet has been created at {saveFileDialog.FileName}. Would you like to open it now?";
                            DialogResult result = MessageBox.Show(messageFileExported, "Figure Prefix Database Exported", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                            if (result == DialogResult.Yes)
                            {
                                // Shell execute opens the file with the program associated with
                                // .xlsx. If that throws, the start is retried without shell
                                // execute, and an exception from the retry is not caught here.
                                ProcessStartInfo psi = new ProcessStartInfo(newFilePath)
                                {
                                    UseShellExecute = true
                                };
                                try { Process.Start(psi); }
                                catch
                                {
                                    psi.UseShellExecute = false;
                                    Process.Start(psi);
                                }
                            }
                        }
                    }
                    // Whether the file was saved, refused or the dialog was cancelled, the
                    // template step ends the command.
                    Common.CurrentUserCommand = UserCommand.ExitDescriptionKeySet;
                }
                else if (Common.CurrentUserCommand == UserCommand.ConfirmDescriptionKeySetChanges)
                {
                    // Confirming changes ends the loop; nothing else is done here.
                    Common.CurrentUserCommand = UserCommand.ExitDescriptionKeySet;
                }
            }
        }

        /// <summary>
        /// Reads the workbook and separates codes that occur more than once in column 0. Every row
        /// of such a code is copied into duplicateData, which has the same schema, and then deleted
        /// from spreadsheetData. For example, codes A, B, A put both A rows in duplicateData and
        /// keep only B in the remaining data. The report receives both tables and the
        /// remove-duplicates flag; the diff tables are passed as null.
        /// </summary>
        internal static void PopulateFigureReport(
            bool removeDuplicatesCheckbox,
            FigurePrefixDatabaseReportForm report,
            string filename)
        {
            DataTable spreadsheetData = SpreadsheetFunctions.ReadDataTableFromWorkbook(filename);
            // Comparing the distinct count with the row count is a quick uniqueness test. Distinct
            // on strings is ordinal and case-sensitive, so "pt" and "PT" count as two different
            // codes.
            List<string> uniqueIDs = spreadsheetData.Rows.Cast<DataRow>().Select(r => r[0].ToString()).Distinct().ToList();
            bool allRecordsUnique = uniqueIDs.Count == spreadsheetData.Rows.Count;
            // Clone copies the columns only, so duplicate rows can be added with the same layout.
            DataTable duplicateData = spreadsheetData.Clone();

            if (!allRecordsUnique)
            {
                // Only groups with more than one row are duplicates; a single occurrence stays in
                // spreadsheetData.
                List<IGrouping<string, DataRow>> duplicates = spreadsheetData.AsEnumerable().GroupBy(r => r[0].ToString()).Where(g => g.Count() > 1).ToList();
                foreach (var duplicateRow in duplicates)
                {
                    // Add every row of this duplicate code to the duplicates table, then delete them from the spreadsheet data
                    foreach (DataRow dr in duplicateRow as IEnumerable<DataRow>)
                    {
                        duplicateData.Rows.Add(dr.ItemArray);
                    }

                    // The matching rows are collected into a list before Delete is called, so the
                    // Rows collection is not changed while it is being enumerated.
                    List<DataRow> rowsToBeDeleted = spreadsheetData.Rows.Cast<DataRow>().Where(r => r[0].ToString().Equals(duplicateRow.Key)).ToList();
                    rowsToBeDeleted.ForEach(l => l.Delete());
                }
            }
            report.LoadData(removeDuplicatesCheckbox, spreadsheetData, duplicateData, null, null, null, null);
        }

        /// <summary>
        /// Works the same way as PopulateFigureReport, for a description key set workbook and its
        /// report form: rows whose column-0 code repeats go to duplicateData and are deleted from
        /// the sheet data, and the report gets both tables with no diff tables.
        /// </summary>
        internal static void PopulateDescKeySetReport(
            bool removeDuplicatesCheckbox,
            DescriptionKeySetReportForm report,
            string filename)
        {
            DataTable spreadsheetData = SpreadsheetFunctions.ReadDataTableFromWorkbook(filename);
            List<string> uniqueIDs = spreadsheetData.Rows.Cast<DataRow>().Select(r => r[0].ToString()).Distinct().ToList();
            bool allRecordsUnique = uniqueIDs.Count == spreadsheetData.Rows.Count;
            DataTable duplicateData = spreadsheetData.Clone();

            if (!allRecordsUnique)
            {
                List<IGrouping<string, DataRow>> duplicates = spreadsheetData.AsEnumerable().GroupBy(r => r[0].ToString()).Where(g => g.Count() > 1).ToList();
                foreach (var duplicateRow in duplicates)
                {
                    // Add every row of this duplicate code to the duplicates table, then delete them from the spreadsheet data
                    foreach (DataRow dr in duplicateRow as IEnumerable<DataRow>)
                    {
                        duplicateData.Rows.Add(dr.ItemArray);
                    }

                    List<DataRow> rowsToBeDeleted = spreadsheetData.Rows.Cast<DataRow>().Where(r => r[0].ToString().Equals(duplicateRow.Key)).ToList();
                    rowsToBeDeleted.ForEach(l => l.Delete());
                }
            }
            report.LoadData(removeDuplicatesCheckbox, spreadsheetData, duplicateData, null, null, null, null);
        }

        /// <summary>
        /// Builds the comparison between the drawing's key set, loaded by name through
        /// LoadDescKeySetTable, and the workbook. Removed rows (codes only in the drawing) are
        /// found against the full sheet before duplicate codes are taken out. Duplicate rows are
        /// then moved aside, added rows (codes only in the sheet) are found, and FindChangedRows
        /// splits the matching codes into changed rows and rows with identical values. The checkbox
        /// states choose which of these tables reach the report.
        /// </summary>
        internal static void PopulateDescKeySetDiffReport(
            bool removeDuplicatesCheckbox,
            bool showChangesOnlyCheckbox,
            bool showConflictsOnlyCheckbox,
            DescriptionKeySetReportForm report,
            string existingDescriptionKeySetName,
            string filename)
        {
            DataTable existingDescriptionKeySet = LoadDescKeySetTable(existingDescriptionKeySetName);
            DataTable spreadsheetData = SpreadsheetFunctions.ReadDataTableFromWorkbook(filename);
            List<string> uniqueIDs = spreadsheetData.Rows.Cast<DataRow>().Select(r => r[0].ToString()).Distinct().ToList();
            bool allRecordsUnique = uniqueIDs.Count == spreadsheetData.Rows.Count;

            DataTable removedData = FindRemovedRows(existingDescriptionKeySet, spreadsheetData);
            DataTable duplicateData = existingDescriptionKeySet.Clone();
            // Columns 7, 14 and 18 are the Double columns of the key set layout (fixed scale,
            // fixed marker rotation, fixed label rotation). They are made string here so that
            // sheet values which are not numbers can still be stored. The layout check skips this
            // for narrower tables such as the six-column figure prefix layout.
            if (duplicateData.Columns.Count > 7)
            {
                duplicateData.Columns[7].DataType = typeof(string);
                duplicateData.Columns[14].DataType = typeof(string);
                duplicateData.Columns[18].DataType = typeof(string);
            }
            if (!allRecordsUnique)
            {
                List<IGrouping<string, DataRow>> duplicates = spreadsheetData.AsEnumerable().GroupBy(r => r[0].ToString()).Where(g => g.Count() > 1).ToList();
                foreach (var duplicateRow in duplicates)
                {
                    // Add every row of this duplicate code to the duplicates table, then delete them from the spreadsheet data
                    foreach (DataRow dr in duplicateRow as IEnumerable<DataRow>)
                    {
                        // Take trims sheet rows that have more columns than the drawing layout, so
                        // the extra cells do not exceed the table width.
                        duplicateData.Rows.Add(dr.ItemArray.Take(duplicateData.Columns.Count).ToArray());
                    }

                    List<DataRow> rowsToBeDeleted = spreadsheetData.Rows.Cast<DataRow>().Where(r => r[0].ToString().Equals(duplicateRow.Key)).ToList();
                    rowsToBeDeleted.ForEach(l => l.Delete());
                }
            }

            // Added rows are sheet codes with no exact match in column 0 of the drawing table.
            DataTable addedRpt = FindAddedRows(existingDescriptionKeySet, spreadsheetData);
            // This empty table is replaced inside FindChangedRows through the ref parameter with a
            // clone of the drawing table.
            DataTable conflictsRpt = new DataTable();
            DataTable changesRpt = FindChangedRows(existingDescriptionKeySet, spreadsheetData, ref conflictsRpt);

            // The changes-only option takes priority if both options are checked; it passes every
            // table, including the removed rows and the drawing's existing key set.
            if (showChangesOnlyCheckbox)
            {
                report.LoadData(removeDuplicatesCheckbox, addedRpt, duplicateData, changesRpt, removedData, conflictsRpt, existingDescriptionKeySet);
            }
            else if (showConflictsOnlyCheckbox)
            {
                // With the conflicts-only option, the removed rows are appended to the conflicts
                // table and the removed table itself is passed as null. Both tables are clones of
                // the drawing table, so the row values fit the same columns.
                if (removedData != null && removedData.Rows.Count > 0)
                    foreach (DataRow row in removedData.Rows)
                        conflictsRpt.Rows.Add(row.ItemArray);

                report.LoadData(removeDuplicatesCheckbox, addedRpt, duplicateData, changesRpt, null, conflictsRpt, existingDescriptionKeySet);
            }
            else
            {
                // With neither option checked, only added and duplicate rows are shown.
                report.LoadData(removeDuplicatesCheckbox, addedRpt, duplicateData, null, null, null, null);
            }
        }

        /// <summary>
        /// Does the same comparison as PopulateDescKeySetDiffReport for a figure prefix database
        /// read through the survey COM API. Because its table has six string columns, the numeric
        /// retyping in FindChangedRows and FindAddedRows is skipped, and every column is compared
        /// as text ignoring case.
        /// </summary>
        internal static void PopulateFigurePrefixDiffReport(
            bool removeDuplicatesCheckbox,
            bool showChangesOnlyCheckbox,
            bool showConflictsOnlyCheckbox,
            FigurePrefixDatabaseReportForm report,
            string existingFigurePrefixDatabaseName,
            string filename)
        {
            // The drawing table is empty, with only its columns, if no database has this name.
            DataTable existingFigurePrefixDatabase = GetFigurePrefixDatabaseTable(existingFigurePrefixDatabaseName);
            DataTable spreadsheetData = SpreadsheetFunctions.ReadDataTableFromWorkbook(filename);
            List<string> uniqueIDs = spreadsheetData.Rows.Cast<DataRow>().Select(r => r[0].ToString()).Distinct().ToList();
            bool allRecordsUnique = uniqueIDs.Count == spreadsheetData.Rows.Count;

            // Removed rows are found against the full sheet, before duplicate codes are deleted,
            // so a code that appears only in duplicate rows does not count as removed.
            DataTable removedData = FindRemovedRows(existingFigurePrefixDatabase, spreadsheetData);
            DataTable duplicateData = existingFigurePrefixDatabase.Clone();
            if (!allRecordsUnique)
            {
                List<IGrouping<string, DataRow>> duplicates = spreadsheetData.AsEnumerable().GroupBy(r => r[0].ToString()).Where(g => g.Count() > 1).ToList();
                foreach (var duplicateRow in duplicates)
                {
                    // Add every row of this duplicate code to the duplicates table, then delete them from the spreadsheet data
                    foreach (DataRow dr in duplicateRow as IEnumerable<DataRow>)
                    {
                        // Duplicate rows are trimmed to the drawing table's six columns before
                        // being added.
                        duplicateData.Rows.Add(dr.ItemArray.Take(duplicateData.Columns.Count).ToArray());
                    }

                    List<DataRow> rowsToBeDeleted = spreadsheetData.Rows.Cast<DataRow>().Where(r => r[0].ToString().Equals(duplicateRow.Key)).ToList();
                    rowsToBeDeleted.ForEach(l => l.Delete());
                }
            }

            DataTable addedRpt = FindAddedRows(existingFigurePrefixDatabase, spreadsheetData);
            DataTable conflictsRpt = new DataTable();
            DataTable changesRpt = FindChangedRows(existingFigurePrefixDatabase, spreadsheetData, ref conflictsRpt);

            if (showChangesOnlyCheckbox)
            {
                // The changes-only option wins over conflicts-only; it passes every table together
                // with the drawing's existing database.
                report.LoadData(removeDuplicatesCheckbox, addedRpt, duplicateData, changesRpt, removedData, conflictsRpt, existingFigurePrefixDatabase);
            }
            else if (showConflictsOnlyCheckbox)
            {
                // Removed rows are folded into the conflicts table when only conflicts are shown.
                if (removedData != null && removedData.Rows.Count > 0)
                    foreach (DataRow row in removedData.Rows)
                        conflictsRpt.Rows.Add(row.ItemArray);

                report.LoadData(removeDuplicatesCheckbox, addedRpt, duplicateData, changesRpt, null, conflictsRpt, existingFigurePrefixDatabase);
            }
            else
            {
                report.LoadData(removeDuplicatesCheckbox, addedRpt, duplicateData, null, null, null, null);
            }
        }

        /// <summary>
        /// For each sheet row it takes the first drawing row with the same column-0 code (ordinal,
        /// case-sensitive). Sheet codes with no drawing match are skipped, since FindAddedRows
        /// handles them. Columns are compared in order; at the first difference the sheet row is
        /// copied into the changes table and the scan of that row stops. A row with no difference
        /// is copied into conflictsDataTable. Both tables take the drawing table's column order,
        /// and sheet values are trimmed to its width.
        /// </summary>
        private static DataTable FindChangedRows(DataTable dbTable, DataTable excelTable, ref DataTable conflictsDataTable)
        {
            // Copy the schema of the existing table (rows with changes)
            DataTable changesTable = dbTable.Clone();

            // The changes table holds sheet text, so the three numeric key set columns become
            // string columns here, as in the other report tables.
            if (changesTable.Columns.Count > 7)
            {
                changesTable.Columns[7].DataType = typeof(string);
                changesTable.Columns[14].DataType = typeof(string);
                changesTable.Columns[18].DataType = typeof(string);
            }

            // The conflicts table keeps the drawing table's original column types, because it is
            // cloned from dbTable and not from the retyped changes table.
            conflictsDataTable = dbTable.Clone();

            foreach (DataRow row in excelTable.Rows)
            {
                // Find the existing row with the same code as the spreadsheet row
                DataRow matchedRow = dbTable.Rows
                    .Cast<DataRow>()
                    .Where(r => r[0].ToString().Equals(row[0].ToString()))
                    .FirstOrDefault();

                // The flag starts true for each row and turns false at the first column that
                // differs.
                bool rowMatch = true;
                if (matchedRow != null)
                {
                    // Get an array of the values for all columns in the spreadsheet row
                    var rowvalues = row.ItemArray;

                    // Get an array of the values for all columns in the existing row
                    var existingValues = matchedRow.ItemArray;

                    // The loop runs over the columns both rows have and indexes the drawing row by
                    // the same position, so both tables must have the same column order.
                    for (int i = 0; i < rowvalues.Length && i < existingValues.Length; i++)
                    {
                        // Columns 7, 14 and 18 are compared as numbers, and the drawing value is
                        // cast straight to double, which relies on the Double columns of the key
                        // set layout. For example, sheet "2.50" against 2.5 is equal, "2.6" is a
                        // change, and "abc" fails TryParse and also counts as a change. Six-column
                        // figure prefix rows never reach these indexes.
                        if (i == 7 || i == 14 || i == 18)
                        {
                            double num = 0;

                            // A value that is not a number, or a different number, is a change
                            if (!double.TryParse(rowvalues[i].ToString(), out num) || double.Parse(rowvalues[i].ToString()) != (double)existingValues[i])
                            {
                                // The sheet text is parsed twice, once to test it and once to
                                // compare; both calls use the current culture.
                                rowMatch = false;
                            }
                        }
                        // Compare all other values for the row, ignoring case
                        else if (!rowvalues[i].ToString().Equals(existingValues[i].ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            // Text columns are compared ordinally ignoring case, so "TRUE" and
                            // "true" or "Style1" and "style1" are treated as equal.
                            rowMatch = false;
                        }

                        // Once we detect a difference in rows, record the row as changed
                        if (!rowMatch)
                        {
                            // Only the first differing column matters; the row is recorded once
                            // and the loop breaks.
                            DataRow newRow = changesTable.NewRow();
                            newRow.ItemArray = row.ItemArray.Take(changesTable.Columns.Count).ToArray();
                            changesTable.Rows.Add(newRow);
                            break;
                        }
                    }

                    if (rowMatch)
                    {
                        // A matched code whose compared columns all agree is recorded in the
                        // conflicts table.
                        DataRow newRow = conflictsDataTable.NewRow();
                        newRow.ItemArray = row.ItemArray.Take(conflictsDataTable.Columns.Count).ToArray();
                        conflictsDataTable.Rows.Add(newRow);
                    }
                }
            }

            return changesTable;
        }

        /// <summary>
        /// These helpers return the checkbox states of the description key set creator form cached
        /// for the active document. The dictionary indexer throws KeyNotFoundException if DKS has
        /// not yet been run in that document.
        /// </summary>
        internal static bool IsDescKeySetFirstOptionChecked()
        {
            Document dwg = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            return DescKeySetFormsByDocument[dwg].RemoveDuplicatesCheckbox.Checked;
        }

        internal static bool IsDescKeySetSecondOptionChecked()
        {
            Document dwg = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            return DescKeySetFormsByDocument[dwg].ShowChangesOnlyCheckbox.Checked;
        }

        internal static bool IsDescKeySetThirdOptionChecked()
        {
            Document dwg = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            return DescKeySetFormsByDocument[dwg].ShowConflictsOnlyCheckbox.Checked;
        }

        /// <summary>
        /// These three helpers do the same for the figure prefix creator form, which FPD caches for
        /// the active document.
        /// </summary>
        internal static bool IsFigurePrefixFirstOptionChecked()
        {
            Document dwg = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            return FigurePrefixFormsByDocument[dwg].RemoveDuplicatesCheckbox.Checked;
        }

        internal static bool IsFigurePrefixSecondOptionChecked()
        {
            Document dwg = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            return FigurePrefixFormsByDocument[dwg].ShowChangesOnlyCheckbox.Checked;
        }

        internal static bool IsFigurePrefixThirdOptionChecked()
        {
            Document dwg = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            return FigurePrefixFormsByDocument[dwg].ShowConflictsOnlyCheckbox.Checked;
        }

        /// <summary>
        /// Collects the sheet rows whose column-0 code has no exact, case-sensitive match in the
        /// drawing table. For example, drawing codes {A, B} and sheet codes {A, C} give one added
        /// row, C. Each sheet row scans the whole drawing table, so the cost grows with the product
        /// of the two row counts.
        /// </summary>
        private static DataTable FindAddedRows(DataTable dbTable, DataTable excelTable)
        {
            // Copy the schema of the existing table (rows only in the spreadsheet)
            DataTable changesTable = dbTable.Clone();

            // Sheet values may not be numbers, so the numeric key set columns are made string, as
            // in FindChangedRows.
            if (changesTable.Columns.Count > 7)
            {
                changesTable.Columns[7].DataType = typeof(string);
                changesTable.Columns[14].DataType = typeof(string);
                changesTable.Columns[18].DataType = typeof(string);
            }

            foreach (DataRow row in excelTable.Rows)
            {
                IEnumerable<DataRow> matchedRows = dbTable.Rows
                    .Cast<DataRow>()
                    .Where(r => r[0].ToString().Equals(row[0].ToString()));

                if (matchedRows.Count() == 0)
                {
                    DataRow newRow = changesTable.NewRow();
                    // Take keeps the sheet row within the drawing table's width before it is
                    // assigned to the new row.
                    newRow.ItemArray = row.ItemArray.Take(changesTable.Columns.Count).ToArray();
                    changesTable.Rows.Add(newRow);
                }
            }

            return changesTable;
        }

        /// <summary>
        /// The reverse of FindAddedRows: it collects the drawing rows whose code does not appear in
        /// column 0 of the sheet. For example, drawing codes {A, B} and sheet codes {A, C} give one
        /// removed row, B.
        /// </summary>
        private static DataTable FindRemovedRows(DataTable dbTable, DataTable excelTable)
        {
            // Copy the schema of the existing table (rows missing from the spreadsheet)
            DataTable changesTable = dbTable.Clone();

            foreach (DataRow row in dbTable.Rows)
            {
                IEnumerable<DataRow> matchedRows = excelTable.Rows
                    .Cast<DataRow>()
                    .Where(r => r[0].ToString().Equals(row[0].ToString()));

                if (matchedRows.Count() == 0)
                {
                    DataRow newRow = changesTable.NewRow();
                    // The full ItemArray is copied without trimming, because the result table is a
                    // clone of the same drawing table.
                    newRow.ItemArray = row.ItemArray;
                    changesTable.Rows.Add(newRow);
                }
            }
            return changesTable;
        }

        /// <summary>
        /// Returns the workbook path chosen through the description key set form cached for the
        /// given document.
        /// </summary>
        private string openFigurePrefixDatabaseAfterChanges(Document dwg)
        {
            DesKeySetCreatorForm form = DescKeySetFormsByDocument[dwg];

            string filename = form.openFigurePrefixDatabase();
            return filename;

        }

        /// <summary>
        /// The text in the cached form's DescriptionKeySetTextbox is used as the key set name.
        /// LoadDescKeySetTable matches it exactly and case-sensitively, so any other text gives an
        /// empty drawing table.
        /// </summary>
        internal static string GetDescKeySetTargetName()
        {
            Document dwg = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            DesKeySetCreatorForm form = DescKeySetFormsByDocument[dwg];

            string filename = form.DescriptionKeySetTextbox.Text;
            return filename;

        }

        /// <summary>
        /// Returns the workbook path chosen through the figure prefix form cached for the active
        /// document.
        /// </summary>
        private string openFigurePrefixDatabaseDatabase()
        {
            Document dwg = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            FigurePrefixDatabaseCreatorForm form = FigurePrefixFormsByDocument[dwg];

            string filename = form.openFigurePrefixDatabase();
            return filename;

        }

        /// <summary>
        /// The name shown in the form's OpenedFigurePrefixDatabase control selects the drawing
        /// database; GetFigurePrefixDatabaseTable compares it with Equals, which is case-sensitive.
        /// </summary>
        internal static string GetFigurePrefixTargetName()
        {
            Document dwg = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            FigurePrefixDatabaseCreatorForm form = FigurePrefixFormsByDocument[dwg];

            string filename = form.OpenedFigurePrefixDatabase.Text;
            return filename;

        }

        /// <summary>
        /// Gives the creator form the drawing's key sets and asks it to rebuild its list; clear is
        /// passed through unchanged (true for a new form, false for a cached one).
        /// </summary>
        private void PopulateForm(DesKeySetCreatorForm descritionKeySetCreatorForm, List<Autodesk.Civil.DatabaseServices.PointDescriptionKeySet> currentPointDescriptionKeySets, bool clear = true)
        {
            //preload the existing Points Description Key Set from the Drawing Database
            descritionKeySetCreatorForm.LoadedPointsDescriptionKeySet = currentPointDescriptionKeySets;

            //sets UI window data view to list the exisitng Points Description Key Set
            descritionKeySetCreatorForm.LoadDescriptionKeySetList((currentPointDescriptionKeySets as List<Autodesk.Civil.DatabaseServices.PointDescriptionKeySet>), clear);
        }

        /// <summary>
        /// Gives the figure prefix creator form the drawing's databases and asks it to rebuild its
        /// list, passing clear through from the caller.
        /// </summary>
        private void PopulateForm(FigurePrefixDatabaseCreatorForm figurePrefixDatabaseCreatorForm, List<AECC_Survey_AECC.AeccSurveyFigurePrefixDatabase> currentListFigurePrefixDatabase, bool clear = true)
        {
            //preload the existing Figure Prefix Databases from the Drawing Database
            figurePrefixDatabaseCreatorForm.LoadedFigurePrefixDatabase = currentListFigurePrefixDatabase;

            //sets UI window data view to list the existing Figure Prefix Databases
            figurePrefixDatabaseCreatorForm.LoadFigurePrefixDatabaseList((currentListFigurePrefixDatabase as List<AECC_Survey_AECC.AeccSurveyFigurePrefixDatabase>), clear);
        }

        /// <summary>
        /// Opens every point description key set of the active drawing for read inside a
        /// transaction and returns them in collection order. The transaction is disposed without
        /// Commit, which in AutoCAD ends it as an abort; nothing is written.
        /// </summary>
        private static List<Autodesk.Civil.DatabaseServices.PointDescriptionKeySet> GetCurrentPointDescriptionKeySets()
        {
            //create a new generic list
            List<Autodesk.Civil.DatabaseServices.PointDescriptionKeySet> pointDescriptionKeySets = new List<Autodesk.Civil.DatabaseServices.PointDescriptionKeySet>();

            //get the current dwg data base that autocad is using
            Document dwg = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

            // When called from DKS, this transaction is nested inside the caller's transaction.
            using (Transaction acTrans = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                //Locate the Point Description Key Sets of the drawing
                PointDescriptionKeySetCollection keyColl = PointDescriptionKeySetCollection.GetPointDescriptionKeySets(dwg.Database);

                foreach (ObjectId id in keyColl)
                {
                    // The as-cast yields null for an id that is not a PointDescriptionKeySet, and
                    // such ids are skipped.
                    PointDescriptionKeySet thisKeySet = acTrans.GetObject(id, OpenMode.ForRead) as PointDescriptionKeySet;
                    if (thisKeySet != null)
                    {
                        pointDescriptionKeySets.Add(thisKeySet as PointDescriptionKeySet);
                    }
                }
            }
            return pointDescriptionKeySets;

        }

        /// <summary>
        /// Save an existing Figure Prefix Database to an Excel table
        /// </summary>
        [CommandMethod("XFPD")]
        public void ExportFigurePrefixDatabase()
        {
            // The same version check as the other commands; on failure the export ends before any
            // drawing access.
            try
            {
                Common.InitializeVersionInfo();
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, TELBEZO.CIM.SurveyTemplateManager.Properties.Resources.ErrorUpdateRequired, null);
                return;
            }

            // Get the current document and database
            CivilDocument acDoc = CivilApplication.ActiveDocument;
            Editor ed = (Editor)Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
            Document dwg = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

            List<AECC_Survey_AECC.AeccSurveyFigurePrefixDatabase> figurePrefixDatabases = new List<AECC_Survey_AECC.AeccSurveyFigurePrefixDatabase>();
            // The COM reads run inside a transaction that is aborted on error; on success it is
            // disposed at the end of the using block without Commit.
            using (Transaction acTrans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                AECC_Survey_UI.AeccSurveyApplication autoDeskSurveyApp = (AECC_Survey_UI.AeccSurveyApplication)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("D0DEB06A-D9C3-4A8B-AF99-94C789FF98DA")));
                autoDeskSurveyApp.Init((AcadApplication)Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication);

                AECC_Survey_AECC.AeccSurveyDatabase adSurveyDB = (AECC_Survey_AECC.AeccSurveyDatabase)autoDeskSurveyApp.ActiveDocument.Database;
                AECC_Survey_UI.AeccSurveyDocument adSurveyDoc = (AECC_Survey_UI.AeccSurveyDocument)autoDeskSurveyApp.ActiveDocument;

                foreach (AECC_Survey_AECC.AeccSurveyFigurePrefixDatabase FPD in adSurveyDB.FigurePrefixDatabases)
                {
                    figurePrefixDatabases.Add(FPD);
                }

                // The form is shown only if the drawing has at least one figure prefix database;
                // otherwise the user gets a message.
                if (figurePrefixDatabases.Count > 0)
                {
                    try
                    {
                        // A new extractor form is filled with one row per database name; the name
                        // the user selects is read back from column 0.
                        _figurePrefixDatabaseExtractorForm = new FigurePrefixDatabaseExtractorForm();
                        PopulateForm(_figurePrefixDatabaseExtractorForm, figurePrefixDatabases, true);
                        _figurePrefixDatabaseExtractorForm.ShowDialog();

                        // Only the form's DialogResult2 value decides whether the export goes
                        // ahead; any other value ends the command with nothing saved.
                        if (_figurePrefixDatabaseExtractorForm.DialogResult2 == UserCommand.ExtractDescriptionKeySet)
                        {
                            // get the selected current figure prefix database
                            string FPDName = _figurePrefixDatabaseExtractorForm.ExistingFigurePrefixDatabaseDataView.SelectedRows[0].Cells[0].Value.ToString();

                            // Note: Global description key set info not yet supported. Passing empty string.
                            string descriptionKeySetGlobalInfo = "";

                            // Builds the six-column table (name, breakline, lot line, layer,
                            // style, site) for the selected database.
                            DataTable spreadsheetData = GetFigurePrefixDatabaseTable(FPDName);

                            // 7/16/21 perform export to Figure Prefix Database
                            IWorkbook workbook = SpreadsheetFunctions.CreateDataWorkbook(descriptionKeySetGlobalInfo, spreadsheetData);

                            // Prompt the user to save an exported Figure Key Set
                            SaveFileDialog saveFileDialog = new SaveFileDialog();

                            try
                            {
                                saveFileDialog.InitialDirectory = GetDrawingFolder();
                            }
                            catch
                            {
                                //default location will be used if problem
                            }

                            saveFileDialog.Filter = "Excel Files|*.xlsx";
                            saveFileDialog.FilterIndex = 0;
                            // With RestoreDirectory false, the process's current directory can be
                            // left at the folder the user chose, unlike the other save dialogs in
                            // this class.
                            saveFileDialog.RestoreDirectory = false;
                            // The suggested file name is the database name followed by
                            // _Export.xlsx.
                            saveFileDialog.FileName = $"{FPDName}_Export.xlsx";

                            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                string newFilePath = saveFileDialog.FileName;

                                // Checking if file is already open
                                if (File.Exists(newFilePath) && IsFileInUse(newFilePath))
                                {
                                    string messageFileAlreadyOpen = $"This file is already open. [{newFilePath}]";
                                    MessageBox.Show(messageFileAlreadyOpen, "Figure Prefix Database Exporter", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    // Save exported figure prefix database
                                    workbook.SaveAs(newFilePath, FileFormat.OpenXMLWorkbook);
                                    string messageFileExported = $"The template '{FPDName}' has been created at {newFilePath}. Would you like to open it now?";
                                    DialogResult result = MessageBox.Show(messageFileExported, "Figure Prefix Database Exported", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                                    if (result == DialogResult.Yes)
                                    {
                                        ProcessStartInfo psi = new ProcessStartInfo(newFilePath)
                                        {
                                            UseShellExecute = true
                                        };
                                        try { Process.Start(psi); }
                                        catch
                                        {
                                            psi.UseShellExecute = false;
                                            Process.Start(psi);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Any exception from the form, the table, the workbook, the save or the
                        // second Process.Start ends up here; the transaction is aborted and the
                        // command ends.
                        string message = $"There was an error saving the Description Key Set. {Common.GetProductFolderName()} \r\n\r\n{ex.Message}";
                        MessageBox.Show(message, "Figure Prefix Database Exporter", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        acTrans.Abort();
                        return;
                    }
                }
                else
                {
                    // Reached when the survey database lists no figure prefix databases.
                    System.Windows.Forms.MessageBox.Show($"There are no Figure Prefix Database available in this drawing. Please load a drawing containing Figure Prfix Database and run command \"XFPD\"", "Figure Prefix Database Exporter", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Get Description Key Set and create a Survey Template
        /// </summary>
        [CommandMethod("DKS")]
        public void DescriptionKeySetCreateEdit()
        {
            // The same version check as FPD.
            try
            {
                Common.InitializeVersionInfo();
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, TELBEZO.CIM.SurveyTemplateManager.Properties.Resources.ErrorUpdateRequired, null);
                return;
            }

            // Get the current document and database
            CivilDocument acDoc = CivilApplication.ActiveDocument;
            Editor ed = (Editor)Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
            Document dwg = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

            List<Autodesk.Civil.DatabaseServices.PointDescriptionKeySet> currentPointDescriptionKeySets = null;
            // The key sets are loaded once inside this transaction, and
            // GetCurrentPointDescriptionKeySets opens another one nested inside it; the list is
            // reused on every pass of the loop below.
            using (Transaction acTrans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                currentPointDescriptionKeySets = GetCurrentPointDescriptionKeySets();
            }

            // The same state loop as FPD: it starts by showing the form and runs until a branch or
            // a form sets ExitDescriptionKeySet.
            Common.CurrentUserCommand = UserCommand.ImportDescriptionKeySet;
            while (Common.CurrentUserCommand != UserCommand.ExitDescriptionKeySet)
            {
                if (Common.CurrentUserCommand == UserCommand.ImportDescriptionKeySet)
                {
                    try
                    {
                        // The cached form for this document is refilled with clear false; a new
                        // one is registered, then filled with clear true.
                        if (DescKeySetFormsByDocument.ContainsKey(dwg))
                        {
                            _desKeySetCreatorForm = DescKeySetFormsByDocument[dwg];
                            PopulateForm(_desKeySetCreatorForm, currentPointDescriptionKeySets, false);
                        }
                        else
                        {
                            _desKeySetCreatorForm = new DesKeySetCreatorForm();
                            DescKeySetFormsByDocument.Add(dwg, _desKeySetCreatorForm);
                            PopulateForm(_desKeySetCreatorForm, currentPointDescriptionKeySets, true);
                        }
                        // Reset before the modal dialog so a stale command is not repeated when
                        // the dialog closes.
                        Common.CurrentUserCommand = UserCommand.None;
                        _desKeySetCreatorForm.ShowDialog();
                    }
                    catch (System.Exception ex)
                    {
                        // A failure loading or showing the form ends the command after a message.
                        string message = $"There was an error loading the Description Key Set. {Common.GetProductFolderName()} \r\n\r\n{ex.Message}";
                        MessageBox.Show(message, "Description Key Set Creator", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return;
                    }
                }

                else if (Common.CurrentUserCommand == UserCommand.NewDescriptionKeySet)
                {
                    // New import: the workbook path comes from the cached form.
                    DesKeySetCreatorForm form = DescKeySetFormsByDocument[dwg];
                    string filename = form.openFigurePrefixDatabase();

                    // The sheet must have at least as many columns as
                    // Common.SecondaryDescriptionKeys has entries; otherwise an error is shown and
                    // the loop returns to the form.
                    DataTable spreadsheetData = SpreadsheetFunctions.ReadDataTableFromWorkbook(filename);
                    string surveyTemplateName = Path.GetFileNameWithoutExtension(filename);

                    //7/21/21 Data import needs to match Autodesk default
                    if (spreadsheetData.Columns.Count < Common.SecondaryDescriptionKeys.Count)
                    {
                        string errorFileImport = $"The Figure Prefix Database did not origanlly produced from Description Key Set Creation/Export. Please choose another file. [{filename}]";
                        MessageBox.Show(errorFileImport, "Error on Import Description Key Set Form", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                       
                        Common.CurrentUserCommand = UserCommand.ImportDescriptionKeySet;
                    }
                    else
                    {
                        // Comparison Form Show
                        DescriptionKeySetReportForm report = new DescriptionKeySetReportForm(surveyTemplateName, filename, spreadsheetData, null, null, null);
                        // PopulateDescKeySetReport rereads the file and loads the data with
                        // duplicate codes split off, honouring the form's remove-duplicates
                        // checkbox.
                        PopulateDescKeySetReport(form.RemoveDuplicatesCheckbox.Checked, report, filename);
                        report.ShowDialog();
                    }
                }
                else if (Common.CurrentUserCommand == UserCommand.ModifyDescriptionKeySet)
                {
                    // Modify: the workbook path is chosen through the form cached for this
                    // document.
                    string filename = openFigurePrefixDatabaseAfterChanges(dwg);

                    DataTable spreadsheetData = SpreadsheetFunctions.ReadDataTableFromWorkbook(filename);

                    //7/21/21 Data import needs to match Autodesk default
                    if (spreadsheetData.Columns.Count < Common.SecondaryDescriptionKeys.Count)
                    {
                        string errorFileImport = $"The Figure Prefix Database did not origanlly produced from Description Key Set Creation/Export. Please choose another file. [{filename}]";
                        MessageBox.Show(errorFileImport, "Error on Import Figure Prefix Database Form", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
   
                        Common.CurrentUserCommand = UserCommand.ImportDescriptionKeySet;
                    }
                    else
                    {
                        // The existing key set name is read only after the column check passes; it
                        // comes from the cached form's text box.
                        string existingDescriptionKeySetName = GetDescKeySetTargetName();

                        // Comparison Form Show
                        DescriptionKeySetReportForm report = new DescriptionKeySetReportForm(existingDescriptionKeySetName, filename, null, null, null, null);
                        // All three checkbox states of the cached form are passed, and they decide
                        // which comparison tables the report shows.
                        PopulateDescKeySetDiffReport(DescKeySetFormsByDocument[dwg].RemoveDuplicatesCheckbox.Checked, DescKeySetFormsByDocument[dwg].ShowChangesOnlyCheckbox.Checked, DescKeySetFormsByDocument[dwg].ShowConflictsOnlyCheckbox.Checked, report, existingDescriptionKeySetName, filename);
                        report.ShowDialog();
                    }
                }
                else if (Common.CurrentUserCommand == UserCommand.ExtractEmptyTemplate)
                {
                    // The empty template workbook is built before the save dialog, so it is
                    // created even if the user cancels.
                    IWorkbook workbook = SpreadsheetFunctions.CreateTemplateWorkbook();

                    // Prompt the user to save an exported template
                    SaveFileDialog saveFileDialog = new SaveFileDialog();

                    try
                    {
                        saveFileDialog.InitialDirectory = GetDrawingFolder();
                    }
                    catch
                    {
                        //default location will be used if problem
                    }


                    saveFileDialog.Filter = "Excel Files|*.xlsx";
                    saveFileDialog.FilterIndex = 0;
                    saveFileDialog.RestoreDirectory = true;
                    saveFileDialog.FileName = "EmptyDescriptionKeySetTemplate.xlsx";

                    // Only an OK result saves; after cancel or save the state still moves to exit
                    // below.
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string newFilePath = saveFileDialog.FileName;

                        // Checking if file is already open
                        if (File.Exists(newFilePath) && IsFileInUse(newFilePath))
                        {
                            string messageFileExported = $"This file is already open. [{newFilePath}]";
                            MessageBox.Show(messageFileExported, "Error Import Description Key Set Form", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                        else
                        {
                            // Save exported Points Description Key
                            workbook.SaveAs(newFilePath, FileFormat.OpenXMLWorkbook);
                            string messageFileExported = $"The empty Description Key Set spreadsheet has been created at {newFilePath}. Would you like to open it now?";
                            DialogResult result = MessageBox.Show(messageFileExported, "Description Key Set Exported", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                            if (result == DialogResult.Yes)
                            {
                                ProcessStartInfo psi = new ProcessStartInfo(newFilePath)
                                {
                                    UseShellExecute = true
                                };
                                try { Process.Start(psi); }
                                catch
                                {
                                    psi.UseShellExecute = false;
                                    Process.Start(psi);
                                }
                            }
                        }
                    }
                    // The template step always ends the loop.
                    Common.CurrentUserCommand = UserCommand.ExitDescriptionKeySet;
                }
                else if (Common.CurrentUserCommand == UserCommand.ConfirmDescriptionKeySetChanges)
                {
                    // Confirming changes ends the loop without further work here.
                    Common.CurrentUserCommand = UserCommand.ExitDescriptionKeySet;
                }
            }
        }

        /// <summary>
        /// Save the existing Point Description Key Set to an Excel table
        /// </summary>
        [CommandMethod("XDKS")]
        public void ExportDescriptionKeySet()
        {
            // The same version check as the other commands.
            try
            {
                Common.InitializeVersionInfo();
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, TELBEZO.CIM.SurveyTemplateManager.Properties.Resources.ErrorUpdateRequired, null);
                return;
            }

            // Get the current document and database
            CivilDocument acDoc = CivilApplication.ActiveDocument;
            Editor ed = (Editor)Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
            Document dwg = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

            List<Autodesk.Civil.DatabaseServices.PointDescriptionKeySet> currentPointDescriptionKeySets = new List<Autodesk.Civil.DatabaseServices.PointDescriptionKeySet>();
            using (Transaction acTrans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                bool transactionCommitted = true;

                //Locate the all the Point Description Key Set
                PointDescriptionKeySetCollection keyColl = PointDescriptionKeySetCollection.GetPointDescriptionKeySets(dwg.Database);

                foreach (ObjectId id in keyColl)
                {
                    PointDescriptionKeySet keySet = acTrans.GetObject(id, OpenMode.ForRead) as PointDescriptionKeySet;
                    if (keySet != null)
                    {
                        // Key sets are deduplicated by Handle, so the same object is never listed
                        // twice in the export form.
                        if (!currentPointDescriptionKeySets.Any(p => p.Handle == keySet.Handle))
                        {
                            //land the searched key into the predefined structure
                            currentPointDescriptionKeySets.Add(keySet as PointDescriptionKeySet);
                        }
                    }
                }

                // Without key sets the command only shows a message; the transaction is still
                // committed below.
                if (currentPointDescriptionKeySets.Count > 0)
                {
                    try
                    {
                        // The export form lists name, description and ObjectId for each key set;
                        // the selected row's first cell is read back as the key set name.
                        _descriptionKeySetExportForm = new DescriptionKeySetExportForm();
                        PopulateForm(_descriptionKeySetExportForm, currentPointDescriptionKeySets);
                        _descriptionKeySetExportForm.ShowDialog();

                        // Only the form's DialogResult2 value decides whether the export runs.
                        if (_descriptionKeySetExportForm.DialogResult2 == UserCommand.ExtractDescriptionKeySet)
                        {
                            // get the selected current description key set
                            string DKSName = _descriptionKeySetExportForm.PointDescriptionKeySetDataView.SelectedRows[0].Cells[0].Value.ToString();
                            // Note: Global description key set info not yet supported. Passing empty string.
                            string descriptionKeySetGlobalInfo = "";
                            // LoadDescKeySetTable opens its own transaction nested inside this one
                            // and returns the 21-column key set table.
                            DataTable pointDescriptionKeySetDatable = LoadDescKeySetTable(DKSName); 
                            // A one-column list of the drawing's block names is passed as the
                            // second table of the workbook.
                            DataTable spreadsheetData = GetPointDescriptionKeySetFormatDatable();
                            // The workbook is built from the key set name, an empty global-info
                            // string and both tables before the save dialog is shown.
                            IWorkbook workbook = SpreadsheetFunctions.CreateWorkbookFromDataTables(DKSName, descriptionKeySetGlobalInfo, pointDescriptionKeySetDatable, spreadsheetData);

                            // Prompt the user to save an exported template
                            SaveFileDialog saveFileDialog = new SaveFileDialog();
                            try
                            {
                                saveFileDialog.InitialDirectory = GetDrawingFolder();
                            }
                            catch
                            {
                                //default location will be used if problem
                            }

                            saveFileDialog.Filter = "Excel Files|*.xlsx";
                            saveFileDialog.FilterIndex = 0;
                            // The dialog puts the current directory back after closing, and
                            // suggests the key set name followed by _Export.xlsx.
                            saveFileDialog.RestoreDirectory = true;
                            saveFileDialog.FileName = $"{DKSName}_Export.xlsx";

                            // File.Exists is checked before IsFileInUse, which would report a
                            // missing file as in use.
                            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                string newFilePath = saveFileDialog.FileName;

                                // Checking if file is already open
                                if (File.Exists(newFilePath) && IsFileInUse(newFilePath))
                                {
                                    string messageFileAlreadyOpen = $"This file is already open. [{newFilePath}]";
                                    MessageBox.Show(messageFileAlreadyOpen, "Description Key Set Exporter", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    // Save exported Points Description Key
                                    workbook.SaveAs(newFilePath, FileFormat.OpenXMLWorkbook);
                                    string messageFileExported = $"The template '{DKSName}' has been created at {newFilePath}. Would you like to open it now?";
                                    DialogResult result = MessageBox.Show(messageFileExported, "Description Key Set Exported", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                                    if (result == DialogResult.Yes)
                                    {
                                        ProcessStartInfo psi = new ProcessStartInfo(newFilePath)
                                        {
                                            UseShellExecute = true
                                        };
                                        try { Process.Start(psi); }
                                        catch
                                        {
                                            psi.UseShellExecute = false;
                                            Process.Start(psi);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Any failure in the form, the tables, the workbook or the save aborts the
                        // transaction and ends the command before the commit step.
                        string message = $"There was an error saving the Description Key Set. {Common.GetProductFolderName()} \r\n\r\n{ex.Message}";
                        MessageBox.Show(message, "Description Key Set Exporter", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        acTrans.Abort();
                        return;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show($"There are no Description Key Set available in this drawing. Please load a drawing containing Description Key Set and run command \"XDKS\"", "Description Key Set Exporter", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                // The transaction only read data; it is committed here after a normal run or after
                // the no-key-set message.
                if (transactionCommitted)
                {
                    acTrans.Commit();
                }
                else
                {
                    acTrans.Abort();
                }
            }
        }

        /// <summary>
        /// Reports whether an existing file can be opened for writing. Any IOException, including a
        /// sharing violation when another program has the file open and FileNotFoundException for a
        /// missing path, returns true. Other exceptions, such as UnauthorizedAccessException for a
        /// read-only file, are not caught and reach the caller. A null or empty path throws
        /// ArgumentException.
        /// </summary>
        public bool IsFileInUse(string path)
        {

            if (String.IsNullOrEmpty(path))
                throw new ArgumentException("'path' cannot be null or empty.", "path");

            try
            {
                // The empty using block opens and at once releases the handle; it only tests
                // access.
                using (FileStream stream = new FileStream(
                    path, FileMode.Open, FileAccess.Write))
                {
                }
            }
            catch (IOException) { return true; }

            return false;
        }

        /// <summary>
        /// Fills the export form's grid with one row per key set: name, description and ObjectId.
        /// Rows are appended to the grid without clearing it, and the export command always passes
        /// a new form. The command later reads cell 0 of the selected row as the key set name.
        /// </summary>
        private void PopulateForm(DescriptionKeySetExportForm descritionKeySetCreatorForm, List<Autodesk.Civil.DatabaseServices.PointDescriptionKeySet> currentPointDescriptionKeySets)
        {
            //preload the existing Points Description Key Set from the Drawing Database
            descritionKeySetCreatorForm.LoadedPointsDescriptionKeySet = currentPointDescriptionKeySets;

            //sets UI window data view to list the exisitng Points Description Key Set
            foreach (Autodesk.Civil.DatabaseServices.PointDescriptionKeySet pointDescriptionKeySet in currentPointDescriptionKeySets)
            {
                //add the Points Description Key Set as a Row in the datatable
                descritionKeySetCreatorForm.PointDescriptionKeySetDataView.Rows.Add(new object[] {
                    pointDescriptionKeySet.Name, //Description Key Set Name
                    pointDescriptionKeySet.Description, //Description Key Set Description
                    pointDescriptionKeySet.ObjectId //Object ID
                });
            }
        }

        /// <summary>
        /// Fills the extractor grid with one single-cell row per database name; XFPD reads cell 0
        /// of the selected row back as the name passed to GetFigurePrefixDatabaseTable.
        /// </summary>
        private void PopulateForm(FigurePrefixDatabaseExtractorForm figurePrefixDatabaseCreatorForm, List<AECC_Survey_AECC.AeccSurveyFigurePrefixDatabase> currentFigurePrefixDatabases, bool clear = true)
        {
            //preload the existing Figure Prefix Databases from the Drawing Database
            figurePrefixDatabaseCreatorForm.LoadedFigurePrefixDatabase = currentFigurePrefixDatabases;

            //sets UI window data view to list the existing Figure Prefix Databases
            foreach (AECC_Survey_AECC.AeccSurveyFigurePrefixDatabase FPD in currentFigurePrefixDatabases)
            {
                //add the Figure Prefix Database as a Row in the datatable
                figurePrefixDatabaseCreatorForm.ExistingFigurePrefixDatabaseDataView.Rows.Add(new object[] {
                    FPD.Name //Figure Prefix Database Name
                });
            }
        }

        /// <summary>
        /// Builds the six-column figure prefix table for the database named fpdName through the
        /// survey COM API. Each prefix becomes one row of name, breakline flag, lot-line flag,
        /// layer, style and site, with the flags written as TRUE or FALSE. An unknown name gives
        /// the table with its columns and no rows. The transaction is aborted at the end because
        /// nothing is written.
        /// </summary>
        private static DataTable GetFigurePrefixDatabaseTable(string fpdName)
        {
            DataTable dt = GetFigurePrefixDatabaseDatable();

            using (Transaction acTrans = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                // Each call creates and initializes its own survey COM application, in the same
                // way as the commands do.
                AECC_Survey_UI.AeccSurveyApplication autoDeskSurveyApp = (AECC_Survey_UI.AeccSurveyApplication)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("D0DEB06A-D9C3-4A8B-AF99-94C789FF98DA")));
                autoDeskSurveyApp.Init((AcadApplication)Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication);

                AECC_Survey_AECC.AeccSurveyDatabase adSurveyDB = (AECC_Survey_AECC.AeccSurveyDatabase)autoDeskSurveyApp.ActiveDocument.Database;
                AECC_Survey_UI.AeccSurveyDocument adSurveyDoc = (AECC_Survey_UI.AeccSurveyDocument)autoDeskSurveyApp.ActiveDocument;

                AECC_Survey_AECC.AeccSurveyUserSettings userSettings = adSurveyDoc.GetUserSettings();
                string figurePrefixDatabasePath = userSettings.FigurePrefixDatabasePath;

                AECC_Survey_AECC.AeccSurveyFigurePrefixDatabase selected = null;
                // The loop does not stop at the first match, so if several databases share the
                // name, the last one wins; Equals is case-sensitive.
                foreach (AECC_Survey_AECC.AeccSurveyFigurePrefixDatabase FPD in adSurveyDB.FigurePrefixDatabases)
                {
                    if (FPD.Name.Equals(fpdName))
                    {
                        selected = FPD;
                    }
                }

                // With no matching database, the loop over prefixes is skipped.
                if (selected != null)
                foreach (AECC_Survey_AECC.AeccSurveyFigurePrefix figurePrefix in selected)
                {
                    // The value order must match the columns named from
                    // Common.PrimaryDescriptionKeys[0] to [5] in GetFigurePrefixDatabaseDatable.
                    dt.Rows.Add(new object[] {
                        figurePrefix.Name,
                        FormatYesNo(figurePrefix.IsBreakline),
                        FormatYesNo(figurePrefix.IsLotLine),
                        figurePrefix.Layer,
                        figurePrefix.Style,
                        figurePrefix.Site
                    });
                }
                acTrans.Abort();
            }

            return dt;
        }

        /// <summary>
        /// Builds the 21-column table for the key set whose name equals dksName exactly, taking the
        /// first match. Each description key becomes one row. Style, symbol, label style and layer
        /// ids are turned into names, and each falls back to an empty string if its id is null or
        /// its object has another type. Flags are written as TRUE or FALSE and the three fixed
        /// values as doubles. An unknown name uses an empty id collection and gives a table with no
        /// rows.
        /// </summary>
        internal static DataTable LoadDescKeySetTable(string dksName)
        {
            DataTable dt = GetPointDescriptionKeySetDatable();

            using (Transaction acTrans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                // Open document
                Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

                // get the point prefix
                PointDescriptionKeySetCollection current = PointDescriptionKeySetCollection.GetPointDescriptionKeySets(acDoc.Database);
                PointDescriptionKeySet selected = null;
                foreach (ObjectId id in current)
                {
                    PointDescriptionKeySet thisKeySet = acTrans.GetObject(id, OpenMode.ForRead) as PointDescriptionKeySet;
                    if (thisKeySet != null)
                    {
                        if (thisKeySet.Name.Equals(dksName))
                        {
                            selected = thisKeySet;
                            break;
                        }
                    }
                }
                // An empty ObjectIdCollection stands in when no key set matched, so the loop below
                // simply does not run.
                ObjectIdCollection keyIds = selected != null ? selected.GetPointDescriptionKeyIds() : new ObjectIdCollection();

                foreach (ObjectId descriptiveKeyId in keyIds)
                {
                    PointDescriptionKey key = acTrans.GetObject(descriptiveKeyId, OpenMode.ForRead) as PointDescriptionKey;
                    //write the details out
                    string styleName = "";
                    string symbol = "";
                    if (key != null)
                    {
                        if (key.StyleId != ObjectId.Null)
                        {
                            // The style name is kept even when the marker is not a symbol; only
                            // then is the symbol left empty.
                            PointStyle pointStyle = acTrans.GetObject(key.StyleId, OpenMode.ForRead) as PointStyle;
                            if (pointStyle != null)
                            {
                                styleName = pointStyle.Name;
                                //this means that block is selected
                                if (pointStyle.MarkerType == PointMarkerDisplayType.UseSymbolForMarker)
                                {
                                    symbol = pointStyle.MarkerSymbolName;
                                }
                                else
                                {
                                    symbol = "";
                                }
                            }
                        }
                    }

                    string labelStyle = "";
                    if (key.LabelStyleId != ObjectId.Null)
                    {
                        LabelStyle pointLabelStyle = acTrans.GetObject(key.LabelStyleId, OpenMode.ForRead) as LabelStyle;
                        if (pointLabelStyle != null)
                        {
                            labelStyle = pointLabelStyle.Name;
                        }
                    }

                    String layerName = "";
                    // Any failure resolving the layer leaves the layer name empty instead of
                    // stopping the export.
                    try
                    {
                        if (key.LayerId != ObjectId.Null)
                        {
                            LayerTableRecord pointLayer = acTrans.GetObject(key.LayerId, OpenMode.ForRead) as LayerTableRecord;
                            if (pointLayer != null)
                            {
                                layerName = pointLayer.Name;
                            }
                        }
                    }
                    catch
                    {

                    }



                    // The value order must match GetPointDescriptionKeySetDatable. Positions 7, 14
                    // and 18 are the fixed scale, fixed marker rotation and fixed label rotation,
                    // multiplied by 1.0 so the values are doubles for the Double columns.
                    // FindChangedRows compares exactly these three positions numerically.
                    dt.Rows.Add(new object[] {
                        key.Code,
                        styleName, //Description Key Style Name
                        symbol, //marker symbol name
                        labelStyle,//Description Key Label Style Name
                        key.Format,
                        layerName,  //Description Key Layer Name
                        FormatNumber(key.ScaleParameter),  //summary text for how the scale factor is applied
                        (key.FixedScaleFactor)*1.0,   //numeric value Fixed Scale factor to use
                        FormatYesNo(key.ApplyFixedScaleFactor),  //true/flase  use as fixed scaling
                        FormatYesNo(key.ApplyDrawingScale),  //true/false  use as annotation scaling
                        FormatYesNo(key.ApplyScaleXY),  //true/false  apply x,y scale factor
                        FormatYesNo(key.ApplyScaleZ),  //true/false  apply  z scale factor
                        FormatNumber(key.MarkerRotationParameter),  //summary text for how the rotation is applied
                        FormatYesNo(key.ApplyMarkerRotationParameter),  //true/false  apply  marker rotation
                        key.FixedMarkerRotation*1.0,   //numeric value Fixed Marker rotation factor to use
                        FormatYesNo(key.ApplyFixedMarkerRotation),  //true/false  use fixed rotation
                        FormatNumber(key.LabelRotationParameter),  //summary text for how the label is rotation is applied
                        FormatYesNo(key.ApplyLabelRotationParameter),  //true/false  apply label rotation
                        key.FixedLabelRotation*1.0,   //numeric value Fixed Label rotation factor to use
                        FormatYesNo(key.ApplyFixedLabelRotation),   //true/false  use fixed label rotation
                        GetRotationDirText(key.RotationDirection)
                    });

                }
                // The transaction only read objects; committing it ends it without changes.
                acTrans.Commit();
            }

            return dt;
        }

        /// <summary>
        /// Returns a one-column table of block names, in the order DrawingDetails.GetBlocks returns
        /// them, read inside a transaction that is committed without changes.
        /// </summary>
        private DataTable GetPointDescriptionKeySetFormatDatable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Block Name");

            using (Transaction outerTransaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                List<BlockTableRecord> blocks = DrawingDetails.GetBlocks();
                foreach (BlockTableRecord block in blocks)
                {
                    dt.Rows.Add(new object[] { block.Name });
                }
                outerTransaction.Commit();
            }

            return dt;
        }

        /// <summary>
        /// Turns the rotation direction into its enum name, except that "Undefined" is written as
        /// "NotApplicable".
        /// </summary>
        private static string GetRotationDirText(Autodesk.Civil.RotationDirType rotDirEnum)
        {
            string enumText = Enum.GetName(typeof(Autodesk.Civil.RotationDirType), rotDirEnum);
            if (enumText.Equals("Undefined"))
            {
                return "NotApplicable";
            }
            return enumText;
        }

        /// <summary>
        /// Builds the six string columns of the figure prefix layout, each named and captioned from
        /// Common.PrimaryDescriptionKeys[0] to [5]; the list needs at least six entries. Their
        /// order must match the row order written in GetFigurePrefixDatabaseTable.
        /// </summary>
        private static DataTable GetFigurePrefixDatabaseDatable()
        {
            //this structure localizes the definition of the column names.
            DataTable dt = new DataTable();
            DataColumn dc = dt.Columns.Add(Common.PrimaryDescriptionKeys[0], System.Type.GetType("System.String"));
            dc.Caption = Common.PrimaryDescriptionKeys[0];
            dc = dt.Columns.Add(Common.PrimaryDescriptionKeys[1], System.Type.GetType("System.String"));
            dc.Caption = Common.PrimaryDescriptionKeys[1];
            dc = dt.Columns.Add(Common.PrimaryDescriptionKeys[2], System.Type.GetType("System.String"));
            dc.Caption = Common.PrimaryDescriptionKeys[2];
            dc = dt.Columns.Add(Common.PrimaryDescriptionKeys[3], System.Type.GetType("System.String"));
            dc.Caption = Common.PrimaryDescriptionKeys[3];
            dc = dt.Columns.Add(Common.PrimaryDescriptionKeys[4], System.Type.GetType("System.String"));
            dc.Caption = Common.PrimaryDescriptionKeys[4];
            dc = dt.Columns.Add(Common.PrimaryDescriptionKeys[5], System.Type.GetType("System.String"));
            dc.Caption = Common.PrimaryDescriptionKeys[5];

            return dt;
        }

        /// <summary>
        /// Builds the 21-column key set layout used for exports and comparisons. Only columns 7, 14
        /// and 18 are Double and all the others are String; the report helpers retype those three
        /// indexes, so their positions must not move.
        /// </summary>
        private static DataTable GetPointDescriptionKeySetDatable()
        {
            //this structure localizes the definition of the column names.
            DataTable dt = new DataTable();
            dt.Columns.Add("Description Code", System.Type.GetType("System.String"));
            dt.Columns.Add("Description Style_Point", System.Type.GetType("System.String"));
            dt.Columns.Add("Description Symbol_Point", System.Type.GetType("System.String"));///point symbol added
            dt.Columns.Add("Description Style_Point Label", System.Type.GetType("System.String"));
            dt.Columns.Add("Feature Format", System.Type.GetType("System.String"));
            dt.Columns.Add("Description Layer", System.Type.GetType("System.String"));
            dt.Columns.Add("Apply Annotation Scale _Point", System.Type.GetType("System.String"));
            dt.Columns.Add("Fixed Annotation Scale (Feet)_Point", System.Type.GetType("System.Double"));
            dt.Columns.Add("Apply Fixed Annotation Scale_Point", System.Type.GetType("System.String"));
            dt.Columns.Add("Apply Drawing Annotation Scale_Point", System.Type.GetType("System.String"));
            dt.Columns.Add("Enable Scale XY_Point", System.Type.GetType("System.String"));
            dt.Columns.Add("Enable Scale Z_Point", System.Type.GetType("System.String"));
            dt.Columns.Add("Marker Rotation Parameter", System.Type.GetType("System.String"));
            dt.Columns.Add("Apply Marker Rotation Parameter_Point", System.Type.GetType("System.String"));
            dt.Columns.Add("Fixed Marker Rotation_Point", System.Type.GetType("System.Double"));
            dt.Columns.Add("Use Fixed Marker Rotation_Point", System.Type.GetType("System.String"));
            dt.Columns.Add("Rotation Parameter_Point Label", System.Type.GetType("System.String"));
            dt.Columns.Add("Apply Rotation Parameter_Point Label", System.Type.GetType("System.String"));
            dt.Columns.Add("Fixed Rotation_Point Label", System.Type.GetType("System.Double"));
            dt.Columns.Add("Use Fixed Label Rotation_Point Label", System.Type.GetType("System.String"));
            dt.Columns.Add("Rotation Direction", System.Type.GetType("System.String"));

            return dt;
        }

        /// <summary>
        /// Formats an integer with no decimal places, so 3 gives "3" and -2 gives "-2".
        /// </summary>
        internal static string FormatNumber(int number)
        {
            string numberfFormatted = string.Format("{0:0}", number);
            return numberfFormatted;
        }

        /// <summary>
        /// Writes flags in upper case; FindChangedRows compares text ignoring case, so a sheet
        /// value of "true" still matches "TRUE".
        /// </summary>
        internal static string FormatYesNo(bool boolInput)
        {
            if (boolInput == true)
            {
                return "TRUE";
            }
            else
            {
                return "FALSE";
            }

        }

        /// <summary>
        /// Builds a path to an .xlsx file in the folder where the host finds the active drawing.
        /// For example, a drawing found at D:\Work\Site.dwg and fileName "Keys" give
        /// D:\Work\Keys.xlsx.
        /// </summary>
        internal static string GetSiblingFilePath(string fileName)
        {
            Document dwg = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            var hostDwg = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.Current;
            string dwgPath = hostDwg.FindFile(dwg.Name, dwg.Database, Autodesk.AutoCAD.DatabaseServices.FindFileHint.Default);
            return Path.GetDirectoryName(dwgPath) + "\\" + fileName + ".xlsx";
        }

        /// <summary>
        /// Resolves the active drawing through the host's FindFile and returns its folder. The save
        /// dialogs call it inside try blocks, so a failure only leaves the dialog at its default
        /// folder.
        /// </summary>
        internal static string GetDrawingFolder()
        {
            Document dwg = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            var hostDwg = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.Current;
            string dwgPath = hostDwg.FindFile(dwg.Name, dwg.Database, Autodesk.AutoCAD.DatabaseServices.FindFileHint.Default);
            return Path.GetDirectoryName(dwgPath);
        }

        /// <summary>
        /// Clears only the export form reference; the cached creator forms are handled by the
        /// document-destroyed handler.
        /// </summary>
        private void resetCADforms()
        {

            _descriptionKeySetExportForm = null;
        }

        /// <summary>
        /// AutoCAD calls this once when the extension loads; the handler registered here ties the
        /// lifetime of each cached form to its document.
        /// </summary>
        public void Initialize()
        {
            //subscribe to the event to clear out the forms.
            //this will dispose the forms out.
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.DocumentToBeDestroyed += new DocumentCollectionEventHandler((o, e) =>
            {
                // Each cached form is disposed and its key removed, so the static dictionaries
                // hold no entries or forms for closed documents.
                if (DescKeySetFormsByDocument.ContainsKey(e.Document))
                {
                    DescKeySetFormsByDocument[e.Document].Dispose();
                    DescKeySetFormsByDocument.Remove(e.Document);
                }
                if (FigurePrefixFormsByDocument.ContainsKey(e.Document))
                {
                    FigurePrefixFormsByDocument[e.Document].Dispose();
                    FigurePrefixFormsByDocument.Remove(e.Document);
                }
            });
        }

        /// <summary>
        /// Called once when AutoCAD unloads the extension; it only drops the export form reference.
        /// </summary>
        public void Terminate()
        {
            resetCADforms();
        }
    }
}
