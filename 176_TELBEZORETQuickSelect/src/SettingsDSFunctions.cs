/*
 * Turns the current state of the Quick Select form controls into a one-row SettingsDS, and
 * serializes a SettingsDS to an XML string so settings can be compared by content. The builder
 * picks one of three row shapes. A selected filter element wins over everything else; otherwise a
 * category with no parameter is stored; otherwise a category plus a parameter condition. Columns
 * that do not belong to the chosen shape are passed placeholder values in AddSettingsRow and then
 * set to DBNull, so two settings of the same shape serialize alike whatever placeholders were
 * used.
 */
using System.Xml.Serialization;
using System.IO;

namespace TELBEZO.RET.QuickSelect
{
    class SettingsDSFunctions
    {
        internal static SettingsDS SettingsDSSelectBasedOnSelectedUIItems(
            System.Windows.Forms.ComboBox ultraComboBoxScope
            , System.Windows.Forms.ComboBox filterComboBox
            , System.Windows.Forms.ComboBox categoryComboBox
            , System.Windows.Forms.ComboBox parameterComboBox
            , System.Windows.Forms.ComboBox comparisonOperatorComboBox
            , System.Windows.Forms.ComboBox valueAsStringComboBox
            , System.Windows.Forms.CheckBox matchExactlyCheckBox
            , System.Windows.Forms.RadioButton unionRadioButton
            , System.Windows.Forms.RadioButton excludeRadioButton
            , System.Windows.Forms.RadioButton intersectionRadioButton
            )
        {
            SelectionScope scope = ComboBoxFunctions.GetSelectedScope(ultraComboBoxScope);

            Autodesk.Revit.DB.ParameterFilterElement selectedFilterElement = ComboBoxFunctions.GetSelectedFilter(filterComboBox);
            // The three combination flags are copied as they stand, one column each; nothing here
            // checks that exactly one of them is true.
            bool useUnion = unionRadioButton.Checked;
            bool useExclude = excludeRadioButton.Checked;
            bool useIntersection = intersectionRadioButton.Checked;
            SettingsDS settingsDS = new SettingsDS();

            // Filter shape: only Scope, Filter and the three combination flags carry values.
            if (selectedFilterElement != null)
            // FilterElement
            {
                // AddSettingsRow takes every column by position, so the zeros, empty strings and
                // false values here only fill slots until the Set...Null calls below replace them.
                SettingsDS.SettingsRow newSettingsRow =
                    settingsDS
                    .Settings
                    .AddSettingsRow(
                        (int)scope,
                        selectedFilterElement.Name,
                        0,
                        "",
                        false,
                        0,
                        "",
                        0,
                        false,
                        0,
                        useUnion,
                        useExclude,
                        useIntersection
                        );
                // The Category slot received 0 above; clearing it keeps a filter row free of any
                // category value.
                newSettingsRow.SetCategoryNull();
                newSettingsRow.SetParameterNameNull();
                newSettingsRow.SetIsInstanceParameterNull();
                newSettingsRow.SetComparisonOperatorNull();
                newSettingsRow.SetValueAsStringNull();
                newSettingsRow.SetValueInSystemUnitNull();
                newSettingsRow.SetMatchCaseNull();
                newSettingsRow.SetBuiltInParameterIDNull();
            }
            // END FilterElement
            else
            {
                // These lookups run only when no filter is selected. categoryRow is dereferenced
                // in both branches below, so a category must be selected by this point.
                TELBEZO.Revit.DashboardData.DashboardDS.CategoryRow categoryRow = ComboBoxFunctions.GetSelectedCategoryRow(categoryComboBox);
                bool isInstanceParameter;
                Autodesk.Revit.DB.Parameter selectedRevitParameter = ComboBoxFunctions.GetSelectedParameter(parameterComboBox, out isInstanceParameter);

                // Category shape: with no parameter chosen, only Scope, Category and the flags are
                // stored.
                if (selectedRevitParameter == null)
                // Category
                {
                    SettingsDS.SettingsRow newSettingsRow =
                        settingsDS
                        .Settings
                        .AddSettingsRow(
                            (int)scope,
                            "",
                            categoryRow.ID,
                            "",
                            false,
                            0,
                            "",
                            0,
                            false,
                            0,
                            useUnion,
                            useExclude,
                            useIntersection
                            );
                    newSettingsRow.SetFilterNull();
                    newSettingsRow.SetParameterNameNull();
                    newSettingsRow.SetIsInstanceParameterNull();
                    newSettingsRow.SetComparisonOperatorNull();
                    newSettingsRow.SetValueAsStringNull();
                    newSettingsRow.SetValueInSystemUnitNull();
                    newSettingsRow.SetMatchCaseNull();
                    newSettingsRow.SetBuiltInParameterIDNull();
                }
                // END Category
                else
                // Parameter
                {
                    // The parameter shape keeps every column except Filter. The operator is
                    // unwrapped with .Value below, so one must be selected or an
                    // InvalidOperationException is thrown.
                    ComparisonOperator? comparisonOperator =
                        ComboBoxFunctions.GetSelectedComparisonOperator(comparisonOperatorComboBox);
                    string valueAsString = string.Empty;
                    decimal? valueInSystemUnit = null;
                    // GetValue yields the typed text and, where it can, a value in system units; a
                    // null unit value becomes DBNull below.
                    ComboBoxFunctions.GetValue(
                        valueAsStringComboBox
                        , out valueAsString
                        , out valueInSystemUnit
                        );
                    bool matchExactly = matchExactlyCheckBox.Checked;
                    SettingsDS.SettingsRow newSettingsRow =
                        settingsDS
                        .Settings
                        .AddSettingsRow(
                            (int)scope,
                            "",
                            categoryRow.ID,
                            selectedRevitParameter.Definition.Name,
                            isInstanceParameter,
                            (int)comparisonOperator.Value,
                            valueAsString,
                            0, // NOTE, this value is set below. It must be set.
                            matchExactly,
                            selectedRevitParameter.Id.IntegerValue,
                            useUnion,
                            useExclude,
                            useIntersection
                            );
                    newSettingsRow.SetFilterNull();
                    // The 0 passed for ValueInSystemUnit is always overwritten here, with either
                    // the converted value or DBNull, so a parameter row never keeps that
                    // placeholder.
                    if (valueInSystemUnit == null)
                    {
                        newSettingsRow.SetValueInSystemUnitNull();
                    }
                    else
                    {
                        newSettingsRow.ValueInSystemUnit = valueInSystemUnit.Value;
                    }
                }
                // END Parameter
            }
            return settingsDS;
        }

        /// <summary>
        /// SelectionSetSettings compares these strings to detect duplicates. Any difference in a
        /// column value, including DBNull versus a placeholder, therefore makes two settings
        /// distinct.
        /// </summary>
        public static string SettingsXmlString(SettingsDS settingsDS)
        {
            System.Xml.Serialization.XmlSerializer serializer =
                    new XmlSerializer(typeof(SettingsDS));

            using (StringWriter textWriter = new StringWriter())
            {
                serializer.Serialize(textWriter, settingsDS);
                return textWriter.ToString();
            }
        }

    }
}
