/*
 * Manages the main Quick Select form: it restores and saves window placement, the selection mode
 * and the recent-files menu through UserSettings, and it drives a cascade of combo boxes from
 * scope to category, parameter, comparison operator and value. Each step in the cascade first
 * calls ClearParameterControls and then refills the next box from the elements that
 * GetElementsInScope returns for the chosen scope and category. The isResettingControls flag is
 * raised around programmatic index changes. selectionCache is shared between element lookup and
 * the value-to-elements map. The form also opens the user guide, About and Options dialogs and
 * chooses how saved filter settings build the tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.Revit.DashboardData;
using TELBEZO.RET.SuiteSettingsDAL;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;
using TELBEZO.Accounts.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Util.CommonDialogs;
using Infragistics.Win.UltraWinTree;
using System.IO;
using System.Reflection;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win;
using Application = Autodesk.Revit.ApplicationServices.Application;

namespace TELBEZO.RET.QuickSelect
{
    /// <summary>
    /// The main form of the Quick Select add-in.
    /// </summary>
    internal partial class MainForm : Form
    {
        /// <summary>
        /// Retrieves the platform-appropriate settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void LoadSettings()
        {
            // If reading the settings throws, the empty catch ignores the error. Location and size
            // changes already made stay in place, and later steps such as the recent files and the
            // selection mode are skipped.
            try
            {
                if (UserSettings.Settings.RememberLastWindowSizeAndPosition)
                {
                    // The off-screen test runs only when exactly one screen exists. With several
                    // screens the saved position and size are applied as stored.
                    if (System.Windows.Forms.Screen.AllScreens.Length == 1
                        && System.Windows.Forms.Screen.PrimaryScreen != null)
                    {
                        // Placement counts as off-screen when the left edge is past the
                        // working-area width or the right edge (X plus width) is left of zero. For
                        // example, X = -900 with a width of 800 gives -100, so the form falls back
                        // to (200, 200). The vertical position is not tested.
                        if (UserSettings.Settings.MainFormWindowPosition.X >
                                System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width
                            || UserSettings.Settings.MainFormWindowPosition.X +
                                UserSettings.Settings.MainFormWindowSize.Width < 0)
                        {
                            this.Location = new System.Drawing.Point(200, 200);
                        }
                        else
                        {
                            // A stored position of (0, 0) or a size of 0×0 is treated as never
                            // saved, so only nonzero values replace the designer defaults.
                            if (UserSettings.Settings.MainFormWindowPosition.X != 0
                                || UserSettings.Settings.MainFormWindowPosition.Y != 0)
                            {
                                this.Location = UserSettings.Settings.MainFormWindowPosition;
                            }

                            if (UserSettings.Settings.MainFormWindowSize.Width != 0
                                || UserSettings.Settings.MainFormWindowSize.Height != 0)
                            {
                                this.Size = UserSettings.Settings.MainFormWindowSize;
                            }
                        }
                    }
                    else
                    {
                        if (UserSettings.Settings.MainFormWindowPosition.X != 0
                                || UserSettings.Settings.MainFormWindowPosition.Y != 0)
                        {
                            this.Location = UserSettings.Settings.MainFormWindowPosition;
                        }

                        if (UserSettings.Settings.MainFormWindowSize.Width != 0
                            || UserSettings.Settings.MainFormWindowSize.Height != 0)
                        {
                            this.Size = UserSettings.Settings.MainFormWindowSize;
                        }
                    }
                }
                else
                {
                    this.Location = new System.Drawing.Point(200, 200);
                }

                // With an empty list the menu and the recentFiles queue are left untouched.
                if(UserSettings.Settings.MostRecentFiles.Any())
                {
                    // The queue is cleared before refilling so that entries from an earlier load
                    // are not kept alongside the new ones.
                    this.recentFiles.Clear();
                    // Reverse changes the stored settings list in place, so the menu and the queue
                    // are filled from the last stored path back to the first.
                    UserSettings.Settings.MostRecentFiles.Reverse();
                    PopulateMostRecentFilesMenu(UserSettings.Settings.MostRecentFiles);
                }

                // Runs whether or not any recent files exist, so the selection mode and the start
                // screen item are always applied when loading succeeds.
                ApplySelectionBySetting();
            }
            catch { }
        }

        /// <summary>
        /// Processes the UserSettings data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void ApplySelectionBySetting()
        {
            // Any SelectionBy value other than Category checks the filter radio button.
            // SaveSettings writes Parameter when that button is checked and Category otherwise.
            if (UserSettings.Settings.SelectionBy == SelectionBy.Category)
            {
                this.categoryRadioButton.Checked = true;
            }
            else
            {
                this.filterRadioButton.Checked = true;
            }

            this.AddStartScreenItems();
        }

        /// <summary>
        /// Creates version-specific buttons in the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal void AddStartScreenItems()
        {
            // Adds one enabled, light-gray item with an image. The list is not cleared first, so
            // each call appends another item.
            var startScreenItem = new UltraListViewItem();
            startScreenItem.Enabled = true;
            startScreenItem.Appearance.Image = Common.GetImage(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5576));
            startScreenItem.Appearance.BackColor = System.Drawing.Color.LightGray;
            this.settingsListView.ViewSettingsDetails.AllowColumnSizing = true;
            this.settingsListView.ViewSettingsDetails.AutoFitColumns = AutoFitColumns.ResizeAllColumns;
            this.settingsListView.Items.Add(startScreenItem);
        }

        /// <summary>
        /// Populates the Open menu with most recently used documents.
        /// </summary>
        /// <param name="filePaths"></param>
        [MethodImpl(MethodImplOptions.NoInlining)] private void PopulateMostRecentFilesMenu(List<string> filePaths)
        {
            // Paths that no longer exist on disk are skipped, so they leave both the menu and the
            // queue and are not written by the next SaveSettings.
            foreach (var filePath in filePaths)
            {
                if (System.IO.File.Exists(filePath))
                {
                    var menuItem = new ToolStripMenuItem(filePath);
                    // Removing the handler before adding it keeps a single subscription even
                    // though this runs once per file. Without the removal, one click would fire
                    // the handler once for every added file.
                    this.recentFilesMenuItem.DropDownItemClicked -= this.RecentFileMenuItem_DropDownItemClicked;
                    this.recentFilesMenuItem.DropDownItemClicked += this.RecentFileMenuItem_DropDownItemClicked;
                    this.recentFilesMenuItem.DropDownItems.Add(menuItem);

                    // A duplicated path still gets a menu item for each occurrence, but the queue
                    // keeps it only once.
                    if (!this.recentFiles.Contains(filePath))
                    {
                        this.recentFiles.Enqueue(filePath);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the platform-appropriate settings to disk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void SaveSettings()
        {
            try
            {
                // Nothing is saved unless the window state is Normal, so closing while minimized
                // or maximized keeps the previously stored placement, selection mode and recent
                // files. A minimized form's Location is not its visible position.
                if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
                {
                    UserSettings.Settings.MainFormWindowPosition = this.Location;
                    UserSettings.Settings.MainFormWindowSize = this.Size;
                    UserSettings.Settings.SelectionBy = this.filterRadioButton.Checked ? SelectionBy.Parameter : SelectionBy.Category;
                    UserSettings.Settings.MostRecentFiles = this.recentFiles.ToList();
                    // Writing the XML happens inside the try, so a failure here is silently
                    // ignored like any other error in this method.
                    UserSettings.Settings.SaveUserSettingsToXML();
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows the user guide.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void ShowUserGuide()
        {
            UserGuideFunctions.ShowUserGuide(Common.GetUserGuideName(), this);
        }

        /// <summary>
        /// Shows the modal About window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void ShowAboutForm()
        {
            // Both URLs start empty and are passed to the About form that way when the user is not
            // permitted or when the authorization or product-info calls throw. The catch lets the
            // dialog open regardless.
            string updateUrl = string.Empty;
            string buyNowUrl = string.Empty;

            try
            {
                if (Common.GetAuthorizationClient().CurrentUserIsAllowedToDownloadLatestInstaller())
                    updateUrl = Common.GetProductInfoClient().GetLatestInstallerDownloadUrl();

                if (Common.GetAuthorizationClient().CurrentUserIsAllowedToBuyNow())
                    buyNowUrl = Common.GetProductInfoClient().GetBuyNowUrl();
            }
            catch { }

            AboutForm TheAboutForm = new AboutForm(new AboutFormData(Common.GetAboutTitle(),
                Common.GetAboutProductName(),
                Common.GetAboutVersion(),
                Common.GetAboutCopyright(),
                Common.GetAboutDescription(),
                Common.GetUserGuideName(),
                Assembly.GetExecutingAssembly(),
                updateUrl,
                buyNowUrl,
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5606),
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5686))
            );

            // Shown modally with this form as owner, so the main form is blocked until the About
            // form closes.
            TheAboutForm.ShowDialog(this);
        }

        /// <summary>
        /// Shows the Options modal form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void ShowOptionsForm()
        {
            try
            {
                // Exceptions from creating or showing the Options form go to
                // Common.HandleException with this form as the owner instead of propagating.
                OptionsForm TheOptionsForm = new OptionsForm();
                TheOptionsForm.ShowDialog(this);
            }
            catch (Exception ExceptionObject)
            {
                Common.HandleException(ExceptionObject, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5768), this);
            }
        }

        /// <summary>
        /// Clears out contents of the Parameter, Comparison Operator and Value ComboBoxes
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void ClearParameterControls()
        {
            try
            {
                // The flag marks the index and item changes below as programmatic. The finally
                // block lowers it again even if clearing throws.
                this.isResettingControls = true;

                this.parameterComboBox.SelectedIndex = -1;
                this.parameterComboBox.Items.Clear();

                this.operatorComboBox.SelectedIndex = -1;
                this.operatorComboBox.Items.Clear();

                this.valueComboBox.SelectedIndex = -1;
                this.valueComboBox.Items.Clear();

                // All three boxes end up disabled. ApplySelectedCategory later re-enables the
                // parameter box, and UpdateComparisonOperatorDependentControls re-enables the
                // value box.
                this.parameterComboBox.Enabled = false;
                this.operatorComboBox.Enabled = false;
                this.valueComboBox.Enabled = false;
            }
            finally
            {
                this.isResettingControls = false;
            }
        }

        /// <summary>
        /// Gets a list of all elements based on scope selection and selected category.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private List<Element> GetElementsInScope()
        {
            // This method throws when no category is selected, so each caller shown here checks
            // the selected category row before calling it.
            var selectedCategoryRow = ComboBoxFunctions.GetSelectedCategoryRow(this.categoryComboBox);

            if (selectedCategoryRow == null)
            {
                throw new Exception(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5852));
            }

            // The row ID is cast directly to BuiltInCategory, so it must hold that enum's integer
            // value.
            var builtInCategory = (BuiltInCategory)selectedCategoryRow.ID;
            var selectionScope = ComboBoxFunctions.GetSelectedScope(this.scopeComboBox);
            // selectionCache is passed through so element lookup shares the same cache that
            // ApplySelectedCategory updates with UpdateValueToElementsMap.
            return ElementFunctions.GetElements(
                Common.GetUIDocument(), 
                selectionScope, 
                builtInCategory,
                this.selectionCache);
        }

        /// <summary>
        /// Populates the Parameter combobox with categories based on the contents of the Category combobox
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopulateParameterComboBox()
        {
            DashboardDS.CategoryRow CurrentCategoryRow = ComboBoxFunctions.GetSelectedCategoryRow(this.categoryComboBox);

            if (CurrentCategoryRow != null)
            {
                BuiltInCategory TheBuiltInCategory = (BuiltInCategory)CurrentCategoryRow.ID;
                // GetElementsInScope reads the same category box plus the scope box, so these
                // elements match TheBuiltInCategory.
                List<Element> TheElements = GetElementsInScope();
                ComboBoxFunctions.PopulateParameterComboBox(this.parameterComboBox, TheElements, TheBuiltInCategory, true);
            }
        }

        /// <summary>
        /// Populates the Parameter Comparison Operator combobox with items based on the contents of the Parameter combobox
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopulateComparisonOperatorComboBox()
        {
            Parameter SelectedParameter = ComboBoxFunctions.GetSelectedParameter(this.parameterComboBox);

            // With no parameter selected, the operator box keeps whatever it holds, which is empty
            // after ClearParameterControls.
            if (SelectedParameter != null)
            {
                ComboBoxFunctions.PopulateComparisonOperatorComboBox(SelectedParameter, this.operatorComboBox, true, true);
            }
        }

        /// <summary>
        /// Populates the values combobox with the parameter values for the selected parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void PopulateValuesComboBox(Document TheDocument)
        {
            var CurrentCategoryRow = ComboBoxFunctions.GetSelectedCategoryRow(this.categoryComboBox);

            bool IsCurrentParameterSelected;
            // The out flag reports whether a parameter is actually selected and is passed
            // unchanged to the value-population helper.
            Parameter CurrentParameter = ComboBoxFunctions.GetSelectedParameter(this.parameterComboBox, out IsCurrentParameterSelected);

            // Both a category and a parameter are required. Otherwise the value box is left as it
            // is.
            if (CurrentCategoryRow != null
                && CurrentParameter != null)
            {
                var ElementsToUse = GetElementsInScope();

                ComboBoxFunctions.PopulateValuesComboBox(TheDocument, this.valueComboBox, CurrentParameter, IsCurrentParameterSelected, ElementsToUse);
            }
        }

        /// <summary>
        /// Applies the currently-selected scope to the controls on the dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplySelectedScope(UIDocument TheUIDocument)
        {
            // Clearing first means the parameter, operator and value boxes are emptied and
            // disabled on every scope change, including the early-return path.
            this.ClearParameterControls();

            var CurrentSelectionScope = ComboBoxFunctions.GetSelectedScope(this.scopeComboBox);

            if (CurrentSelectionScope == SelectionScope.CurrentSelection)
            {
                // In current-selection scope, an empty Revit selection shows a message, resets
                // scope and category to index 0 with the flag raised, and returns without
                // rebinding the categories.
                if (TheUIDocument.Selection.GetElementIds().Count == 0)
                {
                    TaskDialog.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5914), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5956));
                    this.isResettingControls = true;
                    this.scopeComboBox.SelectedIndex = 0;
                    this.categoryComboBox.SelectedIndex = 0;
                    // The flag is lowered directly rather than in a finally block, so an exception
                    // from either index change would leave it set.
                    this.isResettingControls = false;
                    return;
                }
                
                // Only the current-selection scope binds categories from the document's selected
                // elements. Every other scope uses the overload that takes no document.
                ComboBoxFunctions.BindCategoriesComboBox(this.categoryComboBox, CurrentSelectionScope, TheUIDocument);
            }
            else
            {
                ComboBoxFunctions.BindCategoriesComboBox(this.categoryComboBox);
            }
        }

        /// <summary>
        /// Applies the currently selected category to the controls on the dialog
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void ApplySelectedCategory()
        {
            this.ClearParameterControls();

            var SelectedCategoryRow = ComboBoxFunctions.GetSelectedCategoryRow(this.categoryComboBox);

            // With no category, the method returns after clearing, leaving the dependent boxes
            // empty and disabled.
            if (SelectedCategoryRow == null)
            {
                return;
            }

            var ScopeToUse = ComboBoxFunctions.GetSelectedScope(this.scopeComboBox);
            var CategoryToUse = (BuiltInCategory)SelectedCategoryRow.ID;
            var ElementsToUse = this.GetElementsInScope();
            // The value-to-elements map is updated before the count check, so the cache reflects
            // the current scope and category even when no elements are found.
            ElementFunctions.UpdateValueToElementsMap(ScopeToUse, CategoryToUse, ElementsToUse, this.selectionCache);
            
            // PopulateParameterComboBox fetches the elements in scope again instead of reusing
            // ElementsToUse.
            if (ElementsToUse.Count > 0)
            {
                this.parameterComboBox.Enabled = true;

                this.PopulateParameterComboBox();
            }
            else
            {
                // With zero elements, the message is formatted with the category's display name.
                // The controls are then cleared again and the category is reset to index 0 with
                // the flag raised.
                var InformationStr = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6050), SelectedCategoryRow.DisplayName);
                TaskDialog.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6144), InformationStr);

                this.ClearParameterControls();

                this.isResettingControls = true;
                this.categoryComboBox.SelectedIndex = 0;
                this.isResettingControls = false;
            }
        }

        /// <summary>
        /// Sets the enabled property of the value combobox and case-sensitivity checkbox based on the selected comparison operator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void UpdateComparisonOperatorDependentControls()
        {
            var CurrentParameterComparisonOperator = ComboBoxFunctions.GetSelectedComparisonOperator(this.operatorComboBox);
            // The value box is enabled only when an operator is selected and it is not
            // ComparisonOperator.Invalid. A null operator or Invalid both disable it.
            this.valueComboBox.Enabled = CurrentParameterComparisonOperator != null && CurrentParameterComparisonOperator.Value != ComparisonOperator.Invalid;

            // When no operator is selected, the match-case checkbox keeps its previous Enabled
            // state.
            if (CurrentParameterComparisonOperator != null)
            {
                // Match case is offered only for operators listed by
                // ParameterFunctions.GetCaseSensitiveOperators.
                this.matchCaseCheckBox.Enabled = ParameterFunctions.GetCaseSensitiveOperators().Contains(CurrentParameterComparisonOperator.Value);
            }
        }

        /// <summary>
        /// Executes alternate path of logic for a case with filter data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyFilterSettingsData(UIDocument TheUIDocument, SettingsDS CurrentSettingsDS, bool NeedUserInteraction)
        {
            // Single throws unless the Settings table holds exactly one row.
            bool HasSetNull = CurrentSettingsDS.Settings.Single().IsFilterNull();

            // A non-null filter builds the main tree, and a null filter takes the path that builds
            // the tree before the value filter. Both receive the same document, data set and
            // interaction flag.
            if (!HasSetNull)
            {
                this.BuildMainTree(TheUIDocument, CurrentSettingsDS, NeedUserInteraction);
            }
            else if (HasSetNull)
            {
                this.ProgramSpecificBuildTreeBeforeValueFilter(TheUIDocument, CurrentSettingsDS, NeedUserInteraction);
            }
            
            // The verification tag is created after either branch has built the tree.
            this.CreateVerificationTag(TheUIDocument);
        }
    }
}
