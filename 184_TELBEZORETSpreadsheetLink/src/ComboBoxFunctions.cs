/*
 * Fills and reads the WinForms combo boxes of the spreadsheet-link dialog. It builds a source-type
 * list from the SourceType enum, builds background-value lists from list-view parameter items, and
 * rebuilds the comparison-operator and background-value lists when a parameter is picked. Every
 * entry is a ComboBoxItem that pairs display text with a value object, and readers get the value
 * back by type-testing that object. Background lists start with a "<No Background>" entry whose
 * value is null, added only to an empty list so it stays first. Removal matches entries by display
 * text, so adding and removing must build that text the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class ComboBoxFunctions
    {
        #region ComboBoxFunctions
        #region ComboBoxReturnValues
        #region ComboBoxReturnValues_Enums
        /// <summary>
        /// Rebuilds the list with one entry per SourceType member, in enum declaration order, using
        /// the member name as text and the enum value as the item value; SourceType.Categories is
        /// preselected, which matches the fallback of GetSourceTypeFromComboBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal
            static void             //void
                AddEnumValuesToComboboxSource(ComboBox ComboBoxObj)
        {
            //verify entry vales
            {
                if (ComboBoxObj == null)
                { throw new ArgumentNullException("ComboBoxObj"); }
            }

            //add the data to the combobox
            {
                // Clearing first lets the method run again without duplicating entries.
                ComboBoxObj.Items.Clear();
                foreach (SourceType item in Enum.GetValues(typeof(SourceType)))
                {
                    ComboBoxItem newcomboitem = new ComboBoxItem(item.ToString(), item);
                    ComboBoxObj.Items.Add(newcomboitem);

                    if (item == SourceType.Categories)
                    {
                        ComboBoxObj.SelectedItem = newcomboitem;
                    }
                }
            }
        }


        /// <summary>
        /// Falls back to SourceType.Categories when nothing is selected, when the selection is not
        /// a ComboBoxItem, or when its value is not a SourceType, so a bad selection never throws
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal
            static SourceType       //enum
                GetSourceTypeFromComboBox(ComboBox ComboBoxObj)
        {
            //verify entry vales
            {
                if (ComboBoxObj == null)
                { throw new ArgumentNullException("ComboBoxObj"); }
            }

            SourceType sourcetype = SourceType.Categories;  //default return value

            if (ComboBoxObj.SelectedItem is ComboBoxItem)
            {
                ComboBoxItem cbi = ComboBoxObj.SelectedItem as ComboBoxItem;

                if (cbi.Value is SourceType)
                {
                    sourcetype = (SourceType)cbi.Value;
                }
            }

            return sourcetype;
        }
        #endregion
        #region ComboBoxReturnValues_Values
        /// <summary>
        /// Seeds an empty background list with a "&lt;No Background&gt;" entry whose value is null
        /// and selects it; a list that already has items is left alone, so repeated calls add
        /// nothing and the default stays at index 0 when every fill goes through these methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal
            static void             //void
                AddDefaultValueToBackgroundValues(ComboBox ComboBoxObj)
        {
            //verify entry vales
            {
                if (ComboBoxObj == null)
                { throw new ArgumentNullException("ComboBoxObj"); }
            }

            //add the data to the combobox
            {
                if (ComboBoxObj.Items.Count == 0)
                {
                    ComboBoxItem newitem = new ComboBoxItem("<No Background>", null);
                    ComboBoxObj.Items.Add(newitem);
                    ComboBoxObj.SelectedItem = newitem;
                }
            }
        }
        /// <summary>
        /// A null item list returns quietly after the combo box check, while a null combo box
        /// throws; otherwise it ensures the default entry exists and appends each list-view item's
        /// parameter in list order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal
            static void             //void
                AddDefaultValueToBackgroundValues(ComboBox ComboBoxObj, List<ListViewItem> ListViewItems)
        {
            //verify entry vales
            {
                if (ComboBoxObj == null)
                { throw new ArgumentNullException("ComboBoxObj"); }

                if (ListViewItems == null)
                { return; }
            }

            //verify and add to combobox
            {
                AddDefaultValueToBackgroundValues(ComboBoxObj);

                foreach (ListViewItem lvi in ListViewItems)
                {
                    AddValueToBackgroundValues(ComboBoxObj, lvi);
                }
            }
        }

        /// <summary>
        /// Builds the entry text as the parameter name followed by Instance or Family in
        /// parentheses, so a non-instance parameter named Width shows as "Width (Family)", and
        /// stores the ParameterItem itself as the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal
            static void             //void
                AddValueToBackgroundValues(ComboBox ComboBoxObj, ListViewItem ListViewItem)
        {
            //verify entry vales
            {
                if (ComboBoxObj == null)
                { throw new ArgumentNullException("ComboBoxObj"); }

                if (ListViewItem == null)
                { throw new ArgumentNullException("ListViewItem"); }
            }

            // Called here as well, so a single add into an empty box still puts the default entry
            // first.
            AddDefaultValueToBackgroundValues(ComboBoxObj);

            //verify and add to combobox
            {
                ParameterItem pi = ParameterItemFunctions.GetParameterItemFromListViewItem(ListViewItem);
                string instanceorfamily = (pi.IsInstanceParameter) ? "Instance" : "Family";

                ComboBoxItem newitem = new ComboBoxItem(string.Format("{0} ({1})", pi.Name, instanceorfamily), pi);

                // Items.Contains compares with the item's Equals, so whether a repeated add of the
                // same parameter is skipped depends on how ComboBoxItem defines equality.
                if (!ComboBoxObj.Items.Contains(newitem))
                {
                    ComboBoxObj.Items.Add(newitem);
                }
            }
        }

        /// <summary>
        /// Removes a parameter's entry from every combo box in the list by rebuilding the same
        /// "Name (Instance)" or "Name (Family)" text that AddValueToBackgroundValues uses and
        /// matching it exactly, case included; if the two formats ever differ, nothing is removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal
            static void             //void
                RemoveValueFromBackgroundValues(List<ComboBox> ComboBoxList, ListViewItem ListViewItem)
        {
            //verify entry values
            {
                if (ComboBoxList == null)
                { throw new ArgumentNullException("ComboBoxList"); }

                if (ListViewItem == null)
                { throw new ArgumentNullException("ListViewItem"); }
            }

            //verify and remove from combobox
            {
                ParameterItem pi = ParameterItemFunctions.GetParameterItemFromListViewItem(ListViewItem);
                string instanceorfamily = (pi.IsInstanceParameter) ? "Instance" : "Family";

                string checkforme = string.Format("{0} ({1})", pi.Name, instanceorfamily);

                foreach (ComboBox cb in ComboBoxList)
                {
                    // Only the first matching entry in each box is removed; the break leaves the
                    // loop right after Remove, before the enumerator would move over the changed
                    // collection, which would throw.
                    foreach (ComboBoxItem cbi in cb.Items)
                    {
                        if (cbi.Text.Equals(checkforme, StringComparison.InvariantCulture))
                        {
                            cb.Items.Remove(cbi);
                            break;
                        }
                    }
                }

                //make sure there is a default value to select
                {
                    // After removals, a box left with a single entry, or whose selected entry was
                    // just removed, is reset to index 0, normally the "<No Background>" default.
                    foreach (ComboBox cb in ComboBoxList)
                    {
                        if (cb.Items.Count == 1 || cb.SelectedItem == null)
                        {
                            cb.SelectedIndex = 0;
                        }
                    }
                }
            }
        }
        #endregion
        #endregion
        #region ComboBoxActions
        /// <summary>
        /// Rebuilds the comparison-operator and background-value lists after a parameter is chosen.
        /// The selected item's value picks the path: a ParameterValue uses its Revit Parameter and
        /// its own BackgroundValues, and any other value is cast to a
        /// ProjectFamilyParameterDefinitionRow whose background values come from ParameterFunctions
        /// for the category selected in SelectedCategoriesLV. Both paths end by enabling the
        /// operator list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal
            static void             //void
                DoThingsWhenComparisonComboBoxChanges(ComboBox ParameterSourceCMB, ComboBox ComparisonOperatorsCMB, ComboBox BackgroundValueCMB, ListView SelectedCategoriesLV)
        {
            //verify entry vales
            {
                if (ParameterSourceCMB == null)
                { throw new ArgumentNullException("ParameterSourceCMB"); }

                if (ComparisonOperatorsCMB == null)
                { throw new ArgumentNullException("ComparisonOperatorsCMB"); }

                if (BackgroundValueCMB == null)
                { throw new ArgumentNullException("BackgroundValueCMB"); }

                if (SelectedCategoriesLV == null)
                { throw new ArgumentNullException("SelectedCategoriesLV"); }
            }

            //return comparison combo box values
            {
                // Blank parameter text leaves the other two boxes as they are.
                if (string.IsNullOrWhiteSpace(ParameterSourceCMB.Text)) { return; }

                //add the combo items to the comparison dropdown
                string paramDescription = ParameterSourceCMB.Text;

                // The direct cast expects the selected item to be a ComboBoxItem.
                var gotvalue = (ComboBoxItem)ParameterSourceCMB.SelectedItem;

                ParameterValue pv = gotvalue.Value as ParameterValue;
                if (pv != null)
                {
                    if (pv != null)    //added for clarity, gets around re shapers comments that it should be there
                    {
                        ComparisonOperatorsCMB.Items.Clear();

                        // A StorageType of None throws an exception naming the parameter, after
                        // the operator list has already been cleared.
                        if (pv.Parameter.StorageType == StorageType.None)
                        { throw new Exception("Conversion issue with parameter " + paramDescription + ". Please email this error to support@company.example."); }

                        // Only the Parameter argument is given here and the definition-row
                        // argument is null, the reverse of the second path.
                        List<ComparisonOperator> anyComparisons = ComparisonOperatorFunctions.GetComparisonOperators(null, pv.Parameter);

                        foreach (ComparisonOperator comp in anyComparisons)
                        {
                            var comboBoxItem = ComboBoxItemFunctions.CreateComboBoxItem(comp);

                            ComparisonOperatorsCMB.Items.Add(comboBoxItem);
                        }


                        // Both the typed text and the items are cleared so nothing from the
                        // previously chosen parameter survives.
                        BackgroundValueCMB.Text = string.Empty;
                        BackgroundValueCMB.Items.Clear();
                        var cati = CategoryItemFunctions.GetSelectedCategoryItem(SelectedCategoriesLV);
                        foreach (DisplayBackgroundValue dbv in pv.BackgroundValues)
                        {
                            var comboBoxItem = new ComboBoxItem(dbv.Description, dbv.BackgroundValue);

                            BackgroundValueCMB.Items.Add(comboBoxItem);
                        }
                        ComparisonOperatorsCMB.Enabled = true; //enable it since it might be disabled
                        if (ComparisonOperatorsCMB.Items.Count == 1) { ComparisonOperatorsCMB.SelectedIndex = 0; }

                        // Returning here keeps the ParameterValue case from falling through to the
                        // definition-row cast below.
                        return; //early exit
                    }
                }

                // A value of another type makes this cast throw; a null value passes the cast and
                // is caught by the check that follows.
                TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterDefinitionRow allValue = (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterDefinitionRow)gotvalue.Value;

                if (allValue == null) { throw new Exception(string.Format("Parameter {0} could not find the required data to complete this action. Please email this error to support@company.example.", paramDescription)); }

                {
                    ComparisonOperatorsCMB.Items.Clear();

                    // A storage type id of zero is treated as a conversion failure for the named
                    // parameter.
                    if (allValue.StorageTypeID == 0)
                    { throw new Exception(string.Format("Conversion issue with parameter {0}. Please email this error to support@company.example.", paramDescription)); }

                    var anyComparisons = ComparisonOperatorFunctions.GetComparisonOperators(allValue, null);

                    foreach (var comp in anyComparisons)
                    {
                        var comboBoxItem = ComboBoxItemFunctions.CreateComboBoxItem(comp);

                        ComparisonOperatorsCMB.Items.Add(comboBoxItem);
                    }
                }

                //add the values to the background value combo
                {

                    BackgroundValueCMB.Text = string.Empty;
                    BackgroundValueCMB.Items.Clear();

                    var cati = CategoryItemFunctions.GetSelectedCategoryItem(SelectedCategoriesLV);
                    // Each entry comes from a name-to-nullable-decimal dictionary, so the key
                    // becomes the display text and the item value may be null.
                    Dictionary<string, decimal?> backgroundValues = ParameterFunctions.GetBackgroundValues(allValue, cati);
                    foreach (KeyValuePair<string, decimal?> kvp in backgroundValues)
                    {
                        var comboBoxItem = new ComboBoxItem(kvp.Key, kvp.Value);

                        BackgroundValueCMB.Items.Add(comboBoxItem);
                    }
                }
                ComparisonOperatorsCMB.Enabled = true; //enable it since it might be disabled
                // With exactly one operator it is selected at once; with none or several, nothing
                // is selected.
                if (ComparisonOperatorsCMB.Items.Count == 1) { ComparisonOperatorsCMB.SelectedIndex = 0; }
            }
        }
        #endregion
        #endregion
    }
}
