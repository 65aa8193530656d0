/*
 * Wraps Revit values as ComboBoxItem entries that pair display text with the value itself. A
 * comparison operator becomes one item labelled by ComparisonOperatorFunctions.GetDescription.
 * Parameter groups become a list of items, each labelled by its dictionary key.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class ComboBoxItemFunctions
    {


        internal static ComboBoxItem GetComboBoxItemFromComparisonOperator(ComparisonOperator comparisonOperator)
        {
            // Invalid is refused before any description lookup, so every item built here holds a
            // real operator.
            if (comparisonOperator == ComparisonOperator.Invalid)
            {
                throw new ArgumentNullException(Properties.Resources.TXT_E_ComparisonOperator_Invalid);
            }
            return new ComboBoxItem(ComparisonOperatorFunctions.GetDescription(comparisonOperator), comparisonOperator);
        }


        internal static List<ComboBoxItem> LoadBuiltInParametersInGroup()
        {
            List<ComboBoxItem> cil = new List<ComboBoxItem>();
            var builtInParameterDictionary = BuiltInParameterGroupFunctions.RetGetBuiltInParameterList();

            foreach (var builtInParameterGroup in builtInParameterDictionary)
            {
                var builtInParameter = builtInParameterGroup.Value;
                // Entries mapped to INVALID are skipped, so the list can be shorter than the
                // dictionary; the remaining items keep its enumeration order.
                if (builtInParameter != BuiltInParameterGroup.INVALID)
                {
                    ComboBoxItem cboItem = new ComboBoxItem(builtInParameterGroup.Key, builtInParameter);
                    cil.Add(cboItem);
                }
            }
            return cil;
        }



    }
}
