using System;
using System.Runtime.CompilerServices;
using TELBEZO.RET.SpreadsheetLink.Properties;
using TELBEZO.RET.SuiteSettingsDAL;
using SpreadsheetGear;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.Licensing.Client;
using TELBEZO.Analytics.Client;
using TELBEZO.Revit.ExtensibleStorageTools;
using TELBEZO.Revit.SharedParametersFileTools;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util;
using TELBEZO.Util.CommonDialogs;
using Autodesk.Revit.DB;
using Microsoft.Win32;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using ProjectFamilyParameterDefinitionRow = TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterDefinitionRow;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormMain
    {
        /// <summary>
        /// Loads the filter options from xml settings into the UI
        /// </summary>
        /// <param name="filterRow"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFilterOptions(UserSettings2DS.FilterRow filterRow)
        {
            if (filterRow == null)
            {
                throw new ArgumentNullException("filterRow");
            }

            KBPINAMMDFCDOOABLPICPBGHHGAHNGMFEFCB.Checked = filterRow.IsPhaseCreatedFilterEnabled;
            CEJOGEPDDAAGCGMEJPLJJJBBAFGMNMBDCEHI.Checked = filterRow.IsPhaseDemolishedFilterEnabled;
            GKENHPJKDJCMPOLMGKBHPMDCFMMGGBOJAMGC.Checked = filterRow.IsPhaseExistedFilterEnabled;

            int index = 0;

            if (!filterRow.IsPhaseCreatedNameNull())
            {
                foreach (string phase in HNFKPOODKNNBIBCMFLKFIAFKKCPMJCKHALFK.Items)
                {
                    if (phase.Equals(filterRow.PhaseCreatedName))
                    {
                        HNFKPOODKNNBIBCMFLKFIAFKKCPMJCKHALFK.SelectedIndex = index;
                        break;
                    }
                    index++;
                }
            }

            if (!filterRow.IsPhaseDemolishedNameNull())
            {
                index = 0;
                foreach (string phase in MBAFKPMAHAABNIPGHELPJBKODJODFLANNKCA.Items)
                {
                    if (phase.Equals(filterRow.PhaseDemolishedName))
                    {
                        MBAFKPMAHAABNIPGHELPJBKODJODFLANNKCA.SelectedIndex = index;
                        break;
                    }
                    index++;
                }
            }

            if (!filterRow.IsPhaseExistedNameNull())
            {
                index = 0;
                foreach (string phase in KIDGJFMPCEAINJAOKJNDPLJFOLGGOBLIECBJ.Items)
                {
                    if (phase.Equals(filterRow.PhaseExistedName))
                    {
                        KIDGJFMPCEAINJAOKJNDPLJFOLGGOBLIECBJ.SelectedIndex = index;
                        break;
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Loads the parameter filter(s) into the Filter UI for the category
        /// </summary>
        /// <param name="categoryRow"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadParameterFilters(UserSettings2DS.CategoryRow categoryRow)
        {
            if (categoryRow == null)
            {
                throw new ArgumentNullException("categoryRow");
            }

            var parameterFilterRow = categoryRow.GetParameterFilterRows();
            foreach (var filterRow in parameterFilterRow)
            {
                switch (filterRow.FilterOrder)
                {
                    case 1:
                        LoadParameterFilter(filterRow,
                                            CLLLADLFNJEDABFFIIJNLJLJJBFJLOJMJEPB,
                                            IDLOKLDGKNDBIJCIIHKICCMMDAFECNLNLLGJ,
                                            GEEBADBPLNMGABHBOMOIOMNDOPEJAJCMIKKI,
                                            FAOCPELADAGDFOIJODBOBAFKHDLFHPLJOFJL);

                        break;
                    case 2:
                        LoadParameterFilter(filterRow,
                                            ONBFOMHJICBLJLHDHJPHBOPBPBBFIHMCMHKE,
                                            BIEJBHLPHLAODMIAFEJHMDOBIDIHOMKKOIDM,
                                            PCHPPIEAHBAGEAPJDNOLKAALFAFEPEHCNJPN,
                                            BIKFICIKOCBJNDAMBBLDPBONEJPPLLIILGMO);

                        break;
                    case 3:
                        LoadParameterFilter(filterRow,
                                            BOAEJOLHINAHNABOEOBFMAEEFJFJFFBDPGJH,
                                            MCMHNNKMKMONIDLPAKKJCGEBOJNMANJNNJAP,
                                            IBPJIAFOFEILGCNGJCJLNNGEBKDBPDGFOIMO,
                                            PHAOLGNPFEMPEIPILJFPKHCBIMKEMJCKIHPN);

                        break;
                    case 4:
                        LoadParameterFilter(filterRow,
                                            IEMIIKHDLBCBAKKDHHHCEFDNLPEJCEFAGBAO,
                                            LJPPFAEAKHOCEEHGFLPHNOPDFHHJJFPBEOJG,
                                            NJAKMBNEBBIPAIIGHCJONLHAFONLFBGMHPFH,
                                            EPAJFILCHLNDPFNCIPFPOBLMMJDHICCHBAGE);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// loads a parameter filter settings into UI
        /// </summary>
        /// <param name="parameterFilterRow"></param>
        /// <param name="enabledCheckBox"></param>
        /// <param name="nameComboBox"></param>
        /// <param name="comparisonComboBox"></param>
        /// <param name="valueComboBox"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadParameterFilter(UserSettings2DS.ParameterFilterRow parameterFilterRow,
                                         CheckBox enabledCheckBox,
                                         ComboBox nameComboBox,
                                         ComboBox comparisonComboBox,
                                         ComboBox valueComboBox)
        {
            enabledCheckBox.Checked = parameterFilterRow.IsFilterEnabled;

            if (!parameterFilterRow.IsFilterEnabled)
            {
                return;
            }

            foreach (var nameItem in nameComboBox.Items)
            {
                if (nameItem is ComboBoxItem)
                {
                    var comboBoxItem = nameItem as ComboBoxItem;
                    var parameterType = ((Autodesk.Revit.DB.ParameterType) parameterFilterRow.ParameterTypeID);

                    var compare = String.Format("{0} : {1}", parameterFilterRow.ParameterName, parameterType.ToString());

                    if (comboBoxItem.ToString().Equals(compare))
                    {
                        nameComboBox.SelectedItem = nameItem;
                        comparisonComboBox.Enabled = true;
                        break;
                    }
                }
            }

            foreach (var comparisonItem in comparisonComboBox.Items)
            {
                if (comparisonItem is ComboBoxItem)
                {
                    var comparisonOperator = (ComparisonOperator) (comparisonItem as ComboBoxItem).Value;
                    var filterRowCompareOp = (ComparisonOperator) parameterFilterRow.ComparisonOperatorID;
                    
                    if (comparisonOperator == filterRowCompareOp)
                    {
                        comparisonComboBox.SelectedItem = comparisonItem;
                        valueComboBox.Enabled = true;
                        break;
                    }
                }
            }

            bool valueFound = false;
            if (!parameterFilterRow.IsValueAsStringNull())
            {
                foreach (var valueItem in valueComboBox.Items)
                {
                    if (valueItem is ComboBoxItem)
                    {
                        var valueComboBoxItem = valueItem as ComboBoxItem;
                        if (valueComboBoxItem.ToString().Equals(parameterFilterRow.ValueAsString))
                        {
                            valueComboBox.SelectedItem = valueComboBoxItem;
                            valueFound = true;
                            break;
                        }
                    }
                }
                
                if (!valueFound)
                {
                    var valueItem = new ComboBoxItem(parameterFilterRow.ValueAsString, null);
                    valueComboBox.Items.Add(valueItem);
                    valueComboBox.SelectedItem = valueItem;
                }
            }
        }
    
        /// <summary>
        /// Enables or disables the controls depending on the category selection
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateControlsForCategorySelection()
        {
            bool isOnly1CategorySelected = PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.SelectedItems.Count == 1;

            SetParameterControlsEnabled(isOnly1CategorySelected);
            if (isOnly1CategorySelected)
            {
                CategoryItem categoryItem = CategoryItemFunctions.GetCategoryItem(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD);

                // Key schedules don't use the filter and intersecting options
                if (categoryItem != null && categoryItem.IsKeySchedule)
                {
                    isOnly1CategorySelected = false;
                }
            }

            SetFilterControlsEnabled(isOnly1CategorySelected);
            SetIntersectingControlsEnabled(isOnly1CategorySelected);
        }

        /// <summary>
        /// Sets gui to disable/enable buttons and what not
        /// </summary>
        /// <param name="isEnabled"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetParameterControlsEnabled(bool isEnabled)
        {
            // Disable already set parameter button, if no category is selected
            NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Enabled = isEnabled;
            NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Enabled = isEnabled;
            NLMBIOCPEJBDKACMFLHJODJPKBBGGNIDPOEI.Enabled = isEnabled;
            EPKGOAJCEKOGEJMBMONHCFCIKKBIEHJMLGIO.Enabled = isEnabled;
            JBMCPONDILGIGBHAMMJCNAKAHCPHDMKLPFJF.Enabled = isEnabled;
            OIBBDAGLGJLPHFBIDLHGLEBEJKBLKOALLOII.Enabled = isEnabled;
            FBOFIJKOMAIGDECIPOJLAJBBMJEPFFKLKKCM.Enabled = isEnabled;
            GMAIPPKAGEAACIDIKILLOPALECAMPBNFFKAI.Enabled = isEnabled;
            KKEJLPHMJKGKJEAOAPJHEFDJBBGCMFHAEMDN.Enabled = isEnabled;
        }

        /// <summary>
        /// Sets gui to disable/enable filter options
        /// </summary>
        /// <param name="isEnabled"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetFilterControlsEnabled(bool isEnabled)
        {
            // Parameter filter
            HLKLMKPJEAACMDKDNOKIGGIAMFNEABBKDLCB.Enabled = isEnabled;

            AMALMKPKALGPKBFNMJCMOADIAOJGDFJEDEIN.Enabled = isEnabled;
            if (AMALMKPKALGPKBFNMJCMOADIAOJGDFJEDEIN.Checked)
            {
                PMLBKIDKGFBAMEBPKGPKGIMJGBDGBAKKKDBC.Enabled = true;
            }
            else
            {
                PMLBKIDKGFBAMEBPKGPKGIMJGBDGBAKKKDBC.Checked = false;
                PMLBKIDKGFBAMEBPKGPKGIMJGBDGBAKKKDBC.Enabled = false;
            }

            JHEFAGIOILMONKPEDJNEMNDNBJKPDDAFDOAJ.Enabled = isEnabled;
            // Phase created
            KBPINAMMDFCDOOABLPICPBGHHGAHNGMFEFCB.Enabled = isEnabled;
            // Phase demolished
            CEJOGEPDDAAGCGMEJPLJJJBBAFGMNMBDCEHI.Enabled = isEnabled;
            // Phase existing
            GKENHPJKDJCMPOLMGKBHPMDCFMMGGBOJAMGC.Enabled = isEnabled;

            // filter match combobox
            IDMJGBBFDPCHAJAGMNPJANNPIGFHEOHKIJLE.Enabled = isEnabled;

            // Filter check boxes
            // 1
            CLLLADLFNJEDABFFIIJNLJLJJBFJLOJMJEPB.Enabled = isEnabled;
            // 2
            ONBFOMHJICBLJLHDHJPHBOPBPBBFIHMCMHKE.Enabled = isEnabled;
            // 3
            BOAEJOLHINAHNABOEOBFMAEEFJFJFFBDPGJH.Enabled = isEnabled;
            // 4
            IEMIIKHDLBCBAKKDHHHCEFDNLPEJCEFAGBAO.Enabled = isEnabled;
        }

        /// <summary>
        /// Sets gui to disable/enable intersecting options
        /// </summary>
        /// <param name="isEnabled"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetIntersectingControlsEnabled(bool isEnabled)
        {
            ALCLPMLMACNCMILHGJMCJJFMLBBOPOIPFDGF.Enabled = isEnabled;
        }

        /// <summary>
        /// Auto sizes the listview after the update is complete
        /// </summary>
        /// <param name="listView"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AutoSizeListViewColumns(ListView listView)
        {
            if (listView == null)
            {
                throw new ArgumentNullException("listView");
            }

            //we only have 1 column, but like future proofing this
            if (listView.Columns.Count > 0)
            {
                foreach (ColumnHeader header in listView.Columns)
                {
                    header.Width = -2;
                }
            }
            else if (listView.Columns.Count > 0)
            {
                listView.Columns[0].Width = -1;
            }
        }

        /// <summary>
        /// Saves the parameter filter from the UI into xml settings
        /// </summary>
        /// <param name="enabledCheckBox"></param>
        /// <param name="nameComboBox"></param>
        /// <param name="comparisonComboBox"></param>
        /// <param name="valueComboBox"></param>
        /// <param name="filterOrder"></param>
        /// <param name="userSettings2Ds"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveParameterFilter(CheckBox enabledCheckBox,
                                         ComboBox nameComboBox,
                                         ComboBox comparisonComboBox,
                                         ComboBox valueComboBox,
                                         int filterOrder,
                                         UserSettings2DS userSettings2Ds)
        {
            if (enabledCheckBox == null) 
            {
                throw new ArgumentNullException("enabledCheckBox");
            }
                
            if (nameComboBox == null) 
            {
                throw new ArgumentNullException("nameComboBox");
            }

            if (comparisonComboBox == null) 
            {
                throw new ArgumentNullException("comparisonComboBox");
            }

            if (valueComboBox == null) 
            {
                throw new ArgumentNullException("valueComboBox");
            }
            
            //1/25/2010 * Do not save if empty.
            if (String.IsNullOrWhiteSpace(nameComboBox.Text) ||
                String.IsNullOrWhiteSpace(comparisonComboBox.Text) || 
                String.IsNullOrWhiteSpace(valueComboBox.Text) ||
                IsLoading())
            {
                return;
            }

            if (!CheckDocumentValid())
            {
                return;
            }
            
            var filterCategoryRow = CategoryTableFuntions.getCategoryRow(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD, userSettings2Ds);
            var comboboxItem = (ComboBoxItem)nameComboBox.SelectedItem;

            string parameterName = String.Empty;
            bool isParameterInstance = false;
            int parameterType = 0;

            if (Common.IsMultiCategoryScheduleElement(filterCategoryRow.ElementID))
            {
                var propPair = (ParameterValue)((ComboBoxItem)nameComboBox.SelectedItem).Value;
                parameterName = propPair.Parameter.Definition.Name;
                isParameterInstance = propPair.IsInstanceParameter;
                parameterType = (int)(propPair.Parameter.Definition.ParameterType);
            }
            else
            {
                var propPair = (ProjectFamilyParameterDefinitionRow)comboboxItem.Value;
                parameterName = propPair.Name;
                isParameterInstance = propPair.IsInstance;
                parameterType = propPair.ParameterTypeID;
            }

            comboboxItem = (ComboBoxItem)comparisonComboBox.SelectedItem;

            var op = (ComparisonOperator)comboboxItem.Value;
            decimal? value = null;
            if (valueComboBox.SelectedItem is ComboBoxItem)
            {
                comboboxItem = (ComboBoxItem)valueComboBox.SelectedItem;
                if (comboboxItem != null && comboboxItem.Value != null)
                {
                    value = (decimal?)comboboxItem.Value;
                }
            }

            //2/5/2010 Added parameter type ID to the the parameter filter for now.
            ParameterFilterTableFunctions.UpdateParameterFilterRow(filterCategoryRow,
                                                                               parameterName,
                                                                               isParameterInstance,
                                                                               parameterType,
                                                                               op,
                                                                               valueComboBox.Text,
                                                                               value,
                                                                               enabledCheckBox.Checked,
                                                                               filterOrder);

            SpecifyProjectParameterNames(userSettings2Ds);
        }

        /// <summary>
        /// Replaces the parameters of the selected category with the items of the parameter list view
        /// </summary>
        /// <param name="userSettings2Ds"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveParametersFromListView(UserSettings2DS userSettings2Ds)
        {
            ParameterTableFunctions.DeleteAllParameterRowsForCategoryRow(CategoryTableFuntions.getCategoryRow(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD, userSettings2Ds));

            foreach (ListViewItem parameterAsListViewItem in NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Items)
            {
                //Create parameter (use type)
                ParameterTableFunctions.GetParameterRowFromParameterListItem(ParameterItemFunctions.GetParameterItem(parameterAsListViewItem), userSettings2Ds);
            }
        }
    
        /// <summary>
        /// Sets the gui to disable based on the enable flag. It also controls resetting filters for parameter filter
        /// </summary>
        /// <param name="isEnabled"></param>
        /// <param name="nameComboBox"></param>
        /// <param name="comparisonComboBox"></param>
        /// <param name="valueComboBox"></param>
        /// <param name="filterOrder"></param>
        /// <param name="settings"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetParameterFilterEnabled(bool isEnabled,
                                               ComboBox nameComboBox,
                                               ComboBox comparisonComboBox,
                                               ComboBox valueComboBox,
                                               int filterOrder,
                                               UserSettings2DS settings)
        {
            if (nameComboBox == null)
            {
                throw new ArgumentNullException("nameComboBox");
            }

            if (comparisonComboBox == null)
            {
                throw new ArgumentNullException("comparisonComboBox");
            }

            if (valueComboBox == null)
            {
                throw new ArgumentNullException("valueComboBox");
            }

            if (filterOrder <= 0 || filterOrder > 4)
            {
                throw new IndexOutOfRangeException("filterOrder needs to be from 1-4");
            }
            
            nameComboBox.Enabled = isEnabled;

            if (!IsLoading())
            {
                if (!CheckDocumentValid())
                {
                    return;
                }
                if (!SpreadsheetFunctions.ContinueBulkExport(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD))
                {
                    CategoryItem categoryItem = CategoryItemFunctions.GetCategoryItem(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD);
                    LoadCategoryParameters(categoryItem, settings);
                    return;
                }

                if (!isEnabled)
                {
                    //Reset the parameter filter if it changed from enabled to disable
                    if (!String.IsNullOrWhiteSpace(nameComboBox.Text))
                    {
                        //There is only one selected item 
                        var filterCategroy = CategoryTableFuntions.getCategoryRow(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD, settings);
                        if (nameComboBox.SelectedItem is ComboBoxItem)
                        {
                            var comboboxItem = nameComboBox.SelectedItem as ComboBoxItem;

                            if (comboboxItem.Value is ProjectFamilyParameterDefinitionRow)
                            {
                                var parameterDefRow = comboboxItem.Value as ProjectFamilyParameterDefinitionRow;
                                ParameterFilterTableFunctions.DeleteParameterFilterRowIfExists(filterOrder, filterCategroy, parameterDefRow, false);
                            }
                            else if (comboboxItem.Value is ParameterValue)
                            {
                                ParameterFilterTableFunctions.DeleteParameterFilterRowIfExists(filterOrder, filterCategroy, null, true);
                            }
                        }
                    }

                    if (nameComboBox.Items.Count > 0)
                    {
                        nameComboBox.SelectedIndex = 0;
                    }

                    comparisonComboBox.Enabled = false;
                    comparisonComboBox.Items.Clear();

                    valueComboBox.Enabled = false;
                    valueComboBox.Items.Clear();

                    valueComboBox.Text = String.Empty;

                    SpecifyProjectParameterNames(settings);
                }
            }
        }

        /// <summary>
        /// Saves the filter from gui into the xml settings
        /// </summary>
        /// <param name="userSettings2Ds"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveFilter(UserSettings2DS userSettings2Ds)
        {
            if (!IsLoading())
            {
                if (!CheckDocumentValid())
                {
                    return;
                }

                if (!SpreadsheetFunctions.ContinueBulkExport(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD))
                {
                    CategoryItem categoryItem = CategoryItemFunctions.GetCategoryItem(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD);
                    LoadCategoryParameters(categoryItem, userSettings2Ds);
                    return;
                }

                bool isWorksetVisible = IDMJGBBFDPCHAJAGMNPJANNPIGFHEOHKIJLE.SelectedIndex == 1;

                var c = CategoryTableFuntions.getCategoryRow(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD, userSettings2Ds);
                if (c == null)
                {
                    throw new Exception("Selected category doesn't exist");
                }

                FilterTableFunctions.UpdateFilterRowForCategory(c,
                                                                          AMALMKPKALGPKBFNMJCMOADIAOJGDFJEDEIN.Checked,
                                                                          HLKLMKPJEAACMDKDNOKIGGIAMFNEABBKDLCB.Checked,
                                                                          isWorksetVisible,
                                                                          JHEFAGIOILMONKPEDJNEMNDNBJKPDDAFDOAJ.Checked,
                                                                          KBPINAMMDFCDOOABLPICPBGHHGAHNGMFEFCB.Checked,
                                                                          HNFKPOODKNNBIBCMFLKFIAFKKCPMJCKHALFK.Text,
                                                                          CEJOGEPDDAAGCGMEJPLJJJBBAFGMNMBDCEHI.Checked,
                                                                          MBAFKPMAHAABNIPGHELPJBKODJODFLANNKCA.Text,
                                                                          GKENHPJKDJCMPOLMGKBHPMDCFMMGGBOJAMGC.Checked,
                                                                          KIDGJFMPCEAINJAOKJNDPLJFOLGGOBLIECBJ.Text,
                                                                          PMLBKIDKGFBAMEBPKGPKGIMJGBDGBAKKKDBC.Checked);
                
                SpecifyProjectParameterNames(userSettings2Ds);
            }
        }
    }
}
