using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.FamilyUtilsData;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Revit.FamilyUtils
{
    /// <summary>
    /// Functions for parameters in a family.
    /// </summary>
    public partial class ParameterFunctions
    {
        #region Fields

        /// <summary>
        /// The separator that starts a suffix on a parameter name; the suffix is ignored when searching.
        /// </summary>
        private static string duplicateSuffixSeparator;

        #endregion

        #region Constructors

        #region May go away
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterFunctions" /> class.  Used in functions where a Document is not passed in.
        /// </summary>
        /// <param name="authorizationKey">The authorization key.</param>
        [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.", false)]
        public ParameterFunctions(
            string authorizationKey)
        {
            ConstructorHelperFunction(authorizationKey);
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterFunctions" /> class.  Used in functions where a Document is passed in.
        /// </summary>
        /// <param name="authorizationKey">The authorization key.</param>
        /// <param name="document">The opened family document for which this instance will be used.</param>
        public ParameterFunctions(string authorizationKey, Document document)
        {
            ConstructorHelperFunction(authorizationKey);
            // The document is passed on only after the key has been handled by the shared
            // constructor helper.
            Common.SetDocumentIfInFamilyEditorOrProjectEnvironment(document);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterFunctions" /> class.  Used in web applications.
        /// </summary>
        public ParameterFunctions()
        {
            ConstructorHelperFunction();
        }

        #endregion

        #region parameter Get methods

        /// <summary>
        /// Gets the parameter.
        /// </summary>
        /// <param name="openedFamilyDocument">The opened family document.</param>
        /// <param name="parameterName">Name of the parameter.  If it contains the duplicate suffix separator, only built-in parameters
        /// are searched and the suffix is ignored.</param>
        /// <returns>The found parameter; or null if not.</returns>
        /// <exception cref="DuplicateFamilyParameterException">Multiple parameters were found with the same name in this document using this function.</exception>
        public FamilyParameter GetParameter(Document openedFamilyDocument, string parameterName)
        {
            FamilyParameter foundParameter = null;

            // A name holding the duplicate suffix separator is taken to mean a built-in parameter,
            // so user-defined and shared parameters of the same base name are not matched.
            if (parameterName.Contains(duplicateSuffixSeparator))
            {
                foundParameter = this.GetParameter(openedFamilyDocument, parameterName, ParameterDefinitionTypes.BuiltIn);
            }
            else
            {
                foundParameter = this.GetParameter(openedFamilyDocument, parameterName, ParameterDefinitionTypes.All);
            }

            return foundParameter;
        }

        /// <summary>
        /// Gets the parameter.
        /// </summary>
        /// <param name="openedFamilyDocument">The opened family document.</param>
        /// <param name="parameterName">Name of the parameter.  Any suffix starting with the duplicate suffix separator is ignored.</param>
        /// <param name="onlyOfDefinitionTypes">Indicates that only parameters of these types will be returned.  Multiple values may be selected through the "|" operator.</param>
        /// <returns>The found parameter; or null if not.</returns>
        /// <exception cref="DuplicateFamilyParameterException">Multiple parameters were found with the same name in this document using this function.</exception>
        public FamilyParameter GetParameter(Document openedFamilyDocument, string parameterName, ParameterDefinitionTypes onlyOfDefinitionTypes)
        {
            new TELBEZO.Revit.FamilyUtilsData.Common().ValidateFamilyDocument(openedFamilyDocument);

            // Everything from the first separator onward is dropped before comparing. For example,
            // "Width" followed by the separator and "2" is searched as "Width". Later separators
            // are dropped with the suffix.
            if (parameterName.Contains(duplicateSuffixSeparator))
            {
                // IndexOf finds the first occurrence, the same one that Contains detected above.
                int indexOfReplacementPoint = parameterName.IndexOf(duplicateSuffixSeparator);
                parameterName = parameterName.Substring(0, indexOfReplacementPoint);
            }

            FamilyParameter foundParameter = null;
  
            {
                // Names are compared exactly and case-sensitively against Definition.Name.
                foreach (FamilyParameter parameter in openedFamilyDocument.FamilyManager.Parameters)
                {
                    ParameterDefinitionTypes parameterDefinitionType = GetParameterDefinitionType(parameter);

                    if (parameter.Definition.Name == parameterName)
                    {
                        // The All check comes first, so All matches every parameter whatever type
                        // GetParameterDefinitionType reports. Otherwise the flags must share at
                        // least one bit with the parameter's type.
                        if (onlyOfDefinitionTypes == ParameterDefinitionTypes.All || (onlyOfDefinitionTypes & parameterDefinitionType) != 0)
                        {
                            // The exception is thrown on the second match, without scanning the
                            // rest. A single match is returned, and no match returns null.
                            if (foundParameter != null)
                            {
                                throw new DuplicateFamilyParameterException(parameterName);
                            }

                            foundParameter = parameter;
                        }
                    }
                }
            }

            return foundParameter;
        }

        /// <summary>
        /// Gets the parameters (returned in a list) matching the indicated name and types.
        /// </summary>
        /// <param name="openedFamilyDocument">The opened family document.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="onlyOfDefinitionTypes">Indicates that only parameters of these types will be returned.  Multiple values may be selected through the "|" operator.</param>
        /// <returns>The found parameters; an empty list if none.</returns>
        /// <remarks>In the past, Revit allowed parameters to exist in a family with the same name.  This function allows the returning of multiple parameters.</remarks>
        public List<FamilyParameter> GetParametersWithSameName(Document openedFamilyDocument, string parameterName, ParameterDefinitionTypes onlyOfDefinitionTypes)
        {
            new TELBEZO.Revit.FamilyUtilsData.Common().ValidateFamilyDocument(openedFamilyDocument);

            List<FamilyParameter> foundParameters = new List<FamilyParameter>();

            foreach (FamilyParameter parameter in openedFamilyDocument.FamilyManager.Parameters)
            {
                // Unlike GetParameter, the name is not cut at the duplicate suffix separator. It
                // must match exactly, and every matching parameter is kept in FamilyManager order.
                if (parameter.Definition.Name == parameterName)
                {
                    ParameterDefinitionTypes parameterDefinitionType = GetParameterDefinitionType(parameter);

                    if (onlyOfDefinitionTypes == ParameterDefinitionTypes.All || (onlyOfDefinitionTypes & parameterDefinitionType) != 0)
                    {
                        foundParameters.Add(parameter);
                    }
                }
            }

            return foundParameters;
        }

        /// <summary>
        /// Gets the specified built-in parameter from the family owning the document.
        /// </summary>
        /// <param name="openedFamilyDocument">The opened family document.</param>
        /// <param name="builtInParameter">The built in parameter.</param>
        /// <returns>The found parameter; or null if not found.</returns>
        public Parameter GetParameter(Document openedFamilyDocument, BuiltInParameter builtInParameter)
        {
            new TELBEZO.Revit.FamilyUtilsData.Common().ValidateFamilyDocument(openedFamilyDocument);

            Parameter foundParameter = null;
            {
                Family family = openedFamilyDocument.OwnerFamily;
                // OwnerFamily can be null, and then null is returned.
                if (family != null)
                {
                    // Any exception from get_Parameter is swallowed, so the caller gets null both
                    // when the family lacks the parameter and when the lookup fails.
                    try
                    {
                        foundParameter = family.get_Parameter(builtInParameter);
                    }
                    catch
                    {
                    }
                }
            }
            return foundParameter;
        }
        #endregion

        #region sets of parameters

        /// <summary>
        /// Sets the value using either a formula or a direct value.
        /// </summary>
        /// <param name="openedFamilyDocument">The opened family document.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="formula">The formula.</param>
        /// <param name="value">The value.</param>
        /// <param name="anyChangesMade">Indicator that some values were actually changed as a result.</param>
        /// <param name="elf">The event logging data set instance used to log problems encountered while executing this function.  Note that the functionality to create central logging is not exposed in this function; therefore,
        /// this instance will not log to the central location.</param>
        /// <param name="allowExceptions">Indicates that exceptions thrown will be allowed to throw up; otherwise exceptions will be captured and added to the logging data set.</param>
        /// <param name="logOnlyErrors">Indicates that all logging should be at a warning level or higher; i.e. no information messages.</param>
        public void SetFormulaOrValueOnAllTypes(Document openedFamilyDocument, FamilyParameter parameter, string formula, string value, ref bool anyChangesMade, EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
        {
            // A log set is required here, even though the worker below would create a local one
            // when given null.
            if (elf == null)
            {
                throw new System.ArgumentNullException("elf");
            }

            // The list of types that could not be set is local and discarded. Callers of this
            // overload learn about per-type problems only through elf.
            try
            {
                List<string> typesUnableToBeSet = new List<string>();

                ApplyFormulaOrValueToTypes(openedFamilyDocument, parameter, formula, value, typesUnableToBeSet, ref anyChangesMade, elf, logOnlyErrors);
            }
            catch
            {
                // Exceptions are rethrown only when allowExceptions is set. Otherwise a failure,
                // such as the argument checks below, ends the call silently apart from whatever
                // was logged first.
                if (allowExceptions)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Sets the value using either a formula or a direct value.
        /// </summary>
        /// <param name="openedFamilyDocument">The opened family document.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="formula">The formula.</param>
        /// <param name="value">The value.</param>
        /// <param name="typesUnableToBeSet">The list of types into which no changes could be made.</param>
        [Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        public void SetFormulaOrValueOnAllTypes(Document openedFamilyDocument, FamilyParameter parameter, string formula, string value, List<string> typesUnableToBeSet)
        {
            // The change indicator is discarded; this overload only reports through
            // typesUnableToBeSet.
            bool anyChangesMade = false;
            ApplyFormulaOrValueToTypes(openedFamilyDocument, parameter, formula, value, typesUnableToBeSet, ref anyChangesMade);
        }

        /// <summary>
        /// Sets a value or a formula on all the types in the openFamilyDocument indicated, for the indicated parameter.
        /// </summary>
        /// <param name="openedFamilyDocument">The opened family document.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="formula">The formula.</param>
        /// <param name="value">The value.</param>
        /// <param name="typesUnableToBeSet">The list of types to which the value or formula could not be appllied.</param>
        /// <param name="anyChangesMade">Indicator that some values were actually changed as a result.</param>
        /// <param name="elf">The event logging data set instance used to log problems encountered while executing this function.  Note that the functionality to create central logging is not exposed in this function; therefore,
        /// this instance will not log to the central location.  If null, a local logging data set will be created.</param>
        /// <param name="logOnlyErrors">Indicates that all logging should be at an error level or higher; i.e. no information or warning messages.</param>
        /// <exception cref="ArgumentNullException">The document, the parameter or the list of types is null.
        /// - or -
        /// Either the value or the formula must be provided.</exception>
        private void ApplyFormulaOrValueToTypes(Document openedFamilyDocument, FamilyParameter parameter, string formula, string value, List<string> typesUnableToBeSet, ref bool anyChangesMade, EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
        {
            string message = string.Empty;
            string actionName = "Set Value or Formula on a Parameter";

            // With no log set, a local one is created, so every check below can log before
            // throwing.
            if (elf == null)
            {
                elf = new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions(new TELBEZO.Revit.FileReaderFunctions.Common().GetLoggingDataSetName(), true, true, true);
            }

            if (openedFamilyDocument == null)
            {
                elf.AddEventForCurrentUserAndComputer(
                                TELBEZO.Util.LoggingTools.SeverityLevel.Error,
                                "A null document was provided.",
                                actionName,
                                "");

                throw new ArgumentNullException("openedFamilyDocument");
            }

            string familyName = Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);
            if (parameter == null)
            {
                elf.AddEventForCurrentUserAndComputer(
                                TELBEZO.Util.LoggingTools.SeverityLevel.Error,
                                "A null family parameter was provided.",
                                actionName,
                                familyName);

                throw new ArgumentNullException("parameter");
            }

            if (typesUnableToBeSet == null)
            {
                elf.AddEventForCurrentUserAndComputer(
                                TELBEZO.Util.LoggingTools.SeverityLevel.Error,
                                "A null types to change list was provided.",
                                actionName,
                                familyName);

                throw new ArgumentNullException("typesUnableToBeSet");
            }

            // Empty strings count as missing here, so the exception also fires when both arguments
            // are "" and not null.
            if (string.IsNullOrEmpty(formula) && string.IsNullOrEmpty(value))
            {
                elf.AddEventForCurrentUserAndComputer(
                                TELBEZO.Util.LoggingTools.SeverityLevel.Error,
                                "Either a valid value or valid formula must be provided.",
                                actionName,
                                familyName);

                throw new ArgumentNullException("value and formula");
            }

            // Values are set per current type, so a family with no types gets one. It is named
            // after the file, or "TEMPORARY" when the path gives no usable name. This changes the
            // document, so the caller needs an open transaction.
            if (openedFamilyDocument.FamilyManager.Types.Size == 0)
            {
                // The same file-name source as familyName above is used. When it is null, empty or
                // only spaces, the fallback name is used instead.
                string str = Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);
                if (string.IsNullOrEmpty(str) || string.IsNullOrEmpty(str.Trim()))
                {
                    str = "TEMPORARY";
                }

                openedFamilyDocument.FamilyManager.NewType(str);
            }

            // The list is cleared so that it reports only the types that failed in this call.
            typesUnableToBeSet.Clear();
            // The current type is captured after any type creation above, and it is restored at
            // the end after the loop has made each type current in turn.
            FamilyType originalType = openedFamilyDocument.FamilyManager.CurrentType;
            string typeName = "";
            string currentAction = String.Empty;

            bool emptyValueReplaced = false;

            bool settingFormula = false;

            foreach (FamilyType familyType in openedFamilyDocument.FamilyManager.Types)
            {
                // This is reset per type, so the failure path restores the placeholder written for
                // this type only.
                emptyValueReplaced = false;

                try
                {
                    typeName = familyType.Name;
                }
                catch (Exception e)
                {
                    if (!logOnlyErrors)
                    {
                        elf.AddEventForCurrentUserAndComputer(
                            TELBEZO.Util.LoggingTools.SeverityLevel.Warning,
                            string.Format("There was a problem getting the type name of type: {0}.", e.Message),
                            actionName,
                            familyName);
                    }

                    // The placeholder keeps later messages identifiable when a type's name cannot
                    // be read.
                    typeName = "{ERROR: No Type Name}";
                }

                try
                {
                    // FamilyManager.Set writes to the current type, so each type must be made
                    // current first. A type that cannot be made current is recorded and skipped.
                    openedFamilyDocument.FamilyManager.CurrentType = familyType;
                }
                catch (Exception setCurrentException)
                {
                    // The message goes to the caller's list, and a separate, more detailed one
                    // goes to the log as an error. Both are written even when logOnlyErrors is
                    // set.
                    message = typeName + " - Cannot set this type current: " + (new TELBEZO.Revit.FileReaderFunctions.Common()).GetFriendlyExceptionMessage(setCurrentException.Message);
                    typesUnableToBeSet.Add(message);

                    message = String.Format("Family Name: {0}; Type Name: {1}; PROBLEM - Cannot be set as current", typeName, (new TELBEZO.Revit.FileReaderFunctions.Common()).GetFriendlyExceptionMessage(setCurrentException.Message));
                    elf.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Error, message, actionName, familyName);
                    continue;
                }

                try
                {
                    // There are three paths. A non-empty formula that is only whitespace clears
                    // the formula on every type. Any other non-empty formula is set once and the
                    // loop stops. A null or empty formula falls through to the direct value.
                    if (!String.IsNullOrEmpty(formula))
                    {
                        if (formula.Trim().Length == 0)
                        {
                            currentAction = "Wipe Out Formula";
                            settingFormula = true;
                            // There is no break in this path. The whitespace formula also reaches
                            // the value step below, so a formula of "  " with a value of "5"
                            // clears the formula and then sets 5 on each type.
                            openedFamilyDocument.FamilyManager.SetFormula(parameter, null);
                            settingFormula = false;
                            anyChangesMade = true;
                            if (!logOnlyErrors)
                            {
                                message = String.Format("Family Name: {0}; Type Name {1}; Wiped out formula.  (Formula for types processed before this one may also have been wiped out.)", parameter.Definition.Name, typeName);
                                // This is logged only when logOnlyErrors is false, and at Verbose
                                // level.
                                elf.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Verbose, message, actionName, familyName);
                            }
                        }
                        else
                        {
                            currentAction = "Set Direct Value using \"" + formula + "\"";

                            bool isYesNoParameter = false;
                            if (parameter.Definition.ParameterType == ParameterType.YesNo)
                            {
                                isYesNoParameter = true;
                            }

                            if (isYesNoParameter)
                            {
                                // The input is trimmed and lower-cased before matching. Recognized
                                // Yes/No shorthand is replaced by an always-true or always-false
                                // formula, and any other input is passed to SetFormula unchanged.
                                string normalizedFormula = formula.Trim().ToLower();
                                switch (normalizedFormula)
                                {
                                    case "yes":
                                    case "true":
                                    case "y":
                                    case "1":
                                        {
                                            formula = "1 = 1";
                                            break;
                                        }
                                    case "no":
                                    case "false":
                                    case "n":
                                    case "0":
                                        {
                                            formula = "1 = 0";
                                            break;
                                        }
                                }
                            }

                            if (parameter.StorageType == StorageType.String)
                            {
                                try
                                {
                                    // An empty string value is replaced by "0" before the formula
                                    // is set. The flag lets the failure path put the empty string
                                    // back. If reading or writing the value fails, that is ignored
                                    // and the formula is still attempted.
                                    if (string.IsNullOrEmpty(GetFamilyParameterValueAsString(openedFamilyDocument, parameter, false)))
                                    {
                                        openedFamilyDocument.FamilyManager.Set(parameter, "0");
                                        emptyValueReplaced = true;
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }

                            // The flag is true only across the SetFormula call. If it is still
                            // true in the catch, the failure came from SetFormula, and the
                            // messages get the reset note.
                            settingFormula = true;
                            openedFamilyDocument.FamilyManager.SetFormula(parameter, formula);
                            settingFormula = false;
                            anyChangesMade = true;
                            if (!logOnlyErrors)
                            {
                                message = String.Format("Family Name: {0}; Type Name: {1}; Value passed in: {2}", parameter.Definition.Name, typeName, formula);
                                elf.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Verbose, message, actionName, familyName);
                            }

                            // The loop ends after the first type whose formula is set. A formula
                            // in a family belongs to the parameter, not to one type, so it covers
                            // every type.
                            break;
                        }
                    }

                    // This path is reached by a null, empty or whitespace-only formula. A null or
                    // empty value leaves the type untouched.
                    if (string.IsNullOrEmpty(formula) || string.IsNullOrEmpty(formula.Trim()))
                    {
                        if (!String.IsNullOrEmpty(value))
                        {
                            SetValueOnParameterForCurrentTypeHelperFunction(openedFamilyDocument, parameter, value, typesUnableToBeSet, ref currentAction, elf, logOnlyErrors);

                            // anyChangesMade is only set after the helper returns without
                            // throwing.
                            anyChangesMade = true;
                        }
                    }
                }
                catch (Exception setException)
                {
                    // A failure is recorded for this type only, and the loop goes on to the next
                    // type.
                    message = typeName + " - Cannot set this type using: " + currentAction + " - " + parameter.Definition.Name + " - " + (new TELBEZO.Revit.FileReaderFunctions.Common()).GetFriendlyExceptionMessage(setException.Message) + " ...";
                    string resetMessage = " Attempting to reset back to type current.";
                    if (settingFormula)
                    {
                        message += resetMessage;
                    }

                    typesUnableToBeSet.Add(message);

                    // The log message carries the action and parameter name, while the list entry
                    // above leads with the type name.
                    message = String.Format("Action Attempted: {0}; Parameter Name: {1}; Type Set Problem - {2}",
                        currentAction, parameter.Definition.Name, (new TELBEZO.Revit.FileReaderFunctions.Common()).GetFriendlyExceptionMessage(setException.Message));

                    if (settingFormula)
                    {
                        message += resetMessage;
                    }

                    elf.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Error, message, actionName, familyName);

                    try
                    {
                        // Only the "0" placeholder written for this type is undone, and a failure
                        // while undoing it is ignored.
                        if (emptyValueReplaced)
                        {
                            openedFamilyDocument.FamilyManager.Set(parameter, string.Empty);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // The type that was current before the loop is put back, and a failure doing so is
            // ignored. When there was no current type, the last type processed stays current.
            if (originalType != null)
            {
                try
                {
                    openedFamilyDocument.FamilyManager.CurrentType = originalType;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Changes the value on a parameter for the current type of the provided family document.
        /// </summary>
        /// <param name="openedFamilyDocument">The opened family document.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="value">The value.</param>
        /// <param name="elf">The event logging data set instance used to log problems encountered while executing this function.  Note that the functionality to create central logging is not exposed in this function; therefore,
        /// this instance will not log to the central location.</param>
        /// <param name="allowExceptions">Indicates that exceptions thrown will be allowed to throw up; otherwise exceptions will be captured and added to the logging data set.</param>
        /// <param name="logOnlyErrors">Indicates that all logging should be at a warning level or higher; i.e. no information messages.</param>
        public void SetValueOnParameterForCurrentType(Document openedFamilyDocument, FamilyParameter parameter, string value, EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
        {
            // A log set is required here, even though the helper is also called with null by the
            // obsolete overload.
            if (elf == null)
            {
                throw new System.ArgumentNullException("elf");
            }

            try
            {
                List<string> typesUnableToBeSet = new List<string>();
                string currentAction = string.Empty;

                // Only the current type is changed. The type list and action text exist to satisfy
                // the helper and are discarded afterwards.
                SetValueOnParameterForCurrentTypeHelperFunction(openedFamilyDocument, parameter, value, typesUnableToBeSet, ref currentAction, elf, logOnlyErrors);
            }
            catch
            {
                if (allowExceptions)
                {
                    throw;
                }
            }
        }

        #region set parameters
        /// <summary>
        /// Sets a value directly; or calls another function that sets a formula to a non-zero or non-blank string.
        /// </summary>
        /// <param name="openedFamilyDocument">The opened family document.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="value">The value to set.  Must not be blank or null.</param>
        /// <param name="typesUnableToBeSet">Typically issues with being set are added to the current string.</param>
        /// <param name="currentAction">The current action.</param>
        [Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        public void SetValueOnParameterForCurrentType(Document openedFamilyDocument, FamilyParameter parameter, string value, List<string> typesUnableToBeSet, ref string currentAction)
        {
            // No log set is passed, and logOnlyErrors is false, so all logging levels apply.
            SetValueOnParameterForCurrentTypeHelperFunction(openedFamilyDocument, parameter, value, typesUnableToBeSet, ref currentAction, null, false);
        }
        #endregion
        #endregion
    }
}
