/*
 * Checks on change-parameter rows that the proposed new value carries a unit valid for the
 * parameter's spec, in the same way as the add-parameter check. Rows that are deleted, detached,
 * have no new value or have a non-blank new formula are accepted unchecked. Otherwise the shared
 * unit lookup decides. If it fails and returns candidate symbols, an optional dialog can resolve
 * the choice.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.FamilyUtils;

namespace TELBEZO.Revit.FamilyUtilsData
{
    public static class ChangeParamsDSExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NewValueUnitsOfMeasureAreValid(this ChangeParamsDS.ChangeParamRow changeParamRow,
            bool showWarningDialog, out string warningMessage, IWin32Window parentForm)
        {
            bool returnValue = true;
            warningMessage = string.Empty;

            // The row state is tested before any column is read, since reading a field of a
            // deleted DataRow throws.
            if (changeParamRow.RowState != DataRowState.Deleted &&
                changeParamRow.RowState != DataRowState.Detached &&
                !changeParamRow.IsNewValueNull())
            {
                // Check to see if we have a formula; if we do, do not check the value
                if (changeParamRow.IsNewFormulaNull() ||
                    string.IsNullOrEmpty(changeParamRow.NewFormula) ||
                    string.IsNullOrEmpty(changeParamRow.NewFormula.Trim()))
                {
                    List<DashboardDS.SymbolTypeIdRow> symbolTypeForHeader = null;

                    // Fills warningMessage and the candidate symbol rows from the NewValue text
                    // and the row's versionless spec id.
                    returnValue = Common.GetInstance().GetValueOrFormulaUnitSymbol(changeParamRow.NewValue,
                        changeParamRow.SpecTypeIdVersionless, 
                        out warningMessage, out symbolTypeForHeader);

                    // The dialog opens only when the caller allows it and at least one candidate
                    // came back; without candidates a failed check simply returns false.
                    if (!returnValue && showWarningDialog 
                        && symbolTypeForHeader != null && symbolTypeForHeader.Count > 0)
                    {
                        // we need to let the user choose between multiple soltions with the same name (e.g., inches)
                        frmSelectUnitSymbol selectUnitSymbol = new frmSelectUnitSymbol();
                        selectUnitSymbol.FreeFormPopulate(warningMessage,
                            changeParamRow.NewValue, symbolTypeForHeader);
                        selectUnitSymbol.ShowDialog(parentForm);
                        // NewValue takes the dialog's numeric value even when the user picks
                        // nothing.
                        changeParamRow.NewValue = selectUnitSymbol.SelectedNumericValue;

                        // Index 0 is not treated as a choice, so only a later entry clears the
                        // warning and makes the row pass.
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
