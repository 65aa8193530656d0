using Autodesk.Revit.DB;
using TELBEZO.Util.LoggingTools;
using System;
using System.Collections.Generic;
using System.IO;

namespace TELBEZO.Revit.FamilyUtils
{
    /// <summary>
    /// This class contains utility functions related to family parameters.
    /// </summary>
    public partial class ParameterFunctions
    {
        /// <summary>
        /// Marker for text appended to a parameter name; the name lookups below cut it and
        /// everything after it off before comparing.
        /// </summary>
        private static string BuiltInParameterTextStart = "< built-in parameter: ";


        /// <summary>
        /// Constructor.  Initializes things and checks for correct setup.
        /// </summary>
        /// <param name="authorizationKey">Authorization key for using FamilyLibrary and its contained assemblies.
        /// <para />NOTE: FALLING BACK TO NOT USING A MACHINE ID.  Consider using a machine ID instead for your authorization
        /// key, especially for machines in a virtualized cluster of machines that can start and restart.</param>
        [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public ParameterFunctions(string authorizationKey)
        {
            Common.CheckAssemblyVersionAndInitialize();
            // Unlike the two-argument constructor, this one uses the work-around for machine ID
            // changes under a virtual machine.
            Common.SetupWorkAroundForMachineIDChangeUnderVM(authorizationKey);
        }

        /// <summary>
        /// Constructor.  Initializes things and checks for correct setup.
        /// </summary>
        /// <param name="authorizationKey">Authorization key for using FamilyLibrary and its contained assemblies.
        /// <para />NOTE: FALLING BACK TO NOT USING A MACHINE ID.  Consider using a machine ID instead for your authorization
        /// key, especially for machines in a virtualized cluster of machines that can start and restart.</param>
        /// <param name="document">Revit document that is open in the UI (or where pseudo-UI is being simulated) where family data is being worked with.
        /// <para />NOTE 1: The assumption is that the Revit UI is utilized and is already instantiated so that we can handle migration of file
        /// paths for a document that has gone through a file migration (localized files that no longer need to be in DCS format, for example)
        /// based on data in the user's local *.config file from the active Revit version, or UIDocument.Application.LoginUserId, if it was
        /// possible to update active Revit version's local *.config file (or it doesn't exist).
        /// <para />NOTE 2: The input document is only used for its ability to retrieve information about localization.  The focus of the tasks
        /// you are performing must be focused on openedFamilyDocument supplied to each function call after instantiation, unless you know what
        /// you are doing.</param>
        public ParameterFunctions(string authorizationKey, Document document)
        {
            Common.CheckAssemblyVersionAndInitialize();
            Common.SetupWorkAroundForMachineIDChange(authorizationKey);
            // The document is only used here, for localization; every other method works on the
            // family document passed to it.
            Common.SetupLocalizationVariables(document);
        }

        /// <summary>
        /// Constructor.  Initializes things and checks for correct setup while using a machine ID for a work-around to machine ID changes.
        /// </summary>
        public ParameterFunctions()
        {
            Common.CheckAssemblyVersionAndInitialize();
            // With no key given, the authorization key is obtained from Authorization instead.
            Authorization.GetDecodedAuthorizationKeyAndUseFileAsNeeded();
        }


        /// <summary>
        /// This function retrieves a parameter by its name.  If the name has a unique external suffix for parameter naming so it
        /// can contain special characters, the special characters are removed first.
        /// </summary>
        /// <param name="openedFamilyDocument">Family document of a RFA that has been opened in the Revit API.</param>
        /// <param name="parameterName">Parameter name in the open family.</param>
        /// <returns>Parameter if found by the given name.</returns>
        public FamilyParameter GetParameter(Document openedFamilyDocument, string parameterName)
        {
            FamilyParameter retval = null;

            // NOTE: We should never have a shared parameter retrieved this way having the exact same name as a built-in parameter.
            if (parameterName.Contains(BuiltInParameterTextStart))
            {
                retval = GetParameter(openedFamilyDocument, parameterName, ParameterDefinitionTypes.BuiltIn);
            }
            else
            {
                retval = GetParameter(openedFamilyDocument, parameterName, ParameterDefinitionTypes.All);
            }

            return retval;
        } // End GetParameter function.

        /// <summary>
        /// This function retrieves a parameter by its name, limited to the given definition types.  Any built-in parameter text
        /// appended to the name is removed before the name is compared.
        /// </summary>
        /// <param name="openedFamilyDocument">Family document of a RFA that has been opened in the Revit API.</param>
        /// <param name="parameterName">Parameter name in the open family.</param>
        /// <param name="onlyOfDefinitionTypes">ParameterDefinitionTypes the parameter must be of, or All for any definition type.</param>
        /// <returns>Parameter if found by the given name, or null if there is no match.  Throws a DuplicateFamilyParameterException
        /// if more than one parameter matches.</returns>
        public FamilyParameter GetParameter(Document openedFamilyDocument, string parameterName, ParameterDefinitionTypes onlyOfDefinitionTypes)
        {
            Common.CheckAssemblyVersionAndInitialize().ValidateFamilyDocument(openedFamilyDocument);

            FamilyParameter retval;

            // Remove the built-in parameter text so only the name of the parameter is compared.
            if (parameterName.Contains(BuiltInParameterTextStart))
            {
                // Everything from the marker on is dropped, so "Width< built-in parameter: ..." is
                // compared as "Width".
                int startIndex = parameterName.IndexOf(BuiltInParameterTextStart);
                parameterName = parameterName.Substring(0, startIndex);
            }

            retval = null;

            foreach (FamilyParameter param in openedFamilyDocument.FamilyManager.Parameters)
            {
                // Get the definition type for the parameter.
                ParameterDefinitionTypes paramDefType = GetParameterDefinitionType(param);

                // Names are compared with ordinal, case-sensitive equality.
                if (param.Definition.Name == parameterName)
                {
                    // Make sure the definition type is among any that are of the requested types, then set the variable
                    // to the parameter found or throw an exception if a duplicate is found.
                    if (onlyOfDefinitionTypes == ParameterDefinitionTypes.All || (onlyOfDefinitionTypes & paramDefType) != 0)
                    {
                        // A second match of the allowed types throws instead of returning either
                        // one, so a caller never gets an arbitrary pick between two parameters of
                        // the same name.
                        if (retval != null)
                        {
                            throw new DuplicateFamilyParameterException(parameterName);
                        }

                        retval = param;
                    }
                }
            } // End loop through all family parameters

            return retval;
        } // End GetParameter function.

        /// <summary>
        /// This function retrieves any parameters related to the given definition name in a list.
        /// </summary>
        /// <param name="openedFamilyDocument">Family document of a RFA that has been opened in the Revit API.</param>
        /// <param name="parameterName">Parameter name in the open family that may have special characters, which would be for a "two faced" unique
        /// parameter name where the actual name of the parameter has a unique external portion appended to it, but having a null family type
        /// due to a value or formula not being assigned will not have the name retrieved.</param>
        /// <param name="onlyOfDefinitionTypes">Only of ParameterDefinitionTypes from the following list or All if not null, or using all definition types if null:
        /// <para />ParameterDefinitionTypes.BuiltIn = BuiltInParameter, built-in to Revit.
        /// <para />ParameterDefinitionTypes.SharedDataType = Shared datatype in the family taken from the external shared parameter file, except on older native
        /// family parameters that existed before shared datatypes were in place in the native templates and Revit.
        /// <para />ParameterDefinitionTypes.FamilyP...= Native family parameter defined in the RFA family file only.
        /// This is the correct value when reading in legacy native family parameters that did not have shared datatypes.
        /// <para />NOTE: Native family parameters that are external shared parameters in the external shared parameter file do not report as family parameters
        /// by the Revit API, so they can be ignored.</param>
        /// <returns>List of family parameters that were used for individual types that match the given definition name.  Returns an empty list
        /// if there is no match.</returns>
        public List<FamilyParameter> GetParametersWithSameName(Document openedFamilyDocument, string parameterName, ParameterDefinitionTypes onlyOfDefinitionTypes)
        {
            Common.CheckAssemblyVersionAndInitialize().ValidateFamilyDocument(openedFamilyDocument);

            List<FamilyParameter> retval = new List<FamilyParameter>();

            foreach (FamilyParameter param in openedFamilyDocument.FamilyManager.Parameters)
            {
                if (param.Definition.Name == parameterName)
                {
                    // Get the definition type for the parameter.
                    ParameterDefinitionTypes paramDefType = GetParameterDefinitionType(param);

                    // Make sure the definition type is among any that are of the requested types, then add the parameter to the list.
                    if (onlyOfDefinitionTypes == ParameterDefinitionTypes.All || (onlyOfDefinitionTypes & paramDefType) != 0)
                    {
                        retval.Add(param);
                    }
                }
            } // End loop through all family parameters

            return retval;
        } // End GetParametersWithSameName function.

        /// <summary>
        /// This function retrieves a built-in parameter or parameter defined in another system family's type by its ID.
        /// </summary>
        /// <param name="openedFamilyDocument">Family document of a RFA that has been opened in the Revit API.</param>
        /// <param name="parameterTypeId">ForgeTypeId for a built-in type or a parameter defined in a type of another family within the
        /// input family document (defining system family ForgeTypeId fid).</param>
        /// <returns>Parameter if found by the given name.  If the type isn't accessible or doesn't exist on an existing family type
        /// instance in the system family, null is returned.</returns>
        public Parameter GetParameter(Document openedFamilyDocument, ForgeTypeId parameterTypeId)
        {
            Common.CheckAssemblyVersionAndInitialize().ValidateFamilyDocument(openedFamilyDocument);

            Parameter retval = null;

            // Get the system Family, if it has one.
            Family systemFamily = openedFamilyDocument.OwnerFamily;

            // OwnerFamily can be null, which gives a null return without trying the lookup.
            if (systemFamily != null)
            {
                try
                {
                    // Any exception from the lookup is swallowed, so an inaccessible or unknown id
                    // and a missing parameter both give null.
                    retval = systemFamily.GetParameter(parameterTypeId);
                }
                catch
                {
                    // Causes a null return below.
                }
            }

            return retval;
        } // End GetParameter function.

        /// <summary>
        /// This function sets the formula or value on an open family document  on all Revit family instances of a FamilyType. It's primary logic was put into
        /// SetFormulaOrValueOnAllTypes in an effort to improve stability, as well as the secondary logic for setting a single type's parameter value/formula.
        /// <para />NOTE: There is no generic support for field lengths being exceeded.  Any support for that will need to be done by the caller to expand
        /// support as needed.
        /// </summary>
        /// <param name="openedFamilyDocument">Family document of a RFA that has been opened in the Revit API.</param>
        /// <param name="parameter">FamilyParameter for the parameter to be evaluated that can be gotten using GetFamilyParameter.
        /// Having a null value does nothing and results in a dud return.</param>
        /// <param name="formula">If not null, string for the rule to know a numerical relationship of how the parameter's value should be.  A value
        /// of String.Empty will attempt to remove an existing formula from the parameter.  Prior to sending a string for a determinate value and
        /// assigning those values, one should first call IsDeterminate for this function to see if the value in the family can be determined
        /// and then assigned by the caller.</param>
        /// <param name="value">If formula is null, string for the current value that a non-parameter should have.  If coming via the API, a value
        /// of String.Empty for a non-built in parameter will attempt to remove an existing value from the parameter, while null does nothing and does not
        /// wipe out any potential formula.</param>
        /// <param name="anyChangesMade">bool set to false to begin with; returned true when a change was made to the type values or formulas</param>
        /// <param name="elf">Logging component to which all messaging will be appended.</param>
        /// <param name="allowExceptions">true to allow exceptions or false to not when there is an error reading the family data or writing it back.</param>
        /// <param name="logOnlyErrors">true to log messages of severity level error or worse only from this function.  Deprecated Revit version logging component logging
        /// of higher than previous severity level logged from previous calls is still left untouched.</param>
        public void SetFormulaOrValueOnAllTypes(Document openedFamilyDocument, FamilyParameter parameter, string formula, string value, ref bool anyChangesMade, EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
        {
            if (elf == null)
            {
                // Checked here rather than passed on, since the inner method would otherwise
                // create its own logging component.
                throw new ArgumentNullException("elf");
            }

            try
            {
                List<string> typesUnableToBeSet = new List<string>();

                // The list of types that could not be set is local and dropped, so a caller of
                // this overload sees failures only through the log or, with allowExceptions, an
                // exception.
                SetFormulaOrValueOnAllTypes(openedFamilyDocument, parameter, formula, value, typesUnableToBeSet, ref anyChangesMade, elf, logOnlyErrors);
            }
            catch
            {
                // With allowExceptions false every exception is swallowed, including argument
                // checks thrown by the inner method, and anyChangesMade keeps whatever the inner
                // method set before failing.
                if (allowExceptions)
                {
                    throw;
                }
            }
        } // End SetFormulaOrValueOnAllTypes function.

        /// <summary>
        /// This function sets the formula or value on an open family document  on all Revit family instances of a FamilyType. It's primary logic was put into
        /// SetFormulaOrValueOnAllTypes in an effort to improve stability, as well as the secondary logic for setting a single type's parameter value/formula.
        /// <para />NOTE: There is no generic support for field lengths being exceeded.  Any support for that will need to be done by the caller to expand
        /// support as needed.
        /// </summary>
        /// <param name="openedFamilyDocument">Family document of a RFA that has been opened in the Revit API.</param>
        /// <param name="parameter">FamilyParameter for the parameter to be evaluated that can be gotten using GetFamilyParameter.
        /// Having a null value does nothing and results in a dud return.</param>
        /// <param name="formula">If not null, string for the rule to know a numerical relationship of how the parameter's value should be.  A value
        /// of String.Empty will attempt to remove an existing formula from the parameter.  Prior to sending a string for a determinate value and
        /// assigning those values, one should first call IsDeterminate for this function to see if the value in the family can be determined
        /// and then assigned by the caller.</param>
        /// <param name="value">If formula is null, string for the current value that a non-parameter should have.  If coming via the API, a value
        /// of String.Empty for a non-built in parameter will attempt to remove an existing value from the parameter, while null does nothing and does not
        /// wipe out any potential formula.</param>
        /// <param name="typesUnableToBeSet">Empty list of strings of all revit types that are unable to be set because of an error of type.</param>
        [Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        public void SetFormulaOrValueOnAllTypes(Document openedFamilyDocument, FamilyParameter parameter, string formula, string value, List<string> typesUnableToBeSet)
        {
            bool anyChangesMade = false;

            // Passing null makes the inner method create its own logging component; changes made
            // are not reported back to the caller.
            SetFormulaOrValueOnAllTypes(openedFamilyDocument, parameter, formula, value, typesUnableToBeSet, ref anyChangesMade, null, false);
        } // End SetFormulaOrValueOnAllTypes function.

        /// <summary>
        /// This function holds the primary logic for setting a formula or value on all types of an open family document.  If the family has no
        /// types, one is created first.  A formula is set once, while a value is set on each type in turn.  The current type is restored afterwards.
        /// </summary>
        /// <param name="openedFamilyDocument">Family document of a RFA that has been opened in the Revit API.</param>
        /// <param name="parameter">FamilyParameter for the parameter to be set.</param>
        /// <param name="formula">Formula to set, or whitespace to remove an existing formula.</param>
        /// <param name="value">Value to set on each type when no formula is given.</param>
        /// <param name="typesUnableToBeSet">List that is cleared and then filled with messages for all types that could not be set.</param>
        /// <param name="anyChangesMade">Set to true when a value or formula was set or a formula was removed.</param>
        /// <param name="elf">Logging component to which all messaging will be appended, or null to create a new one.</param>
        /// <param name="logOnlyErrors">true to log messages of severity level error or worse only from this function.</param>
        private void SetFormulaOrValueOnAllTypes(Document openedFamilyDocument, FamilyParameter parameter, string formula, string value, List<string> typesUnableToBeSet, ref bool anyChangesMade, EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
        {
            string message = String.Empty;
            string source = "ParameterFunctions.SetFormulaOrValueOnAllTypes";

            if (elf == null)
            {
                // Called from the obsolete overload without a logging component, so a new one is
                // made here before any checks can log.
                elf = new EventLoggingDSFunctions(Common.GetEventLoggingConnectionString(), true, true, true);
            }

            if (openedFamilyDocument == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, "The opened family document was not supplied.", source, "Unknown family");
                throw new ArgumentNullException("openedFamilyDocument");
            }

            // PathName can be empty for an unsaved family; the resulting name is only used as the
            // source label in log entries.
            string familyName = Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);

            if (parameter == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, "The family parameter was not supplied.", source, familyName);
                throw new ArgumentNullException("parameter");
            }

            if (typesUnableToBeSet == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, "The list of types unable to be set was not supplied.", source, familyName);
                throw new ArgumentNullException("typesUnableToBeSet");
            }

            // At least one of formula and value must be non-empty; a whitespace-only formula
            // passes this check and means removal.
            if (String.IsNullOrEmpty(formula) && String.IsNullOrEmpty(value))
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, "Neither a formula nor a value was supplied.", source, familyName);
                throw new ArgumentNullException("formula", "Either a formula or a value must be supplied.");
            }

            FamilyType originalCurrentType;
            string typeName, currentAction;
            bool placeholderValueSet, settingFormula;

            // Make sure the family has at least one type to work with.
            if (openedFamilyDocument.FamilyManager.Types.Size == 0)
            {
                // A family with no types gets one named after the file, so the loop below has at
                // least one type to set values on.
                string newTypeName = Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);

                // An unsaved document or a file name of only spaces gives no usable name, so a
                // fixed name is used.
                if (String.IsNullOrEmpty(newTypeName) || String.IsNullOrEmpty(newTypeName.Trim()))
                {
                    newTypeName = "Default";
                }

                openedFamilyDocument.FamilyManager.NewType(newTypeName);
            }

            // The caller's list is emptied, so it only holds failures from this call.
            typesUnableToBeSet.Clear();
            // Read after a type may have been created above, so a family that began with no types
            // gets that new type restored as current.
            originalCurrentType = openedFamilyDocument.FamilyManager.CurrentType;
            typeName = "Unknown type";
            currentAction = String.Empty;
            placeholderValueSet = false;
            settingFormula = false;

            foreach (FamilyType familyType in openedFamilyDocument.FamilyManager.Types)
            {
                placeholderValueSet = false;

                try
                {
                    typeName = familyType.Name;
                }
                catch (Exception ex)
                {
                    if (!logOnlyErrors)
                    {
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Warning, String.Format("Unable to read the name of a family type: {0}", ex.Message), source, familyName);
                    }

                    typeName = "Type with unreadable name";
                }

                try
                {
                    openedFamilyDocument.FamilyManager.CurrentType = familyType;
                }
                catch (Exception ex)
                {
                    message = typeName + " could not be made the current type: " + Common.GetStringFunctions().CleanExceptionMessage(ex.Message);
                    typesUnableToBeSet.Add(message);
                    message = String.Format("Unable to make type {0} the current type: {1}", typeName, Common.GetStringFunctions().CleanExceptionMessage(ex.Message));
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, message, source, familyName);
                    // Without a current type nothing can be set for this type, so it is recorded
                    // as a failure and the loop moves on to the next type.
                    continue;
                }

                try
                {
                    // An empty formula is already screened out above, so a whitespace-only string
                    // here is the signal to remove the formula; it is passed to SetFormula as null
                    // and this branch does not break, so the removal is repeated for every type.
                    if (!String.IsNullOrEmpty(formula))
                    {
                        if (formula.Trim().Length == 0)
                        {
                            currentAction = "removing the formula";
                            settingFormula = true;
                            openedFamilyDocument.FamilyManager.SetFormula(parameter, null);
                            settingFormula = false;
                            anyChangesMade = true;

                            if (!logOnlyErrors)
                            {
                                message = String.Format("Removed the formula of parameter {0} for type {1}.", parameter.Definition.Name, typeName);
                                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, message, source, familyName);
                            }
                        }
                        else
                        {
                            currentAction = "setting the formula '" + formula + "'";

                            bool isYesNoParameter = false;
                            ForgeTypeId dataType = null;

                            try
                            {
                                dataType = parameter.Definition.GetDataType();
                            }
                            catch
                            {
                                // Treated as not being a Yes/No parameter.
                            }

                            if (dataType != null && dataType == SpecTypeId.Boolean.YesNo)
                            {
                                isYesNoParameter = true;
                            }

                            // Turn Yes/No text into a formula that evaluates to true or false.
                            if (isYesNoParameter)
                            {
                                // Only these eight spellings are rewritten, compared after
                                // trimming and lowercasing; any other text, such as "Yes please",
                                // is passed to SetFormula unchanged.
                                switch (formula.Trim().ToLower())
                                {
                                    case "yes":
                                    case "true":
                                    case "y":
                                    case "1":
                                        // An always-true comparison, so each type evaluates to
                                        // Yes.
                                        formula = "1 = 1";
                                        break;
                                    case "no":
                                    case "false":
                                    case "n":
                                    case "0":
                                        // An always-false comparison, so each type evaluates to
                                        // No.
                                        formula = "1 = 0";
                                        break;
                                }
                            }

                            // Text parameters without a value get a placeholder value before the formula is set.
                            if (parameter.StorageType == StorageType.String)
                            {
                                try
                                {
                                    // The placeholder is only written when the current text value
                                    // reads back null or empty; a failure while reading or writing
                                    // is swallowed so the formula is still tried.
                                    if (String.IsNullOrEmpty(GetFamilyParameterValueAsString(openedFamilyDocument, parameter, false)))
                                    {
                                        // Records the placeholder so the catch block below can
                                        // clear it again if setting the formula fails.
                                        openedFamilyDocument.FamilyManager.Set(parameter, " ");
                                        placeholderValueSet = true;
                                    }
                                }
                                catch
                                {
                                    // The formula is still attempted below.
                                }
                            }

                            settingFormula = true;
                            // The loop ends after this call, so only the first type is made
                            // current before the formula is set; the value branch below is skipped
                            // because the formula is not blank.
                            openedFamilyDocument.FamilyManager.SetFormula(parameter, formula);
                            settingFormula = false;
                            anyChangesMade = true;

                            if (!logOnlyErrors)
                            {
                                message = String.Format("Set the formula of parameter {0} for type {1} to {2}.", parameter.Definition.Name, typeName, formula);
                                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, message, source, familyName);
                            }

                            // A formula applies to all types, so it only needs to be set once.
                            break;
                        }
                    }

                    // Also true for a whitespace-only formula, so after a formula is removed a
                    // non-empty value is still set on the same type in the same pass.
                    if (String.IsNullOrEmpty(formula) || String.IsNullOrEmpty(formula.Trim()))
                    {
                        if (!String.IsNullOrEmpty(value))
                        {
                            SetValueOnParameterForCurrentType(openedFamilyDocument, parameter, value, typesUnableToBeSet, ref currentAction, elf, logOnlyErrors);
                            // Set to true once the call returns without throwing, even if that
                            // call added entries to typesUnableToBeSet.
                            anyChangesMade = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The failure is recorded per type and the loop goes on, so one bad type does
                    // not stop the remaining types from being set.
                    message = typeName + " failed while " + currentAction + " for parameter " + parameter.Definition.Name + ": " + Common.GetStringFunctions().CleanExceptionMessage(ex.Message) + ".";
                    string formulaHint = " Check that the formula only refers to existing parameters with compatible units and that it does not create a circular reference.";

                    // settingFormula is only still true if SetFormula itself threw, because it is
                    // reset right after each call returns; the hint is therefore added only to
                    // formula failures.
                    if (settingFormula)
                    {
                        message += formulaHint;
                    }

                    typesUnableToBeSet.Add(message);
                    message = String.Format("Failure while {0} for parameter {1}: {2}", currentAction, parameter.Definition.Name, Common.GetStringFunctions().CleanExceptionMessage(ex.Message));

                    if (settingFormula)
                    {
                        message += formulaHint;
                    }

                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, message, source, familyName);

                    // Remove the placeholder value again.
                    try
                    {
                        // Only the placeholder written for this type is cleared; the flag is reset
                        // at the top of every iteration, so an earlier type's placeholder is never
                        // touched here.
                        if (placeholderValueSet)
                        {
                            openedFamilyDocument.FamilyManager.Set(parameter, String.Empty);
                        }
                    }
                    catch
                    {
                        // Nothing more can be done here.
                    }
                }
            } // End loop through all family types

            // Restore the type that was current to begin with.
            if (originalCurrentType != null)
            {
                // A failure to restore is swallowed, so the document may be left on whichever type
                // was made current last.
                try
                {
                    openedFamilyDocument.FamilyManager.CurrentType = originalCurrentType;
                }
                catch
                {
                    // The current type stays as it is.
                }
            }
        } // End SetFormulaOrValueOnAllTypes function.


        /// <summary>
        /// This function sets the value on a Revit family parameter for the current FamilyType.   On older versions of the Revit API, it set the values of all FamilyType
        /// Revit family instances, but since the Parameter.Set function on the Revit API currently only sets the current family type's value (regardless of whether the
        /// parameter is instance or type), this function no longer contains a loop through all types in the family.
        /// If it did loop through all the types, it would do so from the current type to the last type (highest type IDs through last type's type ID).
        /// If a failure occurs, it loops through all types to determine which were unable to be set for failures, which as of the current version,
        /// will throw an exception with all types that couldn't be set in the exception.
        /// </summary>
        /// <param name="openedFamilyDocument">Family document of a RFA that has been opened in the Revit API.</param>
        /// <param name="parameter">FamilyParameter for the parameter to be evaluated that can be gotten using GetFamilyParameter.
        /// Having a null value does nothing and results in a dud return.</param>
        /// <param name="value">string for the current value that a non-parameter should have.  If coming via the API, a value
        /// of String.Empty for a non-built in parameter will attempt to remove an existing value from the parameter.
        /// <para />NOTE: For text or boolean type parameters, see https://forums.autodesk.com/t5/revit-api-forum/familymanager-can-you-format-a-value-string-that-gets-assigned-to-a/m-p/12024026#M91664 for more information.</param>
        /// <param name="elf">Logging component to which all messaging will be appended.</param>
        /// <param name="allowExceptions">true to allow exceptions or false to not when there is an error reading the family data or writing it back.</param>
        /// <param name="logOnlyErrors">true to log messages of severity level error or worse only from this function.  Deprecated Revit version logging component logging
        /// of higher than previous severity level logged from previous calls is still left untouched.</param>
        public void SetValueOnParameterForCurrentType(Document openedFamilyDocument, FamilyParameter parameter, string value, EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
        {
            if (elf == null)
            {
                // Checked here so that the inner call always logs to the caller's component.
                throw new ArgumentNullException("elf");
            }

            try
            {
                // Placeholder for types unable to be set...not used in the internal function.
                List<string> typesUnableToBeSet = new List<string>();
                string currentAction = String.Empty;

                // The list and action text filled in by the inner call are local and dropped, so
                // failures reach the caller only through the log or a rethrown exception.
                SetValueOnParameterForCurrentType(openedFamilyDocument, parameter, value, typesUnableToBeSet, ref currentAction, elf, logOnlyErrors);
            }
            catch
            {
                if (allowExceptions)
                {
                    throw;
                }
            }
        } // End of SetValueOnParameterForCurrentType function.

        /// <summary>
        /// This function sets the value on a Revit family parameter for the current FamilyType.   On older versions of the Revit API, it set the values of all FamilyType
        /// Revit family instances, but since the Parameter.Set function on the Revit API currently only sets the current family type's value (regardless of whether the
        /// parameter is instance or type), this function no longer contains a loop through all types in the family.
        /// If it did loop through all the types, it would do so from the current type to the last type (highest type IDs through last type's type ID).
        /// If a failure occurs, it loops through all types to determine which were unable to be set for failures, which as of the current version,
        /// will throw an exception with all types that couldn't be set in the exception.
        /// </summary>
        /// <param name="openedFamilyDocument">Family document of a RFA that has been opened in the Revit API.</param>
        /// <param name="parameter">FamilyParameter for the parameter to be evaluated that can be gotten using GetFamilyParameter.
        /// Having a null value does nothing and results in a dud return.</param>
        /// <param name="value">string for the current value that a non-parameter should have.  If coming via the API, a value
        /// of String.Empty for a non-built in parameter will attempt to remove an existing value from the parameter.
        /// <para />NOTE: For text or boolean type parameters, see https://forums.autodesk.com/t5/revit-api-forum/familymanager-can-you-format-a-value-string-that-gets-assigned-to-a/m-p/12024026#M91664 for more information.</param>
        /// <param name="typesUnableToBeSet">Empty list of strings of all revit types that are unable to be set because of an error of type.</param>
        /// <param name="currentAction">Empty string for information about the action being taken, which will be filled with all actions filled in
        /// the information in the list of Revit types unable to be filled in.</param>
        [Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        public void SetValueOnParameterForCurrentType(Document openedFamilyDocument, FamilyParameter parameter, string value, List<string> typesUnableToBeSet, ref string currentAction)
        {
            // Passing null for the logging component leaves it to the inner method to handle
            // logging without one.
            SetValueOnParameterForCurrentType(openedFamilyDocument, parameter, value, typesUnableToBeSet, ref currentAction, null, false);
        } // End of SetValueOnParameterForCurrentType function.
    } // End ParameterFunctions class.
} // End TELBEZO.Revit.FamilyUtils namespace.
