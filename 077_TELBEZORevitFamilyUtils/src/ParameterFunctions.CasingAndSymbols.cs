/*
 * Helpers for a partial ParameterFunctions class that work on Revit family parameters. One helper
 * builds the text of a log message for a formula or value change. Another walks every family
 * parameter and every family type, recases non-blank string values with the current culture's
 * rules, writes each changed value into its own type, and then restores the type that was current
 * on entry. A third checks a value's unit symbol against spec-type symbol rows from the shared
 * dashboard data. A static constructor fixes the duplicate-suffix separator before any member of
 * the class runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using TELBEZO.Util.LoggingTools;
using System.Threading;
using System.Linq;
using TELBEZO.Revit.FamilyUtilsData;
using TELBEZO.Revit.FileReader;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;

namespace TELBEZO.Revit.FamilyUtils
{
    public partial class ParameterFunctions
    {
		/// <summary>
		/// Builds a sentence starting with "Setting " from the formula, the value and an optional
		/// parameter name; a blank name switches the wording to "any/all unlocked and editable"
		/// parameters. When the formula has non-whitespace text the value is left out of the
		/// message, so formula "a+b" with name "Width" gives: Setting the "Width" parameter
		/// "Formula" to "a+b".
		/// </summary>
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
                // A formula made only of whitespace names the target parameter but does not set
                // bCalledForFormula, so the value part can still be appended.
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

            if (
                (string.IsNullOrEmpty(sNewValue) == false) && (bCalledForFormula == false))
            {
                // The bare "Setting " prefix does not end in "and ", so " and " is added here even
                // when no formula text came before it.
                if (!message.EndsWith("and "))
                {
                    message += " and ";
                }

                // As with the formula, a whitespace-only value names the parameter without quoting
                // a value.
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

		/// <summary>
		/// Changes the casing of every non-blank string parameter value in each type and writes
		/// the new value back into that type. Errors are caught and logged, never rethrown.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ChangeAllTextParameterValueCasing(Document familyDocument, TextCasing newTextCasing, ref bool anyChangesMade, EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
        {
            string message;
            const string logTextDetailForLogEvent = @"Change all text parameter value casing";

            // A logger is created on demand so callers may pass null; it is reused for every event
            // in this call.
            if (elf == null)
            {
                elf = new EventLoggingDSFunctions(FamilyUtilsCommon.GetAssemblyVersionString());
            }

            // NoChange returns before any parameter is read; the warning is suppressed when only
            // errors are to be logged.
            if (newTextCasing == TextCasing.NoChange)
            {
                if (logOnlyErrors == false)
                {
                    message = "No change of text casing requested. Exiting function.";

                    elf.AddEventForCurrentUserAndComputer(
                        severityLevel: SeverityLevel.Warning,
                        eventDetails: message,
                        logTextDetail: logTextDetailForLogEvent
                        );
                }
                return;
            }

            try
            {
                // Casing follows the current thread's culture, so the same input can give
                // different results under different cultures; ToTitleCase leaves words that are
                // already all uppercase unchanged, e.g. "ABC def" becomes "ABC Def".
                TextInfo textInfo = Thread.CurrentThread.CurrentCulture.TextInfo;

                FamilyParametersDS parameterInfoDS;
                // The parameter rows come from GetParameters over all definition types, and each
                // row's name is used to look up the live FamilyParameter.
                parameterInfoDS = GetParameters(familyDocument, ParameterDefinitionTypes.All);

                FamilyParameter theParameter = null;
                string oldValue = null, newValue = null;
                // Kept so that the current type, which is switched for every write below, can be
                // put back after all parameters are processed.
                FamilyType originalType = familyDocument.FamilyManager.CurrentType;

                foreach (FamilyParametersDS.FamilyParameterRow paramRow in parameterInfoDS.FamilyParameter)
                {
                    theParameter = familyDocument.FamilyManager.get_Parameter(paramRow.Name);

                    // Each type's own value is read, recased and written back into that type only.
                    foreach (FamilyType familyType in familyDocument.FamilyManager.Types)
                    if (theParameter.StorageType == StorageType.String)
                    {
                        oldValue = familyType.AsString(theParameter);

                        if (string.IsNullOrWhiteSpace(oldValue) == false)
                        {
                            // A Yes/No parameter is skipped and logged at Error level, but
                            // processing goes on with the other parameters and types.
                            bool bParameterIsReadOnly = false;

                            if (theParameter.Definition.ParameterType == ParameterType.YesNo)
                            {
                                bParameterIsReadOnly = true;
                            }

                            if (bParameterIsReadOnly)
                            {
                                message = string.Format($"* Skipping the \"{theParameter.Definition.Name}\" parameter since this is a read-only \"Yes/No\" type parameter.");

                                elf.AddEventForCurrentUserAndComputer(
                                    severityLevel: SeverityLevel.Error,
                                    eventDetails: message,
                                    logTextDetail: logTextDetailForLogEvent
                                    );
                            }
                            else
                            {
                                switch (newTextCasing)
                                {
                                    case TextCasing.AllUppercase:

                                        newValue = textInfo.ToUpper(oldValue);

                                        break;

                                    case TextCasing.AllLowercase:

                                        newValue = textInfo.ToLower(oldValue);

                                        break;

                                    case TextCasing.TitleCase:

                                        newValue = textInfo.ToTitleCase(oldValue);

                                        break;

                                    // Any other casing value leaves the text as it is, so the
                                    // comparison below finds no difference and nothing is written.
                                    default:

                                        newValue = oldValue;

                                        break;
                                }


                                // Writes happen only when recasing changed the text, e.g. "hello
                                // world" under TitleCase becomes "Hello World" and is written,
                                // while "HELLO" under AllUppercase is left alone.
                                if (!(oldValue.Equals(newValue, StringComparison.InvariantCulture)))
                                {
                                    // Only this type is made current and set; a failure is logged
                                    // by the callee, and counts as a change only if the value took.
                                    familyDocument.FamilyManager.CurrentType = familyType;
                                    SetValueOnParameterForCurrentType(familyDocument, theParameter, newValue, elf, false, logOnlyErrors);
                                    if (newValue == familyType.AsString(theParameter))
                                    {
                                        // anyChangesMade is only ever set to true here and never
                                        // reset, so a value the caller passed in as true stays
                                        // true.
                                        anyChangesMade = true;
                                    }
                                }
                            }
                        }
                    }

                }

                // Restores the type that was current on entry; it sits inside the try, so it runs
                // only when the loops finish without an exception.
                familyDocument.FamilyManager.CurrentType = originalType;
            }
            catch (Exception ex)
            {
                // Every exception from the loops ends up here and is logged with its stack trace,
                // and the method returns normally.
                message = string.Format($"An error occurred while informing the casing for text parameters! {ex.Message}");

                elf.AddEventForCurrentUserAndComputer(
                    severityLevel: SeverityLevel.Error,
                    eventDetails: message,
                    logTextDetail: logTextDetailForLogEvent,
                    eventExceptionStackTrace: ex.StackTrace);
            }
        }

		/// <summary>
		/// Returns false only when the value matches no symbol row of its spec type, and only in
		/// that case are sMsg and a copy of the allowed rows filled in. Every case where no check
		/// is possible counts as valid: blank input, Text or Material, a failed or null spec
		/// lookup, or no symbol rows. allowedSymbolTypeIdRows is null for blank input, for a spec
		/// with no symbol rows and for a successful match, and an empty list for the skipped types
		/// and failed lookups.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool ValidateParameterValueSymbol(
            string sNewValue,
            ParameterType parameterType,
            out string sMsg,
            out List<DashboardDS.SymbolTypeIdRow> allowedSymbolTypeIdRows)
        {
            sMsg = string.Empty;
            bool bIsValueAndSpecTypeCombinationValid = true;

            List<DashboardDS.SymbolTypeIdRow> symbolTypeIdRows = new List<DashboardDS.SymbolTypeIdRow>();
            allowedSymbolTypeIdRows = null;

            // Null, empty and whitespace-only values are accepted before any lookup, and
            // allowedSymbolTypeIdRows stays null.
            if (
                (string.IsNullOrEmpty(sNewValue)) ||
                (string.IsNullOrEmpty(sNewValue.Trim())))
            {
                return bIsValueAndSpecTypeCombinationValid;
            }

            //This method doesn't do a valid check for parameterType == ParameterType.Text ||
            //parameterType == ParameterType.Material.
            //We'll take this opportunity and return a valid response (no check performed)
            if (
                (parameterType == ParameterType.Text) ||
                (parameterType == ParameterType.Material))
            {
                allowedSymbolTypeIdRows = new List<DashboardDS.SymbolTypeIdRow>();
                return bIsValueAndSpecTypeCombinationValid;
            }


            ForgeTypeId paramTypeId = null;

            try
            {
                //Let's get the Revit "Type" (not "class" - don't intermix ForgeType)
                //e.g., ForgeTypeId to which this Revit ParameterType correlates

                paramTypeId = RevitEnumFunctions.GetSpecTypeIdForParameterType(parameterType);
            }
            catch (Exception)
            {
                // A conversion failure is treated as "no check possible", not as an invalid value.
                allowedSymbolTypeIdRows = new List<DashboardDS.SymbolTypeIdRow>();

                return bIsValueAndSpecTypeCombinationValid;
            }

            if (paramTypeId == null)
            {
                allowedSymbolTypeIdRows = new List<DashboardDS.SymbolTypeIdRow>();

                return bIsValueAndSpecTypeCombinationValid;
            }


            // The spec TypeId is passed through ForgeUtils before it is used as the key for the
            // dashboard SpecTypeId table.
            string forgeUnitTypeIdString = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(paramTypeId.TypeId);


            DashboardDS.SpecTypeIdRow theSpecTypeIdRow = TELBEZO.Revit.FamilyUtilsData.Common.
                SharedDataDashboard.SpecTypeId.FindByTypeId(forgeUnitTypeIdString);

            if (theSpecTypeIdRow != null)
            {
                symbolTypeIdRows = theSpecTypeIdRow.GetSymbolTypeIdRows();
            }

            // No spec row, or a spec with no symbols, means there is nothing to compare against,
            // so any value passes.
            if (symbolTypeIdRows.Count == 0)
            {
                //We don't want to inform the user that he may not enter whatever pleases him
                return bIsValueAndSpecTypeCombinationValid;
            }

            bool atLeastOneAllowableCombination = false;


            // Only the value is trimmed; it and each symbol are lowercased with the current
            // culture, so "12 MM" matches the symbol "mm".
            string sNewValueTrimmedLowered = sNewValue.ToLower().Trim();

            foreach (DashboardDS.SymbolTypeIdRow theRow in symbolTypeIdRows)
            {
                // A symbol that is not prefixed has to end the value and a prefixed symbol has to
                // start it; the first row that fits ends the search. A suffix test accepts any
                // value whose tail equals the symbol, so a row "m" also matches "12 mm".
                if (theRow.IsPrefixed == false)
                {
                    if (!sNewValueTrimmedLowered.EndsWith(theRow.Symbol.ToLower()))
                    {
                        continue;
                    }

                    atLeastOneAllowableCombination = true;

                    break;

                }
                else
                {
                    if (sNewValueTrimmedLowered.StartsWith(theRow.Symbol.ToLower()))
                    {
                        atLeastOneAllowableCombination = true;

                        break;
                    }
                }
            }

            // After a failed match the message quotes the value and the parameter type, and the
            // caller receives every symbol row of the spec so it can list the accepted forms.
            if (!atLeastOneAllowableCombination)
            {
                bIsValueAndSpecTypeCombinationValid = false;

                sMsg = "The value you provided (\"" + sNewValue;

                sMsg += System.Environment.NewLine + System.Environment.NewLine;

                sMsg += "does not have proper \"Value/Unit Type\" combinination between the value and \"Spec Type\" (";

                sMsg += parameterType.ToString() +

                    System.Environment.NewLine + System.Environment.NewLine;

                sMsg += "According to the \"Revit Shared Parameters Unit and Spec Type Reference Table: .Unit.Symbol.Prefix.SpecType\"" +

                    System.Environment.NewLine + "http://thecodesite.com/conversionfactors/revit_parameter_symbols.html (Europace/Pittsburgh)" + System.Environment.NewLine +

                        System.Environment.NewLine + "The programmatic data contained on that website has been downloaded (shipped in the external resource file). " +

                        "The is also the basis for the data contained on the \"Dropdowns\" worksheet.";

                //Copy the valid \"Value/Unit Type\" combination data so that the caller can print this info, if he so desires

                allowedSymbolTypeIdRows = new List<DashboardDS.SymbolTypeIdRow>();

                // The rows are copied into a new list instead of handing back symbolTypeIdRows
                // itself.
                foreach (DashboardDS.SymbolTypeIdRow theRow in symbolTypeIdRows)
                {
                    allowedSymbolTypeIdRows.Add(theRow);
                }
            }

            return bIsValueAndSpecTypeCombinationValid;
        }

		/// <summary>
		/// Runs once before any member of ParameterFunctions is used and sets the shared
		/// duplicateSuffixSeparator to a fixed string.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static ParameterFunctions()
        {
            duplicateSuffixSeparator = "a3ee33c6-9cf9-4d83-b33b-2c6bdc2b5d2e";
        }
    }
}
