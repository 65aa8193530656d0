/*
 * Registers four AutoCAD commands that move survey figure prefix databases and point description
 * key sets between the open drawing and .xlsx sheets. FPD and DKS each run a loop driven by the
 * shared value Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP. Each pass acts on its current value:
 * it shows the per-drawing creator form, analyses a new sheet, compares a sheet with the drawing,
 * or saves an empty template. XFPD and XDKS read one chosen database or key set into a DataTable
 * and save it as a workbook. The comparison removes rows whose first-column key repeats in the
 * sheet, then sorts the rest into new, updated, unchanged and removed tables for a report form.
 * Creator forms are cached per Document in static dictionaries, and the handler registered in
 * Initialize disposes them when a drawing closes.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using AECCUi = Autodesk.AECC.Interop.UiSurvey;
using AECC = Autodesk.AECC.Interop.Survey;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.EditorInput;
using System.Collections.Generic;
using TELBEZO.CIM.SurveyTemplateManager.Forms;
using TELBEZO.CIM.SurveyTemplateManager.Classes;
using System.IO;
using System.Data;
using SpreadsheetGear;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using System.Linq;
using sgHelper = TELBEZO.CIM.SurveyTemplateManager.Classes.SpreadsheetFunctions;
using Autodesk.AutoCAD.Runtime;

[assembly: ExtensionApplication(typeof(TELBEZO.CIM.SurveyTemplateManager.Commands))]

namespace TELBEZO.CIM.SurveyTemplateManager
{
    /// <summary>
    /// AutoCAD calls Initialize when the assembly loads and Terminate when it unloads, as the
    /// ExtensionApplication attribute above declares. The command methods are instance methods, so
    /// the four form fields hold whatever the most recent command on this object created or
    /// fetched.
    /// </summary>
    public class Commands : IExtensionApplication
    {
        /// <summary>
        /// Rebuilt on every XDKS run and cleared by ReleaseForms during Terminate.
        /// </summary>
        private DescriptionKeySetExportForm descriptionKeySetExportForm;
        /// <summary>
        /// During DKS this points at the form cached in DesKeySetCreatorForms for the drawing the
        /// command started in. It is not a separate form.
        /// </summary>
        private DesKeySetCreatorForm desKeySetCreatorForm;
        /// <summary>
        /// A new extractor form is created on every XFPD run, so its grid never carries rows over
        /// from an earlier run.
        /// </summary>
        private FigurePrefixDatabaseExtractorForm figurePrefixDatabaseExtractorForm;
        /// <summary>
        /// During FPD this points at the form cached in FigurePrefixDatabaseCreatorForms for the
        /// current drawing.
        /// </summary>
        private FigurePrefixDatabaseCreatorForm figurePrefixDatabaseCreatorForm;

        /// <summary>
        /// Keyed by Document, so each open drawing keeps one creator form, and its checkbox and
        /// text state, across DKS runs. The static helpers below index it with the active document
        /// directly. They therefore require that DKS has already added an entry for that drawing,
        /// or the indexer throws KeyNotFoundException. Entries are disposed and removed when the
        /// drawing is destroyed.
        /// </summary>
        internal static Dictionary<Document, DesKeySetCreatorForm> DesKeySetCreatorForms = new Dictionary<Document, DesKeySetCreatorForm>();
        /// <summary>
        /// The same per-drawing cache as DesKeySetCreatorForms, but for the FPD creator form. The
        /// FigurePrefixDatabase helpers require an entry for the active document in the same way.
        /// </summary>
        internal static Dictionary<Document, FigurePrefixDatabaseCreatorForm> FigurePrefixDatabaseCreatorForms = new Dictionary<Document, FigurePrefixDatabaseCreatorForm>();

        /// <summary>
        /// The loop below ends only when the state value becomes ExitDescriptionKeySet. Of the
        /// branches shown, only the ExtractEmptyTemplate and ConfirmDescriptionKeySetChanges
        /// branches set it that way.
        /// </summary>
        [CommandMethod("FPD")]
        public void FigurePrefixDatabaseCreateEdit()
        {
            // Common.MEEMDACOJAHIOIFPDGGHEBBOBBPIPLLGGDBF runs before anything touches the
            // drawing. If it throws, the exception and the dialog caption go to
            // Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI and the command ends.
            try
            {
                Common.MEEMDACOJAHIOIFPDGGHEBBOBBPIPLLGGDBF();
            }
            catch (System.Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, "Survey Templates");
                return;
            }

            CivilDocument _civilDocument = CivilApplication.ActiveDocument;
            Editor _editor = AcAp.DocumentManager.MdiActiveDocument.Editor;
            // The document is captured once and used as the key into the form cache on every loop
            // pass, so every pass works with the same drawing's form.
            Document _doc = AcAp.DocumentManager.MdiActiveDocument;

            // Creates the survey COM application from its class id and binds it to the running
            // AutoCAD COM application with Init. The active survey document's database is the
            // source of the figure prefix databases listed below.
            AECCUi.AeccSurveyApplication AECApp = (AECCUi.AeccSurveyApplication)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("97AD5D4D-0FDD-4BEA-9D35-57FC1F10619F")));
            AECApp.Init((Autodesk.AutoCAD.Interop.AcadApplication)Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication);
            AECC.AeccSurveyDatabase AECdb = AECApp.ActiveDocument.Database;
            AECCUi.AeccSurveyDocument AECDoc = AECApp.ActiveDocument;
            List<AECC.AeccSurveyFigurePrefixDatabase> figurePrefixDatabases = new List<AECC.AeccSurveyFigurePrefixDatabase>();

            // The COM collection is copied into a List once, before the loop. Databases that
            // appear while the loop is running are not listed until FPD is started again.
            foreach (AECC.AeccSurveyFigurePrefixDatabase figurePrefixDatabase in AECdb.FigurePrefixDatabases)
            {
                figurePrefixDatabases.Add(figurePrefixDatabase);
            }

            // Seeds the state so the first pass shows the creator form. Each later pass acts on
            // whatever value the state holds when the previous step returns.
            Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP = UserCommand.ImportDescriptionKeySet;

            while (Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP != UserCommand.ExitDescriptionKeySet)
            {
                if (Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP == UserCommand.ImportDescriptionKeySet)
                {
                    // show form
                    try
                    {
                        // A cached form is refilled with initialize false, so it keeps what the
                        // user set on an earlier run. A new form is registered in the cache first
                        // and then filled with initialize true.
                        if (Commands.FigurePrefixDatabaseCreatorForms.ContainsKey(_doc))
                        {
                            figurePrefixDatabaseCreatorForm = Commands.FigurePrefixDatabaseCreatorForms[_doc];
                            FillForm(figurePrefixDatabaseCreatorForm, figurePrefixDatabases, false);
                        }
                        else
                        {
                            figurePrefixDatabaseCreatorForm = new FigurePrefixDatabaseCreatorForm();
                            Commands.FigurePrefixDatabaseCreatorForms.Add(_doc, figurePrefixDatabaseCreatorForm);
                            FillForm(figurePrefixDatabaseCreatorForm, figurePrefixDatabases, true);
                        }

                        // The state is cleared to None before the modal dialog opens. Only a value
                        // set while the dialog was open, or later, picks the branch for the next
                        // pass.
                        Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP = UserCommand.None;
                        figurePrefixDatabaseCreatorForm.ShowDialog();
                    }
                    catch (System.Exception ex)
                    {
                        // Any failure while filling or showing the form ends the whole command.
                        // The message joins the string from
                        // Common.BEEMGJBABEEKNPLLACJJBIJPBPOGHEGPDGHE with the exception text.
                        string message = string.Format("{0} could not import Figure Prefix Database.\n\n{1}", Common.BEEMGJBABEEKNPLLACJJBIJPBPOGHEGPDGHE(), ex.Message);
                        MessageBox.Show(message, "Survey Templates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else if (Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP == UserCommand.NewDescriptionKeySet)
                {
                    // The file path comes from the cached form's
                    // ELNNGDFMFEILNFBLIFJNKAPCFPBGBDNNKCEC. The database name is the file name
                    // without its extension, so a sheet saved as Roads.xlsx gives the name
                    // "Roads".
                    FigurePrefixDatabaseCreatorForm creatorForm = FigurePrefixDatabaseCreatorForms[_doc] as FigurePrefixDatabaseCreatorForm;
                    string filePath = creatorForm.ELNNGDFMFEILNFBLIFJNKAPCFPBGBDNNKCEC();
                    DataTable sheetTable = Classes.SpreadsheetFunctions.GJNBIABJIDEHBFAHNEECIKDIAKJDOABMMGDP(filePath);
                    string databaseName = Path.GetFileNameWithoutExtension(filePath);

                    // The check only rejects sheets with fewer columns than the count in
                    // Common.LMIDBPBAFJDNCKPDHKNAOIMBKFEPNDHDDLJA. With 6 required columns, a
                    // 5-column sheet is refused and a 7-column sheet passes. On refusal the state
                    // goes back to ImportDescriptionKeySet, so the next pass shows the creator
                    // form again.
                    if (sheetTable.Columns.Count < Common.LMIDBPBAFJDNCKPDHKNAOIMBKFEPNDHDDLJA.Count)
                    {
                        string columnMessage = "Number of columns in sheet '" + filePath + "' doesn't match the existing Figure Prefix Database template. Adding prefixes to this sheet is not possible.\n\nClick Ok to select a different sheet.";
                        MessageBox.Show(columnMessage, "Survey Templates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP = UserCommand.ImportDescriptionKeySet;
                    }
                    else
                    {
                        // The report form starts with only the sheet table.
                        // AnalyzeNewFigurePrefixDatabase then hands it the rows left after
                        // duplicates are removed, plus the duplicate rows themselves.
                        FigurePrefixDatabaseReportForm resultsForm = new FigurePrefixDatabaseReportForm(databaseName, filePath, sheetTable, null, null, null);
                        // The analysis reloads the sheet from filePath instead of reusing
                        // sheetTable. Rows it deletes as duplicates are therefore deleted only
                        // from its own copy.
                        AnalyzeNewFigurePrefixDatabase(creatorForm.DEAFGNOIEHAPKLKKKCJHAMJENILPLBJNOIAF.Checked, resultsForm, filePath);
                        resultsForm.ShowDialog();
                    }
                }
                else if (Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP == UserCommand.ModifyDescriptionKeySet)
                {
                    // Unlike the new-sheet branch, the database name here comes from a text box on
                    // the cached form, not from the file name. This name selects the drawing
                    // database the sheet is compared with.
                    string filePath = GetFigurePrefixDatabaseFilePath();
                    string databaseName = GetFigurePrefixDatabaseName();
                    DataTable sheetTable = Classes.SpreadsheetFunctions.GJNBIABJIDEHBFAHNEECIKDIAKJDOABMMGDP(filePath);

                    if (sheetTable.Columns.Count < Common.LMIDBPBAFJDNCKPDHKNAOIMBKFEPNDHDDLJA.Count)
                    {
                        string columnMessage = "Number of columns in sheet '" + filePath + "' doesn't match the existing Figure Prefix Database template. Adding prefixes to this sheet is not possible.\n\nClick Ok to select a different sheet.";
                        MessageBox.Show(columnMessage, "Survey Templates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP = UserCommand.ImportDescriptionKeySet;
                    }
                    else
                    {
                        // The report form is created with no tables. CompareFigurePrefixDatabase
                        // fills it using three checkbox states from this drawing's creator form,
                        // passed as reportOption, showRemoved and keepRemoved.
                        FigurePrefixDatabaseReportForm resultsForm = new FigurePrefixDatabaseReportForm(databaseName, filePath, null, null, null, null);
                        CompareFigurePrefixDatabase(FigurePrefixDatabaseCreatorForms[_doc].DEAFGNOIEHAPKLKKKCJHAMJENILPLBJNOIAF.Checked, FigurePrefixDatabaseCreatorForms[_doc].LLLNFPLFOHOOALNJABKCCPOMMKGBENHAPLOF.Checked, FigurePrefixDatabaseCreatorForms[_doc].JFADMJDBGOAINFMGCJBLAGJDNHGJGIMIEDGP.Checked, resultsForm, databaseName, filePath);
                        resultsForm.ShowDialog();
                    }
                }
                else if (Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP == UserCommand.ExtractEmptyTemplate)
                {
                    // sgHelper.MBNPDFAMOIMHMACAPNECFKFMJNLDEGKDKLEN supplies the workbook that is
                    // offered for saving as the empty template.
                    IWorkbook workbook = sgHelper.MBNPDFAMOIMHMACAPNECFKFMJNLDEGKDKLEN();
                    SaveFileDialog browse = new SaveFileDialog();
                    // If looking up the drawing folder throws, the exception is swallowed and the
                    // dialog opens at its default folder.
                    try { browse.InitialDirectory = GetDrawingFolder(); } catch { }
                    browse.Filter = "Excel Documents (*.xlsx)|*.xlsx";
                    browse.FilterIndex = 0;
                    // RestoreDirectory true puts the process's current directory back after the
                    // dialog closes, whichever folder the user browsed to.
                    browse.RestoreDirectory = true;
                    browse.FileName = "Figure Prefix Database Template";

                    if (browse.ShowDialog() == DialogResult.OK)
                    {
                        string savePath = browse.FileName;
                        // The lock test runs only for an existing file, because IsFileInUse
                        // reports a missing file as in use. A new file name goes straight to
                        // SaveAs.
                        if (System.IO.File.Exists(savePath) && IsFileInUse(savePath))
                        {
                            string inUseMessage = string.Format("The following file is currently in use: \n\n{0}\n\nTo be able to save the file, close the file on SpreadSheetGear or MS Excel and than try again.", savePath);
                            MessageBox.Show(inUseMessage, "Survey Templates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            // SaveAs writes .xlsx (Open XML) and replaces a file of the same name
                            // that is not locked.
                            workbook.SaveAs(savePath, FileFormat.OpenXMLWorkbook);

                            string savedMessage = string.Format("Figure Prefix Database template successfully saved to: \n\n{0}\n\nDo you want to open this file?", savePath);
                            DialogResult openResult = MessageBox.Show(savedMessage, "Survey Templates", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                            if (openResult == DialogResult.Yes)
                            {
                                // Process.Start with a document path opens it in the program
                                // registered for .xlsx files.
                                Process.Start(savePath);
                            }
                        }
                    }
                    // Whether the template was saved, refused as locked or cancelled, this choice
                    // ends the FPD command.
                    Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP = UserCommand.ExitDescriptionKeySet;
                }
                else if (Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP == UserCommand.ConfirmDescriptionKeySetChanges)
                {
                    // This branch only ends the loop; nothing is written to the drawing or to a
                    // file here.
                    Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP = UserCommand.ExitDescriptionKeySet;
                }
            }
        }
        /// <summary>
        /// Lists the drawing's figure prefix databases in a grid and saves the chosen one as a
        /// workbook.
        /// </summary>
        [CommandMethod("XFPD")]
        public void ExportFigurePrefixDatabase()
        {
            // The same Common.MEEMDACOJAHIOIFPDGGHEBBOBBPIPLLGGDBF gate as FPD; a throw ends the
            // command before the drawing is read.
            try
            {
                Common.MEEMDACOJAHIOIFPDGGHEBBOBBPIPLLGGDBF();
            }
            catch (System.Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, "Survey Templates");
                return;
            }

            CivilDocument _civilDocument = CivilApplication.ActiveDocument;
            Editor _editor = AcAp.DocumentManager.MdiActiveDocument.Editor;
            Document _doc = AcAp.DocumentManager.MdiActiveDocument;

            List<AECC.AeccSurveyFigurePrefixDatabase> figurePrefixDatabases = new List<AECC.AeccSurveyFigurePrefixDatabase>();

            // Create a new transaction
            using (Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                // The prefix data is read through the survey COM objects. The AutoCAD transaction
                // that surrounds this block does not open them.
                AECCUi.AeccSurveyApplication AECApp = (AECCUi.AeccSurveyApplication)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("97AD5D4D-0FDD-4BEA-9D35-57FC1F10619F")));
                AECApp.Init((Autodesk.AutoCAD.Interop.AcadApplication)Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication); AECC.AeccSurveyDatabase AECdb = AECApp.ActiveDocument.Database; AECCUi.AeccSurveyDocument AECDoc = AECApp.ActiveDocument;

                foreach (AECC.AeccSurveyFigurePrefixDatabase figurePrefixDatabase in AECdb.FigurePrefixDatabases)
                {
                    figurePrefixDatabases.Add(figurePrefixDatabase);
                }

                // An empty list skips the form and shows an error message instead.
                if (figurePrefixDatabases.Count > 0)
                {
                    try
                    {
                        // show form
                        figurePrefixDatabaseExtractorForm = new FigurePrefixDatabaseExtractorForm();
                        // One grid row is added for each database, holding only its name.
                        FillForm(figurePrefixDatabaseExtractorForm, figurePrefixDatabases, true);
                        figurePrefixDatabaseExtractorForm.ShowDialog();

                        // Nothing is exported unless the form's
                        // EDFJCCIDNDMAKCAJDOHJEFEIGAGFIMDDMDEB holds ExtractDescriptionKeySet
                        // after the dialog closes.
                        if (figurePrefixDatabaseExtractorForm.EDFJCCIDNDMAKCAJDOHJEFEIGAGFIMDDMDEB == UserCommand.ExtractDescriptionKeySet)
                        {
                            // The export target is read from the first cell of the first selected
                            // grid row. With no row selected, indexing SelectedRows throws, and
                            // the catch below reports the error and ends the command.
                            string databaseName = figurePrefixDatabaseExtractorForm.DIDIFDNEOLHPGCCOIPCAKKAAHLABKOBGKGFP.SelectedRows[0].Cells[0].Value.ToString();
                            string filePath = "";
                            // GetFigurePrefixDatabaseTable builds the six-column table for the
                            // named database, which FLJILDGDDGJCCODHJIFLHDPMEPNHGEJKIAOM turns
                            // into a workbook.
                            DataTable databaseTable = GetFigurePrefixDatabaseTable(databaseName);
                            IWorkbook workbook = Classes.SpreadsheetFunctions.FLJILDGDDGJCCODHJIFLHDPMEPNHGEJKIAOM(filePath, databaseTable);
                            SaveFileDialog browse = new SaveFileDialog();
                            try { browse.InitialDirectory = GetDrawingFolder(); } catch { }
                            browse.Filter = "Excel Documents (*.xlsx)|*.xlsx";
                            browse.FilterIndex = 0;
                            // RestoreDirectory false here, unlike the template save, so the
                            // process's current directory stays at the folder the user chose.
                            browse.RestoreDirectory = false;
                            // A database named "Roads" is offered as "Roads_Figure Prefix
                            // Database", and the filter adds the .xlsx extension.
                            browse.FileName = databaseName + "_Figure Prefix Database";

                            if (browse.ShowDialog() == DialogResult.OK)
                            {
                                string savePath = browse.FileName;
                                if (System.IO.File.Exists(savePath) && IsFileInUse(savePath))
                                {
                                    string inUseMessage = string.Format("The following file is currently in use: \n\n{0}\n\nTo be able to save the file, close the file on SpreadSheetGear or MS Excel and than try again.", savePath);
                                    MessageBox.Show(inUseMessage, "Survey Templates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    workbook.SaveAs(savePath, FileFormat.OpenXMLWorkbook);

                                    string exportedMessage = string.Format("FigurePrefixDatabase '{0}' exported to \n\n{1}\n\n. Do you want to open the file?", databaseName, savePath);
                                    DialogResult openResult = MessageBox.Show(exportedMessage, "Survey Templates", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                                    if (openResult == DialogResult.Yes)
                                    {
                                        Process.Start(savePath);
                                    }
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Any exception inside the form or export step aborts the transaction and
                        // ends the command after the message.
                        string message = string.Format("{0} could not import Figure Prefix Database.\n\n{1}", Common.BEEMGJBABEEKNPLLACJJBIJPBPOGHEGPDGHE(), ex.Message);
                        MessageBox.Show(message, "Survey Templates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        transaction.Abort();
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("There are no survey figure prefix databases in this drawing.", "Survey Templates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Works like FPD, but reads PointDescriptionKeySet objects through the .NET Civil API and
        /// checks sheets against the description key column count.
        /// </summary>
        [CommandMethod("DKS")]
        public void DescriptionKeySetCreateEdit()
        {
            try
            {
                // The same gate and error handling as the other commands: a throw here ends the
                // command before the drawing is read.
                Common.MEEMDACOJAHIOIFPDGGHEBBOBBPIPLLGGDBF();
            }
            catch (System.Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, "Survey Templates");
                return;
            }

            CivilDocument _civilDocument = CivilApplication.ActiveDocument;
            Editor _editor = AcAp.DocumentManager.MdiActiveDocument.Editor;
            Document _doc = AcAp.DocumentManager.MdiActiveDocument;

            List<PointDescriptionKeySet> descriptionKeySets = null;

            // The key set list is loaded once, before the loop. GetDescriptionKeySets opens its
            // own transaction inside this one.
            using (Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                descriptionKeySets = GetDescriptionKeySets();
            }

            Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP = UserCommand.ImportDescriptionKeySet;

            while (Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP != UserCommand.ExitDescriptionKeySet)
            {
                if (Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP == UserCommand.ImportDescriptionKeySet)
                {
                    // show form
                    try
                    {
                        // Reuses this drawing's cached form with initialize false, or registers a
                        // new one and fills it with initialize true.
                        if (Commands.DesKeySetCreatorForms.ContainsKey(_doc))
                        {
                            desKeySetCreatorForm = Commands.DesKeySetCreatorForms[_doc];
                            FillForm(desKeySetCreatorForm, descriptionKeySets, false);
                        }
                        else
                        {
                            desKeySetCreatorForm = new DesKeySetCreatorForm();
                            Commands.DesKeySetCreatorForms.Add(_doc, desKeySetCreatorForm);
                            FillForm(desKeySetCreatorForm, descriptionKeySets, true);
                        }

                        // The state is cleared before the modal dialog opens, so the next branch
                        // depends only on a value set while or after the dialog runs.
                        Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP = UserCommand.None;
                        desKeySetCreatorForm.ShowDialog();
                    }
                    catch (System.Exception ex)
                    {
                        string message = string.Format("{0} could not import Figure Prefix Database.\n\n{1}", Common.BEEMGJBABEEKNPLLACJJBIJPBPOGHEGPDGHE(), ex.Message);
                        MessageBox.Show(message, "Survey Templates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else if (Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP == UserCommand.NewDescriptionKeySet)
                {
                    // The key set name is the sheet's file name without its extension, for example
                    // "Survey.xlsx" becomes "Survey".
                    DesKeySetCreatorForm creatorForm = DesKeySetCreatorForms[_doc] as DesKeySetCreatorForm;
                    string filePath = creatorForm.ELNNGDFMFEILNFBLIFJNKAPCFPBGBDNNKCEC();
                    string descriptionKeySetName = Path.GetFileNameWithoutExtension(filePath);
                    DataTable sheetTable = Classes.SpreadsheetFunctions.GJNBIABJIDEHBFAHNEECIKDIAKJDOABMMGDP(filePath);

                    // Sheets with fewer columns than Common.CKOECGJFINPIMDPLDHABKKGAODMAFAIPFMKL
                    // holds are refused. Extra columns are allowed, and the state is reset so the
                    // creator form shows again.
                    if (sheetTable.Columns.Count < Common.CKOECGJFINPIMDPLDHABKKGAODMAFAIPFMKL.Count)
                    {
                        string columnMessage = "Number of columns in sheet '" + filePath + "' doesn't match the existing Description Key Set template. Adding descriptions to this sheet is not possible. \n\nClick Ok to select a different sheet.";
                        MessageBox.Show(columnMessage, "Survey Templates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP = UserCommand.ImportDescriptionKeySet;
                    }
                    else
                    {
                        // AnalyzeNewDescriptionKeySet rereads the file and gives the report form
                        // the sheet rows with duplicated codes split out.
                        DescriptionKeySetReportForm resultsForm = new DescriptionKeySetReportForm(descriptionKeySetName, filePath, sheetTable, null, null, null);
                        AnalyzeNewDescriptionKeySet(creatorForm.DEAFGNOIEHAPKLKKKCJHAMJENILPLBJNOIAF.Checked, resultsForm, filePath);
                        resultsForm.ShowDialog();
                    }
                }
                else if (Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP == UserCommand.ModifyDescriptionKeySet)
                {
                    // The path comes from the form cached for the document captured at the start
                    // of the command.
                    string filePath = GetDescriptionKeySetFilePath(_doc);
                    DataTable sheetTable = Classes.SpreadsheetFunctions.GJNBIABJIDEHBFAHNEECIKDIAKJDOABMMGDP(filePath);

                    if (sheetTable.Columns.Count < Common.CKOECGJFINPIMDPLDHABKKGAODMAFAIPFMKL.Count)
                    {
                        string columnMessage = "Number of columns in sheet '" + filePath + "' doesn't match the existing Description Key Set template. Adding descriptions to this sheet is not possible. \n\nClick Ok to select a different sheet.";
                        MessageBox.Show(columnMessage, "Survey Templates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP = UserCommand.ImportDescriptionKeySet;
                    }
                    else
                    {
                        // The name of the drawing key set to compare with is read from the form's
                        // text box, and only after the sheet has passed the column check.
                        string descriptionKeySetName = GetDescriptionKeySetName();

                        DescriptionKeySetReportForm resultsForm = new DescriptionKeySetReportForm(descriptionKeySetName, filePath, null, null, null, null);
                        // The three checkbox values decide which of the new, duplicate, updated,
                        // removed and unchanged tables reach the report form.
                        CompareDescriptionKeySet(Commands.DesKeySetCreatorForms[_doc].DEAFGNOIEHAPKLKKKCJHAMJENILPLBJNOIAF.Checked, Commands.DesKeySetCreatorForms[_doc].JMPJANNDOOLFGAECDHLOPBOGNIBICBBIPIBC.Checked, Commands.DesKeySetCreatorForms[_doc].EIMMGCALNCINDCCJOEMJOAPMKHAAHDBHGOMN.Checked, resultsForm, descriptionKeySetName, filePath);
                        resultsForm.ShowDialog();
                    }
                }
                else if (Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP == UserCommand.ExtractEmptyTemplate)
                {
                    // sgHelper.JJJBINCAOECHOFAAFDDFLEPJAFBNLCAMAOBM supplies the empty description
                    // key set workbook. Saving follows the same rules as the FPD template.
                    IWorkbook workbook = sgHelper.JJJBINCAOECHOFAAFDDFLEPJAFBNLCAMAOBM();
                    SaveFileDialog browse = new SaveFileDialog();
                    try { browse.InitialDirectory = GetDrawingFolder(); } catch { }
                    browse.Filter = "Excel Documents (*.xlsx)|*.xlsx";
                    browse.FilterIndex = 0;
                    browse.RestoreDirectory = true;
                    browse.FileName = "Description Key Set Template";

                    if (browse.ShowDialog() == DialogResult.OK)
                    {
                        string savePath = browse.FileName;
                        if (System.IO.File.Exists(savePath) && IsFileInUse(savePath))
                        {
                            string inUseMessage = string.Format("The following file is currently in use: \n\n{0}\n\nTo be able to save the file, close the file on SpreadSheetGear or MS Excel and than try again.", savePath);
                            MessageBox.Show(inUseMessage, "Survey Templates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            workbook.SaveAs(savePath, FileFormat.OpenXMLWorkbook);

                            string savedMessage = string.Format("Description Key Set template successfully saved to: \n\n{0}\n\nDo you want to open this file?", savePath);
                            DialogResult openResult = MessageBox.Show(savedMessage, "Survey Templates", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                            if (openResult == DialogResult.Yes)
                            {
                                Process.Start(savePath);
                            }
                        }
                    }
                    // Saving the template, cancelling it or refusing it because the file is locked
                    // all end the DKS command.
                    Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP = UserCommand.ExitDescriptionKeySet;
                }
                else if (Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP == UserCommand.ConfirmDescriptionKeySetChanges)
                {
                    // This only leaves the loop; no drawing objects are changed here.
                    Common.CPHFONMDJOKEDIIOGOJKEFOLPBEPAIBLGPCP = UserCommand.ExitDescriptionKeySet;
                }
            }
        }
        #region AnalyzeAFigurePrefixDatabaseAndDescriptionKeySet

        /// <summary>
        /// Splits a new figure prefix sheet into rows with unique first-column keys and rows whose
        /// key repeats. Both tables go to the report form.
        /// </summary>
        internal static void AnalyzeNewFigurePrefixDatabase(bool reportOption, FigurePrefixDatabaseReportForm resultsForm, string filePath)
        {
            // The sheet is loaded again from the file, so the table the caller holds is not
            // changed by the deletions below.
            DataTable sheetTable = Classes.SpreadsheetFunctions.GJNBIABJIDEHBFAHNEECIKDIAKJDOABMMGDP(filePath);
            // Keys are compared as strings. With keys A, B, A there are 2 distinct keys and 3
            // rows, so noDuplicates is false. Keys "a" and "A" count as different.
            List<string> distinctKeys = sheetTable.Rows.Cast<DataRow>().Select(r => r[0].ToString()).Distinct().ToList<string>();
            bool noDuplicates = distinctKeys.Count() == sheetTable.Rows.Count;
            // Clone copies only the column schema, so the duplicate table can take the sheet's
            // rows with the same number of cells.
            DataTable duplicateRows = sheetTable.Clone();

            if (noDuplicates == false)
            {
                // Only keys that occur more than once form a group.
                List<IGrouping<string, DataRow>> duplicateGroups = sheetTable.AsEnumerable().GroupBy(r => r[0].ToString()).Where(g => g.Count() > 1).ToList<IGrouping<string, DataRow>>();
                foreach (var duplicateRow in duplicateGroups)
                {
                    foreach (DataRow row in duplicateRow)
                    {
                        // Every row of a repeated key is copied, including the first one. For keys
                        // A, B, A both A rows go to duplicateRows and only B is left in the sheet
                        // table.
                        duplicateRows.Rows.Add(row.ItemArray);
                    }
                    // The list is materialised before deleting so the row collection is not
                    // changed while it is being enumerated. The RowState filter skips rows already
                    // marked Deleted, whose values could not be read.
                    List<DataRow> rowsToDelete = sheetTable.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && r[0].ToString().Equals(duplicateRow.Key)).ToList<DataRow>();
                    rowsToDelete.ForEach(l => l.Delete());
                }
            }

            // The remaining rows are passed as the new set, and the updated, removed and unchanged
            // sets are null because there is no drawing data to compare with.
            resultsForm.NIGJBOOABNIDFHGMCGANKKECAHJHACBHHLMK(reportOption, sheetTable, duplicateRows, null, null, null);
        }

        /// <summary>
        /// The same duplicate split as AnalyzeNewFigurePrefixDatabase, applied to a description key
        /// sheet. The key is the code in the first column.
        /// </summary>
        internal static void AnalyzeNewDescriptionKeySet(bool reportOption, DescriptionKeySetReportForm resultsForm, string filePath)
        {
            DataTable sheetTable = Classes.SpreadsheetFunctions.GJNBIABJIDEHBFAHNEECIKDIAKJDOABMMGDP(filePath);
            List<string> distinctKeys = sheetTable.Rows.Cast<DataRow>().Select(r => r[0].ToString()).Distinct().ToList<string>();
            bool noDuplicates = distinctKeys.Count() == sheetTable.Rows.Count;
            DataTable duplicateRows = sheetTable.Clone();

            if (noDuplicates == false)
            {
                List<IGrouping<string, DataRow>> duplicateGroups = sheetTable.AsEnumerable().GroupBy(r => r[0].ToString()).Where(g => g.Count() > 1).ToList<IGrouping<string, DataRow>>();
                foreach (var duplicateRow in duplicateGroups)
                {
                    foreach (DataRow row in duplicateRow)
                    {
                        duplicateRows.Rows.Add(row.ItemArray);
                    }
                    List<DataRow> rowsToDelete = sheetTable.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && r[0].ToString().Equals(duplicateRow.Key)).ToList<DataRow>();
                    rowsToDelete.ForEach(l => l.Delete());
                }
            }

            resultsForm.NIGJBOOABNIDFHGMCGANKKECAHJHACBHHLMK(reportOption, sheetTable, duplicateRows, null, null, null);
        }

        /// <summary>
        /// Compares a sheet with the drawing key set of the given name. It removes repeated codes
        /// from the sheet, then passes to the report form only the tables that the showRemoved and
        /// keepRemoved flags call for.
        /// </summary>
        internal static void CompareDescriptionKeySet(bool reportOption, bool showRemoved, bool keepRemoved, DescriptionKeySetReportForm resultsForm, string descriptionKeySetName, string filePath)
        {
            DataTable drawingTable = GetDescriptionKeySetTable(descriptionKeySetName);
            DataTable sheetTable = Classes.SpreadsheetFunctions.GJNBIABJIDEHBFAHNEECIKDIAKJDOABMMGDP(filePath);
            List<string> distinctKeys = sheetTable.Rows.Cast<DataRow>().Select(r => r[0].ToString()).Distinct().ToList<string>();
            bool noDuplicates = distinctKeys.Count() == sheetTable.Rows.Count;
            // Removed rows are found before duplicates are deleted, because GetRemovedRows reads
            // the first cell of every sheet row. Reading that cell on a Deleted row would throw.
            // So a drawing code that appears twice in the sheet is not reported as removed; it
            // shows up only among the duplicates.
            DataTable removedRows = GetRemovedRows(drawingTable, sheetTable);
            DataTable duplicateRows = drawingTable.Clone();

            // The description key schema has 21 columns, and its columns 7, 14 and 18 are the
            // fixed scale factor, fixed marker rotation and fixed label rotation doubles. They
            // become strings here so that sheet text which does not parse as a number can still be
            // stored. The 6-column figure prefix schema never meets this condition.
            if (duplicateRows.Columns.Count > 7)
            {
                duplicateRows.Columns[7].DataType = typeof(string);
                duplicateRows.Columns[14].DataType = typeof(string);
                duplicateRows.Columns[18].DataType = typeof(string);
            }

            if (noDuplicates == false)
            {
                List<IGrouping<string, DataRow>> duplicateGroups = sheetTable.AsEnumerable().GroupBy(r => r[0].ToString()).Where(g => g.Count() > 1).ToList<IGrouping<string, DataRow>>();
                foreach (var duplicateRow in duplicateGroups)
                {
                    foreach (DataRow row in duplicateRow)
                    {
                        // Take trims sheet rows to the drawing schema's width, so a sheet with
                        // extra columns still fits. A shorter row leaves the remaining columns at
                        // their defaults.
                        duplicateRows.Rows.Add(row.ItemArray.Take(duplicateRows.Columns.Count).ToArray());
                    }
                    List<DataRow> rowsToDelete = sheetTable.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && r[0].ToString().Equals(duplicateRow.Key)).ToList<DataRow>();
                    rowsToDelete.ForEach(l => l.Delete());
                }
            }

            // A sheet row is new when no drawing row has the same first-cell string. Deleted
            // duplicate rows are skipped.
            DataTable newRows = GetNewRows(drawingTable, sheetTable);
            DataTable unchangedRows = new DataTable();
            // GetUpdatedRows replaces unchangedRows through ref with a clone of the drawing
            // schema, and fills it with matching rows.
            DataTable updatedRows = GetUpdatedRows(drawingTable, sheetTable, ref unchangedRows);

            // showRemoved takes precedence over keepRemoved. With neither flag set, the report
            // gets only new and duplicate rows.
            if (showRemoved == true)
            {
                resultsForm.NIGJBOOABNIDFHGMCGANKKECAHJHACBHHLMK(reportOption, newRows, duplicateRows, updatedRows, removedRows, unchangedRows);
            }
            else if (keepRemoved == true)
            {
                if (removedRows != null && removedRows.Rows.Count > 0)
                {
                    foreach (DataRow dataRow in removedRows.Rows)
                    {
                        // Removed rows and unchanged rows both come from clones of drawingTable,
                        // so their item arrays line up. Kept rows are then reported as unchanged.
                        unchangedRows.Rows.Add(dataRow.ItemArray);
                    }
                }
                resultsForm.NIGJBOOABNIDFHGMCGANKKECAHJHACBHHLMK(reportOption, newRows, duplicateRows, updatedRows, null, unchangedRows);
            }
            else
            {
                resultsForm.NIGJBOOABNIDFHGMCGANKKECAHJHACBHHLMK(reportOption, newRows, duplicateRows, null, null, null);
            }
        }

        /// <summary>
        /// Works the same as CompareDescriptionKeySet for figure prefix data, whose six columns are
        /// all strings, so no column types are changed.
        /// </summary>
        internal static void CompareFigurePrefixDatabase(bool reportOption, bool showRemoved, bool keepRemoved, FigurePrefixDatabaseReportForm resultsForm, string databaseName, string filePath)
        {
            DataTable drawingTable = GetFigurePrefixDatabaseTable(databaseName);
            DataTable sheetTable = Classes.SpreadsheetFunctions.GJNBIABJIDEHBFAHNEECIKDIAKJDOABMMGDP(filePath);
            List<string> distinctKeys = sheetTable.Rows.Cast<DataRow>().Select(r => r[0].ToString()).Distinct().ToList<string>();
            bool noDuplicates = distinctKeys.Count() == sheetTable.Rows.Count;
            // Must run before duplicate rows are deleted, because it reads the first cell of every
            // sheet row.
            DataTable removedRows = GetRemovedRows(drawingTable, sheetTable);
            DataTable duplicateRows = drawingTable.Clone();

            if (noDuplicates == false)
            {
                List<IGrouping<string, DataRow>> duplicateGroups = sheetTable.AsEnumerable().GroupBy(r => r[0].ToString()).Where(g => g.Count() > 1).ToList<IGrouping<string, DataRow>>();
                foreach (var duplicateRow in duplicateGroups)
                {
                    foreach (DataRow row in duplicateRow)
                    {
                        // Trims each repeated sheet row to the drawing table's six columns before
                        // copying it.
                        duplicateRows.Rows.Add(row.ItemArray.Take(duplicateRows.Columns.Count).ToArray());
                    }
                    List<DataRow> rowsToDelete = sheetTable.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && r[0].ToString().Equals(duplicateRow.Key)).ToList<DataRow>();
                    rowsToDelete.ForEach(l => l.Delete());
                }
            }

            DataTable newRows = GetNewRows(drawingTable, sheetTable);
            DataTable unchangedRows = new DataTable();
            DataTable updatedRows = GetUpdatedRows(drawingTable, sheetTable, ref unchangedRows);

            if (showRemoved == true)
            {
                // Reports all five tables, with removed rows listed separately.
                resultsForm.NIGJBOOABNIDFHGMCGANKKECAHJHACBHHLMK(reportOption, newRows, duplicateRows, updatedRows, removedRows, unchangedRows);
            }
            else if (keepRemoved == true)
            {
                if (removedRows != null && removedRows.Rows.Count > 0)
                {
                    foreach (DataRow dataRow in removedRows.Rows)
                    {
                        // Drawing rows missing from the sheet are moved into the unchanged set
                        // instead of being reported as removed.
                        unchangedRows.Rows.Add(dataRow.ItemArray);
                    }
                }
                resultsForm.NIGJBOOABNIDFHGMCGANKKECAHJHACBHHLMK(reportOption, newRows, duplicateRows, updatedRows, null, unchangedRows);
            }
            else
            {
                resultsForm.NIGJBOOABNIDFHGMCGANKKECAHJHACBHHLMK(reportOption, newRows, duplicateRows, null, null, null);
            }
        }

        /// <summary>
        /// For each sheet row that is not deleted, finds the first drawing row with the same key.
        /// It sorts the row into updated if any shared cell differs, and into unchanged otherwise.
        /// Sheet rows with no drawing match are left to GetNewRows.
        /// </summary>
        private static DataTable GetUpdatedRows(DataTable drawingTable, DataTable sheetTable, ref DataTable unchangedRows)
        {
            // Updated rows take the sheet's cell values. Columns 7, 14 and 18 are switched to
            // string so unparsable sheet text still fits in the row.
            DataTable updatedRows = drawingTable.Clone();

            if (updatedRows.Columns.Count > 7)
            {
                updatedRows.Columns[7].DataType = typeof(string);
                updatedRows.Columns[14].DataType = typeof(string);
                updatedRows.Columns[18].DataType = typeof(string);
            }

            // Unchanged rows use the drawing schema exactly as it is, which is the same schema the
            // removed rows use when keepRemoved merges them in.
            unchangedRows = drawingTable.Clone();
            foreach (DataRow row in sheetTable.Rows)
            {
                // Rows marked Deleted are the duplicates removed by the caller. Reading their
                // values would throw DeletedRowInaccessibleException.
                if (row.RowState == DataRowState.Deleted) continue;
                bool match = true;
                // Each sheet row scans the whole drawing table, and keys must match exactly,
                // including case.
                DataRow existingRow = drawingTable.Rows.Cast<DataRow>().Where(r => r[0].ToString().Equals(row[0].ToString())).FirstOrDefault<DataRow>();

                if (existingRow != null)
                {
                    object[] sheetCells = row.ItemArray;
                    object[] drawingCells = existingRow.ItemArray;

                    // The loop runs over the cells that the sheet and drawing rows share. The
                    // callers only check that the sheet has at least as many columns as the
                    // template. If the sheet has fewer cells than the drawing, the trailing
                    // drawing cells are never compared.
                    for (int index = 0; index < sheetCells.Length && index < drawingCells.Length; index++)
                    {
                        // The fixed scale and rotation columns are compared as numbers. The sheet
                        // text "2" matches a drawing value of 2.0, but text that does not parse,
                        // such as "n/a", marks the row as updated. The comparison is exact, so
                        // 1.5000001 does not match 1.5.
                        if (index == 7 || index == 14 || index == 18)
                        {
                            double parsedValue = 0;
                            bool doubleCheck = double.TryParse(sheetCells[index].ToString(), out parsedValue);
                            if (doubleCheck == false || double.Parse(sheetCells[index].ToString()) != (double)drawingCells[index])
                            {
                                match = false;
                            }
                        }
                        else if (!(sheetCells[index].ToString().Equals(drawingCells[index].ToString(), StringComparison.OrdinalIgnoreCase)))
                        {
                            // Other cells are compared as strings ignoring case, so "TRUE" and
                            // "true", or layer "Road" and "ROAD", count as the same.
                            match = false;
                        }
                        // The first difference adds the whole sheet row, trimmed to the schema,
                        // and stops the cell loop. A row is therefore added to updated at most
                        // once.
                        if (match == false)
                        {
                            DataRow updatedRow = updatedRows.NewRow();
                            updatedRow.ItemArray = row.ItemArray.Take(updatedRows.Columns.Count).ToArray();
                            updatedRows.Rows.Add(updatedRow);
                            break;
                        }
                    }

                    // Reached only when the key exists in the drawing and every compared cell
                    // matched.
                    if (match == true)
                    {
                        DataRow unchangedRow = unchangedRows.NewRow();
                        unchangedRow.ItemArray = row.ItemArray.Take(unchangedRows.Columns.Count).ToArray();
                        unchangedRows.Rows.Add(unchangedRow);
                    }
                }
            }

            return updatedRows;
        }

        /// <summary>
        /// Reads the DEAFGNOIEHAPKLKKKCJHAMJENILPLBJNOIAF checkbox of the active drawing's DKS
        /// form. DKS passes this same control as reportOption. An entry for the active document
        /// must exist.
        /// </summary>
        internal static bool IsDescriptionKeySetReportOptionChecked()
        {
            Document _doc = AcAp.DocumentManager.MdiActiveDocument;
            return DesKeySetCreatorForms[_doc].DEAFGNOIEHAPKLKKKCJHAMJENILPLBJNOIAF.Checked;
        }
        /// <summary>
        /// Reads the JMPJANNDOOLFGAECDHLOPBOGNIBICBBIPIBC checkbox, which DKS passes to the
        /// comparison as showRemoved.
        /// </summary>
        internal static bool IsDescriptionKeySetShowRemovedChecked()
        {
            Document _doc = AcAp.DocumentManager.MdiActiveDocument;
            return DesKeySetCreatorForms[_doc].JMPJANNDOOLFGAECDHLOPBOGNIBICBBIPIBC.Checked;
        }
        /// <summary>
        /// Reads the EIMMGCALNCINDCCJOEMJOAPMKHAAHDBHGOMN checkbox, which DKS passes as
        /// keepRemoved.
        /// </summary>
        internal static bool IsDescriptionKeySetKeepRemovedChecked()
        {
            Document _doc = AcAp.DocumentManager.MdiActiveDocument;
            return DesKeySetCreatorForms[_doc].EIMMGCALNCINDCCJOEMJOAPMKHAAHDBHGOMN.Checked;
        }
        /// <summary>
        /// Reads the FPD form's report checkbox for the active drawing. An entry for the active
        /// document must exist in FigurePrefixDatabaseCreatorForms.
        /// </summary>
        internal static bool IsFigurePrefixDatabaseReportOptionChecked()
        {
            Document _doc = AcAp.DocumentManager.MdiActiveDocument;
            return FigurePrefixDatabaseCreatorForms[_doc].DEAFGNOIEHAPKLKKKCJHAMJENILPLBJNOIAF.Checked;
        }
        /// <summary>
        /// Reads the LLLNFPLFOHOOALNJABKCCPOMMKGBENHAPLOF checkbox, which FPD passes as
        /// showRemoved.
        /// </summary>
        internal static bool IsFigurePrefixDatabaseShowRemovedChecked()
        {
            Document _doc = AcAp.DocumentManager.MdiActiveDocument;
            return FigurePrefixDatabaseCreatorForms[_doc].LLLNFPLFOHOOALNJABKCCPOMMKGBENHAPLOF.Checked;
        }
        /// <summary>
        /// Reads the JFADMJDBGOAINFMGCJBLAGJDNHGJGIMIEDGP checkbox, which FPD passes as
        /// keepRemoved.
        /// </summary>
        internal static bool IsFigurePrefixDatabaseKeepRemovedChecked()
        {
            Document _doc = AcAp.DocumentManager.MdiActiveDocument;
            return FigurePrefixDatabaseCreatorForms[_doc].JFADMJDBGOAINFMGCJBLAGJDNHGJGIMIEDGP.Checked;
        }

        /// <summary>
        /// Collects sheet rows whose key does not occur in the drawing table. It uses the same
        /// string-column retyping as the updated table, so text in the numeric columns is accepted.
        /// </summary>
        private static DataTable GetNewRows(DataTable drawingTable, DataTable sheetTable)
        {
            DataTable newRows = drawingTable.Clone();

            if (newRows.Columns.Count > 7)
            {
                newRows.Columns[7].DataType = typeof(string);
                newRows.Columns[14].DataType = typeof(string);
                newRows.Columns[18].DataType = typeof(string);
            }

            foreach (DataRow row in sheetTable.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                // Keys are compared as exact strings, so a sheet code "tree" is new even if the
                // drawing has "TREE".
                IEnumerable<DataRow> existingRow = drawingTable.Rows.Cast<DataRow>().Where(r => r[0].ToString().Equals(row[0].ToString()));

                if (existingRow.Count() == 0)
                {
                    DataRow newRow = newRows.NewRow();
                    // Extra sheet columns beyond the drawing schema are dropped here.
                    newRow.ItemArray = row.ItemArray.Take(newRows.Columns.Count).ToArray();
                    newRows.Rows.Add(newRow);

                }
            }
            return newRows;
        }

        /// <summary>
        /// Collects drawing rows whose key does not occur in any sheet row. Duplicated sheet keys
        /// still count as present, because callers run this before deleting them.
        /// </summary>
        private static DataTable GetRemovedRows(DataTable drawingTable, DataTable sheetTable)
        {
            DataTable removedRows = drawingTable.Clone();

            foreach (DataRow row in drawingTable.Rows)
            {
                IEnumerable<DataRow> existingRow = sheetTable.Rows.Cast<DataRow>().Where(r => r[0].ToString().Equals(row[0].ToString()));

                if (existingRow.Count() == 0)
                {
                    DataRow removedRow = removedRows.NewRow();
                    // Both tables share the drawing schema, so the item array can be copied as it
                    // is.
                    removedRow.ItemArray = row.ItemArray;
                    removedRows.Rows.Add(removedRow);
                }
            }
            return removedRows;
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Uses the document it is given, unlike the name helpers below, which use whichever
        /// drawing is active.
        /// </summary>
        private string GetDescriptionKeySetFilePath(Document document)
        {
            DesKeySetCreatorForm creatorForm = DesKeySetCreatorForms[document] as DesKeySetCreatorForm;
            string filePath = creatorForm.ELNNGDFMFEILNFBLIFJNKAPCFPBGBDNNKCEC();
            return filePath;
        }
        /// <summary>
        /// The key set name is the text the user typed or selected on the active drawing's DKS
        /// form, not a value taken from the file name.
        /// </summary>
        internal static string GetDescriptionKeySetName()
        {
            Document _doc = AcAp.DocumentManager.MdiActiveDocument;
            DesKeySetCreatorForm creatorForm = DesKeySetCreatorForms[_doc] as DesKeySetCreatorForm;
            string text = creatorForm.CFIILCNEPICJKOMPPGEODOCABOMMCAIAPNHC.Text;
            return text;
        }
        /// <summary>
        /// Returns the path chosen on the active drawing's FPD form.
        /// </summary>
        private string GetFigurePrefixDatabaseFilePath()
        {
            Document _doc = AcAp.DocumentManager.MdiActiveDocument;
            FigurePrefixDatabaseCreatorForm creatorForm = FigurePrefixDatabaseCreatorForms[_doc] as FigurePrefixDatabaseCreatorForm;
            string filePath = creatorForm.ELNNGDFMFEILNFBLIFJNKAPCFPBGBDNNKCEC();
            return filePath;
        }
        /// <summary>
        /// Returns the database name from the active drawing's FPD form.
        /// CompareFigurePrefixDatabase then looks that name up among the survey databases.
        /// </summary>
        internal static string GetFigurePrefixDatabaseName()
        {
            Document _doc = AcAp.DocumentManager.MdiActiveDocument;
            FigurePrefixDatabaseCreatorForm creatorForm = FigurePrefixDatabaseCreatorForms[_doc] as FigurePrefixDatabaseCreatorForm;
            string text = creatorForm.OHELAIEDHMPMHIGJLBNKGCFOHPHEDMPCHCLC.Text;
            return text;
        }

        /// <summary>
        /// Stores the list on the form first, then passes the same list to
        /// LDHJGPOFOGLEEEHFPMIOAFEMOKNLOBMFPHOH with the caller's initialize flag, which is true
        /// only for a newly created form.
        /// </summary>
        private void FillForm(DesKeySetCreatorForm form, List<PointDescriptionKeySet> descriptionKeySets, bool initialize = true)
        {
            form.GAGEFMHLLNKDKCGCNIBLOAGKPMHEBJMECMOB = descriptionKeySets;
            form.LDHJGPOFOGLEEEHFPMIOAFEMOKNLOBMFPHOH(descriptionKeySets, initialize);
        }
        /// <summary>
        /// The figure prefix counterpart of the overload above, with the same order of steps: store
        /// the list, then call LDHJGPOFOGLEEEHFPMIOAFEMOKNLOBMFPHOH with the initialize flag.
        /// </summary>
        private void FillForm(FigurePrefixDatabaseCreatorForm form, List<AECC.AeccSurveyFigurePrefixDatabase> figurePrefixDatabases, bool initialize = true)
        {
            form.FCCGNAIEGOMFPKMJNGKKMBMMKOMEAODPKINO = figurePrefixDatabases;
            form.LDHJGPOFOGLEEEHFPMIOAFEMOKNLOBMFPHOH(figurePrefixDatabases, initialize);
        }

        /// <summary>
        /// Opens every ObjectId in the drawing's description key set collection for read. The as
        /// cast yields null for an object of any other type, and that null is added too.
        /// </summary>
        private static List<PointDescriptionKeySet> GetDescriptionKeySets()
        {
            List<PointDescriptionKeySet> descriptionKeySets = new List<PointDescriptionKeySet>();
            Document _doc = AcAp.DocumentManager.MdiActiveDocument;
            using (Transaction transaction = AcAp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                PointDescriptionKeySetCollection collection = PointDescriptionKeySetCollection.GetPointDescriptionKeySets(_doc.Database);

                foreach (ObjectId objectId in collection)
                {
                    PointDescriptionKeySet pdksKey = transaction.GetObject(objectId, OpenMode.ForRead) as PointDescriptionKeySet;
                    descriptionKeySets.Add(pdksKey);
                }
            }
            return descriptionKeySets;
        }

        /// <summary>
        /// Lists the drawing's description key sets and saves the chosen set, together with the
        /// drawing's block names, as a workbook.
        /// </summary>
        [CommandMethod("XDKS")]
        public void ExportDescriptionKeySet()
        {
            try
            {
                Common.MEEMDACOJAHIOIFPDGGHEBBOBBPIPLLGGDBF();
            }
            catch (System.Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, "Survey Templates");
                return;
            }

            CivilDocument _civilDocument = CivilApplication.ActiveDocument;
            Editor _editor = AcAp.DocumentManager.MdiActiveDocument.Editor;
            Document _doc = AcAp.DocumentManager.MdiActiveDocument;

            List<PointDescriptionKeySet> descriptionKeySets = new List<PointDescriptionKeySet>();

            // Create a new transaction
            using (Transaction transaction = AcAp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                // Nothing in this method changes result. The transaction is committed at the end
                // unless the catch block aborted it and returned.
                bool result = true;

                PointDescriptionKeySetCollection collection = PointDescriptionKeySetCollection.GetPointDescriptionKeySets(_doc.Database);

                foreach (ObjectId objectId in collection)
                {
                    PointDescriptionKeySet pdksKey = transaction.GetObject(objectId, OpenMode.ForRead) as PointDescriptionKeySet;
                    descriptionKeySets.Add(pdksKey);
                }

                if (descriptionKeySets.Count > 0)
                {
                    try
                    {
                        // show form
                        descriptionKeySetExportForm = new DescriptionKeySetExportForm();
                        // This overload has no initialize flag. It adds grid rows of name,
                        // description and ObjectId directly.
                        FillForm(descriptionKeySetExportForm, descriptionKeySets);
                        descriptionKeySetExportForm.ShowDialog();

                        if (descriptionKeySetExportForm.EDFJCCIDNDMAKCAJDOHJEFEIGAGFIMDDMDEB == UserCommand.ExtractDescriptionKeySet)
                        {
                            // The export target is the name in the first cell of the first
                            // selected row. Without a selection this throws, and the catch ends
                            // the command.
                            string descriptionKeySetName = descriptionKeySetExportForm.DIDIFDNEOLHPGCCOIPCAKKAAHLABKOBGKGFP.SelectedRows[0].Cells[0].Value.ToString();
                            string filePath = "";
                            DataTable descriptionKeyTable = GetDescriptionKeySetTable(descriptionKeySetName);
                            // Block names from DrawingDetails.CLILLECDKHDLPMDJGMFNMELIDEHLJKODCJIA
                            // go into the workbook along with the key table.
                            DataTable blockTable = GetBlockList();
                            IWorkbook workbook = sgHelper.LFMNCIMPIJPIKMCKDDAFKCCDHLEKHBABIHLP(descriptionKeySetName, filePath, descriptionKeyTable, blockTable);
                            SaveFileDialog browse = new SaveFileDialog();

                            try { browse.InitialDirectory = GetDrawingFolder(); } catch { }
                            browse.Filter = "Excel Documents (*.xlsx)|*.xlsx";
                            browse.FilterIndex = 0;
                            // RestoreDirectory true, so the process's current directory is put
                            // back after the dialog.
                            browse.RestoreDirectory = true;
                            browse.FileName = descriptionKeySetName + "_Figure Prefix Database";

                            if (browse.ShowDialog() == DialogResult.OK)
                            {
                                string savePath = browse.FileName;
                                // A locked existing file is reported and left untouched. A file
                                // that does not exist skips the check, since IsFileInUse would
                                // report it as in use.
                                if (System.IO.File.Exists(savePath) && IsFileInUse(savePath))
                                {
                                    string inUseMessage = string.Format("The following file is currently in use: \n\n{0}\n\nTo be able to save the file, close the file on SpreadSheetGear or MS Excel and than try again.", savePath);
                                    MessageBox.Show(inUseMessage, "Survey Templates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    workbook.SaveAs(savePath, FileFormat.OpenXMLWorkbook);
                                    string exportedMessage = string.Format("Description Key Set '{0}' exported to \n\n{1}\n\n. Do you want to open the file?", descriptionKeySetName, savePath);
                                    DialogResult openResult = MessageBox.Show(exportedMessage, "Survey Templates", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                                    if (openResult == DialogResult.Yes)
                                    {
                                        Process.Start(savePath);
                                    }
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        string message = string.Format("{0} could not import Figure Prefix Database.\n\n{1}", Common.BEEMGJBABEEKNPLLACJJBIJPBPOGHEGPDGHE(), ex.Message);
                        MessageBox.Show(message, "Survey Templates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        transaction.Abort();
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("There are no description key sets in this drawing.", "Survey Templates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                if (result)
                {
                    // The transaction only opened objects for read, so committing it writes
                    // nothing back to the drawing.
                    transaction.Commit();
                }
                else
                {
                    transaction.Abort();
                }
            }
        }

        /// <summary>
        /// Tests a path by trying to open it for write. Any IOException counts as in use, and that
        /// includes FileNotFoundException for a file that does not exist. Other exceptions, such as
        /// UnauthorizedAccessException for a read-only file, reach the caller.
        /// </summary>
        public bool IsFileInUse(string path)
        {
            // Rejects an empty or null path before any file access is tried.
            if (string.IsNullOrEmpty(path)) throw new ArgumentException("'path' cannot be null or empty.", "path");

            try
            {
                using (new FileStream(path, FileMode.Open, FileAccess.Write))
                {
                }
            }
            catch (IOException)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stores the list on the form and adds one grid row per key set with its name, description
        /// and ObjectId. The export reads the name back from column 0.
        /// </summary>
        private void FillForm(DescriptionKeySetExportForm form, List<PointDescriptionKeySet> descriptionKeySets)
        {
            form.BIMEBMFCHCGGGCDEGNKMIEGFABFOIIHALMPA = descriptionKeySets;
            foreach (PointDescriptionKeySet descKeySet in descriptionKeySets)
            {
                form.DIDIFDNEOLHPGCCOIPCAKKAAHLABKOBGKGFP.Rows.Add(new object[]
                {
                    descKeySet.Name,
                    descKeySet.Description,
                    descKeySet.ObjectId
                });
            }
        }

        /// <summary>
        /// Stores the list and adds one grid row per database with just its name, which XFPD later
        /// reads from column 0.
        /// </summary>
        private void FillForm(FigurePrefixDatabaseExtractorForm form, List<AECC.AeccSurveyFigurePrefixDatabase> figurePrefixDatabases, bool initialize = true)
        {
            form.FCCGNAIEGOMFPKMJNGKKMBMMKOMEAODPKINO = figurePrefixDatabases;
            foreach (AECC.AeccSurveyFigurePrefixDatabase figurePrefixDatabase in figurePrefixDatabases)
            {
                form.DIDIFDNEOLHPGCCOIPCAKKAAHLABKOBGKGFP.Rows.Add(new object[]
                {
                    figurePrefixDatabase.Name
                });
            }
        }

        /// <summary>
        /// Builds the six-column figure prefix table for one named survey database, reading through
        /// the survey COM objects.
        /// </summary>
        private static DataTable GetFigurePrefixDatabaseTable(string figurePrefixDatabaseName)
        {
            DataTable figurePrefixTable = CreateFigurePrefixDatabaseTable();
            // Create a new transaction
            using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                AECCUi.AeccSurveyApplication AECApp = (AECCUi.AeccSurveyApplication)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("97AD5D4D-0FDD-4BEA-9D35-57FC1F10619F")));
                AECApp.Init((Autodesk.AutoCAD.Interop.AcadApplication)Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication);
                AECC.AeccSurveyDatabase AECdb = AECApp.ActiveDocument.Database;
                AECCUi.AeccSurveyDocument AECDoc = AECApp.ActiveDocument;
                AECC.AeccSurveyUserSettings AECuserSettings = AECDoc.GetUserSettings();

                string FigurePrefixDatabasePath = AECuserSettings.FigurePrefixDatabasePath;

                AECC.AeccSurveyFigurePrefixDatabase selectedDatabase = null;
                // There is no break, so if several databases share the name, the last match is
                // used. Names are compared with case-sensitive string equality.
                foreach (AECC.AeccSurveyFigurePrefixDatabase figurePrefixDatabase in AECdb.FigurePrefixDatabases)
                {
                    if (figurePrefixDatabase.Name.Equals(figurePrefixDatabaseName))
                    {
                        selectedDatabase = figurePrefixDatabase;
                    }
                }
                // Each prefix gives one row in the column order of
                // CreateFigurePrefixDatabaseTable, with the breakline and lot line flags written
                // as "TRUE" or "FALSE".
                foreach (AECC.AeccSurveyFigurePrefix figurePrefix in selectedDatabase)
                {
                    figurePrefixTable.Rows.Add(new object[]
                        {
                            figurePrefix.Name,
                            BoolToString(figurePrefix.IsBreakline),
                            BoolToString(figurePrefix.IsLotLine),
                            figurePrefix.Layer,
                            figurePrefix.Style,
                            figurePrefix.Site
                    });
                }

                // Nothing was written, so the transaction is aborted rather than committed.
                transaction.Abort();
            }
            return figurePrefixTable;
        }

        /// <summary>
        /// Builds the 21-column table for the first key set whose name matches exactly. Each
        /// description key becomes one row, and style, label style and layer ids are resolved to
        /// names.
        /// </summary>
        internal static DataTable GetDescriptionKeySetTable(string descriptionKeySetName)
        {
            DataTable descriptionKeyTable = CreateDescriptionKeySetTable();
            using (Transaction transaction = AcAp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Document _doc = AcAp.DocumentManager.MdiActiveDocument;
                Editor _editor = AcAp.DocumentManager.MdiActiveDocument.Editor;
                PointDescriptionKeySetCollection collection = PointDescriptionKeySetCollection.GetPointDescriptionKeySets(_doc.Database);

                PointDescriptionKeySet selectedKeySet = null;
                foreach (ObjectId objectId in collection)
                {
                    PointDescriptionKeySet pdksKey = transaction.GetObject(objectId, OpenMode.ForRead) as PointDescriptionKeySet;
                    // The search stops at the first set with exactly this name.
                    if (pdksKey.Name.Equals(descriptionKeySetName))
                    {
                        selectedKeySet = pdksKey;
                        break;
                    }
                }
                // Rows follow the order of the ids that GetPointDescriptionKeyIds returns.
                ObjectIdCollection keyIds = selectedKeySet.GetPointDescriptionKeyIds();
                foreach (ObjectId keyId in keyIds)
                {
                    PointDescriptionKey descKey = transaction.GetObject(keyId, OpenMode.ForRead) as PointDescriptionKey;
                    string styleName = "";
                    string markerSymbolName = "";

                    // A key with no point style gets empty strings for both the style name and the
                    // marker symbol name.
                    if (descKey.StyleId != ObjectId.Null)
                    {
                        PointStyle ptStyle = transaction.GetObject(descKey.StyleId, OpenMode.ForRead) as PointStyle;
                        styleName = ptStyle.Name;
                        markerSymbolName = ptStyle.MarkerSymbolName;
                    }

                    string labelStyleName = "";
                    // A null label style id leaves the label style cell empty.
                    if (descKey.LabelStyleId != ObjectId.Null)
                    {
                        LabelStyle labelStyle = transaction.GetObject(descKey.LabelStyleId, OpenMode.ForRead) as LabelStyle;
                        labelStyleName = labelStyle.Name;
                    }
                    string layerName = "";
                    // Any failure while resolving the layer is swallowed and leaves the layer cell
                    // empty, so a single key cannot stop the export.
                    try
                    {
                        var layerId = descKey.LayerId;
                        LayerTableRecord layer = transaction.GetObject(descKey.LayerId, OpenMode.ForRead) as LayerTableRecord;
                        layerName = layer.Name;
                    }
                    catch { }

                    // The values line up with CreateDescriptionKeySetTable: index 7 is
                    // FixedScaleFactor, 14 is FixedMarkerRotation and 18 is FixedLabelRotation.
                    // These are the only doubles and the indexes retyped during comparison. The
                    // scale and rotation parameters become text, for example 2 gives
                    // "2_By_Description_Key".
                    descriptionKeyTable.Rows.Add(new object[]
                    {
                            descKey.Code,
                            styleName,
                            markerSymbolName,
                            labelStyleName,
                            descKey.Format,
                            layerName,
                            ScaleParameterToString(descKey.ScaleParameter),
                            descKey.FixedScaleFactor,
                            BoolToString(descKey.ApplyFixedScaleFactor),
                            BoolToString(descKey.ApplyDrawingScale),
                            BoolToString(descKey.ApplyScaleXY),
                            BoolToString(descKey.ApplyScaleZ),
                            ScaleParameterToString(descKey.MarkerRotationParameter),
                            BoolToString(descKey.ApplyMarkerRotationParameter),
                            descKey.FixedMarkerRotation,
                            BoolToString(descKey.ApplyFixedMarkerRotation),
                            ScaleParameterToString(descKey.LabelRotationParameter),
                            BoolToString(descKey.ApplyLabelRotationParameter),
                            descKey.FixedLabelRotation,
                            BoolToString(descKey.ApplyFixedLabelRotation),
                            RotationDirectionToString(descKey.RotationDirection)
                    });

                }
                // Committing a transaction that only read objects leaves the drawing unchanged.
                transaction.Commit();
            }
            return descriptionKeyTable;
        }

        /// <summary>
        /// Returns one string column, Block_name, with a row for each record that
        /// DrawingDetails.CLILLECDKHDLPMDJGMFNMELIDEHLJKODCJIA returns.
        /// </summary>
        private DataTable GetBlockList()
        {
            DataTable blockList = new DataTable();
            blockList.Columns.Add("Block_name");
            List<BlockTableRecord> blocks = DrawingDetails.CLILLECDKHDLPMDJGMFNMELIDEHLJKODCJIA();
            foreach (BlockTableRecord block in blocks)
            {
                blockList.Rows.Add(new object[]
                {
                    block.Name
                });
            }
            return blockList;
        }

        /// <summary>
        /// Only the exact enum name "CounterClockWise" is returned as it is. Every other defined
        /// value becomes "Clockwise".
        /// </summary>
        private static string RotationDirectionToString(Autodesk.Civil.RotationDirType value)
        {
            string name = Enum.GetName(typeof(Autodesk.Civil.RotationDirType), value);
            if (!name.Equals("CounterClockWise"))
                return "Clockwise";
            else
                return name;
        }

        /// <summary>
        /// Six string columns whose captions equal their names. The order must match the row arrays
        /// built in GetFigurePrefixDatabaseTable.
        /// </summary>
        private static DataTable CreateFigurePrefixDatabaseTable()
        {
            DataTable figurePrefixTable = new DataTable();
            System.Data.DataColumn column;
            column = figurePrefixTable.Columns.Add("Name", Type.GetType("System.String"));
            column.Caption = "Name";
            column = figurePrefixTable.Columns.Add("Breakline", Type.GetType("System.String"));
            column.Caption = "Breakline";
            column = figurePrefixTable.Columns.Add("LotLine", Type.GetType("System.String"));
            column.Caption = "LotLine";
            column = figurePrefixTable.Columns.Add("Layer", Type.GetType("System.String"));
            column.Caption = "Layer";
            column = figurePrefixTable.Columns.Add("Style", Type.GetType("System.String"));
            column.Caption = "Style";
            column = figurePrefixTable.Columns.Add("Site", Type.GetType("System.String"));
            column.Caption = "Site";
            return figurePrefixTable;
        }
        /// <summary>
        /// Twenty-one columns. Only FixedScaleFactor (7), FixedMarkerRotation (14) and
        /// FixedLabelRotation (18) are typed as Double, which is why the comparison code retypes
        /// those indexes.
        /// </summary>
        private static DataTable CreateDescriptionKeySetTable()
        {
            DataTable descriptionKeyTable = new DataTable();
            System.Data.DataColumn column;
            column = descriptionKeyTable.Columns.Add("Code", Type.GetType("System.String"));
            column.Caption = "Code";
            column = descriptionKeyTable.Columns.Add("PointStyle", Type.GetType("System.String"));
            column.Caption = "PointStyle";
            column = descriptionKeyTable.Columns.Add("MarkerSymbol", Type.GetType("System.String"));
            column.Caption = "MarkerSymbol";
            column = descriptionKeyTable.Columns.Add("LabelStyle", Type.GetType("System.String"));
            column.Caption = "LabelStyle";
            column = descriptionKeyTable.Columns.Add("LabelText", Type.GetType("System.String"));
            column.Caption = "LabelText";
            column = descriptionKeyTable.Columns.Add("Layer", Type.GetType("System.String"));
            column.Caption = "Layer";
            column = descriptionKeyTable.Columns.Add("SymbolScaleSetting", Type.GetType("System.String"));
            column.Caption = "SymbolScaleSetting";
            column = descriptionKeyTable.Columns.Add("FixedScaleFactor", Type.GetType("System.Double"));
            column.Caption = "FixedScaleFactor";
            column = descriptionKeyTable.Columns.Add("FixedScaleFactorApplied", Type.GetType("System.String"));
            column.Caption = "FixedScaleFactorApplied";
            column = descriptionKeyTable.Columns.Add("DrawingScaleApplied", Type.GetType("System.String"));
            column.Caption = "DrawingScaleApplied";
            column = descriptionKeyTable.Columns.Add("ScaleXYApplied", Type.GetType("System.String"));
            column.Caption = "ScaleXYApplied";
            column = descriptionKeyTable.Columns.Add("ScaleZApplied", Type.GetType("System.String"));
            column.Caption = "ScaleZApplied";
            column = descriptionKeyTable.Columns.Add("MarkerRotationSetting", Type.GetType("System.String"));
            column.Caption = "MarkerRotationSetting";
            column = descriptionKeyTable.Columns.Add("MarkerRotationSettingApplied", Type.GetType("System.String"));
            column.Caption = "MarkerRotationSettingApplied";
            column = descriptionKeyTable.Columns.Add("FixedMarkerRotation", Type.GetType("System.Double"));
            column.Caption = "FixedMarkerRotation";
            column = descriptionKeyTable.Columns.Add("FixedMarkerRotationApplied", Type.GetType("System.String"));
            column.Caption = "FixedMarkerRotationApplied";
            column = descriptionKeyTable.Columns.Add("LabelRotationSetting", Type.GetType("System.String"));
            column.Caption = "LabelRotationSetting";
            column = descriptionKeyTable.Columns.Add("LabelRotationSettingApplied", Type.GetType("System.String"));
            column.Caption = "LabelRotationSettingApplied";
            column = descriptionKeyTable.Columns.Add("FixedLabelRotation", Type.GetType("System.Double"));
            column.Caption = "FixedLabelRotation";
            column = descriptionKeyTable.Columns.Add("FixedLabelRotationApplied", Type.GetType("System.String"));
            column.Caption = "FixedLabelRotationApplied";
            column = descriptionKeyTable.Columns.Add("RotationDirection", Type.GetType("System.String"));
            column.Caption = "RotationDirection";
            return descriptionKeyTable;
        }

        /// <summary>
        /// The integer is written with a fixed suffix, so 0 becomes "0_By_Description_Key".
        /// </summary>
        internal static string ScaleParameterToString(int value)
        {
            string text = string.Format("{0}_By_Description_Key", value);
            return text;
        }
        /// <summary>
        /// Writes flags as upper-case "TRUE" or "FALSE". Because GetUpdatedRows compares these
        /// columns ignoring case, a sheet cell holding "true" still matches.
        /// </summary>
        internal static string BoolToString(bool value)
        {
            if (value == true)
                return "TRUE";
            else
                return "FALSE";
        }

        /// <summary>
        /// Places a file name beside the current drawing: a drawing found at C:\Jobs\Site.dwg with
        /// fileName "Base" gives C:\Jobs\Base.dwg.
        /// </summary>
        internal static string GetDrawingFilePath(string fileName)
        {
            Document _doc = AcAp.DocumentManager.MdiActiveDocument;
            HostApplicationServices hostServices = HostApplicationServices.Current;
            string currentDrawingPath = hostServices.FindFile(_doc.Name, _doc.Database, FindFileHint.Default);
            Path.GetDirectoryName(currentDrawingPath);
            return Path.GetDirectoryName(currentDrawingPath) + "\\" + fileName + ".dwg";
        }

        /// <summary>
        /// Resolves the active drawing's file through FindFile and returns its folder. The save
        /// dialogs wrap the call in try/catch and fall back to their default folder if it throws.
        /// </summary>
        internal static string GetDrawingFolder()
        {
            Document _doc = AcAp.DocumentManager.MdiActiveDocument;
            HostApplicationServices hostServices = HostApplicationServices.Current;
            string currentDrawingPath = hostServices.FindFile(_doc.Name, _doc.Database, FindFileHint.Default);
            return Path.GetDirectoryName(currentDrawingPath);
        }

        /// <summary>
        /// Drops only the reference to the export form. The cached per-drawing creator forms are
        /// disposed by the DocumentToBeDestroyed handler instead.
        /// </summary>
        private void ReleaseForms()
        {
            descriptionKeySetExportForm = null;
        }
        /// <summary>
        /// Fills the template in argument order: command goes into load, the parameter goes after
        /// c:, and LSP_file ends up on the following line. For example, ("tools", "run", "(princ)")
        /// gives (progn (load "tools") (c:run) ) followed by (princ). A null par becomes empty
        /// text, giving (c:).
        /// </summary>
        private string BuildLispCommand(string command, string par, string LSP_file)
        {
            string parameter = par == null ? "" : par;
            return string.Format("(progn (load \"{0}\") (c:{1}) )\n{2}\n", command, parameter, LSP_file);
        }
        /// <summary>
        /// SendStringToExecute queues the text for the active document. It runs after the current
        /// command returns and is not echoed, because echoCommand is false.
        /// </summary>
        private void SendLispCommand(string command, string par = null)
        {
            Document _doc = AcAp.DocumentManager.MdiActiveDocument;
            string command2 = BuildLispCommand(command, par, "(princ)");
            _doc.SendStringToExecute(command2, true, false, false);
        }
        /// <summary>
        /// Registers the handler that clears this drawing's entries from both form caches when a
        /// document is destroyed.
        /// </summary>
        public void Initialize()
        {
            // Each cached form is disposed and then removed, so a closed drawing leaves no open
            // form or dictionary key behind. Drawings that never ran FPD or DKS have no entries
            // and are skipped.
            AcAp.DocumentManager.DocumentToBeDestroyed += new DocumentCollectionEventHandler(delegate(Object sender, DocumentCollectionEventArgs e)
            {
                if (Commands.DesKeySetCreatorForms.ContainsKey(e.Document))
                {
                    Commands.DesKeySetCreatorForms[e.Document].Dispose();
                    Commands.DesKeySetCreatorForms.Remove(e.Document);
                }
                if (Commands.FigurePrefixDatabaseCreatorForms.ContainsKey(e.Document))
                {
                    Commands.FigurePrefixDatabaseCreatorForms[e.Document].Dispose();
                    Commands.FigurePrefixDatabaseCreatorForms.Remove(e.Document);
                }
            });
        }
        /// <summary>
        /// Unloading releases only the export form reference through ReleaseForms.
        /// </summary>
        public void Terminate()
        {
            ReleaseForms();
        }
        #endregion

    }
}
