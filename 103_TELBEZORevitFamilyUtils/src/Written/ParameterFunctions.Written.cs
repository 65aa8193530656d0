// ParameterFunctions members the pieces call that none of the kept pieces holds: names for the pieces' own methods
// (and for Common's family document check),
// the message key prefixes, the unit-symbol check of a value (as in 077's ValidateParameterValueSymbol, by spec type id)
// and the log text for setting a value or formula (077's BuildLogStringForSettingValueOrFormula).
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.FamilyUtilsData;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Revit.FamilyUtils
{
    public partial class ParameterFunctions
    {
        // Prefixes of the "key|text" messages (StringFunctions.StripPipingFromString drops the key).
        private const string constErrors = "ParameterFunctions.Errors.";
        private const string constMiscMsg = "ParameterFunctions.Messages.";
        private const string constTELBEZOErrors = "TELBEZO.Errors.";

        /// <summary>Separator of the numbered keys of parameters that share a name.</summary>
        private const string SameNameKeySeparator = "a3ee33c6-9cf9-4d83-b33b-2c6bdc2b5d2e";

        internal void ValidateFamilyDocument(Document openedFamilyDocument) => Common.ValidateFamilyDocument(openedFamilyDocument);

        internal ParamValuesForAllTypesDS GetAllTypesAndParameterValuesDataSet(Document openedFamilyDocument, List<string> parameterNamesToIgnore, bool autoCreateTemporaryTransaction)
            => GetAllParamValuesForAllTypes(openedFamilyDocument, parameterNamesToIgnore, autoCreateTemporaryTransaction);

        internal List<FamilyParameter> GetFamilyParametersForTypeCatalog(Document openedFamilyDocument, CreateTypeCatalogOptions options)
            => GetIncludedFamilyParameters(openedFamilyDocument, options);

        private void performAddSharedParameters(string sharedParametersFileName, AddParamsDS parametersToAdd, Document openedFamilyDocument, List<string> parameterNamesAdded,
            List<string> parametersNamesNotAdded, List<string> parametersNotFoundInSPFile, EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
            => AddSharedParametersFromDataSet(sharedParametersFileName, parametersToAdd, openedFamilyDocument, parameterNamesAdded, parametersNamesNotAdded, parametersNotFoundInSPFile, elf, logOnlyErrors);

        private void setInitialValueOrFormulaOnNewParam(Document openedFamilyDocument, FamilyParameter parameter, string formula, string value, List<string> typesUnableToBeSet,
            ref bool anyChangesMade, EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
            => SetFormulaOrValueOnAllTypes(openedFamilyDocument, parameter, formula, value, typesUnableToBeSet, ref anyChangesMade, elf, logOnlyErrors);

        private void SetValueOrFormula(Document openedFamilyDocument, FamilyParameter parameter, string formula, string value, List<string> typesUnableToBeSet,
            ref bool anyChangesMade, EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
            => SetFormulaOrValueOnAllTypes(openedFamilyDocument, parameter, formula, value, typesUnableToBeSet, ref anyChangesMade, elf, logOnlyErrors);

        private void ChangeParameters(ChangeParamsDS parametersToChange, Document openedFamilyDocument, List<string> parameterNamesChanged, List<string> parameterNamesNotChanged,
            Autodesk.Revit.ApplicationServices.Application revitApplication, EventLoggingDSFunctions elf, bool logOnlyErrors)
            => SetFamilySharedParametersCore(parametersToChange, openedFamilyDocument, parameterNamesChanged, parameterNamesNotChanged, revitApplication, elf, logOnlyErrors);

        private void SetValueOnParameterForCurrentType(Document openedFamilyDocument, FamilyParameter parameter, string value, List<string> typesUnableToBeSet,
            ref string currentAction, EventLoggingDSFunctions elf, bool logOnlyErrors)
            => SetParameterIntoCurrentFamilyType(openedFamilyDocument, parameter, value, typesUnableToBeSet, ref currentAction, elf, logOnlyErrors);

        /// <summary>
        /// True when the value ends (or, for a prefixed symbol, starts) with one of the unit symbols of its spec type, or when
        /// the value is blank or the spec type has no symbols. Otherwise false, with a message and the allowed symbols.
        /// </summary>
        internal bool GetValueOrFormulaUnitSymbol(string value, string specTypeIdVersionless, out string warningMessage, out List<DashboardDS.SymbolTypeIdRow> allowedSymbolTypeIdRows)
        {
            warningMessage = string.Empty;
            allowedSymbolTypeIdRows = null;
            if (string.IsNullOrWhiteSpace(value) || string.IsNullOrWhiteSpace(specTypeIdVersionless))
                return true;

            DashboardDS.SpecTypeIdRow specTypeIdRow = Common.GetDashboardDS().SpecTypeId.FindByTypeId(specTypeIdVersionless);
            List<DashboardDS.SymbolTypeIdRow> symbolTypeIdRows = new List<DashboardDS.SymbolTypeIdRow>();
            if (specTypeIdRow != null)
                foreach (DashboardDS.UnitTypeIdRow unitTypeIdRow in specTypeIdRow.GetUnitTypeIdRows())
                    symbolTypeIdRows.AddRange(unitTypeIdRow.GetSymbolTypeIdRows());
            if (symbolTypeIdRows.Count == 0)
                return true;

            string trimmedLowered = value.ToLower().Trim();
            foreach (DashboardDS.SymbolTypeIdRow row in symbolTypeIdRows)
            {
                if (row.IsPrefixed ? trimmedLowered.StartsWith(row.Symbol.ToLower()) : trimmedLowered.EndsWith(row.Symbol.ToLower()))
                    return true;
            }

            warningMessage = "The value you provided (\"" + value + "\") does not have a unit symbol of its spec type (" + specTypeIdVersionless + ").";
            allowedSymbolTypeIdRows = new List<DashboardDS.SymbolTypeIdRow>(symbolTypeIdRows);
            return false;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string BuildLogStringForSettingValueOrFormula(
            string sNewFormula,
            string sNewValue,
            string parameterName
            )
        {
            string message = "Setting ";

            bool bCalledForFormula = false;

            if (string.IsNullOrEmpty(sNewFormula) == false)
            {
                // A formula that is all whitespace is not treated as a formula, so the message
                // only names the target and a non-empty value can still be appended below.
                if (string.IsNullOrEmpty(sNewFormula.Trim()))
                {
                    if (string.IsNullOrWhiteSpace(parameterName))
                    {
                        message += "any/all unlocked and editable \"Parameter\" type parameters ";
                    }
                    else
                    {
                        message += "the \"" + parameterName + "\" parameter ";
                    }
                }
                else
                {
                    bCalledForFormula = true;

                    if (string.IsNullOrWhiteSpace(parameterName))
                    {
                        message += "the \"Formula\" on any/all unlocked and editable \"Parameter\" type parameters to \"" + sNewFormula + "\"";
                    }
                    else
                    {
                        message += "the \"" + parameterName + "\" parameter \"Formula\" to \"" + sNewFormula + "\"";
                    }
                }
            }

            // Formula and value are never both reported; once a real formula is set, the value is
            // left out of the message.
            if (
                (string.IsNullOrEmpty(sNewValue) == false) && (bCalledForFormula == false))
            {
                // The message never ends in "and " at this point, so " and " is always added.
                // After "Setting " alone this gives a double space, as in "Setting  and the ...".
                if (!message.EndsWith("and "))
                {
                    message += " and ";
                }

                if (string.IsNullOrEmpty(sNewValue.Trim()))
                {
                    if (string.IsNullOrWhiteSpace(parameterName))
                    {
                        message += "any/all unlocked and editable \"Parameter\" type parameters ";
                    }
                    else
                    {
                        message += "the \"" + parameterName + "\" parameter ";
                    }
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(parameterName))
                    {
                        message += "the \"Value\" on any/all unlocked and editable \"Parameter\" type parameters to \"" + sNewValue + "\"";
                    }
                    else
                    {
                        message += "the \"" + parameterName + "\" parameter \"Value\" to \"" + sNewValue + "\"";
                    }
                }
            }

            return message;
        }
    }
}
