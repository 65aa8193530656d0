/*
 * Adds a check to add-parameter rows that the typed value carries a unit valid for the parameter's
 * spec. Rows that are deleted, detached, have no value or have a non-blank formula pass without a
 * check. Otherwise GetValueOrFormulaUnitSymbol decides the result. If that fails and candidate
 * symbols come back, an optional dialog lets the user pick one, and that choice can turn the
 * result into a pass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.FamilyUtils;

namespace TELBEZO.Revit.FamilyUtilsData
{
    public static class AddParamsDSExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ValueUnitsOfMeasureAreValid(this AddParamsDS.AddParamRow addParamRow,
            bool showWarningDialog, out string warningMessage, IWin32Window parentForm)
        {
            bool returnValue = true;
            warningMessage = string.Empty;

            // Deleted and detached rows are excluded first, because reading a column of a deleted
            // row throws in a DataRow.
            if (addParamRow.RowState != DataRowState.Deleted &&
                addParamRow.RowState != DataRowState.Detached &&
                !addParamRow.IsValueNull())
            {
                // Check to see if we have a formula; if we do, do not check the value
                if (addParamRow.IsFormulaNull() ||
                    string.IsNullOrEmpty(addParamRow.Formula) ||
                    string.IsNullOrEmpty(addParamRow.Formula.Trim()))
                {
                    List<DashboardDS.SymbolTypeIdRow> symbolTypeForHeader = null;

                    // Sets the result, fills warningMessage, and returns the candidate symbol rows
                    // the dialog lists below.
                    returnValue = Common.GetInstance().GetValueOrFormulaUnitSymbol(addParamRow.Value,
                        addParamRow.SpecTypeIdVersionless, 
                        out warningMessage, out symbolTypeForHeader);

                    if (!returnValue && showWarningDialog
                        && symbolTypeForHeader != null && symbolTypeForHeader.Count > 0)
                    {
                        // we need to let the user choose between multiple soltions with the same name (e.g., inches)
                        frmSelectUnitSymbol selectUnitSymbol = new frmSelectUnitSymbol();
                        selectUnitSymbol.FreeFormPopulate(warningMessage,
                            addParamRow.Value, symbolTypeForHeader);
                        selectUnitSymbol.ShowDialog(parentForm);
                        // The row's Value is overwritten with the dialog's numeric value however
                        // the dialog closed, before the selection is checked.
                        addParamRow.Value = selectUnitSymbol.SelectedNumericValue;

                        // Only a selection past index 0 counts as a choice; index 0 leaves the
                        // result false and the warning in place.
                        if (selectUnitSymbol.fmuUnitsSymbolLookup.SelectedIndex > 0)
                        {
                            returnValue = true;
                            warningMessage = string.Empty;
                        }

                        selectUnitSymbol = null;
                    }
                }
            }

            return returnValue;
        }


    }
}
