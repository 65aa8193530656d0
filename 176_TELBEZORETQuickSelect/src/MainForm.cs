using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.Revit.DashboardData;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Revit.DashboardDAL2019;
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
            // Any failure while reading settings is swallowed so the dialog still opens with
            // whatever state was applied before the failure.
            try
            {
                if (UserSettings.GetInstance().RememberLastWindowSizeAndPosition)
                {
                    // With exactly one screen, a saved position off the left or right edge of the
                    // primary working area falls back to 200,200; with several screens the saved
                    // position is used unchecked.
                    if (System.Windows.Forms.Screen.AllScreens.Length == 1
                        && System.Windows.Forms.Screen.PrimaryScreen != null)
                    {
                        // Example: with a working width of 1920, X of 2000 is off to the right,
                        // and X of -900 with width 800 ends at -100, off to the left; both reset
                        // to 200,200. Y is not checked.
                        if (UserSettings.GetInstance().MainFormWindowPosition.X >
                                System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width
                            || UserSettings.GetInstance().MainFormWindowPosition.X +
                                UserSettings.GetInstance().MainFormWindowSize.Width < 0)
                        {
                            this.Location = new System.Drawing.Point(200, 200);
                        }
                        else
                        {
                            // A stored zero position or zero size is treated as never saved, so
                            // the form keeps its designer defaults for that value.
                            if (UserSettings.GetInstance().MainFormWindowPosition.X != 0
                                || UserSettings.GetInstance().MainFormWindowPosition.Y != 0)
                            {
                                this.Location = UserSettings.GetInstance().MainFormWindowPosition;
                            }

                            if (UserSettings.GetInstance().MainFormWindowSize.Width != 0
                                || UserSettings.GetInstance().MainFormWindowSize.Height != 0)
                            {
                                this.Size = UserSettings.GetInstance().MainFormWindowSize;
                            }
                        }
                    }
                    else
                    {
                        if (UserSettings.GetInstance().MainFormWindowPosition.X != 0
                                || UserSettings.GetInstance().MainFormWindowPosition.Y != 0)
                        {
                            this.Location = UserSettings.GetInstance().MainFormWindowPosition;
                        }

                        if (UserSettings.GetInstance().MainFormWindowSize.Width != 0
                            || UserSettings.GetInstance().MainFormWindowSize.Height != 0)
                        {
                            this.Size = UserSettings.GetInstance().MainFormWindowSize;
                        }
                    }
                }
                else
                {
                    this.Location = new System.Drawing.Point(200, 200);
                }

                // The stored list is reversed in place before the menu is filled, so menu order
                // and queue order follow the reversed list; the queue is cleared first so entries
                // from an earlier load are not carried over.
                if(UserSettings.GetInstance().MostRecentFiles.Any())
                {
                    this.JKBPHLNKPEAMNICLBDEAPNONIEMBBEBJLNLB.Clear();
                    // List.Reverse mutates the settings instance itself, so calling LoadSettings
                    // twice flips the order back each time.
                    UserSettings.GetInstance().MostRecentFiles.Reverse();
                    PopulateMostRecentFilesMenu(UserSettings.GetInstance().MostRecentFiles);
                }

                ApplySelectionBySetting();
            }
            catch { }
        }

        /// <summary>
        /// Processes the UserSettings data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void ApplySelectionBySetting()
        {
            if (UserSettings.GetInstance().SelectionBy == SelectionBy.Category)
            {
                this.AFNAHAHCEAHOFHPBFCGBOANCKAAFADCGFFAH.Checked = true;
            }
            else
            {
                this.HLMNNCMMCBCHJPAEDNEAHGJIPLNNICLOBOGP.Checked = true;
            }

            this.AddStartScreenItems();
        }

        /// <summary>
        /// Creates version-specific buttons in the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal void AddStartScreenItems()
        {
            var startScreenItem = new UltraListViewItem();
            startScreenItem.Enabled = true;
            startScreenItem.Appearance.Image = Common.GetImage(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5576));
            startScreenItem.Appearance.BackColor = System.Drawing.Color.LightGray;
            this.EIODDGDAGKCNHOEBPDMCLPAGBOMEIFPLPBHD.ViewSettingsDetails.AllowColumnSizing = true;
            this.EIODDGDAGKCNHOEBPDMCLPAGBOMEIFPLPBHD.ViewSettingsDetails.AutoFitColumns = AutoFitColumns.ResizeAllColumns;
            this.EIODDGDAGKCNHOEBPDMCLPAGBOMEIFPLPBHD.Items.Add(startScreenItem);
        }

        /// <summary>
        /// Populates the Open menu with most recently used documents.
        /// </summary>
        /// <param name="filePaths"></param>
        [MethodImpl(MethodImplOptions.NoInlining)] private void PopulateMostRecentFilesMenu(List<string> filePaths)
        {
            foreach (var filePath in filePaths)
            {
                // Paths whose file no longer exists are dropped from both the menu and the queue,
                // so they disappear from the saved list on the next save.
                if (System.IO.File.Exists(filePath))
                {
                    var menuItem = new ToolStripMenuItem(filePath);
                    // Removing before adding keeps exactly one handler attached however many files
                    // are listed, so one click raises the handler once.
                    this.GDNNDMIBKAMHAOEEIHKOJLFPICINHJMFADMH.DropDownItemClicked -= this.MostRecentlyOpenFilesMenuItem_DropDownItemClicked;
                    this.GDNNDMIBKAMHAOEEIHKOJLFPICINHJMFADMH.DropDownItemClicked += this.MostRecentlyOpenFilesMenuItem_DropDownItemClicked;
                    this.GDNNDMIBKAMHAOEEIHKOJLFPICINHJMFADMH.DropDownItems.Add(menuItem);

                    // The queue never holds the same path twice even when the saved list repeats
                    // it, though the menu still gets one item per repeated path.
                    if (!this.JKBPHLNKPEAMNICLBDEAPNONIEMBBEBJLNLB.Contains(filePath))
                    {
                        this.JKBPHLNKPEAMNICLBDEAPNONIEMBBEBJLNLB.Enqueue(filePath);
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
                // Nothing, including selection mode and recent files, is saved while minimized or
                // maximized, so the stored bounds are always normal-state bounds.
                if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
                {
                    UserSettings.GetInstance().MainFormWindowPosition = this.Location;
                    UserSettings.GetInstance().MainFormWindowSize = this.Size;
                    // Any state other than the parameter option checked is saved as Category,
                    // matching the load side, which checks parameter for every non-Category value.
                    UserSettings.GetInstance().SelectionBy = this.HLMNNCMMCBCHJPAEDNEAHGJIPLNNICLOBOGP.Checked ? SelectionBy.Parameter : SelectionBy.Category;
                    UserSettings.GetInstance().MostRecentFiles = this.JKBPHLNKPEAMNICLBDEAPNONIEMBBEBJLNLB.ToList();
                    UserSettings.GetInstance().Save();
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
            string updateUrl = string.Empty;
            string buyNowUrl = string.Empty;

            // Failure to reach the authorization or product info services leaves both links empty,
            // and the About box is still shown.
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

            TheAboutForm.ShowDialog(this);
        }

        /// <summary>
        /// Shows the Options modal form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void ShowOptionsForm()
        {
            try
            {
                OptionsForm TheOptionsForm = new OptionsForm();
                TheOptionsForm.ShowDialog(this);
            }
            catch (Exception ExceptionObject)
            {
                Common.ShowException(ExceptionObject, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5768), this);
            }
        }

        /// <summary>
        /// Clears out contents of the Parameter, Comparison Operator and Value ComboBoxes
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void ClearParameterControls()
        {
            try
            {
                // The flag is raised while combos are reset and cleared, and lowered in finally
                // even if a reset throws.
                this.PALLBBBENNIHOKJLIBLFCLEKDDLGFFGCBHDJ = true;

                // SelectedIndex is reset before Items.Clear so selection change handlers fire
                // while the flag is up.
                this.HBPCFBCKNIBPNDCBGNEENPOPFCNILOIAJFAF.SelectedIndex = -1;
                this.HBPCFBCKNIBPNDCBGNEENPOPFCNILOIAJFAF.Items.Clear();

                this.ONDMCHCMHCEOGDNKJGCNFFEMGHPDGDLGDDGM.SelectedIndex = -1;
                this.ONDMCHCMHCEOGDNKJGCNFFEMGHPDGDLGDDGM.Items.Clear();

                this.DKNPJJHCINNEGKHMNFLJDKFGNDGEDMINLMFI.SelectedIndex = -1;
                this.DKNPJJHCINNEGKHMNFLJDKFGNDGEDMINLMFI.Items.Clear();

                this.HBPCFBCKNIBPNDCBGNEENPOPFCNILOIAJFAF.Enabled = false;
                this.ONDMCHCMHCEOGDNKJGCNFFEMGHPDGDLGDDGM.Enabled = false;
                this.DKNPJJHCINNEGKHMNFLJDKFGNDGEDMINLMFI.Enabled = false;
            }
            finally
            {
                this.PALLBBBENNIHOKJLIBLFCLEKDDLGFFGCBHDJ = false;
            }
        }

        /// <summary>
        /// Gets a list of all elements based on scope selection and selected category.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private List<Element> GetElementsInScope()
        {
            var selectedCategoryRow = ComboBoxFunctions.GetSelectedCategoryRow(this.HLJHJIKIEEBKLPEAMPKHGDEDCFJBMBMHLFFJ);

            // Callers that reach this without a category selected get an exception rather than an
            // empty list.
            if (selectedCategoryRow == null)
            {
                throw new Exception(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5852));
            }

            var builtInCategory = (BuiltInCategory)selectedCategoryRow.ID;
            var selectionScope = ComboBoxFunctions.GetSelectedScope(this.LJKBHPCFIFCBGOKODJBLECMFBKAJCPNNLFEC);
            return ElementFunctions.GetElements(
                Common.GetActiveDocument(), 
                selectionScope, 
                builtInCategory,
                this.PAMIAIAAFIEKOENLJFFPPCIPIENEHFKHDLGH);
        }

        /// <summary>
        /// Populates the Parameter combobox with categories based on the contents of the Category combobox
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopulateParameterComboBox()
        {
            DashboardDS.CategoryRow CurrentCategoryRow = ComboBoxFunctions.GetSelectedCategoryRow(this.HLJHJIKIEEBKLPEAMPKHGDEDCFJBMBMHLFFJ);

            if (CurrentCategoryRow != null)
            {
                BuiltInCategory TheBuiltInCategory = (BuiltInCategory)CurrentCategoryRow.ID;
                List<Element> TheElements = GetElementsInScope();
                ComboBoxFunctions.PopulateParameterComboBox(this.HBPCFBCKNIBPNDCBGNEENPOPFCNILOIAJFAF, TheElements, TheBuiltInCategory, true);
            }
        }

        /// <summary>
        /// Populates the Parameter Comparison Operator combobox with items based on the contents of the Parameter combobox
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopulateComparisonOperatorComboBox()
        {
            Parameter SelectedParameter = ComboBoxFunctions.GetSelectedParameter(this.HBPCFBCKNIBPNDCBGNEENPOPFCNILOIAJFAF);

            if (SelectedParameter != null)
            {
                ComboBoxFunctions.PopulateComparisonOperatorComboBox(SelectedParameter, this.ONDMCHCMHCEOGDNKJGCNFFEMGHPDGDLGDDGM, true, true);
            }
        }

        /// <summary>
        /// Populates the values combobox with the parameter values for the selected parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void PopulateValuesComboBox(Document TheDocument)
        {
            var CurrentCategoryRow = ComboBoxFunctions.GetSelectedCategoryRow(this.HLJHJIKIEEBKLPEAMPKHGDEDCFJBMBMHLFFJ);

            bool IsCurrentParameterSelected;
            Parameter CurrentParameter = ComboBoxFunctions.GetSelectedParameter(this.HBPCFBCKNIBPNDCBGNEENPOPFCNILOIAJFAF, out IsCurrentParameterSelected);

            if (CurrentCategoryRow != null
                && CurrentParameter != null)
            {
                var ElementsToUse = GetElementsInScope();

                ComboBoxFunctions.PopulateValuesComboBox(TheDocument, this.DKNPJJHCINNEGKHMNFLJDKFGNDGEDMINLMFI, CurrentParameter, IsCurrentParameterSelected, ElementsToUse);
            }
        }

        /// <summary>
        /// Applies the currently-selected scope to the controls on the dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplySelectedScope(UIDocument TheUIDocument)
        {
            this.ClearParameterControls();

            var CurrentSelectionScope = ComboBoxFunctions.GetSelectedScope(this.LJKBHPCFIFCBGOKODJBLECMFBKAJCPNNLFEC);

            // An empty current selection is reported and both scope and category go back to index
            // 0 under the flag, and categories are not rebound.
            if (CurrentSelectionScope == SelectionScope.CurrentSelection)
            {
                if (TheUIDocument.Selection.GetElementIds().Count == 0)
                {
                    TaskDialog.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5914), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5956));
                    this.PALLBBBENNIHOKJLIBLFCLEKDDLGFFGCBHDJ = true;
                    this.LJKBHPCFIFCBGOKODJBLECMFBKAJCPNNLFEC.SelectedIndex = 0;
                    this.HLJHJIKIEEBKLPEAMPKHGDEDCFJBMBMHLFFJ.SelectedIndex = 0;
                    this.PALLBBBENNIHOKJLIBLFCLEKDDLGFFGCBHDJ = false;
                    return;
                }
                
                ComboBoxFunctions.BindCategoriesComboBox(this.HLJHJIKIEEBKLPEAMPKHGDEDCFJBMBMHLFFJ, CurrentSelectionScope, TheUIDocument);
            }
            else
            {
                ComboBoxFunctions.BindCategoriesComboBox(this.HLJHJIKIEEBKLPEAMPKHGDEDCFJBMBMHLFFJ);
            }
        }

        /// <summary>
        /// Applies the currently selected category to the controls on the dialog
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void ApplySelectedCategory()
        {
            this.ClearParameterControls();

            var SelectedCategoryRow = ComboBoxFunctions.GetSelectedCategoryRow(this.HLJHJIKIEEBKLPEAMPKHGDEDCFJBMBMHLFFJ);

            if (SelectedCategoryRow == null)
            {
                return;
            }

            var ScopeToUse = ComboBoxFunctions.GetSelectedScope(this.LJKBHPCFIFCBGOKODJBLECMFBKAJCPNNLFEC);
            var CategoryToUse = (BuiltInCategory)SelectedCategoryRow.ID;
            var ElementsToUse = this.GetElementsInScope();
            // The map is updated before the count check, so it reflects an empty result as well.
            ElementFunctions.UpdateValueToElementsMap(ScopeToUse, CategoryToUse, ElementsToUse, this.PAMIAIAAFIEKOENLJFFPPCIPIENEHFKHDLGH);
            
            // With no elements, the user is told and the category resets to index 0 under the
            // flag, so the parameter combo stays disabled and empty.
            if (ElementsToUse.Count > 0)
            {
                this.HBPCFBCKNIBPNDCBGNEENPOPFCNILOIAJFAF.Enabled = true;

                this.PopulateParameterComboBox();
            }
            else
            {
                var InformationStr = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6050), SelectedCategoryRow.DisplayName);
                TaskDialog.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6144), InformationStr);

                this.ClearParameterControls();

                this.PALLBBBENNIHOKJLIBLFCLEKDDLGFFGCBHDJ = true;
                this.HLJHJIKIEEBKLPEAMPKHGDEDCFJBMBMHLFFJ.SelectedIndex = 0;
                this.PALLBBBENNIHOKJLIBLFCLEKDDLGFFGCBHDJ = false;
            }
        }

        /// <summary>
        /// Sets the enabled property of the value combobox and case-sensitivity checkbox based on the selected comparison operator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void UpdateComparisonOperatorDependentControls()
        {
            var CurrentParameterComparisonOperator = ComboBoxFunctions.GetSelectedComparisonOperator(this.ONDMCHCMHCEOGDNKJGCNFFEMGHPDGDLGDDGM);
            // The value combo is enabled only for a real operator; the case checkbox is left as it
            // was when nothing is selected.
            this.DKNPJJHCINNEGKHMNFLJDKFGNDGEDMINLMFI.Enabled = CurrentParameterComparisonOperator != null && CurrentParameterComparisonOperator.Value != ComparisonOperator.Invalid;

            if (CurrentParameterComparisonOperator != null)
            {
                this.FIALBOJNBFFALNDINLKGBOGJLPKJJIGAKDBF.Enabled = ParameterFunctions.GetCaseSensitiveOperators().Contains(CurrentParameterComparisonOperator.Value);
            }
        }

        /// <summary>
        /// Executes alternate path of logic for a case with filter data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyFilterSettingsData(UIDocument TheUIDocument, SettingsDS CurrentSettingsDS, bool NeedUserInteraction)
        {
            // Single throws unless the settings table holds exactly one row.
            bool HasSetNull = CurrentSettingsDS.Settings.Single().IsFilterNull();

            if (!HasSetNull)
            {
                this.Take_ApplySettingsData_Filter_Logic(TheUIDocument, CurrentSettingsDS, NeedUserInteraction);
            }
            else if (HasSetNull)
            {
                this.Identify_ApplySettingsData_Filter_Logic(TheUIDocument, CurrentSettingsDS, NeedUserInteraction);
            }
            
            // The tag is created after either branch runs.
            this.CreateVerificationTag(TheUIDocument);
        }
    }
}
