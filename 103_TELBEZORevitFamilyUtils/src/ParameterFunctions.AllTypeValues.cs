// TELBEZO.Revit.FamilyUtils.ParameterFunctions - ParameterFunctions.cs
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.FamilyUtilsData;
using TELBEZO.Util.LoggingTools;


namespace TELBEZO.Revit.FamilyUtils
{
    public partial class ParameterFunctions
    {
        #region Required Imports

        //Required for the following attribute:
        //System.Runtime.CompilerServices NoInlining

        #endregion


        #region Public Methods

        #region GetAllParamValuesForAllTypes

        /// <summary>
        /// Create a dataset containing information about all parameters in the openedFamilyDocument, and all parameter values for all types in the familyDocument.
        /// This method does not create a temporary transaction before calling document.FamilyManager.Set() as is necessary since Revit 2014.
        /// An exception is thrown if you attempt to call this method after external code has already created a temporary transaction, so it is up to you to determine if it
        /// is appropriate to create a new temporary transaction to call Set().
        /// </summary>
        /// <param name="openedFamilyDocument">A family document with the Family.RFA document loaded.</param>
        /// <returns >A dataset containing parameter information and reading the openedFamilyDocument, and all the values of those parameters for every family type.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("This method is obsolete.  Please use an overload which specifies a list of parmaters to ignore and whether or not to automatically create a temporary transaction.")]
        public ParamValuesForAllTypesDS GetAllParamValuesForAllTypes(Document openedFamilyDocument)
        {
            // Passing true keeps these older callers on inch values stored as doubles, and no
            // transaction is started here, so the caller must supply whatever context allows
            // CurrentType to change.
            return GetAllParamValues_SlowPerformance(openedFamilyDocument, null, true);
        }

        /// <summary>
        /// Create a dataset containing information about all parameters in the openedFamilyDocument, and all parameter values for all types in the familyDocument.
        /// </summary>
        /// <param name="openedFamilyDocument">A family document with the Family.RFA document loaded.</param>
        /// <param name="parameterNamesToIgnore">A list of parameters to be ignored because they do not contain useful information.  
        /// An example would be parameters that have a missing shared parameter file path.
        /// These prameter names will be ignored from the returned dataset so that users can choose to ignore them and not see them in the output.</param>
        /// <returns >A dataset containing parameter information and reading the openedFamilyDocument, and all the values of those parameters for every family type.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParamValuesForAllTypesDS GetAllParamValuesForAllTypes(Document openedFamilyDocument, List<string> parameterNamesToIgnore, 
                                                                    bool autoCreateTemporaryTransaction)
        {
            // Defaults useDoubleValueForInches to true, matching the obsolete overloads.
            return GetAllParamValuesForAllTypes(openedFamilyDocument, parameterNamesToIgnore, autoCreateTemporaryTransaction, true);
        }

        /// <summary>
        /// Create a dataset containing information about all parameters in the openedFamilyDocument, and all parameter values for all types in the familyDocument.
        /// </summary>
        /// <param name="openedFamilyDocument">A family document with the Family.RFA document loaded.</param>
        /// <param name="parameterNamesToIgnore">A list of parameters to be ignored because they do not contain useful information.  
        /// An example would be parameters that have a missing shared parameter file path.
        /// These prameter names will be ignored from the returned dataset so that users can choose to ignore them and not see them in the output.</param>
        /// <param name="useDoubleValueForInches">Pass true to store the parameter values of Inch type parameters in the returned dataset as a double value
        /// instead of a string value formatted in feet and inches like 6'-4 1/2".  The double values for these parameters will use unit conversions for 
        /// Unit Type Id Form_Feet_Fractional_Inches to determine the double value of these parameters.
        /// Inch type parameters include Unit Type Ids: Form_Inch_ 1/16, Form_Inch_ 1/32, Form_Inch_ 1/64, Form_Inch_ 1/128</param>
        /// <returns >A dataset containing parameter information and reading the openedFamilyDocument, and all the values of those parameters for every family type.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParamValuesForAllTypesDS GetAllParamValuesForAllTypes(Document openedFamilyDocument, List<string> parameterNamesToIgnore,
                                                                        bool autoCreateTemporaryTransaction, bool useDoubleValueForInches)
        {
            ParamValuesForAllTypesDS ParamValuesForAllTypes = null;

            if (autoCreateTemporaryTransaction == true)
            {
                using (Transaction transaction = new Transaction(openedFamilyDocument, "GetAllParamValuesForAllTypes"))
                {
                    //The design criteria is to not make any changes to the source Revit Family file.
                    //So start a temporary transaction to make it appear any changes we request are valid and executing
                    transaction.Start();

                    // The reads switch FamilyManager.CurrentType for every type; inside this
                    // transaction those switches are rolled back afterwards, so the family
                    // document is left as it was.
                    ParamValuesForAllTypes = GetAllParamValues_SlowPerformance(openedFamilyDocument, parameterNamesToIgnore, useDoubleValueForInches);

                    FailureHandlingOptions failOpt = transaction.GetFailureHandlingOptions();
                    // Clearing failures after rollback stops warnings raised while the types were
                    // switched from reaching the user once the transaction is undone.
                    failOpt.SetClearAfterRollback(true);
                    // Roll back rather than commit: the dataset has already been filled from the
                    // values read, so nothing in it depends on keeping the type changes.
                    transaction.RollBack(failOpt);
                }
            }
            else
            {
                //This function will throw an exception if external code has already created a temporary transaction since changing the current type is not allowed inside a temporary transaction.
                ParamValuesForAllTypes = GetAllParamValues_SlowPerformance(openedFamilyDocument, parameterNamesToIgnore, useDoubleValueForInches);
            }//end determining if this method should create a temporary transaction itself or not

            return ParamValuesForAllTypes;
        }//end method GetAllParamValuesForAllTypes
        #endregion

        /// <summary>
        /// Obsolete method.  Retained for backward compatibility.
        /// </summary>
        /// <param name="openedFamilyDocument">openedFamilyDocument</param>
        /// <param name="parameterNamesToIgnore">parameterNamesToIgnore</param>
        /// <returns>A dataset containing parameter information and reading the openedFamilyDocument, and all the values of those parameters for every family type.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("This method is obsolete.  Please use an overload which specifies whether or not to automatically create a temporary transaction.")]
        public ParamValuesForAllTypesDS GetAllParamValuesForAllTypes(Document openedFamilyDocument, List<string> parameterNamesToIgnore)
        {
            // Same as the other obsolete overload: no transaction is started and inch values are
            // stored as doubles.
            return GetAllParamValues_SlowPerformance(openedFamilyDocument, parameterNamesToIgnore, true);
        }


        /// <summary>
        /// Create a dataset containing information about all parameters in the openedFamilyDocument, and all parameter values for all types in the familyDocument.
        /// </summary>
        /// <param name="openedFamilyDocument">A family document with the Family.RFA document loaded.</param>
        /// <param name="parameterNamesToIgnore">A list of parameters to be ignored because they do not contain useful information.  
        /// An example would be parameters that have a missing shared parameter file path.
        /// These prameter names will be ignored from the returned dataset so that users can choose to ignore them and not see them in the output.</param>
        /// <param name="useDoubleValueForInches">Pass true to store the parameter values of Inch type parameters in the returned dataset as a double value
        /// instead of a string value formatted in feet and inches like 6'-4 1/2".  The double values for these parameters will use unit conversions for 
        /// Unit Type Id Form_Feet_Fractional_Inches to determine the double value of these parameters.
        /// Inch type parameters include Unit Type Ids: Form_Inch_ 1/16, Form_Inch_ 1/32, Form_Inch_ 1/64, Form_Inch_ 1/128</param>
        /// <returns >A dataset containing parameter information and reading the openedFamilyDocument, and all the values of those parameters for every family type.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ParamValuesForAllTypesDS GetAllParamValues_SlowPerformance(Document openedFamilyDocument, 
                                                        List<string> parameterNamesToIgnore, bool useDoubleValueForInches = true)
        {
            // Validation runs outside the try below, so an invalid document raises an exception to
            // the caller instead of producing an empty dataset.
            Common.GetFamilyManagementInstance().ValidateFamilyDocument(openedFamilyDocument);
            ParamValuesForAllTypesDS retParamValuesForAllTypesDS = new ParamValuesForAllTypesDS();
            
            try
            {

                FamilyParametersDS parameterInfoDS = GetParameters(openedFamilyDocument, ParameterDefinitionTypes.All, parameterNamesToIgnore);

                // Remember the type that was current on entry; the loop below changes CurrentType
                // and it is put back after the loop.
                FamilyType currentFamilyType = openedFamilyDocument.FamilyManager.CurrentType;
                FamilyParameter currentParam = null;
                string valueAsString = null;
                double? value;
                int? valueInt;
                double valueInSystemUnits = 0.0;
                bool incrementValueInSystemUnitsCount = false;
                string parameterGroupName = string.Empty;
                ParamValuesForAllTypesDS.TypeRow typeRow;

                //First determine the version number of this Revit install
                int revitVersionNumber = -1;
                try
                {
                    // TryParse leaves -1 when the version text is not numeric; the value then only
                    // selects which dashboard lookup data is used for unit names.
                    int.TryParse(openedFamilyDocument.Application.VersionNumber, out revitVersionNumber);
                }
                catch { }

                foreach (FamilyType currentType in openedFamilyDocument.FamilyManager.Types)
                {
                    try
                    {

                        // The type must be made current before any value is read, because the
                        // AsInteger and AsDouble calls below read from FamilyManager.CurrentType
                        // and not from currentType directly.
                        openedFamilyDocument.FamilyManager.CurrentType = currentType;

                        // With several types, one with a blank name is skipped. It is still made
                        // current above, so it is skipped after the switch has happened.
                        if (openedFamilyDocument.FamilyManager.Types.Size > 1 && string.IsNullOrWhiteSpace(currentType.Name))
                        {
                            continue;//Skip family types with blank names.
                        }//end if

                        string currentTypeName = currentType.Name;

                        // A single type with a blank name is the placeholder Revit returns before
                        // any type exists; it is kept and named after the file instead.
                        if (openedFamilyDocument.FamilyManager.Types.Size == 1 && string.IsNullOrWhiteSpace(currentType.Name))
                        {
                            //When there aren't types yet, Revit returns a type but the name as an empty string.
                            //Make the family type name the same as the name of the RFA file which includes any "New" or "_" that was
                            //changed in the Revit UI after the RFA was opened.
                            currentTypeName = Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);
                        }//end if

                        if (string.IsNullOrWhiteSpace(currentTypeName))
                        {
                            // A type name is needed as the key of the Type table; this covers an
                            // unsaved document whose PathName gives an empty file name.
                            currentTypeName = "unknown type name";
                        }//end if We need some kind of name for the current type, a parameter name that is not empty or null
                        


                        foreach (FamilyParametersDS.FamilyParameterRow currentParamRow in parameterInfoDS.FamilyParameter)
                        {
                            // Reset on every parameter so that a value from the previous parameter
                            // cannot leak into a row whose storage type sets neither value nor
                            // valueInt.
                            valueAsString = "";
                            value = null;
                            valueInt = null;
                            valueInSystemUnits = 0.0;
                            incrementValueInSystemUnitsCount = false;

                            // The parameter is looked up again by name for each type, so a name in
                            // parameterInfoDS that no longer resolves throws here and the catch
                            // below drops the rest of this type.
                            currentParam = openedFamilyDocument.FamilyManager.get_Parameter(currentParamRow.Name);

                            valueAsString = GetFamilyParameterValueAsString(openedFamilyDocument, currentParam, true, useDoubleValueForInches);

                            switch (currentParam.StorageType)
                            {
                                case (StorageType.Integer):
                                {
                                    // Integer storage also holds yes/no parameters, which give 0
                                    // or 1 here.
                                    valueInt = openedFamilyDocument.FamilyManager.CurrentType.AsInteger(currentParam);
                                }
                                    break;
                                case (StorageType.Double):
                                {
                                    value = openedFamilyDocument.FamilyManager.CurrentType.AsDouble(currentParam);
                                }
                                    break;
                                default:
                                    break;
                            }//end of switching by StorageType



                            // Only Double and Integer parameters get ValueInSystemUnits; string
                            // and element id parameters keep 0.0 and are set to null further down.
                            if (value != null)
                            {
                                valueInSystemUnits = value.Value;
                                incrementValueInSystemUnitsCount = true;

                            }
                            else if (valueInt != null)
                            {
                                valueInSystemUnits = (double)valueInt.Value;
                                incrementValueInSystemUnitsCount = true;
                            }//end if : else if

                            // Group name preference: the GroupTypeId name first, then the legacy
                            // ParameterGroupName, and only if both are null a lookup from the
                            // versionless id; if that lookup fails the name stays blank.
                            if (!currentParamRow.IsGroupTypeIdNameNull())
                            {
                                // parameterGroupName is declared outside the loop and not reset
                                // per parameter, so when none of the three sources gives a value
                                // the previous parameter's group name is carried over.
                                parameterGroupName = currentParamRow.GroupTypeIdName;
                            }
                            else if (!currentParamRow.IsParameterGroupNameNull())
                            {
                                parameterGroupName = currentParamRow.ParameterGroupName;
                            }
                            else 
                            {
                                try
                                {
                                    if (!currentParamRow.IsGroupTypeIdVersionlessNull())
                                    {
                                        parameterGroupName = GetParameterGroupName(currentParamRow.GroupTypeIdVersionless);
                                    }
                                }
                                catch (Exception)
                                {
                                    //leave blank
                                }
                            }//end if else
                            

                            // One Type row per type name; the first parameter creates it and later
                            // parameters reuse it. Two types that resolve to the same name share
                            // one row.
                            typeRow = retParamValuesForAllTypesDS.Type.FindByTypeName(currentTypeName);
                            if (typeRow == null)
                            {
                                typeRow = retParamValuesForAllTypesDS.Type.AddTypeRow(currentTypeName);
                            }//end if

                            ParameterDefinitionTypes parameterDefinitionType = GetParameterDefinitionType(currentParam);
                            string sharedParameterGUID = string.Empty;
                            bool sharedParameterIsVisible = false;
                            bool isLockable = false;
                            bool isLocked = false;
                            GetSharedParameterSettings(currentParam, ref sharedParameterGUID, ref sharedParameterIsVisible);
                            isLockable = openedFamilyDocument.FamilyManager.IsParameterLockable(currentParam);
                            isLocked = openedFamilyDocument.FamilyManager.IsParameterLocked(currentParam);

                            // int.MaxValue and the int.MinValue values below mark "no value"; they
                            // are turned into DBNull after the row is added, because the generated
                            // AddParameterRow takes non-nullable values.
                            int legacyDisplayUnitTypeEnumValue = int.MaxValue;
                            string legacyDisplayUnitLabel = string.Empty;
                            string unitTypeIdVersionless = null;
                            string unitTypeIdDisplayName = null;
                            ForgeTypeId unitTypeId = null;
                            try
                            {
                                // GetUnitTypeId throws for parameters that have no units, such as
                                // text or yes/no, so a failure just leaves unitTypeId null.
                                unitTypeId = currentParam.GetUnitTypeId();
                            }
                            catch { }

                            if (unitTypeId != null)
                            {
                                // The version suffix is removed from the Forge id before the
                                // lookup so the same dashboard row matches across Revit releases.
                                unitTypeIdVersionless = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(unitTypeId.TypeId);
                                DashboardDS.UnitTypeIdRow unitTypeIdRow = Common.GetDashboardDS(revitVersionNumber).UnitTypeId.FindByTypeId(unitTypeIdVersionless);
                                if (unitTypeIdRow != null)
                                {
                                    unitTypeIdDisplayName = unitTypeIdRow.DisplayName;
                                    // The legacy label is filled with the same display name,
                                    // because legacy unit labels are not available separately
                                    // here.
                                    legacyDisplayUnitLabel = unitTypeIdRow.DisplayName;
                                    if (!unitTypeIdRow.IsLegacyDisplayUnitTypeEnumValueNull())
                                    {
                                        legacyDisplayUnitTypeEnumValue = unitTypeIdRow.LegacyDisplayUnitTypeEnumValue;
                                    }
                                }
                            }//end if

                            int parameterGroup = int.MinValue;
                            string rowParameterGroupName = string.Empty;
                            int parameterType = int.MinValue;
                            string parameterTypeName = string.Empty;
                            string groupTypeIdVersionless = string.Empty;
                            string groupTypeIdName = string.Empty;
                            string specTypeIdVersionless = string.Empty;
                            string specTypeIdName = string.Empty;

                            if (!currentParamRow.IsParameterGroupNull())
                            {
                                parameterGroup = currentParamRow.ParameterGroup;
                            }
                            if (!currentParamRow.IsParameterGroupNameNull())
                            {
                                rowParameterGroupName = currentParamRow.ParameterGroupName;
                            }
                            if (!currentParamRow.IsParameterTypeNull())
                            {
                                parameterType = currentParamRow.ParameterType;
                            }
                            if (!currentParamRow.IsParameterTypeNameNull())
                            {
                                parameterTypeName = currentParamRow.ParameterTypeName;
                            }
                            if (!currentParamRow.IsGroupTypeIdVersionlessNull())
                            {
                                groupTypeIdVersionless = currentParamRow.GroupTypeIdVersionless;
                            }
                            if (!currentParamRow.IsGroupTypeIdNameNull())
                            {
                                groupTypeIdName = currentParamRow.GroupTypeIdName;
                            }
                            if (!currentParamRow.IsSpecTypeIdVersionlessNull())
                            {
                                specTypeIdVersionless = currentParamRow.SpecTypeIdVersionless;
                            }
                            if (!currentParamRow.IsSpecTypeIdNameNull())
                            {
                                specTypeIdName = currentParamRow.SpecTypeIdName;
                            }
                            
                            // The ValueAsString argument is passed empty here and filled
                            // afterwards, so a null string from GetFamilyParameterValueAsString
                            // can be stored as DBNull.
                            ParamValuesForAllTypesDS.ParameterRow paramRow = retParamValuesForAllTypesDS.Parameter.AddParameterRow(typeRow, currentParamRow.Name, parameterGroup,
                                rowParameterGroupName, parameterGroupName, parameterType, parameterTypeName,
                                currentParamRow.StorageType, currentParamRow.StorageTypeName, currentParamRow.IsInstance, currentParam.IsDeterminedByFormula, currentParamRow.Formula, string.Empty,
                                valueInSystemUnits, currentParam.IsReadOnly, currentParam.CanAssignFormula, (int)parameterDefinitionType, parameterDefinitionType.ToString(), sharedParameterGUID,
                                sharedParameterIsVisible, isLockable, isLocked, legacyDisplayUnitTypeEnumValue, legacyDisplayUnitLabel, 
                                unitTypeIdVersionless, unitTypeIdDisplayName, groupTypeIdVersionless, groupTypeIdName, specTypeIdVersionless, specTypeIdName);

                            // Convert each marker value back to DBNull so that consumers can tell
                            // "not applicable" apart from a real 0 or empty value.
                            if (legacyDisplayUnitTypeEnumValue == int.MaxValue)
                            {
                                paramRow.SetDisplayUnitTypeIDNull();
                            }//end setting null

                            if (parameterGroup == int.MinValue)
                            {
                                paramRow.SetGroupIDNull();
                            }//end setting null

                            if (parameterType == int.MinValue)
                            {
                                paramRow.SetParameterTypeIDNull();
                            }//end setting null

                            if (!incrementValueInSystemUnitsCount)
                            {
                                paramRow.SetValueInSystemUnitsNull();
                            }//end setting null

                            // An empty GUID means the parameter is not shared, so it is stored as
                            // null rather than as an empty string.
                            if (string.IsNullOrWhiteSpace(sharedParameterGUID))
                            {
                                paramRow.SetSharedParameterGUIDNull();
                            }//end setting null

                            if (valueAsString == null)
                            {
                                paramRow.SetValueAsStringNull();
                            }
                            else
                            {
                                paramRow.ValueAsString = valueAsString;
                            }//end if else setting null

                            // Newer parameter rows may have only a GroupTypeId name; it is copied
                            // into GroupEnumName so the column is not left empty for them.
                            if (string.IsNullOrWhiteSpace(rowParameterGroupName) && !string.IsNullOrWhiteSpace(groupTypeIdName))
                            {
                                paramRow.GroupEnumName = groupTypeIdName;
                            }//end if


                        }//end loop through parameters for every type

                    }
                    catch
                    {
                        //do nothing by design since Revit's FamilyType.Name property may throw an exception and 
                        //we don't want that to stop the loop
                    }
                }//end looping through every family type in the RFA

                // Restore the type that was current on entry so the caller sees the same current
                // type. A failure is ignored, and inside the auto transaction the rollback
                // restores it anyway.
                if (currentFamilyType != null)
			    {
                    try
                    {
                        openedFamilyDocument.FamilyManager.CurrentType = currentFamilyType;
                    }
                    catch (Exception)
                    {
                    }
			    }
                

            }
            catch (Exception)
            {
                //do nothing by design.  Most families have at least one parameter and that is why this empty catch exists here.
                //this try/catch was added for the rare case of a family that has no parameter definitions.
            }

           // AcceptChanges marks every row as unchanged, so the caller gets a dataset with no
           // pending inserts.
           retParamValuesForAllTypesDS.AcceptChanges();

           return retParamValuesForAllTypesDS;
        }//end method GetAllParamValues_SlowPerformance
        #region GetParameters

        /// <summary>
        /// Collect all of the parameter information of a revit family loaded from an RFA file.
        /// </summary>
        /// <param name="openedFamilyDocument">a document for an opened family RFA file</param>
        /// <param name="onlyOfDefinitionTypes">This enumeration defines which types of parameters to return.  Specify All to return all revit parameters.</param>
        /// <returns>a dataset containing parameter metadata</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FamilyParametersDS GetParameters(Document openedFamilyDocument, ParameterDefinitionTypes onlyOfDefinitionTypes)
        {
            return GetParameters(openedFamilyDocument, onlyOfDefinitionTypes, (List<string>)null);
        }//end method GetParameters


        /// <summary>
        /// Collect all of the parameter information of a revit family loaded from an RFA file.
        /// </summary>
        /// <param name="openedFamilyDocument">a document for an opened family RFA file</param>
        /// <param name="onlyOfDefinitionTypes">This enumeration defines which types of parameters to return.  Specify All to return all revit parameters.</param>
        /// <param name="parameterNamesToIgnore">list of parameter names to ignore</param>
        /// <returns>a dataset containing parameter metadata</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FamilyParametersDS GetParameters(Document openedFamilyDocument, ParameterDefinitionTypes onlyOfDefinitionTypes,
                                                        List<string> parameterNamesToIgnore)
        {
            List<FamilyParameter> currentParamRevitObjects = new List<FamilyParameter>();
            // The list built above is replaced by the out argument, and the FamilyParameter
            // objects it returns are discarded by this overload.
            return GetParameters(openedFamilyDocument, onlyOfDefinitionTypes, parameterNamesToIgnore, out currentParamRevitObjects);
        }//end method GetParameters
        #endregion

        #endregion

        #region Private Methods


        /// <summary>
        /// Set the value of the given parameter for the Current Type.
        /// Data type checking is performed to ensure the parameter value is properly saved within the given family document.
        /// </summary>
        /// <param name="openedFamilyDocument">A family document opened by family APIs from a call to one of the RevitApplication Open Revit ApplicationMethods() or Document.EditFamily().  
        /// The Document must contain a valid FamilyManager Revit object which will only exist if the document was opened using one o these methods.</param>
        /// <param name="parameter">The FamilyParameter object to be updated.</param>
        /// <param name="newParamValueString">The new value to be saved in the FamilyParameter.</param>
        /// <param name="nestedFamilyDocumentsNotFound"></param>
        /// <param name="messageBuilder">Only used for debugging purposes.
        /// A string that receives a (hidden from user) additional text that can be used to help debug code when an exception or error occurs.</param>
        /// <param name="loggingFunctions"></param>
        /// <param name="ignoreErrors">Null or False to log database updates to sucess message, error, or warning events.  True to prevent logging of successful database updates.</param>
        /// <exception cref="NullReferenceException">Thrown when the passed in document's FamilyManager is a null reference because the family was not opened using any one 
        /// of the RevitApplication Open* methods.</exception>
        /// <exception cref="OverflowException">Thrown when the user has entered a string value that would actually cause an overflow when 
        /// converted to a number and set in the FamilyManager</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetParameterIntoCurrentFamilyType(Document openedFamilyDocument,
            FamilyParameter parameter, string newParamValueString,
            List<string> nestedFamilyDocumentsNotFound, ref string messageBuilder,
            EventLoggingDSFunctions loggingFunctions = null, bool ignoreErrors = false)
        {
            string message = string.Empty;
            string callingMethod = "SetParameterIntoCurrentFamilyType";

            if (loggingFunctions == null)
            {
                // When no logger is passed in, a new one is created for each call.
                loggingFunctions = new EventLoggingDSFunctions(Common.Instance.OwnerApplicationName, true, true, true);
            }//end if

            // Cleared up front so a caller reading messageBuilder after an exception sees only the
            // step that was underway during this call.
            messageBuilder = "";

            Common.GetFamilyManagementInstance().ValidateFamilyDocument(openedFamilyDocument, loggingFunctions, true);
            

            string familyPath = Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);
            if (parameter == null)
            {
                //the parameter should never be null, but this is an extra sanity check for the incoming passed in value.
                loggingFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Error, "justAppLog", callingMethod, familyPath);
                throw new System.ArgumentNullException("parameter");
            }

            // The parameter value is set on the current type, so a family with no types cannot
            // accept the value; the caller has to create a type first.
            if (openedFamilyDocument.FamilyManager.CurrentType == null)
            {
                message = "openedFamilyDocument.FamilyManager.CurrentType is null because the family file has no types yet."
                            + "  We need to create one using our own code.";
                loggingFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Error, message, callingMethod, familyPath);
                throw new System.ArgumentException(message);
            }//end if


            string currentTypeName = "unknown type name";
            // CurrentType was just checked to be non-null; the try remains because reading Name
            // can throw, and then a placeholder name is used only in the log messages.
            if (openedFamilyDocument.FamilyManager.CurrentType != null)
            {
                try
                {
                    currentTypeName = openedFamilyDocument.FamilyManager.CurrentType.Name;
                }
                catch (Exception exc)
                {
                    if (!ignoreErrors)
                    {
                        loggingFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Warning,
                            string.Format("Error attempting to get a family type name: {0}.", exc.Message),
                            callingMethod, familyPath);
                    }

                    currentTypeName = "error trying to get name";
                }
            }//end if

            if (string.IsNullOrEmpty(currentTypeName) || string.IsNullOrEmpty(currentTypeName.Trim()))
            {
                currentTypeName = "unknown type name";
            }//end if We need some kind of name for the current type, a parameter name that is not empty or null

            
            Material nestedFamilyMaterial = null;
            bool parameterDataTypeIsYesNo = false;

            ForgeTypeId parameterForgeTypeId = null;
            try
            {
                // GetDataType can throw for some definitions; a null id then means neither the
                // yes/no nor the material handling applies.
                parameterForgeTypeId = parameter.Definition.GetDataType();
            }
            catch { }
            if (parameterForgeTypeId != null && parameterForgeTypeId == SpecTypeId.Boolean.YesNo)
            {
                parameterDataTypeIsYesNo = true;
            }

            if (parameterDataTypeIsYesNo)
            {
                // Yes/no input is normalised case-insensitively to "Yes" or "No"; any other text
                // is passed through unchanged. For example " TRUE " becomes "Yes".
                string agencyUpperCase = newParamValueString.Trim().ToLower();
                switch (agencyUpperCase)
                {
                    case "yes":
                    case "true":
                    case "y":
                    case "1":
                        // Yes/no parameters use Integer storage, so "Yes" and "No" do not parse as
                        // int below and are handed to SetValueString, which accepts those words.
                        newParamValueString = "Yes";
                        break;
                    case "no":
                    case "false":
                    case "n":
                    case "0":
                        newParamValueString = "No";
                        break;
                }//end switch
            }//end if


            switch (parameter.StorageType)
            {
                case (StorageType.String):
                {
                    // A value that is only whitespace is stored as an empty string, not as the
                    // spaces that were given.
                    if (newParamValueString.Trim().Length > 0)
                    {
                        messageBuilder = "Setting " + "\"" + newParamValueString + "\"" + "...";

                        openedFamilyDocument.FamilyManager.Set(parameter, newParamValueString);
                        if (ignoreErrors == false)
                        {
                            message = string.Format("Set {0} (for Current Type {1}) to \"{2}\".",
                                parameter.Definition.Name, currentTypeName, newParamValueString);
                            loggingFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.CompleteSuccess, message, callingMethod, familyPath);
                        }
                    }
                    else//empty string
                    {
                        messageBuilder = "Setting " + "\"" + " " + "\"" + "...";
                        openedFamilyDocument.FamilyManager.Set(parameter, string.Empty);
                        if (ignoreErrors == false)
                        {
                            message = string.Format("Set {0} (for Current Type {1}) to the an empty value.",
                                parameter.Definition.Name, currentTypeName);
                            loggingFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.CompleteSuccess, message, callingMethod, familyPath);
                        }

                    }//end if

                    
                }
                    break;
                case (StorageType.Double):
                {
                    messageBuilder = "Setting " + "\"" + newParamValueString + "\"" + "...";

                    double paramValueDouble;
                    // A plain number is taken to be in Revit internal units (for lengths, feet),
                    // because Set(double) does not convert units. For example "2" sets 2 feet, not
                    // 2 inches.
                    if (double.TryParse(newParamValueString, out paramValueDouble))
                    {
                        openedFamilyDocument.FamilyManager.Set(parameter, paramValueDouble);
                        if (ignoreErrors == false)
                        {
                            message = string.Format("Set {0} (for Current Type {1}) to \"{2}\".",
                                parameter.Definition.Name, currentTypeName, paramValueDouble.ToString());
                            loggingFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.CompleteSuccess, message, callingMethod, familyPath);
                        }
                    }
                    else
                    {
                        //The value is not a plain number (it may have a unit type associated with it like 6'-0"),
                        //so let Revit parse it with SetValueString.
                        openedFamilyDocument.FamilyManager.SetValueString(parameter, newParamValueString);
                        if (ignoreErrors == false)
                        {
                            message = string.Format("Set {0} (for Current Type {1}) to \"{2}\".",
                                parameter.Definition.Name, currentTypeName, newParamValueString);
                            loggingFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.CompleteSuccess, message, callingMethod, familyPath);
                        }
                    }//end if
                }
                    break;
                case (StorageType.Integer):
                {
                    messageBuilder = "Setting " + "\"" + newParamValueString + "\"" + "...";

                    int paramValueInteger;
                    // A value that does not parse as int, including text out of Int32 range, falls
                    // through to SetValueString, and that call may throw.
                    if (int.TryParse(newParamValueString, out paramValueInteger))
                    {
                        openedFamilyDocument.FamilyManager.Set(parameter, paramValueInteger);
                        if (ignoreErrors == false)
                        {
                            message = string.Format("Set {0} (for Current Type {1}) to \"{2}\".",
                                parameter.Definition.Name, currentTypeName, paramValueInteger.ToString());
                            loggingFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.CompleteSuccess, message, callingMethod, familyPath);
                        }
                    }
                    else
                    {
                        openedFamilyDocument.FamilyManager.SetValueString(parameter, newParamValueString);
                        if (ignoreErrors == false)
                        {
                            message = string.Format("Set {0} (for Current Type {1}) to \"{2}\".",
                                parameter.Definition.Name, currentTypeName, newParamValueString);
                                loggingFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.CompleteSuccess, message, callingMethod, familyPath);
                        }

                    }//end if

                }
                    break;
                default:
                    {
                        // The default case covers ElementId storage, and the value is treated as
                        // the name of a material or a nested family type.
                        bool isMaterialType = false;

                        if (parameterForgeTypeId != null && parameterForgeTypeId == SpecTypeId.Reference.Material)
                        {
                            isMaterialType = true;
                        }

                        bool foundNestedFamilyTypeName = IsFamilyTypeParameter(parameter);

                        if (isMaterialType)
                        {
                            messageBuilder = "Setting Material \"" + newParamValueString + "\"...";

                            // nestedFamilyMaterial is always null at this point, because it is a
                            // local initialised to null above, so the lookup by name always runs.
                            if (nestedFamilyMaterial == null)
                            {
                                nestedFamilyMaterial = Common.Instance.GetMaterialUtilsInstance().GetMaterial(openedFamilyDocument, newParamValueString);
                            }//end if

                            if (nestedFamilyMaterial != null)
                            {
                                ElementId nestedFamilyMaterialRevitIdObject = nestedFamilyMaterial.Id;
                                openedFamilyDocument.FamilyManager.Set(parameter, nestedFamilyMaterialRevitIdObject);
                                if (ignoreErrors == false)
                                {
                                    message = string.Format("Set {0} (for Current Type {1}) to Material=\"{2}\".",
                                        parameter.Definition.Name, currentTypeName, newParamValueString);
                                    loggingFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.CompleteSuccess, message, callingMethod, familyPath);
                                }
                            }
                            else
                            {
                                // Failures are logged even when ignoreErrors is true; that flag
                                // only suppresses success messages and name warnings.
                                message = string.Format("Unable to set parameter value to material=\"{0}\".", newParamValueString);
                                loggingFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Error, message, callingMethod, familyPath);
                            }//end if null check

                        }
                        else if (foundNestedFamilyTypeName)
                        {
                            messageBuilder = "Setting Family Type \"" + newParamValueString + "\"...";

                            Autodesk.Revit.DB.ElementType nestedFamilyTypeDefinition =
                                Common.Instance.GetFamiliesUtilsInstance().GetNestedFamilyTypeDefinition(openedFamilyDocument, newParamValueString);

                            if (nestedFamilyTypeDefinition != null)
                            {
                                ElementId nestedFamilyTypeRevitIdObj = nestedFamilyTypeDefinition.Id;
                                openedFamilyDocument.FamilyManager.Set(parameter, nestedFamilyTypeRevitIdObj);
                                if (ignoreErrors == false)
                                {
                                    message = string.Format("Set {0} (for Current Type {1}) to FamilyTypeName=\"{2}\".",
                                        parameter.Definition.Name, currentTypeName, newParamValueString);
                                    loggingFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.CompleteSuccess, message, callingMethod, familyPath);
                                }
                            }
                            else
                            {

                                if (nestedFamilyDocumentsNotFound != null)
                                {
                                    // The unresolved name is collected so the caller can report
                                    // every missing nested family after processing many values.
                                    nestedFamilyDocumentsNotFound.Add(
                                        currentTypeName + " (nested family document path=\"" + newParamValueString + "\") not found");
                                }//end if

                                message = string.Format("Unable to set {0} (for Current Type {1}) to nested family or family type name=\"{2}\".",
                                    parameter.Definition.Name, currentTypeName, newParamValueString);
                                loggingFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Error, message, callingMethod, familyPath);
                            }//end if null check

                        }
                        else
                        {
                            // This branch covers ElementId parameters that are neither material
                            // nor family type; nothing is set, and the value is still recorded as
                            // not found.
                            if (nestedFamilyDocumentsNotFound != null)
                            {
                                nestedFamilyDocumentsNotFound.Add(
                                currentTypeName + " (nested family document path=\"" + newParamValueString + "\")");
                            }//end if

                            message = string.Format("The value=\"{0}\" for the family type \"{1}\" did not match any nested family's name or type name.",
                                newParamValueString, currentTypeName);
                            loggingFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Error, message, callingMethod, familyPath);
                        }//end if

                    }
                    break;
            }//end switch



        }//End of SetParameterIntoCurrentFamilyType method
        #endregion

    }//end class
}//end namespace
