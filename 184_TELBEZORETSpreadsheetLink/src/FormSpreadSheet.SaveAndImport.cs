/*
 * Moves the workbook shown in workbookView1 out to a file and into the Revit model, and keeps the
 * form's menu items in step with the active worksheet. Saving takes its format from the dialog's
 * filter index or from the path's extension. It changes the protection of worksheets flagged by
 * SpreadsheetFunctions before SaveAs and restores it afterwards. Import sends worksheets through
 * Common.ImportExportFunctions.UpdateSingleSheet with five counters passed by ref, then reports
 * them with the row counts of Common.ImportResultDS. Methods that touch the workbook take
 * ActiveWorkbookSet.GetLock and release it in a finally block. The add methods show a modal form
 * and pass its values to SpreadsheetFunctions.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Analytics;
using TELBEZO.Analytics.Shared;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.ExtensibleStorageTools;
using TELBEZO.Revit.SharedParametersFileTools;
using TELBEZO.RET.SpreadsheetLink.Properties;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinProgressBar;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class FormSpreadSheet : System.Windows.Forms.Form
    {
        /// <summary>
        /// An empty or whitespace filePath opens a save dialog; any other path keeps its text and
        /// only its extension is used to pick the format. Errors while choosing the file reach the
        /// outer catch and its dialog-failure message. Errors while processing or saving reach the
        /// inner catch and a different message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SaveExcelFile(string filePath)
        {
            try
            {
                // Set before SaveAs in both branches, either from the dialog or from filePath.
                string s_file_path = String.Empty;
                // This default stays in force when the filter index is outside 1 to 5, or when the
                // path's extension matches none of the four compared below.
                SpreadsheetGear.FileFormat specific_file_format
                    = SpreadsheetGear.FileFormat.OpenXMLWorkbook;
                // These lists remember which sheets had their protection changed before SaveAs, so
                // the same sheets can be restored after it.
                System.Collections.Generic.List<SpreadsheetGear.IWorksheet>
                    iworksheet_list_lock_formulas, iworksheet_list_allow_formulas;
                if (String.IsNullOrWhiteSpace(filePath))
                {
                    //Ask user where to save Excel file
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    // The dialog is shown with this form as owner, so it stays modal to the
                    // spreadsheet window.
                    saveFileDialog1.Title = Strings.SpreadsheetSaveExportFileDlg;
                    saveFileDialog1.DefaultExt = Strings.ExcelFileExtension;
                    saveFileDialog1.Filter = Strings.SpreadsheetExportWorkbookFileDlgFilter;

                    // Anything but OK, such as Cancel or closing the dialog, ends the method
                    // before the lock is taken or any sheet is changed.
                    DialogResult dialogresult_save =
                        saveFileDialog1.ShowDialog(this);
                    // ensure we have a save result
                    if ( dialogresult_save != DialogResult.OK)
                    {
                        // Nothing has been locked or changed yet, so returning here needs no
                        // cleanup.
                        return;
                    }
                    // file has been chosen
                    s_file_path = saveFileDialog1.FileName;


                    // what kind of file?
                    switch (saveFileDialog1.FilterIndex)
                    {
                        // FilterIndex is 1-based, so case 1 is the first entry of
                        // SpreadsheetExportWorkbookFileDlgFilter. The order of entries in that
                        // filter string must match these cases, or files are written in the wrong
                        // format.
                        case 1:
                            specific_file_format
                                = SpreadsheetGear.FileFormat.OpenXMLWorkbook;
                            break;
                        case 2:
                            specific_file_format
                                = SpreadsheetGear.FileFormat.ExcelWorkbook;
                            break;
                        case 3:
                            specific_file_format
                                = SpreadsheetGear.FileFormat.CSV;
                            break;
                        // Cases 4 and 5 both write text, but in different SpreadsheetGear formats:
                        // UnicodeText and TextWindows.
                        case 4:
                            specific_file_format
                                = SpreadsheetGear.FileFormat.UnicodeText;
                            break;
                        case 5:
                            specific_file_format
                                = SpreadsheetGear.FileFormat.TextWindows;
                            break;
                    }

                }
                else
                {
                    // A caller-supplied path is used as given, with no prompt and no overwrite
                    // check here.
                    s_file_path = filePath;


                    // Path.GetExtension includes the leading dot. The == comparisons below are
                    // ordinal and case-sensitive, so an extension that differs from the resource
                    // string only in letter case keeps the OpenXMLWorkbook default.
                    string ext = Path.GetExtension(filePath);

                    // Only four extensions are recognised here; there is no text-Unicode mapping
                    // in this branch, unlike the dialog branch.
                    if (ext == Strings.ExcelFileExtension)
                        specific_file_format
                            = SpreadsheetGear.FileFormat.ExcelWorkbook;
                    else if (ext == Strings.ExcelMacroEnabledFileExtension)
                        specific_file_format
                            = SpreadsheetGear.FileFormat.OpenXMLWorkbookMacroEnabled;
                    else if (ext == Strings.CommaSeparatedFileExtension)
                        specific_file_format
                            = SpreadsheetGear.FileFormat.CSV;
                    else if (ext == Strings.TextFileExtension)
                        specific_file_format
                            = SpreadsheetGear.FileFormat.TextWindows;
                }




                /////////////////////
                // get sheets with formulas
                iworksheet_list_lock_formulas =
                    new System.Collections.Generic.List<SpreadsheetGear.IWorksheet>();
                //////////////////
                // get sheets that allow formulas
                iworksheet_list_allow_formulas =
                    new System.Collections.Generic.List<SpreadsheetGear.IWorksheet>();
                /////////////////////

                workbookView1.ActiveWorkbookSet.GetLock();
                // The lock taken just above is released in the finally below even when SaveAs
                // throws. Before saving, sheets flagged by UnlockSpecialSheetPermissions are
                // locked and sheets flagged by UnLockSpecialSheetFormulas are unlocked, and each
                // is added to its list. One sheet can land in both lists.
                try
                {
                    // do for all worksheets
                    foreach (SpreadsheetGear.IWorksheet iworksheet_current in
                        workbookView1.ActiveWorkbook.Worksheets)
                    {
                        //////////
                        // unlock special protected
                        if (SpreadsheetFunctions.UnlockSpecialSheetPermissions(
                            iworksheet_current))
                        {
                            // lock sheet
                            SpreadsheetFunctions.LockSheet(iworksheet_current);
                            // add to the list
                            iworksheet_list_lock_formulas.Add(iworksheet_current);
                        }
                        ///////
                        // do allow
                        ///////
                        if (SpreadsheetFunctions.UnLockSpecialSheetFormulas(
                            iworksheet_current))
                        {
                            // unlock sheet
                            SpreadsheetFunctions.UnlockSheet(iworksheet_current);
                            // add to the list
                            iworksheet_list_allow_formulas.Add(iworksheet_current);
                        }

                    }

                    //////
                    // export
                    // //////
                    // save the workbook

                    workbookView1.ActiveWorkbook.SaveAs(s_file_path,
                        specific_file_format);

                    ///
                    // now relock  the keeplocked worksheets
                    // //
                    foreach (SpreadsheetGear.IWorksheet iworksheet_current in
                        iworksheet_list_lock_formulas)
                    {
                        // lock
                        SpreadsheetFunctions.RelockSheet(iworksheet_current);
                    }
                    // Sheets unlocked so their formulas could be saved are locked again. A sheet
                    // in both lists is first given RelockSheet in the loop above and then
                    // LockSheet here.
                    foreach (SpreadsheetGear.IWorksheet iworksheet_current in
                        iworksheet_list_allow_formulas)
                    {
                        // LockSheet, not RelockSheet, is used for this list, matching the
                        // UnlockSheet call made before the save.
                        SpreadsheetFunctions.LockSheet(iworksheet_current);
                    }

                    // should we show results?
                    //Show done dialogbox

                    if (Common.IsSilentMode() == false)
                    {
                        //Add warning about unabled content
                        //when Excel opens file
                        TaskDialog taskdialogConfirm = new TaskDialog(
                            Strings.SpreadsheetExportWorkbookFileDlgConfirmationTitle)
                        {
                            TitleAutoPrefix = true,
                            MainInstruction = Strings.ExcelFileExportSuccessText_List,
                            MainContent =
                            String.Format(Strings.ExcelFileExportWarningText_List, s_file_path),
                            CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No,
                            DefaultButton = TaskDialogResult.Yes,
                        };
                        // Show blocks until the user answers. In silent mode no dialog appears and
                        // the saved file is not opened.
                        TaskDialogResult dialog_result_confirm =
                            taskdialogConfirm.Show();
                        // Only Yes opens the file; No or closing the dialog leaves it closed.
                        if (dialog_result_confirm ==
                            TaskDialogResult.Yes)
                        {
                            // Process.Start with a bare file path hands it to the shell, so the
                            // application associated with the extension opens the saved file.
                            System.Diagnostics.Process.Start(s_file_path);
                        }
                    }
                }
                catch (Exception ex_export)
                {
                    // Reports failures from sheet processing, SaveAs, relocking or the
                    // confirmation dialog. The finally block below still releases the workbook
                    // lock.
                    Common.ShowMessageWithException(ex_export,
                        Strings.SpreadsheetExportWorkbookFinderFailure, this);
                }
                finally
                {
                    // release
                    workbookView1.ActiveWorkbookSet.ReleaseLock();
                }

            }
            catch (Exception ex)
            {
                // Reached for failures before the workbook lock is taken, such as the save dialog
                // or extension handling.
                Common.ShowMessageWithException(ex, Strings.SpreadsheetExportWorkbookFileDlgFailure,
                    this);
                return;
            }

        }

        /// <summary>
        /// When importcurrentsheet is true, every worksheet in the workbook is considered, and
        /// prefixsheetnameimport limits that set to names starting with
        /// SpreadSheetLinkSpreadsheetPrefix. When importcurrentsheet is false, only the active
        /// worksheet is imported and prefixsheetnameimport is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ImportFromSpreadSheet(bool importcurrentsheet,
            bool prefixsheetnameimport)
        {
            try
            {
                // One variable holds the go/no-go dialog, the not-found dialog and the summary
                // dialog in turn.
                TaskDialog dlgConfirm = null;

                // In silent mode the confirmation is skipped and the import proceeds as if Yes
                // were chosen.
                if (!Common.IsSilentMode())
                {
                    dlgConfirm = new TaskDialog(Strings.SpreadsheetImportGoNoGoDlgTitle)
                    {
                        TitleAutoPrefix = false,
                        MainInstruction = Strings.SpreadsheetImportGoNoGoMainContent,
                        CommonButtons = TaskDialogCommonButtons.No | TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.Cancel,
                        DefaultButton = TaskDialogResult.Yes,
                    };

                    // TaskDialog.Show blocks until the user picks a button.
                    TaskDialogResult r = dlgConfirm.Show();

                    // No and Cancel both abort before the progress bar, dataset or lock are
                    // touched. That is why this return sits outside the try whose finally restores
                    // them.
                    if (r == TaskDialogResult.No || r == TaskDialogResult.Cancel)
                    {
                        return;

                    }
                }

                try
                {
                    // The bar is passed to every UpdateSingleSheet call and hidden again in the
                    // outer finally.
                    ultraProgressBar1.Visible = true;

                    // just to ensure we have a good count
                    Common.SetRefreshDatasetCounts(false);
                    // Clear removes rows from all tables, and AcceptChanges discards the pending
                    // deletions. The Error and Change row counts shown later then reflect only
                    // this import.
                    Common.ImportResultDS.Clear();
                    Common.ImportResultDS.AcceptChanges();
                    // These five counters start at zero and are passed by ref to every
                    // UpdateSingleSheet call. The summary shows their values after the last call;
                    // when no sheet is imported, it shows all zeros.
                    int newregiterreturnint = 0;
                    int updatedparametersint = 0;
                    int ignoredparametersint = 0;
                    int numberofbadelements = 0;
                    int numberofrejectedparameters = 0;
                    // This stays false only when both flags are true and no worksheet name starts
                    // with the prefix. Every other path that reaches UpdateSingleSheet sets it to
                    // true.
                    bool filefound = false;

                    // The lock covers the import and all the dialogs that follow, and is released
                    // in the inner finally.
                    workbookView1.ActiveWorkbookSet.GetLock();

                    try
                    {
                        // The selection moves to the top-left cell of the active worksheet before
                        // any sheet is processed.
                        workbookView1.RangeSelection =
                                workbookView1.ActiveWorksheet.Cells[0, 0];

                        //  loop
                        if (importcurrentsheet == true)
                        {
                            foreach (SpreadsheetGear.IWorksheet iworksheet_current
                                    in workbookView1.ActiveWorkbook.Worksheets)
                            {
                                if (prefixsheetnameimport == true)
                                {
                                    // StartsWith with InvariantCulture is case-sensitive. A sheet
                                    // named with the prefix in different letter case is skipped.
                                    if (iworksheet_current.Name.StartsWith(Strings.SpreadSheetLinkSpreadsheetPrefix,
                                        StringComparison.InvariantCulture))
                                    {
                                        // Each matching sheet is imported in workbook order,
                                        // sharing the same counters and progress bar.
                                        Common.ImportExportFunctions.UpdateSingleSheet(iworksheet_current,
                                            ultraProgressBar1, ref newregiterreturnint, ref updatedparametersint,
                                            ref ignoredparametersint,
                                            ref numberofbadelements, ref numberofrejectedparameters);
                                        filefound = true;
                                    }
                                }
                                else
                                {
                                    // Without the prefix filter, every worksheet is imported,
                                    // including ones that hold no link data.
                                    Common.ImportExportFunctions.UpdateSingleSheet(iworksheet_current, ultraProgressBar1,
                                           ref newregiterreturnint, ref updatedparametersint, ref ignoredparametersint, ref numberofbadelements,
                                           ref numberofrejectedparameters);
                                    filefound = true;
                                }
                            }

                        }//close off top if
                        else
                        {
                            // Only the active worksheet is imported, so filefound is set true
                            // whatever the sheet holds.
                            Common.ImportExportFunctions.UpdateSingleSheet(
                                workbookView1.ActiveWorksheet, ultraProgressBar1,
                                   ref newregiterreturnint, ref updatedparametersint, ref ignoredparametersint, ref numberofbadelements,
                                   ref numberofrejectedparameters);
                            filefound = true;
                        }
                        if (filefound == false)
                        {
                            // The not-found dialog is informational. The summary below is still
                            // shown afterwards with the untouched zero counters.
                            dlgConfirm = new TaskDialog(Strings.SpreadSheetLinkTaskDlgTitleNotFound)
                            {
                                TitleAutoPrefix = false,
                                MainInstruction = Strings.SpreadSheetLinkTaskDlgInstructionNoFileFound,
                                MainContent = Strings.SpreadSheetLinkTaskDlgContentNoFileFound,
                                CommonButtons = TaskDialogCommonButtons.Ok,
                                DefaultButton = TaskDialogResult.Ok,
                            };
                            dlgConfirm.Show();

                        }

                        // Format arguments map as follows: 0 is new, 1 updated, 2 ignored, 3 bad
                        // elements, 4 rejected parameters, 5 the Error table's row count, 6 a
                        // newline for the resource text.
                        string finalinfo = String.Format(Strings.SpreadsheetUpdateSharedSheetStatsText2,
                            newregiterreturnint, updatedparametersint, ignoredparametersint,
                            numberofbadelements, numberofrejectedparameters, Common.ImportResultDS.Error.Rows.Count,
                            System.Environment.NewLine);

                        // This dialog has no default button set; Close is its only common button.
                        dlgConfirm = new TaskDialog(Strings.SpreadSheetLinkDlgTitleForSpreadsheet)
                        {
                            TitleAutoPrefix = false,
                            MainContent = finalinfo,
                            CommonButtons = TaskDialogCommonButtons.Close,
                            MainInstruction = Strings.SpreadSheetLinkDlgInstructionFileFound
                        };

                        // The log link is offered only when the import recorded at least one Error
                        // or Change row. Otherwise the summary is shown with Close alone.
                        if ((Common.ImportResultDS.Error.Rows.Count > 0) || (Common.ImportResultDS.Change.Rows.Count > 0))
                        {
                            dlgConfirm.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, Strings.SpreadsheetUpdateSharedLinkErrorLog);
                            // Show returns a TaskDialogResult, and the command link id is compared
                            // through int casts. For example, picking the link returns the value
                            // of CommandLink1 and opens the result form.
                            if ((int)dlgConfirm.Show() ==
                                (int)TaskDialogCommandLinkId.CommandLink1)
                            {
                                // The result form is shown modally and disposed by the using
                                // block; its DialogResult is not used.
                                using (FormImportResult drp = new FormImportResult())
                                {
                                    // show a custom dialog box
                                    DialogResult result = drp.ShowDialog(this);
                                }
                            }
                        }
                        else
                        {
                            dlgConfirm.Show();
                        }
                    }
                    finally
                    {
                        // release
                        workbookView1.ActiveWorkbookSet.ReleaseLock();
                    }
                }

                finally
                {
                    // Runs even if the import throws, so the bar is hidden and dataset count
                    // refresh is turned back on. It is not reached when the user declined at the
                    // first dialog.
                    ultraProgressBar1.Visible = false;
                    Common.SetRefreshDatasetCounts(true);
                }

            }
            catch (Exception ex)
            {
                // Catches failures from the confirmation, the import or the result dialogs and
                // shows them with the update-failed message.
                Common.ShowMessageWithException(ex, Strings.SpreadSheetLinkUpdateFromSharedFailed, this);
            }

        }



        /// <summary>
        /// Returns true only when the last TemplateWorkseet row has a path, the file exists, and
        /// LoadTemplateWorksheet returns without throwing. An empty table returns false with no
        /// message. A missing path or file shows a warning. An exception shows a generic message
        /// with ex.Message. Both of those also return false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool LoadExcelSpreadsheetTemplate(UserSettings2DS readUsersettingsDataset)
        {
            // A null dataset is a caller error and throws instead of returning false.
            if (readUsersettingsDataset == null)
            {
                throw new ArgumentNullException(nameof(readUsersettingsDataset));
            }

            // Stays false on every path except a completed template load.
            bool templateLoadOk = false;
            string warningMessage = string.Empty;

            //In case the suite has been reinstalled - check if template is available
            if (readUsersettingsDataset.TemplateWorkseet.Rows.Count > 0)
            {
                // Only the last row is used. Earlier rows in TemplateWorkseet are ignored.
                try
                {
                    UserSettings2DS.TemplateWorkseetRow lastTemplateWorkseetRow = null;
                    if (readUsersettingsDataset.TemplateWorkseet.Count > 0)
                    {
                        // Count minus one gives the last index. For example, three rows give index
                        // 2, the row added last.
                        int lastTemplateWorkseetRowIndex = readUsersettingsDataset.TemplateWorkseet.Count - 1;
                        lastTemplateWorkseetRow = readUsersettingsDataset.TemplateWorkseet[lastTemplateWorkseetRowIndex];
                    }

                    if (lastTemplateWorkseetRow != null)
                    {
                        //Check for file path not null and file exists
                        if (lastTemplateWorkseetRow.IsPathNull() == true ||
                            File.Exists(lastTemplateWorkseetRow.Path) == false)
                        {
                            // The conditional checks IsPathNull before reading Path, because
                            // reading a null column of a typed row throws. A null path then
                            // formats as an empty string.
                            warningMessage = String.Format(
                                Strings.SpreadsheetSetupNoTemplateLoadMessage,
                                lastTemplateWorkseetRow.IsPathNull() ? string.Empty : lastTemplateWorkseetRow.Path);


                            // The warning is shown even in silent mode; this method does not check
                            // Common.IsSilentMode.
                            TaskDialog.Show(Strings.SpreadsheetSetupNoTemplateDefaultDialogTitle, warningMessage);
                        }
                        else
                        {
                            //Load last template
                            Common.TemplateSpreadSheetHandler.LoadTemplateWorksheet(lastTemplateWorkseetRow.Path, readUsersettingsDataset);
                            // Set only after LoadTemplateWorksheet returns. If it throws, the
                            // catch below runs and false is returned.
                            templateLoadOk = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    warningMessage = String.Format(
                        Strings.SpreadsheetSetupOpenNoTemplateLoadMessageGeneric, ex.Message);

                    // The caught exception is shown to the user instead of rethrown, so callers
                    // learn of failure only from the false return.
                    TaskDialog.Show(Strings.SpreadsheetSetupOpenNoTemplateLoadDialogTitle, warningMessage);
                }
            }

            return templateLoadOk;
        }

        /// <summary>
        /// Update the menu items for the current state
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSheetMenuItems()
        {
            bool b_allow_menu;

            // A protected sheet disables these nine items; an unprotected one enables them.
            // MLAAPCJCPOILLALKPHFIGAPCOFHIICGNKMIJ also has its text set by the auto-filter check
            // below.
            b_allow_menu = !workbookView1.ActiveWorksheet.ProtectContents;

            OCKKGANPEOFJCMKAHMKGALBMEKCMPGOGFCKP.Enabled = b_allow_menu;
            DPLEPDFIICCOMHGLPKBCPNCAMNHBNEMMFEDN.Enabled = b_allow_menu;
            ICOLECAIKKOIDEJBOJEMBCDIDEMNJGEDEIOE.Enabled = b_allow_menu;
            MNHDMKMCHGABAKAJJPECDNAAJEKCFEEACJGM.Enabled = b_allow_menu;
            EFABOBICOGFGHKJNGBPJIEDNNMGGNDKPCBPD.Enabled = b_allow_menu;
            ONGHJFMCIOEKACPOMKDGBFDPANBBMPNICHGB.Enabled = b_allow_menu;
            IKAOLGCNBHNJPMJHLJHFGONGCKOPPLPMGLGM.Enabled = b_allow_menu;
            LLMBFMOAMAMKNHJFGGPNAHCCIOMIGCCMAKOE.Enabled = b_allow_menu;
            MLAAPCJCPOILLALKPHFIGAPCOFHIICGNKMIJ.Enabled = b_allow_menu;

            //If the current sheet is protected then add a 'Unprotect Sheet' item
            if (workbookView1.ActiveWorksheet.ProtectContents)
            {
                // The protect toggle shows the action that will happen: Unprotect with an open
                // lock on a protected sheet, Protect with a closed lock otherwise. A new Bitmap is
                // built from the resource each time the menu is updated.
                JFAANBHKDJIHNPIEPMBIMNCMCEJEABNGGHNM.Text = Strings.SpreadsheetUnProtectSheetMenuItemText;
                JFAANBHKDJIHNPIEPMBIMNCMCEJEABNGGHNM.Image = new Bitmap(Resources.epm_lock_open_32);
            }
            else
            {
                JFAANBHKDJIHNPIEPMBIMNCMCEJEABNGGHNM.Text = Strings.SpreadsheetProtectSheetMenuItemText;
                JFAANBHKDJIHNPIEPMBIMNCMCEJEABNGGHNM.Image = new Bitmap(Resources.epm_lock_closed_32);
            }

            // The filter toggle's text follows AutoFilterMode: remove when filters are on, add
            // when they are off.
            if (workbookView1.ActiveWorksheet.AutoFilterMode == true)
            {
                MLAAPCJCPOILLALKPHFIGAPCOFHIICGNKMIJ.Text = Strings.SpreadsheetAutoFilterToggleMenuItemRemoveFilter;
            }
            else
            {
                MLAAPCJCPOILLALKPHFIGAPCOFHIICGNKMIJ.Text = Strings.SpreadsheetAutoFilterToggleMenuItemAddFilters;
            }


        }

        /// <summary>
        /// Update the menu items for the current state
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateRowMenuItems()
        {
            // Both flags start false, so a sheet without headers, or a row-based one, disables all
            // six items below.
            bool b_row_menu = false;
            bool b_special_element_category_found = false;

            Autodesk.Revit.DB.Category category_selected = null;

            if (SpreadsheetFunctions.HasHeaders(workbookView1.ActiveWorksheet) &&
                !SpreadsheetFunctions.IsRowBasedSheet(workbookView1.ActiveWorksheet))
            {
                b_row_menu = true;

                // The category is read from the sheet using the discipline-category column index
                // from Common. It is null when none is found, and the special items then stay
                // disabled.
                category_selected =
                    CategoryFunctions.GetCategoryFromSpreadsheet(workbookView1.ActiveWorksheet,
                    Common.GetSheetDisciplineCategoryColIndex());

                if (category_selected != null)
                {
                    // Only a creatable category enables the two add-element items.
                    b_special_element_category_found =
                        ElementFunctions.IsCreatableCategory(category_selected);
                }

            }

            // These four items follow the header and row-based test alone, not the category.
            KMPHGJHHIOENDCKAGDCCNFCFAHPGABCGKIPG.Enabled = b_row_menu;
            KBDBNFKFAHPNJPKDEOMFLNDOMKNDFIOBFPEP.Enabled = b_row_menu;
            BPGGLNMHDEOADMGMJBDHAAOKHOFPNFHHENBE.Enabled = b_row_menu;
            EGDHBAGEKICOCGACPMDFBKPNOLGEFPHBPOLF.Enabled = b_row_menu;

            // These two items follow b_special_element_category_found.
            NOIKCCEKBNPPCLLFHEBBPPAAPODMAMLJOFOE.Enabled = b_special_element_category_found;
            NIHKDIAKFFBHBOJKLMAKHIIFAFBCHJHAKGOD.Enabled = b_special_element_category_found;

            string temp = string.Empty;

            // Text changes only when a category was found. With no category, the items keep
            // whatever text they last had.
            if (category_selected != null)
            {
                if (b_special_element_category_found)
                {
                    temp = String.Format(Strings.SpreadsheetWorkbookSpecialAddSingleElementToRevit, category_selected.Name);
                    NOIKCCEKBNPPCLLFHEBBPPAAPODMAMLJOFOE.Text = temp;
                    NIHKDIAKFFBHBOJKLMAKHIIFAFBCHJHAKGOD.Text = temp;
                }
                else
                {
                    temp = String.Format(Strings.SpreadsheetWorkbookSpecialAddSingleElementToRevitFailed, category_selected.Name);
                    NOIKCCEKBNPPCLLFHEBBPPAAPODMAMLJOFOE.Text = temp;
                    NIHKDIAKFFBHBOJKLMAKHIIFAFBCHJHAKGOD.Text = temp;
                }
            }

            // This check runs last, so a non-element category disables the two add-element items
            // and replaces their text, whatever was decided above.
            if (CategoryFunctions.IsNonElementCategory(workbookView1.ActiveWorksheet))
            {
                NOIKCCEKBNPPCLLFHEBBPPAAPODMAMLJOFOE.Enabled = false;
                NIHKDIAKFFBHBOJKLMAKHIIFAFBCHJHAKGOD.Enabled = false;
                temp = Strings.SpreadsheetWorkbookSpecialCantAddElementsToThisCategory;
                NOIKCCEKBNPPCLLFHEBBPPAAPODMAMLJOFOE.Text = temp;
                NIHKDIAKFFBHBOJKLMAKHIIFAFBCHJHAKGOD.Text = temp;
            }
        }

        /// <summary>
        /// Add a new project parameter in Revit to the context of the current sheet
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddSingleProjectParameter()
        {
            // get bi
            try
            {
                // The form is told whether the active sheet holds a non-element category before it
                // is shown modally. The using block disposes it afterwards.
                using (FormCreateProjectParameter drp =
                    new FormCreateProjectParameter(CategoryFunctions.IsNonElementCategory(
                    workbookView1.ActiveWorksheet)))
                {
                    // show dialog as modal from parent
                    drp.ShowDialog(this);

                    // The sheet changes only when the form reports acceptance; cancelling leaves
                    // the worksheet untouched.
                    if (drp.IsAccepted() == true)
                    {
                        SpreadsheetFunctions.AddSingleParameterToSheet(workbookView1.ActiveWorksheet,
                            drp.ParameterName, drp.IsInstanceParameter, drp.GetRevitParameterType(), drp.GetRevitParameterGroup());
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors from the form or from adding the parameter are shown instead of rethrown.
                Common.ShowMessageWithException(ex, Strings.SpreadsheetAddSingleProjectParameterFailed, this);
            }
        }

        /// <summary>
        /// Add a new shared parameter to the SSL shared parameter file as well as Revit in the current
        /// sheet context
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddSingleSharedParameter()
        {
            try
            {
                // Without a shared parameter file, the user is told and the method returns before
                // any form is created.
                if (!SharedParameterFunctions.CheckForSharedParamFile())
                {
                    TaskDialog.Show(
                        Strings.SpreadsheetSetupNoSharedParamDlgTitle,
                        Strings.SpreadsheetSetupNoSharedParamDlgContent,
                        TaskDialogCommonButtons.Ok);
                    return;
                }

                // get bi
                using (FormCreateSharedParameter drp =
                    new FormCreateSharedParameter(
                        CategoryFunctions.IsNonElementCategory(GetCategoryFromPositionRow())))
                {


                    // show dialog as modal from parent
                    drp.ShowDialog(this);

                    // Here the form's GetCreateParameter result decides, not a DialogResult. The
                    // category test above uses GetCategoryFromPositionRow instead of the active
                    // worksheet.
                    if (drp.GetCreateParameter() == true)
                    {
                        SpreadsheetFunctions.AddSingleSharedParameterToSheet(
                            workbookView1.ActiveWorksheet,
                            drp.ParameterName, drp.GetRevitParameterType(), drp.GetRevitParameterGroup());
                    }
                }

            }
            catch (Exception ex)
            {
                Common.ShowMessageWithException(ex, Strings.SpreadsheetAddSingleSharedParameterFailed, this);
            }
        }

        /// <summary>
        /// Validates the sheet's category before showing the creation form. Both validation
        /// failures throw, and the method's own catch shows them with
        /// SpreadSheetLinkAddSingleElementError.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddSingleElement()
        {
            try
            {
                /////////////////
                // get the category
                Category categoryCreate = CategoryFunctions.GetCategoryFromSpreadsheet(
                    workbookView1.ActiveWorksheet,
                    Common.GetSheetDisciplineCategoryColIndex());

                // isi valid/creatable?

                if (categoryCreate == null)
                {
                    // A missing category is reported through the catch below; no form is shown.
                    throw new Exception(

                        string.Format(Strings.ElementCreateFunctionsExceptionSingleNoCategory,
                        Strings.SpreadSheetLinkCategoryPositionName));
                }

                // A category that exists but is not creatable is also reported through the catch,
                // with its name in the message.
                if (ElementFunctions.IsCreatableCategory(categoryCreate) == false)
                {
                    throw new Exception(
                        string.Format(Strings.ElementCreateFunctionsExceptionSingleNotCreatable,
                        Strings.SpreadSheetLinkCategoryPositionName, categoryCreate.Name));
                }


                // create dlg
                Autodesk.Revit.DB.BuiltInCategory builtincategory = (Autodesk.Revit.DB.BuiltInCategory)categoryCreate.Id.IntegerValue;

                // The category's integer id is cast to BuiltInCategory and handed to the form. The
                // form is disposed in the finally block because it is not in a using statement.
                FormCreateElement formcreateelement = new FormCreateElement(builtincategory);
                // show dlg
                try
                {
                    // Only OK leads to element creation; any other result just disposes the form.
                    if (formcreateelement.ShowDialog(this) ==
                                   System.Windows.Forms.DialogResult.OK)
                    {
                        // The values read back from the form, including its mode, are passed to
                        // CreateSingleElementInSheet along with the active worksheet.
                        SpreadsheetFunctions.CreateSingleElementInSheet(
                              workbookView1.ActiveWorksheet,
                              formcreateelement.GetTransactionText(), formcreateelement.GetName(),
                              formcreateelement.GetSymbolName(), formcreateelement.Titleblock,
                              formcreateelement.GetStringFakeGUID(), formcreateelement.GetFormCreateElementMode());
                    }
                }
                finally
                {
                    if (formcreateelement != null) { formcreateelement.Dispose(); }
                }
            }

            catch (Exception ex)
            {
                Common.ShowMessageWithException(ex, Strings.SpreadSheetLinkAddSingleElementError, this);
            }

        }

        /// <summary>
        /// Appends a row only when UnlockSpecialSheetPermissions returns true for the active
        /// worksheet. The workbook lock is held for the check and the append, and released in
        /// finally.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendRowToSheetBottom()
        {
            workbookView1.ActiveWorkbookSet.GetLock();

            try
            {
                if (SpreadsheetFunctions.UnlockSpecialSheetPermissions(workbookView1.ActiveWorksheet))
                {
                    SpreadsheetFunctions.AppendRowToSheetBottom(
                        workbookView1.ActiveWorksheet);
                }
            }
            finally
            {
                // release
                workbookView1.ActiveWorkbookSet.ReleaseLock();
            }

        }
    }
}
