using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.EditorInput;
using TELBEZO.CIM.SurveyTemplateManager.Classes;
using TELBEZO.CIM.SurveyTemplateManager.Forms;
using TELBEZO.Util.DebugTools;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Acad = Autodesk.AutoCAD.Interop;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using DBSurv = Autodesk.AECC.Interop.Survey;
using Survey = Autodesk.AECC.Interop.UiSurvey;

namespace TELBEZO.CIM.SurveyTemplateManager
{
    /// <summary>
    /// Description Key Set command
    /// </summary>
    public class Commands : Autodesk.AutoCAD.Runtime.IExtensionApplication
    {

        #region Class level Data Members
        /// <summary>
        /// Replaced each time XDKS runs and cleared in Terminate.
        /// </summary>
        private DescriptionKeySetExportForm mainForm = null; // Form used to pick the description key set to export
        private DesKeySetCreatorForm desKeySetCreatorForm = null; // created automatically
        private FigurePrefixDatabaseExtractorForm figurePrefixDatabaseExtractorForm = null; // Form used to pick the figure prefix database to export
        private FigurePrefixDatabaseCreatorForm figurePrefixDatabaseCreatorForm = null; // created automatically

        #endregion

        #region Dictionary for forms

        // Holds the creator forms on a drawing basis meaning different drawings hold form data in mutually exclusive documents. 
        // Certainly, this site-variable cannot be within any WinForms,
        // Rather it is here within this module.
        internal static Dictionary<Document, DesKeySetCreatorForm> m_DesKeySetCreatorForms =
            new Dictionary<Document, DesKeySetCreatorForm>();

        // Holds the creator forms on a drawing basis meaning different drawings hold form data in mutually exclusive documents. 
        // Certainly, this site-variable cannot be within any WinForms,
        // Rather it is here within this module.
        internal static Dictionary<Document, FigurePrefixDatabaseCreatorForm> FigurePrefixCreatorForms =
            new Dictionary<Document, FigurePrefixDatabaseCreatorForm>();

        #endregion

        #region Commands

        /// <summary>
        /// Only Command1Name is read, as the follow-up command in RunSynchronousCommand.
        /// </summary>
        private const string Command1Name = "DKS";
        private const string Command2Name = "XDKS";
        private const string Command3Name = "XFPD";
        private const string Command4Name = "FPD";

        /// <summary>
        /// Figure prefix database create and update. Common.SelectedCommand is a state machine: the
        /// creator form and the report form set the next state, and the loop runs until
        /// ExitDescriptionKeySet.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("FPD")]
        public void FigurePrefixDatabaseCreateEdit()
        {
            try
            {
                // Validate us
                Common.ValidateEnvironment();
            }
            catch (System.Exception err)
            {
                // Shak it off
                Common.ShowException(err, "validating the environment");
                return;
            }

            Autodesk.Civil.ApplicationServices.CivilDocument civilDocument = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;

            // Get the current document editor
            Autodesk.AutoCAD.EditorInput.Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            Document activeACADDocument = AcadApp.DocumentManager.MdiActiveDocument;

            // The survey COM application must be initialized with the AutoCAD interop object
            // before ActiveDocument can be read.
            var surveyApp = new Survey.AeccSurveyApplicationClass();
            surveyApp.Init(Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication as Acad.AcadApplication); //Interop object of OpenAcad
            DBSurv.AeccSurveyDatabase surveyDatabase = (DBSurv.AeccSurveyDatabase)surveyApp.ActiveDocument.Database;

            var surveyDocument = (Survey.AeccSurveyDocument)surveyApp.ActiveDocument;

            List<DBSurv.AeccSurveyFigurePrefixDatabase> figurePrefixDatabases = new List<DBSurv.AeccSurveyFigurePrefixDatabase>();

            // The COM collection is copied into a list, so the forms can keep and rebind it.
            foreach (DBSurv.AeccSurveyFigurePrefixDatabase figurePrefixDatabase in surveyDatabase.FigurePrefixDatabases)
            {
                figurePrefixDatabases.Add(figurePrefixDatabase);
            }

            // Starting in ImportDescriptionKeySet makes the first pass show the creator form.
            Common.SelectedCommand = UserCommand.ImportDescriptionKeySet;

            while (Common.SelectedCommand != UserCommand.ExitDescriptionKeySet)
            {
                if (Common.SelectedCommand == UserCommand.ImportDescriptionKeySet)
                {
                    try
                    {
                        // A special case here, because we want to use the same document form each time.
                        // So if we have already created one, fetched from a Dictionary<Document, FigurePrefixDatabaseCreatorForm>
                        // using the document as the key
                        if (FigurePrefixCreatorForms.ContainsKey(activeACADDocument))
                        {
                            figurePrefixDatabaseCreatorForm = FigurePrefixCreatorForms[activeACADDocument];

                            // Populate the form data
                            AddDefaults(figurePrefixDatabaseCreatorForm, figurePrefixDatabases, false);
                        }
                        else
                        {
                            // Instantiate a new form object
                            figurePrefixDatabaseCreatorForm = new FigurePrefixDatabaseCreatorForm();

                            // Add that new form object to the FigurePrefixCreatorForms dictionary for this active ACAD Drawing
                            FigurePrefixCreatorForms.Add(activeACADDocument, figurePrefixDatabaseCreatorForm);

                            // Populate the form data
                            AddDefaults(figurePrefixDatabaseCreatorForm, figurePrefixDatabases);
                        }


                        // Reset before the modal dialog, so the next state comes only from what
                        // the form sets while it is open.
                        Common.SelectedCommand = UserCommand.None;

                        // Modal
                        figurePrefixDatabaseCreatorForm.ShowDialog();

                    }
                    catch (System.Exception err)
                    {
                        // This message is shown through Common.ShowException, while the DKS
                        // command shows its own message box.
                        Common.ShowException(err, "Executing " + Common.GetApplicationDisplayName());
                        return;
                    }

                }

                else if (Common.SelectedCommand == UserCommand.NewDescriptionKeySet)
                {
                    // The form exists, because ImportDescriptionKeySet always runs first and
                    // registers it for this document.
                    FigurePrefixDatabaseCreatorForm figurePrefixDatabaseCreatorForm = FigurePrefixCreatorForms[activeACADDocument];

                    string filePath = figurePrefixDatabaseCreatorForm.GetFilePath();

                    // The sheet is read here and again inside AnalyzeNewFigurePrefixDatabase. This
                    // copy is only used for the column check and the report form.
                    DataTable dataTable = SpreadsheetFunctions.ImportSpreadsheet(filePath);
                    // A new database takes its name from the workbook file name, for example
                    // C:\Jobs\Curbs.xlsx gives "Curbs".
                    string figurePrefixDatabaseName = Path.GetFileNameWithoutExtension(filePath);

                    // A sheet with fewer columns than the figure prefix captions is rejected, and
                    // the creator form is shown again.
                    if (dataTable.Columns.Count < Common.ColumnCaptionsFigurePrefixDatabase.Count)
                    {
                        string msg = string.Format("The file {0} is not per the Figure Prefix Database format.", filePath);

                        MessageBox.Show(msg, "Figure Prefix Database", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Common.SelectedCommand = UserCommand.ImportDescriptionKeySet;
                    }
                    else
                    {
                        FigurePrefixDatabaseReportForm form = new FigurePrefixDatabaseReportForm(figurePrefixDatabaseName, filePath, dataTable);
                        AnalyzeNewFigurePrefixDatabase(figurePrefixDatabaseCreatorForm.chkIncludeNewStyles.Checked, form, filePath);
                        form.ShowDialog();
                    }
                }

                else if (Common.SelectedCommand == UserCommand.ModifyDescriptionKeySet)
                {
                    // When modifying, the target database is the one picked in the combo box, not
                    // the workbook file name.
                    string filePath = GetFigurePrefixDatabaseFileName();
                    string figurePrefixDatabaseName = GetSelectedFigurePrefixDatabaseName();

                    DataTable dataTable = SpreadsheetFunctions.ImportSpreadsheet(filePath);

                    if (dataTable.Columns.Count < Common.ColumnCaptionsFigurePrefixDatabase.Count)
                    {
                        string msg = string.Format("The file {0} is not per the Figure Prefix Database format.", filePath);

                        MessageBox.Show(msg, "Figure Prefix Database", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Common.SelectedCommand = UserCommand.ImportDescriptionKeySet;
                    }
                    else
                    {
                        FigurePrefixDatabaseReportForm form = new FigurePrefixDatabaseReportForm(figurePrefixDatabaseName, filePath);
                        // The sync and add radio buttons decide whether missing prefixes count as
                        // deleted, kept, or are not reported at all.
                        AnalyzeExistingFigurePrefixDatabaseAndUpdateGrid(FigurePrefixCreatorForms[activeACADDocument].chkIncludeNewStyles.Checked, FigurePrefixCreatorForms[activeACADDocument].rbSyncFigurePrefix.Checked, FigurePrefixCreatorForms[activeACADDocument].rbAddToFigurePrefix.Checked, form, figurePrefixDatabaseName, filePath); 
                        form.ShowDialog();
                    }
                }

                else if (Common.SelectedCommand == UserCommand.ExtractEmptyTemplate)
                {
                    IWorkbook workbook = SpreadsheetFunctions.ExportFPDTemplate();

                    SaveFileDialog saveFile = new SaveFileDialog();
                    try
                    {
                        // GetDrawingPath can throw for a drawing that has not been saved. The
                        // dialog then opens at its default folder.
                        saveFile.InitialDirectory = GetDrawingPath();
                    }
                    catch { }
                    saveFile.Filter = "Excel files (*.xlsx)|*.xlsx";
                    saveFile.FilterIndex = 0;
                    saveFile.RestoreDirectory = true;
                    saveFile.FileName = "FigurePrefixDatabaseName.xlsx";

                    if (saveFile.ShowDialog() == DialogResult.OK)
                    {
                        // Get the specified file path to export the template.
                        string newFile = saveFile.FileName;

                        // An existing file that is open elsewhere is not overwritten. A new file
                        // name skips the in-use test.
                        if (File.Exists(newFile) && IsFileInUse(newFile))
                        {
                            string msg = string.Format("{0} is being using by another process.", newFile);
                            MessageBox.Show(msg, "Figure Prefix Database", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            // Save the figure prefix database template to an excel spreadsheet
                            workbook.SaveAs(newFile, FileFormat.OpenXMLWorkbook);

                            string messageToDisplay = string.Format("Figure Prefix Database sample excel exported to the location: {0} \n\nDo you want to open the file?", newFile);

                            // Prompts the user with a message window with Yes or No button.
                            DialogResult result = MessageBox.Show(messageToDisplay, "Figure Prefix Database", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                            // Check if the user has prompted with yes button.
                            if (result == DialogResult.Yes)
                            {
                                // Start the exported excel file in Microsoft excel.
                                ProcessStartInfo psi = new ProcessStartInfo(newFile) { UseShellExecute = true };
                                try
                                {
                                    Process.Start(psi);
                                }
                                catch
                                {
                                    // If the shell launch fails, the file is started again
                                    // directly without the shell.
                                    psi.UseShellExecute = false;
                                    Process.Start(psi);
                                }

                            }
                        }
                    }
                    // A template export always ends the command loop.
                    Common.SelectedCommand = UserCommand.ExitDescriptionKeySet;
                }
                else if (Common.SelectedCommand == UserCommand.ConfirmDescriptionKeySetChanges)
                {
                    // Confirming changes ends the loop. The changes are applied elsewhere.
                    Common.SelectedCommand = UserCommand.ExitDescriptionKeySet;
                }
            }
        }

        /// <summary>
        /// Exports one figure prefix database from the drawing to a workbook chosen by the user.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("XFPD")]
        public void ExportFigurePrefixDatabase()
        {
            try
            {
                // Validate us
                Common.ValidateEnvironment();
            }
            catch (System.Exception err)
            {
                // Shak it off
                Common.ShowException(err, "validating the environment");
                return;
            }

            Autodesk.Civil.ApplicationServices.CivilDocument civilDocument = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;

            // Get the current document editor
            Autodesk.AutoCAD.EditorInput.Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            Document activeACADDocument = AcadApp.DocumentManager.MdiActiveDocument;

            List<DBSurv.AeccSurveyFigurePrefixDatabase> figurePrefixDatabases =  new List<DBSurv.AeccSurveyFigurePrefixDatabase>();

            // Create a transaction while reading the figure prefix databases
            using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = AcadApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {

                var surveyApp = new Survey.AeccSurveyApplicationClass();
                surveyApp.Init(Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication as Acad.AcadApplication); //Interop object of OpenAcad
                DBSurv.AeccSurveyDatabase surveyDatabase = (DBSurv.AeccSurveyDatabase)surveyApp.ActiveDocument.Database;

                var surveyDocument = (Survey.AeccSurveyDocument)surveyApp.ActiveDocument;

                foreach (DBSurv.AeccSurveyFigurePrefixDatabase figurePrefixDatabase in surveyDatabase.FigurePrefixDatabases)
                {
                    figurePrefixDatabases.Add(figurePrefixDatabase);
                }

                // Check if the drawing contains any figure prefix database
                if (figurePrefixDatabases.Count > 0)
                {
                    try
                    {
                        // This is the main users form.
                        figurePrefixDatabaseExtractorForm = new FigurePrefixDatabaseExtractorForm();

                        // Populate the form data
                        AddDefaults(figurePrefixDatabaseExtractorForm, figurePrefixDatabases); 

                        // Show the main user's form
                        figurePrefixDatabaseExtractorForm.ShowDialog(); //modal

                        // Anything other than ExtractDescriptionKeySet means the dialog was closed
                        // without choosing an export.
                        if (figurePrefixDatabaseExtractorForm.SelectedUserCommand == UserCommand.ExtractDescriptionKeySet)
                        {
                            // Get the Figure Prefix Database Name from the datagrid view
                            string figurePrefixDbName = figurePrefixDatabaseExtractorForm.dataGridView.SelectedRows[0].Cells[0].Value.ToString();

                            string cName = "";

                            // Create a Data Table to insert Figure Prefix Database details
                            DataTable fpdExportTable = AddFigurePrefixToDataTable(figurePrefixDbName);

                            // Create a excel work book and export datatable contents to the work book
                            IWorkbook workbook = SpreadsheetFunctions.ExportFPDToSpreadSheet(cName, fpdExportTable);

                            SaveFileDialog saveFile = new SaveFileDialog();
                            try
                            {
                                saveFile.InitialDirectory = GetDrawingPath();
                            }
                            catch { }
                            saveFile.Filter = "Excel files (*.xlsx)|*.xlsx";
                            saveFile.FilterIndex = 0;
                            // Unlike the other save dialogs, the directory is not restored, so the
                            // process keeps the folder chosen here as its current directory.
                            saveFile.RestoreDirectory = false;
                            saveFile.FileName = figurePrefixDbName + ".xlsx";

                            if (saveFile.ShowDialog() == DialogResult.OK)
                            {
                                // Get the specified file path to export the figure prefix database.
                                string newFile = saveFile.FileName;

                                if (File.Exists(newFile) && IsFileInUse(newFile))
                                {
                                    string msg = string.Format("{0} is being using by another process.", newFile);
                                    MessageBox.Show(msg, "Description Key Set", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    // Save the figure prefix database table to an excel spreadsheet
                                    workbook.SaveAs(newFile, FileFormat.OpenXMLWorkbook);

                                    string messageToDisplay = string.Format("Figure Prefix Database {0} exported to the location: {1} \n\n Do you want to open the file?", figurePrefixDbName, newFile);

                                    // Prompts the user with a message window with Yes or No button.
                                    DialogResult result = MessageBox.Show(messageToDisplay, "Figure Prefix Database", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                                    // Check if the user has prompted with yes button.
                                    if (result == DialogResult.Yes)
                                    {
                                        // Start the exported excel file in Microsoft excel.
                                        ProcessStartInfo psi = new ProcessStartInfo(newFile) { UseShellExecute = true };
                                        try
                                        {
                                            Process.Start(psi);
                                        }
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
                    catch (System.Exception err)
                    {
                        string msg = string.Format("Unable to create the main dialog for '{0}' -- {1}", Common.GetApplicationDisplayName(), err.Message);

                        MessageBox.Show(msg, "Main Dialog Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        trans.Abort();
                        return;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("The Drawing does not contain any Figure Prefix Database.", "Figure Prefix Database", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Description Key Set
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("DKS")]
        public void DescriptionKeySetCreateEdit()
        {
            try
            {
                // Validate us
                Common.ValidateEnvironment();
            }
            catch (System.Exception err)
            {
                // Shak it off
                Common.ShowException(err, "validating the environment");
                return;
            }

            Autodesk.Civil.ApplicationServices.CivilDocument civilDocument = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;

            // Get the current document editor
            Autodesk.AutoCAD.EditorInput.Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            Document activeACADDocument = AcadApp.DocumentManager.MdiActiveDocument;

            List<Autodesk.Civil.DatabaseServices.PointDescriptionKeySet> descriptionKeySets = null;

            // GetDescriptionKeySets opens its own transaction, so this outer one only wraps that
            // call.
            using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = AcadApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                // Get a list of Point Description Key Sets
                descriptionKeySets = GetDescriptionKeySets();
            }

            Common.SelectedCommand = UserCommand.ImportDescriptionKeySet;

            while (Common.SelectedCommand != UserCommand.ExitDescriptionKeySet)
            {
                if (Common.SelectedCommand == UserCommand.ImportDescriptionKeySet)
                {
                    try
                    {
                        // A special case here, because we want to use the same document form each time.
                        // So if we have already created one, fetched from a Dictionary<Document, DesKeySetCreator>
                        // using the document as the key
                        if (m_DesKeySetCreatorForms.ContainsKey(activeACADDocument))
                        {
                            desKeySetCreatorForm = m_DesKeySetCreatorForms[activeACADDocument];

                            // Populate the form data
                            AddDefaults(desKeySetCreatorForm, descriptionKeySets, false);
                        }
                        else
                        {
                            // Instantiate a new form object
                            desKeySetCreatorForm = new DesKeySetCreatorForm();

                            // Add that new form object to the m_DesKeySetCreatorForms dictionary for this active ACAD Drawing
                            m_DesKeySetCreatorForms.Add(activeACADDocument, desKeySetCreatorForm);

                            // Populate the form data
                            AddDefaults(desKeySetCreatorForm, descriptionKeySets);
                        }


                        // Cleared before ShowDialog, so the next state comes only from the form.
                        Common.SelectedCommand = UserCommand.None;

                        // Modal
                        desKeySetCreatorForm.ShowDialog();

                    }
                    catch (System.Exception err)
                    {
                        string msg = string.Format("Unable to create the main dialog for '{0}' -- {1}", Common.GetApplicationDisplayName(), err.Message);

                        MessageBox.Show(msg, "Main Dialog Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                }

                else if (Common.SelectedCommand == UserCommand.NewDescriptionKeySet)
                {
                    // Get the file name from the user desKetCreator
                    DesKeySetCreatorForm desKetCreator = m_DesKeySetCreatorForms[activeACADDocument];

                    string filePath = desKetCreator.GetFilePath();

                    // A new set is named after the workbook file, for example Topo.xlsx gives
                    // "Topo".
                    string descriptionKeySetName = Path.GetFileNameWithoutExtension(filePath);

                    DataTable imporDKTextData = SpreadsheetFunctions.ImportSpreadsheet(filePath);

                    // A sheet with fewer columns than the description key captions is rejected,
                    // and the creator form is shown again.
                    if (imporDKTextData.Columns.Count < Common.ColumnCaptionsDescriptionKeySet.Count)
                    {
                        string msg = string.Format("The file {0} is not per the Description Key Set format.", filePath);

                        MessageBox.Show(msg, "Description Key Set", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Common.SelectedCommand = UserCommand.ImportDescriptionKeySet;
                    }
                    else
                    {
                        DescriptionKeySetReportForm form = new DescriptionKeySetReportForm(descriptionKeySetName, filePath, imporDKTextData);

                        // Check if the excel sheet has any duplicate descriptions
                        AnalyzeNewDescriptionKetSet(desKetCreator.chkIncludeNewStyles.Checked, form, filePath);

                        form.ShowDialog();
                    }
                }

                else if (Common.SelectedCommand == UserCommand.ModifyDescriptionKeySet)
                {
                    // Get file name from the user desKetCreator
                    string filePath = GetDescriptionKeySetFileName(activeACADDocument);

                    DataTable imporDKTextData = SpreadsheetFunctions.ImportSpreadsheet(filePath);

                    if (imporDKTextData.Columns.Count < Common.ColumnCaptionsDescriptionKeySet.Count)
                    {
                        string msg = string.Format("The file {0} is not per the Description Key Set format.", filePath);

                        MessageBox.Show(msg, "Description Key Set", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Common.SelectedCommand = UserCommand.ImportDescriptionKeySet;
                    }
                    else
                    {
                        // Get the Description Key Set Name
                        string descriptionKeySetName = GetSelectedDescriptionKeySetName();

                        DescriptionKeySetReportForm form = new DescriptionKeySetReportForm(descriptionKeySetName, filePath);

                        // The sync and add radio buttons decide how drawing keys missing from the
                        // sheet are reported.
                        AnalyzeExistingDescriptionKeySetAndUpdateGrid(m_DesKeySetCreatorForms[activeACADDocument].chkIncludeNewStyles.Checked, m_DesKeySetCreatorForms[activeACADDocument].rbSyncDesKeySet.Checked, m_DesKeySetCreatorForms[activeACADDocument].rbAddToDesKeySet.Checked, form, descriptionKeySetName, filePath);
                        form.ShowDialog();
                    }

                }

                else if (Common.SelectedCommand == UserCommand.ExtractEmptyTemplate)
                {
                    IWorkbook workbook = SpreadsheetFunctions.ExportDKSTemplate();

                    SaveFileDialog saveFile = new SaveFileDialog();
                    try
                    {
                        saveFile.InitialDirectory = GetDrawingPath();
                    }
                    catch { }
                    saveFile.Filter = "Excel files (*.xlsx)|*.xlsx";
                    saveFile.FilterIndex = 0;
                    saveFile.RestoreDirectory = true;
                    saveFile.FileName = "DKSName.xlsx";

                    if (saveFile.ShowDialog() == DialogResult.OK)
                    {
                        // Get the specified file path to export the template.
                        string newFile = saveFile.FileName;

                        if (File.Exists(newFile) && IsFileInUse(newFile))
                        {
                            string msg = string.Format("{0} is being using by another process.", newFile);
                            MessageBox.Show(msg, "Description Key Set", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            // Save the description keyset template to an excel spreadsheet
                            workbook.SaveAs(newFile, FileFormat.OpenXMLWorkbook);

                            string messageToDisplay = string.Format("Description Key Set sample excel exported to the location: {0} \n\n Do you want to open the file?", newFile);

                            // Prompts the user with a message window with Yes or No button.
                            DialogResult result = MessageBox.Show(messageToDisplay, "Description Key Set", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                            // Check if the user has prompted with yes button.
                            if (result == DialogResult.Yes)
                            {
                                // Start the exported excel file in Microsoft excel.
                                ProcessStartInfo psi = new ProcessStartInfo(newFile) { UseShellExecute = true};
                                try
                                {
                                    Process.Start(psi);
                                }
                                catch
                                {
                                    psi.UseShellExecute = false;
                                    Process.Start(psi);
                                }

                            }
                        }
                    }
                    // A template export always ends the command loop.
                    Common.SelectedCommand = UserCommand.ExitDescriptionKeySet;
                }
                else if (Common.SelectedCommand == UserCommand.ConfirmDescriptionKeySetChanges)
                {
                    Common.SelectedCommand = UserCommand.ExitDescriptionKeySet;
                }
            }
        }

        #region helper functions for FPD

        #region FPD

        /// <summary>
        /// Checks an imported figure prefix workbook against itself only, with no drawing
        /// comparison. Every row whose first column repeats is moved into a separate duplicates
        /// table before the grid is filled. Example: names A, B, A give 2 distinct names for 3
        /// rows, so both A rows are listed as duplicates and only B stays for import.
        /// </summary>
        internal static void AnalyzeNewFigurePrefixDatabase(bool includeNewStyles, FigurePrefixDatabaseReportForm form, string filePath)
        {
            DataTable excelReadTable = SpreadsheetFunctions.ImportSpreadsheet(filePath);

            // Column 0 is the key, compared as text with ordinal, case-sensitive equality, so "a"
            // and "A" are two different entries.
            List<string> uniqueFigurePrefixNames = excelReadTable.Rows.Cast<DataRow>().Select(r => r[0].ToString()).Distinct().ToList();

            // Counting is a quick test. When nothing repeats, the grouping step is skipped.
            bool hasUniqueFigurePrefixes = uniqueFigurePrefixNames.Count() == excelReadTable.Rows.Count;

            // Clone copies the columns but no rows, so duplicate rows can be added with the same
            // layout as the sheet.
            DataTable duplicateFPFromExisting = excelReadTable.Clone(); //figure prefixes which has duplicates in the excel sheet

            if (!hasUniqueFigurePrefixes)
            {
                List<IGrouping<string, DataRow>> duplicateRows = (from r in excelReadTable.AsEnumerable()
                                                                  group r by r[0].ToString() into g
                                                                  where g.Count() > 1
                                                                  select g).ToList();

                foreach (var duplicateRow in duplicateRows)
                {
                    foreach (DataRow createdRow in duplicateRow)
                    {
                        // All rows sharing the key are copied, including the first one, so no
                        // version of a duplicated key is kept for import.
                        duplicateFPFromExisting.Rows.Add(createdRow.ItemArray);
                    }
                    //remove which are not uniques or which has duplicates within the excel sheet.
                    excelReadTable.Rows.Cast<DataRow>().Where(r => r[0].ToString().Equals(duplicateRow.Key)).ToList().ForEach(l => l.Delete());
                }
            }

            // The grid receives the sheet without any duplicated keys, plus the duplicates listed
            // apart.
            form.InitializeUltraGrid(includeNewStyles, excelReadTable, duplicateFPFromExisting);
        }

        #endregion

        #endregion

        /// <summary>
        /// Same duplicate screening as AnalyzeNewFigurePrefixDatabase, applied to a description key
        /// workbook whose first column is the key code.
        /// </summary>
        internal static void AnalyzeNewDescriptionKetSet(bool includeNewStyles, DescriptionKeySetReportForm form, string filePath)
        {
            DataTable excelReadTable = SpreadsheetFunctions.ImportSpreadsheet(filePath);

            List<string> uniqueFigurePrefixNames = excelReadTable.Rows.Cast<DataRow>().Select(r => r[0].ToString()).Distinct().ToList();

            bool hasUniqueDesKeys = uniqueFigurePrefixNames.Count() == excelReadTable.Rows.Count;

            DataTable duplicateDesKeysFromExisting = excelReadTable.Clone(); //description keys which has duplicates in csv

            if (!hasUniqueDesKeys)
            {
                List<IGrouping<string, DataRow>> duplicateRows = (from r in excelReadTable.AsEnumerable()
                                                                  group r by r[0].ToString() into g
                                                                  where g.Count() > 1
                                                                  select g).ToList();

                foreach (var duplicateRow in duplicateRows)
                {
                    foreach (DataRow createdRow in duplicateRow)
                    {
                        // Every copy of a repeated code goes to the duplicates table, including
                        // the first occurrence.
                        duplicateDesKeysFromExisting.Rows.Add(createdRow.ItemArray);
                    }
                    //remove which are not uniques or which has duplicates within the excel sheet.
                    excelReadTable.Rows.Cast<DataRow>().Where(r => r[0].ToString().Equals(duplicateRow.Key)).ToList().ForEach(l => l.Delete());
                }
            }

            form.InitializeUltraGrid(includeNewStyles, excelReadTable, duplicateDesKeysFromExisting);
        }

        /// <summary>
        /// Compares a workbook with the named description key set in the drawing. It sorts sheet
        /// rows into new, changed, unchanged, deleted and duplicate groups. sync and add are the
        /// creator form's radio buttons, and when neither is set only new and duplicate keys are
        /// shown.
        /// </summary>
        internal static void AnalyzeExistingDescriptionKeySetAndUpdateGrid(bool includeNewStyles, bool sync, bool add, DescriptionKeySetReportForm form, string descriptionKeySetName, string filePath)
        {
            //get what is already exist in the drawing.
            DataTable descriptionKeySetTable = AddDescriptionKeySetToDataTable(descriptionKeySetName);

            //get imported excel sheet details.
            DataTable excelReadTable = SpreadsheetFunctions.ImportSpreadsheet(filePath);

            List<string> uniqueDesKeys = excelReadTable.Rows.Cast<DataRow>().Select(r => r[0].ToString()).Distinct().ToList();

            bool hasUniqueDesKeys = uniqueDesKeys.Count()  == excelReadTable.Rows.Count;

            //find deleted ones
            DataTable deletedDesKeys = GetDeletedKeys(descriptionKeySetTable, excelReadTable); //description keys are deleted in imported excel sheet. SELELCT which are in the drawing but not in the excel

            // Cloned from the drawing table rather than the sheet; the Double columns 7, 14 and 18
            // are retyped to string, as in GetChangedDescriptionKeys, so sheet text fits.
            DataTable duplicateDesKeysFromExisting = descriptionKeySetTable.Clone(); //description keys which has duplicates in csv
            if (duplicateDesKeysFromExisting.Columns.Count > 7)
            {
                duplicateDesKeysFromExisting.Columns[7].DataType = typeof(string);
                duplicateDesKeysFromExisting.Columns[14].DataType = typeof(string);
                duplicateDesKeysFromExisting.Columns[18].DataType = typeof(string);
            }

            if (!hasUniqueDesKeys)
            {
                List<IGrouping<string, DataRow>> duplicateRows = (from r in excelReadTable.AsEnumerable()
                                                                  group r by r[0].ToString() into g
                                                                  where g.Count() > 1
                                                                  select g).ToList();

                foreach (var duplicateRow in duplicateRows)
                {
                    foreach (DataRow createdRow in duplicateRow)
                    {
                        duplicateDesKeysFromExisting.Rows.Add(createdRow.ItemArray.Take(duplicateDesKeysFromExisting.Columns.Count).ToArray());
                    }
                    //remove which are not uniques or which has duplicates within the excel sheet.
                    excelReadTable.Rows.Cast<DataRow>().Where(r => r[0].ToString().Equals(duplicateRow.Key)).ToList().ForEach(l => l.Delete());
                }
            }

            //new one can be found by removing to catch drawingTable 
            DataTable newDesKeys = GetNewKeys(descriptionKeySetTable, excelReadTable); //delete unchanged rows before OR What is newly added after comparing the description keys between drawing and csv

            // Replaced inside GetChangedDescriptionKeys through the ref parameter. This empty
            // table only satisfies the argument.
            DataTable unchangedDescriptionKeys = new DataTable();

            //compare for a changes by column at the moment. //delete unchanged rows before find all the modified ones
            DataTable changedDesKeySetTable = GetChangedDescriptionKeys(descriptionKeySetTable, excelReadTable, ref unchangedDescriptionKeys);

            if (sync)
            {
                // Sync passes the deleted keys, so the report can show that drawing entries
                // missing from the sheet are removed.
                form.InitializeUltraGrid(includeNewStyles, newDesKeys, duplicateDesKeysFromExisting, changedDesKeySetTable, deletedDesKeys, unchangedDescriptionKeys, descriptionKeySetTable);
            }
            else if (add)
            {
                // In add mode, nothing is removed. Drawing keys missing from the sheet are listed
                // as unchanged, and null is passed for the deleted table.
                if (deletedDesKeys != null && deletedDesKeys.Rows.Count > 0)
                {
                    foreach (DataRow row in deletedDesKeys.Rows)
                    {
                        // unchangedDescriptionKeys was cloned from the drawing table, so the
                        // deleted rows share its column layout and can be added as they are.
                        unchangedDescriptionKeys.Rows.Add(row.ItemArray);
                    }
                }
                form.InitializeUltraGrid(includeNewStyles, newDesKeys, duplicateDesKeysFromExisting, changedDesKeySetTable, null, unchangedDescriptionKeys, descriptionKeySetTable);
            }
            else
            {
                // Neither sync nor add: only the new and duplicate groups reach the grid.
                form.InitializeUltraGrid(includeNewStyles, newDesKeys, duplicateDesKeysFromExisting);
            }
        }

        /// <summary>
        /// Figure prefix counterpart of AnalyzeExistingDescriptionKeySetAndUpdateGrid. Column 0 is
        /// the prefix name, and the same new, changed, deleted and duplicate rules apply.
        /// </summary>
        internal static void AnalyzeExistingFigurePrefixDatabaseAndUpdateGrid(bool includeNewStyles, bool sync, bool add, FigurePrefixDatabaseReportForm form, string figurePrefixDatabaseName, string filePath)
        {
            //get what is already exist in the drawing.
            DataTable figurePrefixDatabaseTable = AddFigurePrefixToDataTable(figurePrefixDatabaseName);

            //get imported excel sheet details.
            DataTable excelReadTable = SpreadsheetFunctions.ImportSpreadsheet(filePath);

            List<string> uniqueDesKeys = excelReadTable.Rows.Cast<DataRow>().Select(r => r[0].ToString()).Distinct().ToList();

            bool hasUniqueDesKeys = uniqueDesKeys.Count() == excelReadTable.Rows.Count;

            //find deleted ones
            DataTable deletedDesKeys = GetDeletedKeys(figurePrefixDatabaseTable, excelReadTable); //figure prefixes deleted in imported excel sheet. SELELCT which are in the drawing but not in the excel

            DataTable duplicateDesKeysFromExisting = figurePrefixDatabaseTable.Clone(); //figure prefixes which has duplicates in the excel sheet

            if (!hasUniqueDesKeys)
            {
                List<IGrouping<string, DataRow>> duplicateRows = (from r in excelReadTable.AsEnumerable()
                                                                  group r by r[0].ToString() into g
                                                                  where g.Count() > 1
                                                                  select g).ToList();

                foreach (var duplicateRow in duplicateRows)
                {
                    foreach (DataRow createdRow in duplicateRow)
                    {
                        duplicateDesKeysFromExisting.Rows.Add(createdRow.ItemArray.Take(duplicateDesKeysFromExisting.Columns.Count).ToArray());
                    }
                    //remove which are not uniques or which has duplicates within the excel sheet.
                    excelReadTable.Rows.Cast<DataRow>().Where(r => r[0].ToString().Equals(duplicateRow.Key)).ToList().ForEach(l => l.Delete());
                }
            }

            //new one can be found by removing to catch drawingTable 
            DataTable newDesKeys = GetNewKeys(figurePrefixDatabaseTable, excelReadTable); //What is newly added after comparing the figure prefixes between drawing and excel

            DataTable unchangedDescriptionKeys = new DataTable();

            //compare for a changes by column at the moment. //delete unchanged rows before find all the modified ones
            DataTable changedDesKeySetTable = GetChangedDescriptionKeys(figurePrefixDatabaseTable, excelReadTable, ref unchangedDescriptionKeys);

            if (sync)
            {
                form.InitializeUltraGrid(includeNewStyles, newDesKeys, duplicateDesKeysFromExisting, changedDesKeySetTable, deletedDesKeys, unchangedDescriptionKeys, figurePrefixDatabaseTable);
            }
            else if (add)
            {
                // Add mode keeps drawing prefixes that are absent from the sheet by listing them
                // as unchanged instead of deleted.
                if (deletedDesKeys != null && deletedDesKeys.Rows.Count > 0)
                {
                    foreach (DataRow row in deletedDesKeys.Rows)
                    {
                        unchangedDescriptionKeys.Rows.Add(row.ItemArray);
                    }
                }
                form.InitializeUltraGrid(includeNewStyles, newDesKeys, duplicateDesKeysFromExisting, changedDesKeySetTable, null, unchangedDescriptionKeys, figurePrefixDatabaseTable);
            }
            else
            {
                form.InitializeUltraGrid(includeNewStyles, newDesKeys, duplicateDesKeysFromExisting);
            }
        }

        /// <summary>
        /// Returns sheet rows whose code exists in the drawing but whose values differ. Rows that
        /// match in every column go out through unchangedDescriptionKeys. Codes not found in the
        /// drawing go to neither table. Both tables are drawing-table clones with the sheet row's
        /// values.
        /// </summary>
        private static DataTable GetChangedDescriptionKeys(DataTable existingDescriptionKeySetTable, DataTable modifiedDescriptionKeySetTable, ref DataTable unchangedDescriptionKeys)
        {
            //column captions: scale, fixed scale, marker and label have been changed to string instead of double, the excel results don't contain any units.
            DataTable changedDescriptionKeys = existingDescriptionKeySetTable.Clone();

            // Only the 21-column description key table has more than 7 columns. Columns 7, 14 and
            // 18 are the Double columns Fixed Scale Factor, Marker Fixed Rotation and Label Fixed
            // Rotation. They become strings so the sheet's text values can be stored without
            // conversion.
            if (changedDescriptionKeys.Columns.Count > 7)
            {
                changedDescriptionKeys.Columns[7].DataType = typeof(string);
                changedDescriptionKeys.Columns[14].DataType = typeof(string);
                changedDescriptionKeys.Columns[18].DataType = typeof(string);
            }

            // The unchanged table keeps the original column types.
            unchangedDescriptionKeys = existingDescriptionKeySetTable.Clone();

            foreach (DataRow row in modifiedDescriptionKeySetTable.Rows)
            {
                // The match is on column 0 with ordinal, case-sensitive equality. If the drawing
                // had the same code twice, the first one found is used.
                DataRow existingRow = existingDescriptionKeySetTable.Rows.Cast<DataRow>().Where(r => r[0].ToString().Equals(row[0].ToString())).FirstOrDefault();

                // The flag is true while no difference has been found. It turns false on the first
                // differing column.
                bool changed = true;

                if (existingRow != null)
                {
                    var modifiedRowValue = row.ItemArray;
                    var existingRowValue = existingRow.ItemArray;

                    // The loop runs over the columns both rows have. Extra sheet columns beyond
                    // the drawing table's layout are not compared.
                    for (int i = 0; i < Math.Min(modifiedRowValue.Length, existingRowValue.Length); i++)
                    {
                        // The numeric columns are compared as numbers, so "1" in the sheet equals
                        // 1.0 in the drawing. Text that does not parse as a double counts as a
                        // difference.
                        if (i == 7 || i == 14 || i == 18) //fixed scale factor, Marker and Label fixed rotations
                        {
                            double x = 0;
                            // double.Parse uses the current culture, the same as TryParse. Values
                            // written with another decimal separator can parse to a different
                            // number or fail.
                            if (!double.TryParse(modifiedRowValue[i].ToString(), out x) || double.Parse(modifiedRowValue[i].ToString()) != (double)existingRowValue[i])
                            {
                                changed = false;
                            }
                        }
                        else if (!modifiedRowValue[i].ToString().Equals(existingRowValue[i].ToString(), StringComparison.OrdinalIgnoreCase)) //case insensitive
                        {
                            changed = false;
                        }

                        if (!changed)
                        {
                            DataRow changedRow = changedDescriptionKeys.NewRow();
                            changedRow.ItemArray = row.ItemArray.Take(changedDescriptionKeys.Columns.Count).ToArray();
                            changedDescriptionKeys.Rows.Add(changedRow);
                            // One differing column is enough, and the row is added to the changed
                            // table only once.
                            break; //found modified one, no need to loop any further.
                        }
                    }

                    // Reached only when every column matched.
                    if (changed)
                    {
                        DataRow unchangedRow = unchangedDescriptionKeys.NewRow();
                        unchangedRow.ItemArray = row.ItemArray.Take(unchangedDescriptionKeys.Columns.Count).ToArray();
                        unchangedDescriptionKeys.Rows.Add(unchangedRow);
                    }
                }

            }

            return changedDescriptionKeys;
        }

        #region Button Options IsCheckStatus

        //get excel color checkbox status.
        internal static bool GetPointStylesCheckedStatus()
        {
            Document activeACADDocument = AcadApp.DocumentManager.MdiActiveDocument;
            return m_DesKeySetCreatorForms[activeACADDocument].chkIncludeNewStyles.Checked;
        }

        internal static bool GetSyncCheckedStatus()
        {
            Document activeACADDocument = AcadApp.DocumentManager.MdiActiveDocument;
            return m_DesKeySetCreatorForms[activeACADDocument].rbSyncDesKeySet.Checked;
        }

        internal static bool GetAddCheckedStatus()  
        {
            Document activeACADDocument = AcadApp.DocumentManager.MdiActiveDocument;
            return m_DesKeySetCreatorForms[activeACADDocument].rbAddToDesKeySet.Checked;
        }

        internal static bool GetFigureStylesCheckedStatus()
        {
            Document activeACADDocument = AcadApp.DocumentManager.MdiActiveDocument;
            return FigurePrefixCreatorForms[activeACADDocument].chkIncludeNewStyles.Checked;
        }

        internal static bool GetFPDSyncCheckedStatus()
        {
            Document activeACADDocument = AcadApp.DocumentManager.MdiActiveDocument;
            return FigurePrefixCreatorForms[activeACADDocument].rbSyncFigurePrefix.Checked;
        }

        internal static bool GetFPDAddCheckedStatus()
        {
            Document activeACADDocument = AcadApp.DocumentManager.MdiActiveDocument;
            return FigurePrefixCreatorForms[activeACADDocument].rbAddToFigurePrefix.Checked;
        }

        #endregion

        /// <summary>
        /// For both DK and FPD
        /// Compare the file with the codes in the drawing, return only the new codes which have been added.
        /// </summary>
        /// <param name="existingDescriptionKeySetTable"></param>
        /// <param name="modifiedDescriptionKeySetTable"></param>
        /// <returns></returns>
        private static DataTable GetNewKeys(DataTable existingDescriptionKeySetTable, DataTable modifiedDescriptionKeySetTable)
        {
            DataTable newDescriptionKeys = existingDescriptionKeySetTable.Clone();

            // Same retyping as in GetChangedDescriptionKeys, so the sheet's text values for
            // columns 7, 14 and 18 fit into the new-key table.
            if (newDescriptionKeys.Columns.Count > 7)
            {
                newDescriptionKeys.Columns[7].DataType = typeof(string);
                newDescriptionKeys.Columns[14].DataType = typeof(string);
                newDescriptionKeys.Columns[18].DataType = typeof(string);
            }

            foreach (DataRow row in modifiedDescriptionKeySetTable.Rows)
            {
                IEnumerable<DataRow> results = from f in existingDescriptionKeySetTable.AsEnumerable() where f[0].ToString().Equals(row[0].ToString()) select f;

                // Count walks the whole query. A match is only tested for existence.
                if (results.Count() == 0)
                {
                    DataRow createdRow = newDescriptionKeys.NewRow();
                    createdRow.ItemArray = row.ItemArray.Take(newDescriptionKeys.Columns.Count).ToArray();
                    newDescriptionKeys.Rows.Add(createdRow);
                }
            }

            return newDescriptionKeys;
        }

        /// <summary>
        /// For both DK & FPD
        /// </summary>
        /// <param name="existingKeySetTable"></param> existing number of description keys or figure prefix
        /// <param name="modifiedDescriptionKeySetTable"></param> modified number of description keys or figure prefix
        /// <returns></returns>
        private static DataTable GetDeletedKeys(DataTable existingKeySetTable, DataTable modifiedDescriptionKeySetTable)
        {
            DataTable deletedKeys = existingKeySetTable.Clone();

            foreach (DataRow row in existingKeySetTable.Rows)
            {
                // check whether the row exist in the drawing but not in the csv in order to find the deleted ones.
                IEnumerable<DataRow> results = from f in modifiedDescriptionKeySetTable.AsEnumerable() where f[0].ToString().Equals(row[0].ToString()) select f;

                // A zero count means the key is in the drawing but missing from the sheet.
                if (results.Count() == 0) //means deleted in the drawing.
                {
                    DataRow deletedRow = deletedKeys.NewRow();
                    deletedRow.ItemArray = row.ItemArray;
                    deletedKeys.Rows.Add(deletedRow);
                }
            }
            return deletedKeys;
        }

        /// <summary>
        /// Path chosen on the creator form of the given drawing. That form must already be in
        /// m_DesKeySetCreatorForms.
        /// </summary>
        private string GetDescriptionKeySetFileName(Document activeACADDocument)
        {
            DesKeySetCreatorForm desKetCreator = m_DesKeySetCreatorForms[activeACADDocument];

            string fileName = desKetCreator.GetFilePath();

            return fileName;
        }

        /// <summary>
        /// Takes the combo box text, which is the name of the set being modified, not a file name.
        /// </summary>
        internal static string GetSelectedDescriptionKeySetName()
        {
            Document activeACADDocument = AcadApp.DocumentManager.MdiActiveDocument;

            DesKeySetCreatorForm desKetCreator = m_DesKeySetCreatorForms[activeACADDocument];

            string fileName = desKetCreator.cmbDesKetSet.Text;

            return fileName;
        }

        /// <summary>
        /// FPD
        /// </summary>
        /// <returns></returns>
        private string GetFigurePrefixDatabaseFileName()
        {
            Document activeACADDocument = AcadApp.DocumentManager.MdiActiveDocument;

            FigurePrefixDatabaseCreatorForm desKetCreator = FigurePrefixCreatorForms[activeACADDocument];

            string fileName = desKetCreator.GetFilePath();

            return fileName;
        }

        /// <summary>
        /// FPD
        /// </summary>
        /// <returns></returns>
        internal static string GetSelectedFigurePrefixDatabaseName()
        {
            Document activeACADDocument = AcadApp.DocumentManager.MdiActiveDocument;

            FigurePrefixDatabaseCreatorForm desKetCreator = FigurePrefixCreatorForms[activeACADDocument];

            string fileName = desKetCreator.cmbFigurePrefixDatabase.Text;

            return fileName;
        }

        /// <summary>
        /// Populates an existed or a new dialog document. When we initialize, we want to refresh boxes that are unique to our drawing. The unique to drawing part declared in constructor call.
        /// </summary>
        /// <param name="desKeySetCreator"></param>
        /// <param name="pointDescriptionKeySetList"></param>
        /// <param name="initialize"></param>
        private void AddDefaults(DesKeySetCreatorForm desKeySetCreator, List<Autodesk.Civil.DatabaseServices.PointDescriptionKeySet> pointDescriptionKeySetList, bool initialize = true)
        {
            desKeySetCreator.m_DescriptionKeySetList = pointDescriptionKeySetList;

            desKeySetCreator.AddItemsToControls(pointDescriptionKeySetList, initialize);
        }

        /// <summary>
        /// Same as the description key overload. initialize is false for a form reused from an
        /// earlier FPD run in this drawing.
        /// </summary>
        private void AddDefaults(FigurePrefixDatabaseCreatorForm figurePrefixDatabaseCreatorForm, List<DBSurv.AeccSurveyFigurePrefixDatabase> figurePrefixDatabaseList, bool initialize = true)
        {
            figurePrefixDatabaseCreatorForm.m_AllFigurePrefixDatabase = figurePrefixDatabaseList;

            figurePrefixDatabaseCreatorForm.AddItemsToControls(figurePrefixDatabaseList, initialize);
        }

        /// <summary>
        /// Opens every point description key set in the active drawing for read. Entries that are
        /// not PointDescriptionKeySet objects are skipped.
        /// </summary>
        private static List<Autodesk.Civil.DatabaseServices.PointDescriptionKeySet> GetDescriptionKeySets()
        {
            #region Local data members
            List<Autodesk.Civil.DatabaseServices.PointDescriptionKeySet> descriptionKeySets = new List<Autodesk.Civil.DatabaseServices.PointDescriptionKeySet>();

            Document activeACADDocument = AcadApp.DocumentManager.MdiActiveDocument;

            #endregion

            // Create a transaction to obtain a ObjectId Collection for the PointDescriptionKeySet
            using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = AcadApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {

                Autodesk.Civil.DatabaseServices.PointDescriptionKeySetCollection descriptionKeyObjIDs = Autodesk.Civil.DatabaseServices.PointDescriptionKeySetCollection.GetPointDescriptionKeySets(activeACADDocument.Database);

                foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId objID in descriptionKeyObjIDs)
                {
                    Autodesk.Civil.DatabaseServices.PointDescriptionKeySet descriptionKeySet = trans.GetObject(objID, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.PointDescriptionKeySet;

                    if (descriptionKeySet != null)
                    {
                        descriptionKeySets.Add(descriptionKeySet);

                    }
                }
            }

            return descriptionKeySets;
        }

        /// <summary>
        /// Exports one description key set, and the drawing's block names, to a workbook chosen by
        /// the user.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("XDKS")]
        public void ExportDescriptionKeySet()
        {
            try
            {
                // Validate us
                Common.ValidateEnvironment();
            }
            catch (System.Exception err)
            {
                // Shak it off
                Common.ShowException(err, "validating the environment");
                return;
            }

            Autodesk.Civil.ApplicationServices.CivilDocument civilDocument = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;

            // Get the current document editor
            Autodesk.AutoCAD.EditorInput.Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            Document activeACADDocument = AcadApp.DocumentManager.MdiActiveDocument;

            // Get the Description Key Sets from the drawing.

            List<Autodesk.Civil.DatabaseServices.PointDescriptionKeySet> descriptionKeySets = new List<Autodesk.Civil.DatabaseServices.PointDescriptionKeySet>();

            // Create a transaction to obtain a ObjectId Collection for the PointDescriptionKeySet
            using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = AcadApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {

                // The export only reads, so the transaction is committed on every path except the
                // error path.
                bool isTransactionCommit = true;

                Autodesk.Civil.DatabaseServices.PointDescriptionKeySetCollection descriptionKeyObjIDs = Autodesk.Civil.DatabaseServices.PointDescriptionKeySetCollection.GetPointDescriptionKeySets(activeACADDocument.Database);

                foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId objID in descriptionKeyObjIDs)
                {
                    Autodesk.Civil.DatabaseServices.PointDescriptionKeySet descriptionKeySet = trans.GetObject(objID, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.PointDescriptionKeySet;

                    if (descriptionKeySet != null)
                    {
                        // The Handle test ensures each set is listed once, even if the same object
                        // is enumerated twice.
                        if (!descriptionKeySets.Any(p => p.Handle == descriptionKeySet.Handle))
                        {
                            descriptionKeySets.Add(descriptionKeySet);

                        }
                    }
                }

                // Check if the drawing contains any description key set
                if (descriptionKeySets.Count > 0)
                {
                    // Any exception from the dialog, the export or the save aborts the transaction
                    // and ends the command after a message.
                    try
                    {
                        // This is the main users form.
                        mainForm = new DescriptionKeySetExportForm();

                        // Populate the form data
                        AddDefaults(mainForm, descriptionKeySets); //insert description key set names

                        // Show the main user's form
                        mainForm.ShowDialog(); //modal

                        if (mainForm.SelectedUserCommand == UserCommand.ExtractDescriptionKeySet)
                        {
                            // Get the Description Key Set Name from the datagrid view
                            string cSetName = mainForm.dataGridView.SelectedRows[0].Cells[0].Value.ToString();

                            // An empty name is passed through to ExportToSpreadSheet.
                            string cName = "";

                            // Create a Data Table to insert Description Key Set details
                            DataTable dksExportTable = AddDescriptionKeySetToDataTable(cSetName);

                            // Create a Data Table to insert block names
                            DataTable blockTable = AddBlockNamesToDataTable();

                            // Create a excel work book and export datatable contents to the work book
                            IWorkbook workbook = SpreadsheetFunctions.ExportToSpreadSheet(cSetName, cName, dksExportTable, blockTable);

                            SaveFileDialog saveFile = new SaveFileDialog();
                            try
                            {
                                saveFile.InitialDirectory = GetDrawingPath();
                            }
                            catch { }
                            saveFile.Filter = "Excel files (*.xlsx)|*.xlsx";
                            saveFile.FilterIndex = 0;
                            // RestoreDirectory puts the process's current directory back after the
                            // dialog closes. The drawing folder is only suggested as the starting
                            // folder.
                            saveFile.RestoreDirectory = true;
                            saveFile.FileName = cSetName + ".xlsx";

                            if (saveFile.ShowDialog() == DialogResult.OK)
                            {
                                // Get the specified file path to export the description key set.
                                string newFile = saveFile.FileName;

                                // The in-use test runs only on existing files. A new file name is
                                // saved directly, and an existing file open in another program is
                                // not overwritten.
                                if (File.Exists(newFile) && IsFileInUse(newFile))
                                {
                                    string msg = string.Format("{0} is being using by another process.", newFile);
                                    MessageBox.Show(msg, "Description Key Set", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    // Save the description keyset table to an excel spreadsheet
                                    workbook.SaveAs(newFile, FileFormat.OpenXMLWorkbook);

                                    string messageToDisplay = string.Format("Description Key Set '{0}' extracted to the location: {1} \n\n Do you want to open the file?", cSetName, newFile);

                                    // Prompts the user with a message window with Yes or No button.
                                    DialogResult result = MessageBox.Show(messageToDisplay, "Description Key Set", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                                    // Check if the user has prompted with yes button.
                                    if (result == DialogResult.Yes)
                                    {
                                        // Start the exported excel file in Microsoft excel.
                                        ProcessStartInfo psi = new ProcessStartInfo(newFile) { UseShellExecute = true };
                                        try
                                        {
                                            Process.Start(psi);
                                        }
                                        catch
                                        {
                                            // If the shell launch throws, the file is started
                                            // again directly without the shell. An exception from
                                            // that second attempt goes to the outer catch and
                                            // aborts the transaction.
                                            psi.UseShellExecute = false;
                                            Process.Start(psi);
                                        }

                                    }
                                }
                            }
                        }
                    }
                    catch (System.Exception err)
                    {
                        string msg = string.Format("Unable to create the main dialog for '{0}' -- {1}", Common.GetApplicationDisplayName(), err.Message);

                        MessageBox.Show(msg, "Main Dialog Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        trans.Abort();
                        return;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("The Drawing does not contain any Description Key Set.", "Description Key Set", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                }


                // Never set to false in this method, so every path that reaches here commits. The
                // commit only ends the read transaction, since the objects were opened for read.
                if (isTransactionCommit)
                {
                    trans.Commit();
                }
                else
                {
                    trans.Abort();
                }
            }
        }

        /// <summary>
        /// Opens the excel sheet or checks if the excel sheet has been opened.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool IsFileInUse(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentException("'path' cannot be null or empty.", "path");
            }

            try
            {
                // The stream is opened and closed straight away. Failing to get write access is
                // the only test.
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Write))
                {

                }
            }
            catch (IOException)
            {
                // the file is unavailable because it is:
                // still being written to
                // or being processed by another thread
                // or does not exist (has already been processed)
                return true;
            }

            //file is not locked
            return false;
        }

        /// <summary>
        /// Fills the export form with the description key sets of the drawing.
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="pointDescriptionKeySetList"></param>
        private void AddDefaults(DescriptionKeySetExportForm mainForm, List<Autodesk.Civil.DatabaseServices.PointDescriptionKeySet> pointDescriptionKeySetList)
        {
            mainForm.m_AllDescriptionKetSets = pointDescriptionKeySetList;
            foreach (Autodesk.Civil.DatabaseServices.PointDescriptionKeySet desKeySet in pointDescriptionKeySetList)
            {
                // The third cell holds the ObjectId, so the grid row can be linked back to its
                // set. Cell 0, the name, is what the export reads.
                mainForm.dataGridView.Rows.Add(desKeySet.Name, desKeySet.Description, desKeySet.ObjectId);
            }
        }

        private void AddDefaults(FigurePrefixDatabaseExtractorForm figurePrefixDatabaseForm, List<DBSurv.AeccSurveyFigurePrefixDatabase> figurePrefixDatabaseList, bool initialize = true)
        {
            figurePrefixDatabaseForm.m_AllFigurePrefixDatabase = figurePrefixDatabaseList;

            foreach (DBSurv.AeccSurveyFigurePrefixDatabase figurePrefixDatabase in figurePrefixDatabaseList)
            {
                figurePrefixDatabaseForm.dataGridView.Rows.Add(figurePrefixDatabase.Name);
            }
        }

        /// <summary>
        /// Builds the 6-column table for the named figure prefix database. Breakline and lot line
        /// are written as "Yes" or "No".
        /// </summary>
        private static DataTable AddFigurePrefixToDataTable(string figurePrefixDatabase)
        {
            DataTable potHoleDataTable = figurePrefixCreateDataTable();

            using (Autodesk.AutoCAD.DatabaseServices.Transaction FTransaction = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                var surveyApp = new Survey.AeccSurveyApplicationClass();
                surveyApp.Init(Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication as Acad.AcadApplication); //Interop object of OpenAcad
                DBSurv.AeccSurveyDatabase surveyDatabase = (DBSurv.AeccSurveyDatabase)surveyApp.ActiveDocument.Database;

                var surveyDocument = (Survey.AeccSurveyDocument)surveyApp.ActiveDocument;

                // The settings and database path are read but not used below.
                var settings = surveyDocument.GetUserSettings();
                var dbPath = settings.FigurePrefixDatabasePath;

                DBSurv.AeccSurveyFigurePrefixDatabase fpd = null;

                foreach (DBSurv.AeccSurveyFigurePrefixDatabase figurePrefixDB in surveyDatabase.FigurePrefixDatabases)
                {
                    // The name match is exact and case-sensitive. The loop does not stop, so if
                    // two databases share the name, the last one wins.
                    if (figurePrefixDB.Name.Equals(figurePrefixDatabase))
                    {
                        fpd = figurePrefixDB;
                    }
                }


                // If no database has that name, fpd stays null and enumerating it throws.
                foreach (DBSurv.AeccSurveyFigurePrefix figurePrefix in fpd)
                {
                    potHoleDataTable.Rows.Add(figurePrefix.Name, GetCheckedStatus(figurePrefix.IsBreakline), GetCheckedStatus(figurePrefix.IsLotLine), figurePrefix.Layer, figurePrefix.Style, figurePrefix.Site);
                }

                // Nothing was modified, so the transaction is aborted rather than committed.
                FTransaction.Abort();

            }

            return potHoleDataTable;
        }

        #region General Table write helper function
        /// <summary>
        /// Create a Data Table to insert Description Key Set details
        /// </summary>
        /// <param name="descriptionKeySetName"></param>
        /// <returns></returns>
        internal static DataTable AddDescriptionKeySetToDataTable(string descriptionKeySetName)
        {
            // Create a data table
            DataTable potHoleDataTable = desKetSetTableCreateDataTable();

            // Create a transaction to read the point description keys
            using (Autodesk.AutoCAD.DatabaseServices.Transaction FTransaction = AcadApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Document desKetDocument = AcadApp.DocumentManager.MdiActiveDocument;
                Editor desKetEditor = AcadApp.DocumentManager.MdiActiveDocument.Editor;

                Autodesk.Civil.DatabaseServices.PointDescriptionKeySetCollection descriptionKeys = Autodesk.Civil.DatabaseServices.PointDescriptionKeySetCollection.GetPointDescriptionKeySets(desKetDocument.Database);

                Autodesk.Civil.DatabaseServices.PointDescriptionKeySet pointDescriptionKeySet = null;

                foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId objID in descriptionKeys)
                {
                    Autodesk.Civil.DatabaseServices.PointDescriptionKeySet descriptionKeySet = FTransaction.GetObject(objID, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.PointDescriptionKeySet;

                    if (descriptionKeySet != null)
                    {
                        // The name comparison is exact and case-sensitive, and the first matching
                        // set is used.
                        if (descriptionKeySet.Name.Equals(descriptionKeySetName))
                        {
                            pointDescriptionKeySet = descriptionKeySet;
                            break;
                        }
                    }
                }

                // If no set has the requested name, pointDescriptionKeySet is null and this call
                // throws.
                Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection descriptionKeysIds = pointDescriptionKeySet.GetPointDescriptionKeyIds();

                foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId objectID in descriptionKeysIds)
                {
                    Autodesk.Civil.DatabaseServices.PointDescriptionKey desKey = FTransaction.GetObject(objectID, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.PointDescriptionKey;

                    // "Null" is the text written to the sheet when the key has no point style.
                    string styleValue = "Null";

                    string markerTypeValue = "Null";

                    if (desKey != null)
                    {
                        if (desKey.StyleId != Autodesk.AutoCAD.DatabaseServices.ObjectId.Null)
                        {
                            Autodesk.Civil.DatabaseServices.Styles.PointStyle pointStyle = FTransaction.GetObject(desKey.StyleId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.PointStyle;

                            if (pointStyle != null)
                            {
                                styleValue = pointStyle.Name;
                                // A symbol name is exported only when the style draws a symbol
                                // marker. Any other marker type exports an empty block name.
                                if (pointStyle.MarkerType == Autodesk.Civil.DatabaseServices.Styles.PointMarkerDisplayType.UseSymbolForMarker)
                                {
                                    markerTypeValue = pointStyle.MarkerSymbolName;
                                }
                                else
                                {
                                    markerTypeValue = "";
                                }
                            }
                        }
                    }
                    string blockValue = "Null";

                    // desKey is dereferenced here and below without the null check used for the
                    // style.
                    if (desKey.LabelStyleId != Autodesk.AutoCAD.DatabaseServices.ObjectId.Null)
                    {
                        Autodesk.Civil.DatabaseServices.Styles.LabelStyle labelStyle = FTransaction.GetObject(desKey.LabelStyleId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.LabelStyle;

                        if (labelStyle != null)
                        {
                            blockValue = labelStyle.Name;
                        }
                    }

                    #region layer
                    string layerValue = "Null";
                    // A layer that cannot be opened leaves the exported value as "Null", and the
                    // export goes on.
                    try
                    {
                        if (desKey.LayerId != Autodesk.AutoCAD.DatabaseServices.ObjectId.Null)
                        {
                            Autodesk.AutoCAD.DatabaseServices.LayerTableRecord layer = FTransaction.GetObject(desKey.LayerId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;

                            if (layer != null)
                            {
                                layerValue = layer.Name;
                            }
                        }
                    }
                    catch
                    {

                    }
                    #endregion

                    // The values follow the column order of desKetSetTableCreateDataTable exactly.
                    // Positions 7, 14 and 18 are doubles, and the comparison code depends on those
                    // indices.
                    potHoleDataTable.Rows.Add(desKey.Code, styleValue, markerTypeValue, blockValue, desKey.Format, layerValue, GetParameterName(desKey.ScaleParameter), (desKey.FixedScaleFactor * 1), GetCheckedStatus(desKey.ApplyFixedScaleFactor), GetCheckedStatus(desKey.ApplyDrawingScale), GetCheckedStatus(desKey.ApplyScaleXY), GetCheckedStatus(desKey.ApplyScaleZ), GetParameterName(desKey.MarkerRotationParameter), GetCheckedStatus(desKey.ApplyMarkerRotationParameter), (desKey.FixedMarkerRotation * 1), GetCheckedStatus(desKey.ApplyFixedMarkerRotation), GetParameterName(desKey.LabelRotationParameter), GetCheckedStatus(desKey.ApplyLabelRotationParameter), (desKey.FixedLabelRotation * 1), GetCheckedStatus(desKey.ApplyFixedLabelRotation), EnumName(desKey.RotationDirection));
                }

                // Only read access was used. The commit just ends the transaction.
                FTransaction.Commit();
            }

            return potHoleDataTable;
        }

        /// <summary>
        /// Create a Data Table to insert block names
        /// </summary>
        /// <returns></returns>
        private DataTable AddBlockNamesToDataTable()
        {
            DataTable blockTable = new DataTable();
            blockTable.Columns.Add("Block Names");

            using (Autodesk.AutoCAD.DatabaseServices.Transaction outerTransaction = AcadApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                List<Autodesk.AutoCAD.DatabaseServices.BlockTableRecord> allBlocks = TELBEZO.CIM.SurveyTemplateManager.Classes.DrawingDetails.GetAllBlocks();

                foreach (Autodesk.AutoCAD.DatabaseServices.BlockTableRecord blockRecord in allBlocks)
                {
                    blockTable.Rows.Add(blockRecord.Name);
                }
                outerTransaction.Commit();
            }

            return blockTable;
        }

        /// <summary>
        /// Maps the rotation direction to sheet text. Any value other than Clockwise, including one
        /// with no enum name, becomes "Counter Clockwise".
        /// </summary>
        private static string EnumName(Autodesk.Civil.RotationDirType rotationDirection)
        {
            string temp = System.Enum.GetName(typeof(Autodesk.Civil.RotationDirType), rotationDirection);

            // GetName returns null for a value not defined in the enum, so temp.Equals would throw
            // first.
            if (!temp.Equals("Clockwise"))
            {
                return "Counter Clockwise";
            }
            else
            {
                return temp;
            }
        }

        #endregion

        #region DataTable
        /// <summary>
        /// FPD this must be the order of columns in the datatable since they are used in creating and changing the excel sheet document.
        /// </summary>
        /// <returns></returns>
        private static DataTable figurePrefixCreateDataTable()
        {
            DataTable figurePrefix = new DataTable();

            //assign the data type to the column, unfortunatly we have all empty columns right now
            DataColumn myDataColumn;

            myDataColumn = figurePrefix.Columns.Add("Name", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Name";

            myDataColumn = figurePrefix.Columns.Add("Breakline", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Breakline";

            myDataColumn = figurePrefix.Columns.Add("LotLine", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Lot Line";

            myDataColumn = figurePrefix.Columns.Add("Layer", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Layer";

            myDataColumn = figurePrefix.Columns.Add("Style", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Style";

            myDataColumn = figurePrefix.Columns.Add("Site", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Site";

            return figurePrefix;
        }

        /// <summary>
        /// Description Key Set
        /// this must be the order of columns in the datatable since they are used in creating and changing the excel sheet document.
        /// </summary>
        /// <returns></returns>
        private static DataTable desKetSetTableCreateDataTable()
        {
            // Our data table
            DataTable dataTable = new DataTable();

            //assign the data type to the column, unfortunatly we have all empty columns right now
            DataColumn myDataColumn;

            myDataColumn = dataTable.Columns.Add("Code", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Code";


            myDataColumn = dataTable.Columns.Add("Point Style", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Point Style";


            myDataColumn = dataTable.Columns.Add("Block Name", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Block Name";


            myDataColumn = dataTable.Columns.Add("Point Label Style", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Point Label Style";


            myDataColumn = dataTable.Columns.Add("Format", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Format";


            myDataColumn = dataTable.Columns.Add("Layer", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Layer";


            myDataColumn = dataTable.Columns.Add("Scale Parameter", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Scale Parameter";


            myDataColumn = dataTable.Columns.Add("Fixed Scale Factor", System.Type.GetType("System.Double"));
            myDataColumn.Caption = "Fixed Scale Factor";


            myDataColumn = dataTable.Columns.Add("Fixed Scale Factor Apply", System.Type.GetType("System.String"));
            // Several apply columns share the caption "Checked Yes/No", so column names, not
            // captions, tell them apart.
            myDataColumn.Caption = "Checked Yes/No";


            myDataColumn = dataTable.Columns.Add("Use Drawing Scale Y/N", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Use Drawing Scale Y/N";


            myDataColumn = dataTable.Columns.Add("Apply to X-Y YES/NO", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Apply to X-Y YES/NO";


            myDataColumn = dataTable.Columns.Add("Apply to Z YES/NO", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Apply to Z YES/NO";


            myDataColumn = dataTable.Columns.Add("Marker Rotate Parameter", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Marker Rotate Parameter";


            myDataColumn = dataTable.Columns.Add("Marker Rotate Parameter Apply", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Checked Yes/No";

            myDataColumn = dataTable.Columns.Add("Marker Fixed Rotation", System.Type.GetType("System.Double"));
            myDataColumn.Caption = "Marker Fixed Rotation";

            myDataColumn = dataTable.Columns.Add("Marker Fixed Rotation Apply", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Checked Yes/No";


            myDataColumn = dataTable.Columns.Add("Label Rotate Parameter", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Label Rotate Parameter";


            myDataColumn = dataTable.Columns.Add("Label Rotate Parameter Apply", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Checked Yes/No";

            myDataColumn = dataTable.Columns.Add("Label Fixed Rotation", System.Type.GetType("System.Double"));
            myDataColumn.Caption = "Label Fixed Rotation";

            myDataColumn = dataTable.Columns.Add("Label Fixed Rotation Apply", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Checked Yes/No";


            myDataColumn = dataTable.Columns.Add("Rotation Direction", System.Type.GetType("System.String"));
            myDataColumn.Caption = "Rotation Direction";

            return dataTable;
        }
        #endregion

        #region Rotation update

        #region Helper functions

        /// <summary>
        /// Name of a description key parameter from its number
        /// </summary>
        /// <param name="scaleParameter"></param>
        /// <returns></returns>
        internal static string GetParameterName(int scaleParameter)
        {
            string param = string.Format("Parameter{0}", scaleParameter);

            return param;
        }

        /// <summary>
        /// Flags are exported as "Yes" or "No". The change comparison ignores case, so "yes" in the
        /// sheet matches.
        /// </summary>
        internal static string GetCheckedStatus(bool apply)
        {
            if (apply)
            {
                return "Yes";
            }
            else
            {
                return "No";
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Builds a path beside the drawing with a ".xls" extension. Example: drawing
        /// C:\Jobs\Site.dwg and newFile "Keys" give C:\Jobs\Keys.xls.
        /// </summary>
        internal static string GetPathForExcel(string newFile)
        {
            Document activeACADDocument = AcadApp.DocumentManager.MdiActiveDocument;

            Autodesk.AutoCAD.DatabaseServices.HostApplicationServices hostApp = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.Current;
            // FindFile resolves the document name to a full path. For a drawing that has never
            // been saved it can throw, which is why callers wrap GetDrawingPath in an empty catch.
            string fullName = hostApp.FindFile(activeACADDocument.Name, activeACADDocument.Database, Autodesk.AutoCAD.DatabaseServices.FindFileHint.Default);

            string dwgFolder = System.IO.Path.GetDirectoryName(fullName);

            string filePath = System.IO.Path.GetDirectoryName(fullName) + "\\" + newFile + ".xls";

            return filePath;
        }

        internal static string GetDrawingPath()
        {
            Document activeACADDocument = AcadApp.DocumentManager.MdiActiveDocument;

            Autodesk.AutoCAD.DatabaseServices.HostApplicationServices hostApp = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.Current;
            string fullName = hostApp.FindFile(activeACADDocument.Name, activeACADDocument.Database, Autodesk.AutoCAD.DatabaseServices.FindFileHint.Default);

            return Path.GetDirectoryName(fullName);
        }

        private void CleanUp()
        {
            mainForm = null;
        }

        /// <summary>
        /// Make the command string
        /// </summary>
        /// <param name="synchronousCommand"></param>
        /// <param name="parameter"></param>
        /// <param name="nextCommand"></param>
        /// <returns></returns>
        private string MakeSynchronousCommandStr(string synchronousCommand, string parameter, string nextCommand)
        {
            string stringCommand;

            if (parameter == null)
            {
                // A null parameter becomes empty, so the format does not leave a gap with missing
                // text.
                parameter = "";
            }
            // The parameter is inserted without quotes, so callers must pass text that is already
            // valid LISP arguments.
            stringCommand = string.Format("(command \"._{0}\" {1} )(while(>(getvar \"cmdactive\")0)(command pause))(command \"{2}\")\n", synchronousCommand, parameter, nextCommand);

            return stringCommand;
        }

        /// <summary>
        /// Run a command synchronously, which means serially (where command 2 waits for command 1 to
        /// complete before starting), and at the same time give the opportunity to pass in a parameter
        /// and when that one finishes start another one afterwards. Anyway, I can't make it work with
        /// dispatching event driven ones like plot or audit, so use it sparingly
        /// </summary>
        /// <param name="cmdName"></param>
        /// <param name="parameter"></param>
        private void RunSynchronousCommand(string cmdName, string parameter = null)
        {
            Document activeACADDocument = AcadApp.DocumentManager.MdiActiveDocument;

            // The follow-up command is always DKS.
            string commandString = MakeSynchronousCommandStr(cmdName, parameter, Command1Name);

            // This makes a command string out of the command and only the required parameters,
            // so deals with them being optional. The while delay is needed to make
            // it wait until it receives a response from the previous command and
            // doesn't work otherwise.
            activeACADDocument.SendStringToExecute(commandString, true, false, false);
        }

        #endregion

        #region IExtensionApplication Members

        /// <summary>
        /// Extension Application initialization, needed to trap events
        /// </summary>
        public void Initialize()
        {
            //trapped for when a drawing is closed to clean up desKet after each drawing is closed.
            AcadApp.DocumentManager.DocumentToBeDestroyed += delegate (object sender, DocumentCollectionEventArgs e)
            {
                if (m_DesKeySetCreatorForms.ContainsKey(e.Document))
                {
                    m_DesKeySetCreatorForms[e.Document].Dispose();
                    m_DesKeySetCreatorForms.Remove(e.Document);
                }
                if (FigurePrefixCreatorForms.ContainsKey(e.Document))
                {
                    FigurePrefixCreatorForms[e.Document].Dispose();
                    FigurePrefixCreatorForms.Remove(e.Document);
                }
            };
        }

        /// <summary>
        /// Extension Application termination
        /// </summary>
        public void Terminate()
        {
            // Only the export form reference is cleared. The per-drawing creator forms are
            // released through DocumentToBeDestroyed.
            CleanUp();
        }

        #endregion
    }
}
