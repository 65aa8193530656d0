/*
 * Handles main-form commands: toggling whether a category hides unit symbols, moving parameters up
 * or down in the list view NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG and in the worksheet, remembering
 * window placement, showing options, help, about and video pages, and running express mode.
 * Express mode restores the window and lets the user pick a settings source in a launch dialog. It
 * then refreshes the spreadsheet, auto-saves the generated workbook under names built from the
 * model and the settings file, releases shared state and closes the form. Several handlers share
 * the category held by PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD and the spreadsheet refresh object
 * from Common, and write changes back through UpdateTheSettingsFileAfterQuery. The five parameter
 * combo boxes are rebuilt so that a parameter chosen in one box is left out of the others.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Accounts.Shared;
using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared;
using TELBEZO.Authentication.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.RET.SpreadsheetLink.Properties;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Util.CommonDialogs;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    //##################################################################################################################
    internal partial class FormMain : System.Windows.Forms.Form
    {
        // ##################################################################################################################
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HideShowUnitSymbol_CheckedChanged(UserSettings2DS userSettings2DS)
        {
            // Returns early while the form is flipping the control itself (see the
            // PerformForceCheckActions pair below), so a programmatic revert doesn't run this
            // handler again or prompt a second time.
            if (IsPerformForceCheckActions()) return;

            string message = string.Empty;

            // Both lookups must succeed: the in-memory category item and its row in the settings
            // data set are kept in step, and a missing one is treated as an error rather than
            // updating only one copy.
            CategoryItem categoryItem = CategoryItemFunctions.GetCategoryItemHeld(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD);
            if (categoryItem == null) throw new Exception("Cannot determine the category item.");

            UserSettings2DS.CategoryRow Category = CategoryTableFuntions.GetCategoryRow(categoryItem, userSettings2DS);
            if (Category == null) throw new Exception("Cannot determine the category item.");

            // The new state goes to both copies before the user is asked, so a declined prompt
            // below has to undo both.
            categoryItem.HideUnitSymbol = NJCCFLJKMILAPDLKLLBKKBOGLKOJFKLEBLDF.Checked;
            Category.HideUnitSymbol = NJCCFLJKMILAPDLKLLBKKBOGLKOJFKLEBLDF.Checked;

            // A category with no parameter rows has no parameter value cells to shift, so the
            // change is only recorded and the worksheet is left alone.
            if (Category.GetParameterRows().Any())
            {
                // The warning is shown only while this user setting is on and only when the
                // category's worksheet already holds data; otherwise the cells are adjusted
                // without asking.
                if (UserSettings.Default.DisplayHideShowUnitSymbolWarning)
                {
                    // A missing worksheet is an error here, because its existing data can't be
                    // checked without it.
                    IWorksheet Sheet = SpreadsheetFunctions.GetSpreadsheetWorksheet(categoryItem, Common.GetExecuteSpreadsheetRefresh().GetHostApplication());
                    if (Sheet == null)
                    {
                        message = string.Format("The category worksheet, {0}, cannot be found.", categoryItem.Name);
                        throw new Exception(message);
                    }

                    if (SpreadsheetFunctions.CheckForExistingDataInWorksheet(Sheet))
                    {
                        message = string.Format("Changing this setting will insert/remove parameter value cells and could cause data to be entered into the wrong cells of the worksheet, {0}.", Sheet.Name);

                        TaskDialog DialogTask = new TaskDialog("Hide Show Unit Symbol Changed") { AllowCancellation = false, MainInstruction = message, CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No, DefaultButton = TaskDialogResult.Yes, VerificationText = "Do Not Show This Message Again" };
                        TaskDialogResult ResultButton = DialogTask.Show();
                        // The do-not-show-again choice is stored whichever button was pressed, so
                        // it also takes effect when the user answers No.
                        if (DialogTask.WasVerificationChecked()) UserSettings.Default.DisplayHideShowUnitSymbolWarning = false;

                        // Any answer but Yes rolls back: both copies get the inverse of the
                        // control's current state, which is the value they held before this event.
                        if (ResultButton != TaskDialogResult.Yes)
                        {
                            categoryItem.HideUnitSymbol = !NJCCFLJKMILAPDLKLLBKKBOGLKOJFKLEBLDF.Checked;
                            Category.HideUnitSymbol = !NJCCFLJKMILAPDLKLLBKKBOGLKOJFKLEBLDF.Checked;

                            // The control is flipped back between PerformForceCheckActions(true)
                            // and (false), so the guard at the top makes the re-raised
                            // CheckedChanged event return at once.
                            PerformForceCheckActions(true);
                            NJCCFLJKMILAPDLKLLBKKBOGLKOJFKLEBLDF.Checked = !NJCCFLJKMILAPDLKLLBKKBOGLKOJFKLEBLDF.Checked;
                            PerformForceCheckActions(false);

                            return;
                        }
                    }
                }

                // Reached only when the change was accepted or no prompt was needed, so the
                // worksheet cells are changed only after the user agreed or nothing was at risk.
                RemoveHideShowUnitSymbolParameterCells(categoryItem, userSettings2DS);
            }
        }

        // ##################################################################################################################
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CM_ECIParametersToolStripMenuItemMoveUp_Click(UserSettings2DS userSettings2DS)
        {
            // Nothing moves unless IsSelectedParameterProbablyMappable allows it; both move
            // handlers share this gate.
            if (!this.IsSelectedParameterProbablyMappable()) return;

            CategoryItem categoryItem = CategoryItemFunctions.GetCategoryItemHeld(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD);
            IWorksheet WorkSheet = Common.GetExecuteSpreadsheetRefresh().GetActiveWorkSheet();

            // Each selected row moves up one place, in the worksheet through
            // SpreadsheetFunctions.MoveParameter and in the list view by removal and reinsertion,
            // so the two orders stay matched; a row already at index 0 stays where it is.
            foreach (ListViewItem listViewItem in NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.SelectedItems)
            {
                int Index = listViewItem.Index;
                if (Index != 0)
                {
                    ParameterItem parameterItem = ParameterItemFunctions.GetParameterItem(listViewItem);
                    SpreadsheetFunctions.MoveParameter(categoryItem, parameterItem, WorkSheet);

                    // Index was read before Remove, so reinserting at Index - 1 puts the row one
                    // place higher, e.g. a row at 3 ends at 2.
                    NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Items.Remove(listViewItem);
                    NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Items.Insert(Index - 1, listViewItem);
                }
            }

            // The new order is persisted once, after all selected rows have moved.
            UpdateTheSettingsFileAfterQuery(userSettings2DS);
        }

        // ##################################################################################################################
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CM_ECIParametersToolStripMenuItemMoveDown_Click(UserSettings2DS userSettings2DS)
        {
            if (!this.IsSelectedParameterProbablyMappable()) return;

            CategoryItem categoryItem = CategoryItemFunctions.GetCategoryItemHeld(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD);
            IWorksheet WorkSheet = Common.GetExecuteSpreadsheetRefresh().GetActiveWorkSheet();

            // Walking the selection from last to first moves a lower row out before the row above
            // it follows: with rows 2 and 3 selected, 3 goes to 4 and then 2 goes to 3, so the
            // block keeps its order instead of the two rows swapping.
            for (int Counter = NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.SelectedItems.Count; Counter > 0; Counter--)
            {
                ListViewItem listViewItem = NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.SelectedItems[Counter - 1];
                int Index = listViewItem.Index;
                // The last row can't go further down and is skipped; the worksheet is moved with
                // MoveParameterDown before the list view changes, so both move together.
                if (Index != (NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Items.Count - 1))
                {
                    ParameterItem parameterItem = ParameterItemFunctions.GetParameterItem(listViewItem);
                    SpreadsheetFunctions.MoveParameterDown(categoryItem, parameterItem, WorkSheet);

                    NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Items.Remove(listViewItem);
                    NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Items.Insert(Index + 1, listViewItem);
                }
            }

            // As with moving up, the settings file is updated once after the whole batch.
            UpdateTheSettingsFileAfterQuery(userSettings2DS);
        }

        // ##################################################################################################################
        private void UpdateForAutoFocusWindowOnMouseHover()
        {
            try
            {
                // The form is brought to the front only when the user has turned this option on;
                // any failure to activate is swallowed so a hover never raises an error.
                if (UserSettings.Default.AutoFocusWindowOnMouseHover)
                {
                    this.Activate();
                }
            }
            catch { }
        }

        // ##################################################################################################################
        private void BGlobalOptions_Click()
        {
            // The options dialog runs modally over this form and is disposed as soon as it closes.
            using (FormOptions FormSpreadsheetLinkOptions = new FormOptions())
            {
                FormSpreadsheetLinkOptions.ShowDialog(this);
            }
        }

        // ##################################################################################################################
        private void RestoreWindowSizeAndPos()
        {
            try
            {
                // With remembering turned off, the form is always placed at (200, 200) and keeps
                // its designed size.
                if (UserSettings.Default.RememberLastWindowSizeAndPosition)
                {
                    // The off-screen check only runs on a single-monitor setup; with several
                    // monitors the saved position is used as it is.
                    if ((System.Windows.Forms.Screen.AllScreens.Length == 1) && (System.Windows.Forms.Screen.PrimaryScreen != null))
                    {
                        // Resets when the saved left edge lies past the working area's width or
                        // the whole window lies left of zero. Example: with width 1920, saved X
                        // 2500 resets; saved X -900 with width 800 gives -100 and also resets. The
                        // reset returns before the size is restored.
                        if ((UserSettings.Default.MainFormWindowPosition.X > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width) ||
                            (UserSettings.Default.MainFormWindowPosition.X + UserSettings.Default.MainFormWindowSize.Width < 0))
                        {
                            // Reset
                            this.Location = new System.Drawing.Point(200, 200);
                            return;
                        }
                    }

                    // A saved position of (0, 0) is treated as nothing saved and the current
                    // location is kept; a saved size of 0 by 0 is handled the same way below.
                    if ((UserSettings.Default.MainFormWindowPosition.X != 0) || (UserSettings.Default.MainFormWindowPosition.Y != 0))
                    {
                        this.Location = UserSettings.Default.MainFormWindowPosition;
                    }

                    if ((UserSettings.Default.MainFormWindowSize.Width != 0) || (UserSettings.Default.MainFormWindowSize.Height != 0))
                    {
                        this.Size = UserSettings.Default.MainFormWindowSize;
                    }
                }
                else
                {
                    this.Location = new System.Drawing.Point(200, 200);
                }
            }
            catch { }
        }

        // ##################################################################################################################
        private void SaveWindowSizeAndPos()
        {
            try
            {
                // Placement isn't saved while minimized, because a minimized form reports
                // off-screen bounds that the next restore would then apply; any failure while
                // saving is swallowed.
                if (this.WindowState != FormWindowState.Minimized)
                {
                    UserSettings.Default.MainFormWindowPosition = this.Location;
                    UserSettings.Default.MainFormWindowSize = this.Size;

                    UserSettings.Default.Save();
                }
            }
            catch { }
        }

        // ##################################################################################################################
        private void BGlobalHelp_Click()
        {
            // Opens the user guide given by Common.GetUserManual, with this form as owner.
            UserGuideFunctions.ShowUserGuide(Common.GetUserManual(), this);
        }

        // ##################################################################################################################
        private void BGlobalAbout_Click()
        {
            // Both links start empty and are filled only when the current account may download the
            // latest installer or buy; if any lookup throws, the remaining links stay empty and
            // the about box still opens.
            string sUrl_Download = string.Empty;
            string sUrl_BuyNow = string.Empty;
            try
            {
                if (Common.GetTELBEZOUserAccountManager().CurrentUserIsAllowedToDownloadLatestInstaller())
                {
                    sUrl_Download = Common.GetTELBEZOClient().GetLatestInstallerDownloadUrl();
                }

                if (Common.GetTELBEZOUserAccountManager().CurrentUserIsAllowedToBuyNow())
                {
                    sUrl_BuyNow = Common.GetTELBEZOClient().GetBuyNowUrl();
                }
            }
            catch { }

            // Product details all come from Common, and the two links gathered above are passed as
            // they are, empty when not permitted.
            TELBEZO.Util.CommonDialogs.AboutForm FormAbout = new TELBEZO.Util.CommonDialogs.AboutForm(new TELBEZO.Util.CommonDialogs.AboutFormData(Common.GetProductName(), Common.GetProductDescription(), Common.GetProductVersion(), Common.GetDeveloper(), Common.GetSupport(), Common.GetUserManual(), Assembly.GetExecutingAssembly(), sUrl_Download, sUrl_BuyNow, "", Resources.IsMarginReducedToTwinchDimsOn));
            FormAbout.ShowDialog(this);
        }

        // ##################################################################################################################
        private void LaunchExpressMode(Document document, UserSettings2DS userSettings2DS)
        {
            // Both arguments are checked before the window is touched, so a null never reaches the
            // cleanup in the finally block.
            if (document == null) throw new ArgumentNullException("document");
            if (userSettings2DS == null) throw new ArgumentNullException("userSettings2DS");

            RestoreWindowSizeAndPos();

            // Without the enterprise licence nothing else runs here: the form isn't closed and the
            // settings aren't cleared by this method.
            if (Common.IsRPEnterpriseSystemLicensed())
            {
                // see how the user wants to start up
                try
                {
                    // launchType stays Invalid unless the launch dialog ends with OK, so
                    // cancelling skips both loads and the refresh.
                    LaunchType launchType = LaunchType.Invalid;
                    string settingsFile = string.Empty;
                    string prevOpenedProject = string.Empty;
                    bool validLoad = false;

                    using (FormExpressLaunch formLaunch = new FormExpressLaunch())
                    {
                        if (formLaunch.ShowDialog(this) == DialogResult.OK)
                        {
                            launchType = formLaunch.GetLaunchType();

                            settingsFile = formLaunch.GetExcelSettingsFile();
                            prevOpenedProject = formLaunch.GetPrevOpenedProject();
                        }
                    }

                    // Only the two express load types are handled; for any other type validLoad
                    // stays false.
                    switch (launchType)
                    {
                        case LaunchType.LoadSettingsFromFileInExpressMode:
                            SettingsFunctions.LoadUserSpecifiedFile(settingsFile, userSettings2DS, out validLoad);
                            break;

                        case LaunchType.LoadSettingsFromProjectInExpressMode:
                            SettingsFunctions.LoadPreviouslyOpenedProject(userSettings2DS, prevOpenedProject, out validLoad);
                            break;
                    }

                    // The refresh runs for any chosen launch type, even when loading failed, and
                    // is told through validLoad whether the settings loaded.
                    if (launchType != LaunchType.Invalid)
                    {
                        Common.GetExecuteSpreadsheetRefresh().LaunchSpreadSheetRefresh(true, validLoad);
                    }

                    // Auto-save runs even after a cancelled launch; it then gets an empty settings
                    // file name, and what it saves depends on the AutoSaveSpreadsheet rows in
                    // userSettings2DS.
                    DoAutoSaveOfSpreadsheet(document, userSettings2DS, settingsFile);
                }
                finally
                {
                    // The finally block runs whether or not the launch succeeded, and with no
                    // catch any exception still leaves the method after this cleanup. It restores
                    // the cursor, empties the settings data set and accepts that change so no rows
                    // count as modified, destroys the shared refresh object, ends analytics and
                    // closes the form.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    System.Windows.Forms.Cursor.Show();

                    userSettings2DS.Clear();
                    userSettings2DS.AcceptChanges();

                    Common.DestroySpreadsheetRefreshObject();

                    // Each shared object is set to null after release, so a later pass through
                    // this cleanup skips it instead of ending or disposing it again.
                    if (_analyticsClient != null)
                    {
                        _analyticsClient.EndSession();
                        _analyticsClient = null;
                    }

                    if (EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI != null)
                    {
                        EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI.Dispose();
                        EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI = null;
                    }

                    // Close is the last step, after all shared state has been released.
                    Close();
                }
            }
        }

        // ##################################################################################################################
        private void DoAutoSaveOfSpreadsheet(Document document, UserSettings2DS userSettings2DS, string settingsFile)
        {
            if (document == null) throw new ArgumentNullException("document");
            if (userSettings2DS == null) throw new ArgumentNullException("userSettings2DS");

            // Only the first AutoSaveSpreadsheet row is read; with no rows nothing is saved, and
            // the outer catch makes a failure anywhere, such as creating the folder, end auto-save
            // quietly.
            if (userSettings2DS.AutoSaveSpreadsheet.Count > 0)
            {
                try
                {
                    UserSettings2DS.AutoSaveSpreadsheetRow autoSaveSpreadsheet = userSettings2DS.AutoSaveSpreadsheet[0];

                    if (autoSaveSpreadsheet.CreateNewSpreadsheet || autoSaveSpreadsheet.OverwriteSpreadsheet)
                    {
                        // A null or blank root folder disables both saves even when they are
                        // switched on; a missing folder is created first.
                        if (!autoSaveSpreadsheet.IsRootFolderPathNull() && !string.IsNullOrWhiteSpace(autoSaveSpreadsheet.RootFolderPath))
                        {
                            string rootFolder = autoSaveSpreadsheet.RootFolderPath;
                            if (!Directory.Exists(rootFolder))
                            {
                                Directory.CreateDirectory(rootFolder);
                            }

                            // File names join the model name and the settings file's name. An
                            // unsaved model gives Revit_Model and an empty settings path gives
                            // Revit Model, with a space, so a model Tower.rvt with no settings
                            // file yields Tower_Revit Model.
                            string documentBaseName = GetActiveModelNameWithoutExtension(document);
                            string settingsFileBaseName = string.Empty;
                            if (string.IsNullOrWhiteSpace(settingsFile))
                            {
                                settingsFileBaseName = "Revit Model";
                            }
                            else
                            {
                                settingsFileBaseName = Path.GetFileNameWithoutExtension(settingsFile);
                            }

                            string fileUsed = string.Empty;

                            #region According to the user's settings, save data over the previous Excel File generated
                            // Overwrite mode always writes the same name, model_settings, so each
                            // run replaces the previous output; it has its own try so a failure
                            // here doesn't stop the timestamped save below.
                            if (autoSaveSpreadsheet.OverwriteSpreadsheet)
                            {
                                try
                                {
                                    fileUsed = string.Format("{0}_{1}", documentBaseName, settingsFileBaseName); // Autosaved (Overwritten)
                                    string overwriteFile = GetSpreadsheetFileName(fileUsed, rootFolder, userSettings2DS);
                                    Common.GetExecuteSpreadsheetRefresh().SaveGeneratedSpreadsheetAsUseTemplate(overwriteFile);
                                }
                                catch { }
                            }
                            #endregion

                            #region According to the user's settings, save data to a new Excel File apart from any settings file (or Revit model data)
                            // A local timestamp in yyyy_MM_dd_HH_mm_ss form is appended, so runs
                            // at different seconds get different files; when both modes are on,
                            // the same generated spreadsheet is written under both names.
                            if (autoSaveSpreadsheet.CreateNewSpreadsheet)
                            {
                                try
                                {
                                    fileUsed = string.Format("{0}_{1}_{2}", documentBaseName, settingsFileBaseName, DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss"));
                                    string newFile = GetSpreadsheetFileName(fileUsed, rootFolder, userSettings2DS);
                                    Common.GetExecuteSpreadsheetRefresh().SaveGeneratedSpreadsheetAsUseTemplate(newFile);
                                }
                                catch { }
                            }
                            #endregion
                        }
                    }
                }
                catch { }
            }
        }

        // ##################################################################################################################
        private string GetSpreadsheetFileName(string fileBaseName, string rootFolder, UserSettings2DS userSettings2DS)
        {
            if (userSettings2DS == null) throw new ArgumentNullException("userSettings2DS");

            string fileName = string.Empty;
            // An empty base name returns an empty string rather than a bare folder path.
            if (!string.IsNullOrEmpty(fileBaseName))
            {
                // Add Excel Book Extension
                string extn = ".xlsx";
                // The extension follows the template workbook only when a template row has a path
                // and that file exists; otherwise .xlsx is used. Example: base Tower_Levels with
                // an existing template ending .xlsm gives Tower_Levels.xlsm inside rootFolder.
                if (userSettings2DS.TemplateWorkseet.Any() && !userSettings2DS.TemplateWorkseet[0].IsPathNull())
                {
                    string sExcelFile = userSettings2DS.TemplateWorkseet[0].Path;
                    if (File.Exists(sExcelFile))
                    {
                        extn = Path.GetExtension(sExcelFile); //.xls, .xlsx, .xlsm
                    }
                }
                fileBaseName += extn;

                // Add Folder
                fileName = Path.Combine(rootFolder, fileBaseName);
            }

            return fileName;

        }

        // ##################################################################################################################
        private string GetActiveModelNameWithoutExtension(Document document)
        {
            string activeModelName = string.Empty;
            try
            {
                // A document that has never been saved has an empty PathName and gets the fallback
                // name; any exception, including from a null document, gets the same fallback.
                if (!string.IsNullOrWhiteSpace(document.PathName))
                {
                    activeModelName = Path.GetFileNameWithoutExtension(document.PathName);
                }
                else
                {
                    activeModelName = "Revit_Model";
                }
            }
            catch
            {
                activeModelName = "Revit_Model";
            }

            return activeModelName;
        }

        // ##################################################################################################################
        private void BGlobalViewVideos_Click()
        {
            // The videos page address comes from AboutForm for this product name and is opened
            // through the shell's default handler.
            System.Diagnostics.Process.Start(AboutForm.GetVideosURL(Common.GetProductName()));
        }

        // ##################################################################################################################
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BClearUnusedParameters_Click()
        {
            // These five combo boxes are rebuilt together below, so a parameter chosen in one is
            // left out of the others.
            List<System.Windows.Forms.ComboBox> availableParameterComboBoxes = new List<System.Windows.Forms.ComboBox>()
            {
                ALCLPMLMACNCMILHGJMCJJFMLBBOPOIPFDGF, JMAGPCKIFELOICDLOBJOHLFMGBCLKBJPLOPN, ELBDFKCNHDAOECENEACFELDNLJFFEAPLIPMO, PMJMPJBJLBKLLJJBKACDAMBDGJJHJFFABIFH, MHBBELACIGNHCBNMEFNOICKHLJFNFDKLCJGE
            };

            List<ParameterItem> parameterItemsSelected = new List<ParameterItem>();
            foreach (System.Windows.Forms.ComboBox comboBox in availableParameterComboBoxes)
            {
                ComboBoxItem selectedComboBoxItem = (comboBox.SelectedItem as ComboBoxItem);
                if ((selectedComboBoxItem != null) && (selectedComboBoxItem.Text != "* NOT SELECTED *"))
                {
                    parameterItemsSelected.Add(selectedComboBoxItem.GetTag() as ParameterItem);
                }
            }

            // The whole list view is copied into a list so each box can be filtered from the same
            // starting set.
            List<ListViewItem> existingListViewItems = new List<ListViewItem>();
            foreach (ListViewItem existingListViewItem in NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Items)
            {
                existingListViewItems.Add(existingListViewItem);
            }

            // The current choice of each box is captured before any box is rebuilt, because
            // rebuilding clears a box's items and with them its selection.
            var comboBoxSelectedParameterAssociations = GetComboBoxSelectedParameterAssociations(availableParameterComboBoxes);
            PopulateParameterComboBoxes(existingListViewItems, comboBoxSelectedParameterAssociations);
        }

        // ##################################################################################################################
        static void PopulateParameterComboBoxes(List<ListViewItem> listViewItems, Dictionary<System.Windows.Forms.ComboBox, ParameterItem> comboBoxSelectedParameterAssociations)
        {
            // For each box, the parameters to hide are the values held for the other boxes.
            // Example: A holds P1, B holds P2, C holds nothing. A hides P2 and null, B hides P1
            // and null, and C hides P1, P2 and null, because with no own choice every value is
            // excluded.
            foreach (System.Windows.Forms.ComboBox availableParameterComboBox in comboBoxSelectedParameterAssociations.Keys)
            {
                ParameterItem selectedParameterItem = comboBoxSelectedParameterAssociations[availableParameterComboBox];

                List<ParameterItem> parameterItemsForAllComboBoxes = new List<ParameterItem>();
                if (selectedParameterItem != null)
                {
                    parameterItemsForAllComboBoxes = comboBoxSelectedParameterAssociations
                        .Where(x => x.Value != selectedParameterItem)
                        .Select(x => x.Value).ToList();
                }
                else
                {
                    parameterItemsForAllComboBoxes = comboBoxSelectedParameterAssociations
                        .Select(x => x.Value).ToList();
                }

                List<ListViewItem> listViewItemsToConsiderForComboBox = new List<ListViewItem>(listViewItems);
                // Walking backwards lets items be removed by position without skipping the one
                // that slides into a removed slot.
                for (int i = listViewItemsToConsiderForComboBox.Count - 1; i > -1; i--)
                {
                    ParameterItem associatedParameterItem = ParameterItemFunctions.GetParameterItem(listViewItemsToConsiderForComboBox[i]);
                    if (parameterItemsForAllComboBoxes.Exists(x => x == associatedParameterItem))
                    {
                        listViewItemsToConsiderForComboBox.Remove(listViewItemsToConsiderForComboBox[i]);
                    }
                }

                // Clearing also drops the selection, which is why it is restored afterwards from
                // the captured value.
                availableParameterComboBox.Items.Clear();

                // The placeholder always sits at index 0 with a null tag; its text is the same
                // string BClearUnusedParameters_Click compares against.
                ComboBoxItem notSetComboBoxItem = new ComboBoxItem("* NOT SELECTED *", null);
                availableParameterComboBox.Items.Add(notSetComboBoxItem);

                foreach (ListViewItem listViewItemToAdd in listViewItemsToConsiderForComboBox)
                {
                    ParameterItem parameterItem = ParameterItemFunctions.GetParameterItem(listViewItemToAdd);
                    string parameterItemType = (parameterItem.IsInstanceParameter ? "Instance" : "Type");
                    // Labels read Name (Instance) or Name (Type), e.g. Width (Type); an entry that
                    // Items.Contains reports as already present is not added again.
                    ComboBoxItem comboBoxItemForAvailableParameter = new ComboBoxItem($"{parameterItem.Name} ({parameterItemType})", parameterItem);
                    if (!availableParameterComboBox.Items.Contains(comboBoxItemForAvailableParameter))
                    {
                        availableParameterComboBox.Items.Add(comboBoxItemForAvailableParameter);
                    }
                }

                // The box's own choice is found again by matching both the label and the very same
                // ParameterItem reference, so another item with the same name and kind is never
                // picked; without a choice the placeholder is selected.
                if (selectedParameterItem != null)
                {
                    string selectedParameterItemType = (selectedParameterItem.IsInstanceParameter ? "Instance" : "Type");
                    ComboBoxItem comboBoxItemForSelectedParameter = new ComboBoxItem($"{selectedParameterItem.Name} ({selectedParameterItemType})", selectedParameterItem);
                    for (int i = 0; i < availableParameterComboBox.Items.Count; i++)
                    {
                        ComboBoxItem comboBoxItemExisting = (availableParameterComboBox.Items[i] as ComboBoxItem);
                        if ((comboBoxItemExisting.Text == comboBoxItemForSelectedParameter.Text) &&
                            (comboBoxItemExisting.GetTag() == comboBoxItemForSelectedParameter.GetTag()))
                        {
                            availableParameterComboBox.SelectedIndex = i;
                            break;
                        }
                    }
                }
                else
                {
                    availableParameterComboBox.SelectedItem = availableParameterComboBox.Items[0];
                }
            }
        }
    }
}
