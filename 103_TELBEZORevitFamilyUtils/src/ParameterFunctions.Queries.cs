using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using System.Windows.Forms;
using System.IO;
using TELBEZO.Revit.FamilyUtilsData;
using System.Linq;
using System.Text.RegularExpressions;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.FamilyUtils
{
    public partial class ParameterFunctions
    {
        #region "Get Parameter Methods"
        /// <summary>
        /// Gets all all of the parameters in the family, returning them in a variety of forms through output parameters.
        /// </summary>
        /// <param name="openedFamilyDocument">The family in the Revit application to retrieve the parameters from.  It is an error to supply a non-family document to this method. (Required)</param>
        /// <param name="onlyOfDefinitionTypes">The types of parameters to retrieve.  If only looking for one parameter type, you can specify it here.  If no parameter types should be excluded, specify ParameterDefinitionTypes.All. (Required)</param>
        /// <param name="parameterNamesToIgnore">The names of the parameters to exclude from searches.  Specifying one of these names here acts to exclude that parameter from all returned values or processing.  If no parameters should be explicitly excluded, specify null or specify a list containing zero items. (Required)</param>
        /// <param name="parametersFound">All of the parameters found in the family, which also match the criteria of the other parameters to this method.</param>
        /// <returns>Returns a dataset type containing information about all of the found parameters.  The data set is correctly setup for easy inclusion in the database.</returns>
        public FamilyParametersDS GetParameters(Document openedFamilyDocument, ParameterDefinitionTypes onlyOfDefinitionTypes, List<string> parameterNamesToIgnore, out List<FamilyParameter> parametersFound)
        {
            // Initial setup.
            parametersFound = new List<FamilyParameter>();

            // Check the family document.
            FamilyUtils.Common.GetFamilyClassInstance().ValidateFamilyDocument(openedFamilyDocument);
            // A null ignore list is treated the same as an empty one, so every parameter is a
            // candidate.
            if (parameterNamesToIgnore == null)
            {
                parameterNamesToIgnore = new List<string>();
            }

            // Get the Revit version.
            int revitVersion = -1;
            // If the version number cannot be parsed, revitVersion is left at the value TryParse
            // assigns on failure and the dashboard dataset is requested with it; no exception
            // reaches the caller.
            try
            {
                int.TryParse(openedFamilyDocument.Application.VersionNumber, out revitVersion);
            }
            catch
            {
            }

            // Get the dashboard dataset.
            DashboardDS dashboardDS = FamilyUtils.Common.GetDashboardDS(revitVersion);

            // Setup the sorted parameter list.
            SortedList<string, FamilyParameter> parameterList = new SortedList<string, FamilyParameter>();

            // Get all family parameters.
            foreach (FamilyParameter parameter in openedFamilyDocument.FamilyManager.Parameters)
            {
                // If needed, check that we DO NOT include the parameter.
                if (!FamilyUtils.Common.GetArrayUtilsClassInstance().ExistsInList(parameter.Definition.Name, parameterNamesToIgnore, true))
                {
                    // Depending on what type of parameter we have, we want to do some different things.
                    if (!parameterList.ContainsKey(parameter.Definition.Name))
                    {
                        // We have a parameter we don't already know about, so no problem in adding it.
                        parameterList.Add(parameter.Definition.Name, parameter);
                    }
                    else
                    {
                        // We have a parameter in the list that has the same name as we found in the family.
                        if (GetParameterDefinitionType(parameter) == ParameterDefinitionTypes.BuiltIn)
                        {
                            // Find a parameter name that does not exist.
                            bool continueSearch = false;
                            // A built-in parameter that collides with a name already listed keeps
                            // its own entry under a numbered key, so no parameter is lost and the
                            // listed one keeps the plain name.
                            int step = 0;
                            while (!continueSearch)
                            {
                                step ++;
                                // The probe key is built from the incoming parameter's name plus
                                // the class constant and a counter starting at 1, so the first
                                // free suffix wins; the loop ends because each step tries a new
                                // number.
                                if (!parameterList.Keys.Contains(parameter.Definition.Name + SameNameKeySeparator + step.ToString()))
                                {
                                    continueSearch = true;
                                }
                            }

                            // Rename the parameter to the not-existing name.
                            parameterList.Add(parameter.Definition.Name + SameNameKeySeparator + step.ToString(), parameter);
                        }
                        else
                        {
                            // The found parameter is not a built-in parameter, so it takes the name from the one in the list.
                            FamilyParameter oldParameter = parameterList[parameter.Definition.Name];

                            // Remove it.
                            parameterList.Remove(parameter.Definition.Name);

                            // Re-add the new parameter.
                            parameterList.Add(parameter.Definition.Name, parameter);

                            // If the parameter from the list was a built-in parameter, we will need to rename it and add it back to the list.
                            if (GetParameterDefinitionType(oldParameter) == ParameterDefinitionTypes.BuiltIn)
                            {
                                // Find a parameter name that does not exist.
                                bool continueSearch = false;
                                // The non-built-in parameter now owns the plain name; a displaced
                                // built-in parameter is moved to a numbered key rather than
                                // dropped, while a displaced non-built-in one is dropped.
                                int step = 0;
                                while (!continueSearch)
                                {
                                    step ++;
                                    // The suffix is built from the incoming parameter's name,
                                    // which equals the old parameter's name here, so the displaced
                                    // built-in entry gets the same kind of numbered key.
                                    if (!parameterList.Keys.Contains(parameter.Definition.Name + SameNameKeySeparator + step.ToString()))
                                    {
                                        continueSearch = true;
                                    }
                                }

                                // Rename the parameter to the not-existing name.
                                parameterList.Add(parameter.Definition.Name + SameNameKeySeparator + step.ToString(), oldParameter);
                            }
                        }
                    }
                }
            }

            // Setup for the parameter search.
            FamilyParametersDS returnDatasetWithParameters = new FamilyParametersDS();
            // These hold per-parameter results; the six ID and name values are reset at the top of
            // each pass so a value from one parameter never leaks into the next row.
            string formula = string.Empty;
            Int32 groupTypeIDFromLegacy = Int32.MinValue;
            string groupTypeIDStringEquivalentIfAny = string.Empty;
            FamilyParameter currentParameter = null;
            string unitTypeIDWithoutVersion = null;
            string unitTypeIDName = null;
            string specTypeIDWithoutVersion = null;
            string specTypeIDName = null;
            string groupTypeIDWithoutVersion = null;
            string groupTypeIDName = null;

            // Process the list of remaining parameters.
            foreach (string parameterName in parameterList.Keys)
            {
                // Setup for each parameter.
                unitTypeIDWithoutVersion = null;
                unitTypeIDName = null;
                specTypeIDWithoutVersion = null;
                specTypeIDName = null;
                groupTypeIDWithoutVersion = null;
                groupTypeIDName = null;

                // Get the current parameter
                currentParameter = parameterList[parameterName];

                // Get the type of parameter this is.
                ParameterDefinitionTypes currentParameterType = GetParameterDefinitionType(currentParameter);

                // If we did not specify a parameter parameter type filter of "All", then check that this parameter is in an acceptable parameter type to retrieve and process.
                if (onlyOfDefinitionTypes == ParameterDefinitionTypes.All || (onlyOfDefinitionTypes & currentParameterType) != 0)
                {
                    // Get the formula for this parameter, if any.
                    if (currentParameter.Formula == null)
                    {
                        formula = string.Empty;
                    }
                    else
                    {
                        formula = currentParameter.Formula;
                    }

                    // Reset the legacy display unit type values.
                    groupTypeIDFromLegacy = int.MinValue;
                    // Reset per parameter because only some units carry a legacy display unit
                    // value; Int32.MinValue marks "none" and later becomes a database null.
                    groupTypeIDStringEquivalentIfAny = null;

                    // Get the unit type ID.
                    ForgeTypeId unitTypeID = null;
                    // GetUnitTypeId throws for parameters that have no units, such as text or
                    // integer ones, so a failure just leaves the unit fields empty.
                    try
                    {
                        unitTypeID = currentParameter.GetUnitTypeId();
                    }
                    catch
                    {
                    }
                    if (unitTypeID != null)
                    {
                        // Lookups use the type id with its version suffix removed, so one
                        // dashboard row matches every version of the same unit.
                        unitTypeIDWithoutVersion = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(unitTypeID.TypeId);
                        DashboardDS.UnitTypeIdRow displayUnitRow = dashboardDS.UnitTypeId.FindByTypeId(unitTypeIDWithoutVersion);
                        if (displayUnitRow != null)
                        {
                            unitTypeIDName = displayUnitRow.DisplayName;
                            if (!displayUnitRow.IsLegacyDisplayUnitTypeEnumValueNull())
                            {
                                groupTypeIDFromLegacy = displayUnitRow.LegacyDisplayUnitTypeEnumValue;
                                DashboardDS.DisplayUnitTypeRow unitTypeRow = dashboardDS.DisplayUnitType.FindByID(groupTypeIDFromLegacy);
                                if (unitTypeRow != null)
                                {
                                    groupTypeIDStringEquivalentIfAny = unitTypeRow.DisplayName;
                                }
                            }
                        }
                    }

                    // Setup other information.
                    string GUID = string.Empty;
                    bool isVisible = false;
                    int parameterTypeFromLegacy = Int32.MinValue;
                    string parameterTypeString = null;
                    int parameterGroupFromLegacy = Int32.MinValue;
                    string parameterGroupString = null;
                    int parameterStorageType = (int)currentParameter.StorageType;
                    string parameterStorageTypeString = currentParameter.StorageType.ToString();
                    ForgeTypeId specType = null;
                    ForgeTypeId groupTypeID = null;
                    bool builtInCategoryType = false;
                    // -1 marks "no category found" and is turned into a database null when the row
                    // is written.
                    long builtInCategoryID = -1;

                    // Get the specType ID (e.g. for a length).
                    try
                    {
                        specType = currentParameter.Definition.GetDataType();
                        // A data type that is a built-in category marks a family type parameter;
                        // it has no spec row, so its category comes from the element it currently
                        // points at.
                        if (Category.IsBuiltInCategory(specType))
                        {
                            builtInCategoryType = true;

                            // Get the category ID of the element the parameter refers to, if any.
                            ElementId builtInCategoryIDRef = null;
                            try
                            {
                                // Only element-id parameters can be read with AsElementId; any
                                // failure leaves the reference null and the category id at -1.
                                if (currentParameter.StorageType == StorageType.ElementId)
                                {
                                    builtInCategoryIDRef = openedFamilyDocument.FamilyManager.CurrentType.AsElementId(currentParameter);
                                }
                            }
                            catch
                            {
                            }
                            if (builtInCategoryIDRef != null)
                            {
                                Element builtInCategoryElement = openedFamilyDocument.GetElement(builtInCategoryIDRef);
                                if (builtInCategoryElement != null && builtInCategoryElement.Category != null && builtInCategoryElement.Category.Id != null)
                                {
                                    builtInCategoryID = builtInCategoryElement.Category.Id.Value;
                                }
                            }

                            // Set the parameter type to the legacy family type value.
                            parameterTypeFromLegacy = 17;
                            DashboardDS.ParameterTypeRow parameterLegacyRow = dashboardDS.ParameterType.FindByID(parameterTypeFromLegacy);
                            if (parameterLegacyRow != null)
                            {
                                parameterTypeString = parameterLegacyRow.DisplayName;
                            }
                        }
                        else
                        {
                            // Get the display name.
                            specTypeIDWithoutVersion = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(specType.TypeId);
                            // The spec type lookup also gives the legacy parameter type value,
                            // which in turn is resolved to its display name.
                            DashboardDS.SpecTypeIdRow specTypeRow = dashboardDS.SpecTypeId.FindByTypeId(specTypeIDWithoutVersion);
                            if (specTypeRow != null)
                            {
                                specTypeIDName = specTypeRow.DisplayName;
                                if (!specTypeRow.IsLegacyParameterTypeEnumValueNull())
                                {
                                    parameterTypeFromLegacy = (int)specTypeRow.LegacyParameterTypeEnumValue;
                                    DashboardDS.ParameterTypeRow parameterLegacyRow = dashboardDS.ParameterType.FindByID(parameterTypeFromLegacy);
                                    if (parameterLegacyRow != null)
                                    {
                                        parameterTypeString = parameterLegacyRow.DisplayName;
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    // Get the group type ID.
                    try
                    {
                        groupTypeID = currentParameter.Definition.GetGroupTypeId();
                    }
                    catch (Exception)
                    {
                    }
                    // A missing or blank group id is recorded as the "Other" group, with -1 as its
                    // legacy value so that column is not written as null.
                    if (groupTypeID == null || string.IsNullOrWhiteSpace(groupTypeID.TypeId))
                    {
                        // Put "Other" in as the default.
                        parameterGroupFromLegacy = -1;
                        parameterGroupString = "PARAM_GROUP_OTHER";
                        groupTypeIDWithoutVersion = string.Empty;
                        groupTypeIDName = "Other";
                    }
                    else
                    {
                        // Get the display name.
                        try
                        {
                            groupTypeIDWithoutVersion = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(groupTypeID.TypeId);
                            // Although named specTypeRow, this row comes from the group type
                            // table; its legacy value resolves the parameter group name.
                            DashboardDS.GroupTypeIdRow specTypeRow = dashboardDS.GroupTypeId.FindByTypeId(groupTypeIDWithoutVersion);
                            if (specTypeRow != null)
                            {
                                groupTypeIDName = specTypeRow.DisplayName;
                                if (!specTypeRow.IsLegacyBuiltInParameterGroupEnumValueNull())
                                {
                                    parameterGroupFromLegacy = (int)specTypeRow.LegacyBuiltInParameterGroupEnumValue;
                                    DashboardDS.ParameterGroupRow parameterGroupLegacyRow = dashboardDS.ParameterGroup.FindByID(parameterGroupFromLegacy);
                                    if (parameterGroupLegacyRow != null)
                                    {
                                        parameterGroupString = parameterGroupLegacyRow.DisplayName;
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }

                    // Get some basic information about the parameter now that we've done more complicated functions.
                    GetSharedParameterSettings(currentParameter, ref GUID, ref isVisible);

                    // Create the database entry.
                    FamilyParametersDS.FamilyParameterRow newRow = returnDatasetWithParameters.FamilyParameter.AddFamilyParameterRow(
                            parameterName, // ParameterName
                            parameterTypeFromLegacy, // ParameterTypeEnumValue
                            parameterTypeString, // ParameterTypeName
                            parameterGroupFromLegacy, // ParameterGroupEnumValue
                            parameterGroupString, // ParameterGroupName
                            (int)currentParameterType, // TypeStorageEnumValue
                            currentParameterType.ToString(), // TypeStorageDisplayName
                            GUID, // GUIDIfAny
                            parameterStorageType, // StorageTypeEnumValue
                            parameterStorageTypeString, // StorageTypeDisplayName
                            groupTypeIDFromLegacy, // UnitType
                            groupTypeIDStringEquivalentIfAny, // UnitTypeDisplayName
                            currentParameter.IsReadOnly, // IsNotEditable
                            currentParameter.IsDeterminedByFormula, // IsExcludedFromEditing
                            currentParameter.IsInstance, // IsInstance
                            currentParameter.IsReadOnly, // IsLocked
                            currentParameter.CanAssignFormula, // HasFormula
                            formula, // FormulaContents
                            unitTypeIDWithoutVersion, // UnitTypeIDVersionlessKindaName
                            unitTypeIDName, // UnitTypeIDName
                            specTypeIDWithoutVersion, // SpecTypeIDVersionlessKindaName
                            specTypeIDName, // SpecTypeIDName
                            groupTypeIDWithoutVersion, // GroupTypeIDVersionlessKindaName
                            groupTypeIDName, // GroupTypeIDName
                            builtInCategoryType, // IsBuiltInCategory
                            builtInCategoryID); // BuiltInCategoryID
                    // Sentinel values (Int32.MinValue, -1 and blank strings) are turned into real
                    // database nulls here, so readers of the dataset see null rather than the
                    // placeholder values.
                    if (newRow != null)
                    {
                        if (parameterTypeFromLegacy == Int32.MinValue)
                        {
                            newRow.SetParameterTypeNull();
                        }
                        if (string.IsNullOrWhiteSpace(parameterTypeString))
                        {
                            newRow.SetParameterTypeNameNull();
                        }
                        if (parameterGroupFromLegacy == Int32.MinValue)
                        {
                            newRow.SetParameterGroupNull();
                        }
                        if (string.IsNullOrWhiteSpace(parameterGroupString))
                        {
                            newRow.SetParameterGroupNameNull();
                        }
                        // The legacy display unit value was stored in groupTypeIDFromLegacy, so
                        // its sentinel decides the display unit type null.
                        if (groupTypeIDFromLegacy == Int32.MinValue)
                        {
                            newRow.SetDisplayUnitTypeNull();
                        }
                        if (string.IsNullOrWhiteSpace(groupTypeIDStringEquivalentIfAny))
                        {
                            newRow.SetDisplayUnitTypeNameNull();
                        }
                        if (string.IsNullOrWhiteSpace(unitTypeIDWithoutVersion))
                        {
                            newRow.SetUnitTypeIdVersionlessNull();
                        }
                        if (string.IsNullOrWhiteSpace(unitTypeIDName))
                        {
                            newRow.SetUnitTypeIdNameNull();
                        }
                        if (string.IsNullOrWhiteSpace(specTypeIDWithoutVersion))
                        {
                            newRow.SetSpecTypeIdVersionlessNull();
                        }
                        if (string.IsNullOrWhiteSpace(specTypeIDName))
                        {
                            newRow.SetSpecTypeIdNameNull();
                        }
                        if (string.IsNullOrWhiteSpace(groupTypeIDWithoutVersion))
                        {
                            newRow.SetGroupTypeIdVersionlessNull();
                        }
                        if (string.IsNullOrWhiteSpace(groupTypeIDName))
                        {
                            newRow.SetGroupTypeIdNameNull();
                        }
                        if (builtInCategoryID == -1)
                        {
                            newRow.SetFamilyTypeCategoryIDNull();
                        }
                    }

                    // Add the found parameter into the parameterFound list.
                    parametersFound.Add(currentParameter);
                }
            }

            // All oparameters have processed, so call the "AcceptChanges" method to ensure that no row will re-add itself when added to another table during code that runs later.
            returnDatasetWithParameters.AcceptChanges();

            // The dataset is returned with all rows already accepted, so it carries no pending
            // added rows.
            return returnDatasetWithParameters;
        }
        #endregion

        #region "Methods that Use Revit API Parameters"
        /// <summary>
        /// Returns the parameters usable in a type catalog: optionally only type parameters, never
        /// family type (built-in category) parameters, never names in the pipe-separated exclude
        /// list, only Double, Integer, String or ElementId storage, and never any name seen more
        /// than once.
        /// </summary>
        internal List<FamilyParameter> GetIncludedFamilyParameters(Document openedFamilyDocument, CreateTypeCatalogOptions options)
        {
            List<FamilyParameter> returnList = new List<FamilyParameter>();

            // Check the family document.
            FamilyUtils.Common.GetFamilyClassInstance().ValidateFamilyDocument(openedFamilyDocument);

            if (options == null)
            {
                // Options are dereferenced throughout the loop, so they are required.
                throw new System.ArgumentNullException("You must supply an object containing type catalog options to the GetIncludedFamilyParameters method.");
            }

            // Setup a parameter names dictionary so we can find the one to use.
            Dictionary<string, FamilyParameter> parameterNameDict = new Dictionary<string, FamilyParameter>();
            List<FamilyParameter> parametersWhicContainInvalidValues = new List<FamilyParameter>();

            // Process all parameter names, so we can find duplicates.
            List<string> excludedParameters = null;
            foreach (FamilyParameter parameter in openedFamilyDocument.FamilyManager.GetParameters())
            {
                // Depending on the options, skip either a family or instance parameter.
                if (options.IncludeInstanceParameters || !parameter.IsInstance)
                {
                    // Make sure it isn't a built-in category parameter.
                    try
                    {
                        // Parameters whose data type cannot be read are not skipped here and
                        // continue through the remaining checks.
                        if (Category.IsBuiltInCategory(parameter.Definition.GetDataType()))
                        {
                            continue;
                        }
                    }
                    catch
                    {
                    }

                    // Depending on whether or not we named any parameters we wanted to exclude in our options, skip any parameters we should not be including.
                    if (!string.IsNullOrWhiteSpace(options.ExcludeParametersWithNamesIncluding))
                    {
                        if (excludedParameters == null)
                        {
                            // The exclude list is split once on first use and reused for every
                            // later parameter.
                            excludedParameters = options.ExcludeParametersWithNamesIncluding.Split('|').ToList();
                        }

                        // Skip, or add.
                        if (FamilyUtils.Common.GetArrayUtilsClassInstance().ExistsInList(parameter.Definition.Name, excludedParameters, true))
                        {
                            continue;
                        }
                    }

                    // Note that we can only tag the following types of data.
                    if (parameter.StorageType == StorageType.Double || parameter.StorageType == StorageType.Integer || parameter.StorageType == StorageType.String || parameter.StorageType == StorageType.ElementId)
                    {
                        // Parameters with duplicate names are excluded.
                        if (!parameterNameDict.ContainsKey(parameter.Definition.Name))
                        {
                            parameterNameDict.Add(parameter.Definition.Name, parameter);
                        }
                        else
                        {
                            // On a duplicate name the first parameter kept under that name is
                            // marked invalid, so the name is left out entirely; the later
                            // duplicate is never stored.
                            FamilyParameter existingParameter = parameterNameDict[parameter.Definition.Name];
                            parametersWhicContainInvalidValues.Add(existingParameter);
                        }
                    }
                }
            }

            // If we're sorting alphabetically, sort that way.
            if (options.SortParametersAlphabetically)
            {
                // Keys are names already made unique by the dictionary, so adding them here cannot
                // collide.
                SortedList<string, FamilyParameter> alphabeticalList = new SortedList<string, FamilyParameter>();

                foreach (FamilyParameter parameter in parameterNameDict.Values)
                {
                    if (!parametersWhicContainInvalidValues.Contains(parameter))
                    {
                        alphabeticalList.Add(parameter.Definition.Name, parameter);
                    }
                }

                // Add the parameters in alphabetical order.
                foreach (FamilyParameter parameter2 in alphabeticalList.Values)
                {
                    returnList.Add(parameter2);
                }
            }
            else
            {
                // We do not need to sort alphabetically - add it "in-order" from the parameter list.
                foreach (FamilyParameter parameter in parameterNameDict.Values)
                {
                    // Do not add the ones we want to exclude.
                    if (!parametersWhicContainInvalidValues.Contains(parameter))
                    {
                        returnList.Add(parameter);
                    }
                }
            }

            return returnList;
        }

        /// <summary>
        /// Given a FamilyParameter Revit class instance, this method will return to you a data type containing the type of parameter it is.
        /// </summary>
        /// <param name="parameter">The parameter you want to know the type of parameter it is.  (Required)</param>
        /// <returns>Returns to you a data type instance which describes the type of parameter the supplied parameter in this method is.</returns>
        public ParameterDefinitionTypes GetParameterDefinitionType(FamilyParameter parameter)
        {
            // Check the input parameter.
            if (parameter == null)
            {
                throw new ArgumentNullException("You must supply a family parameter object to the GetFamilyParameterValueAsString function.");
            }

            // Setup variables we'll use for the parameter type check.
            ExternalDefinition parameterDefinitionExternal = (Definition)parameter.Definition as ExternalDefinition;
            InternalDefinition parameterDefinitionInternal = parameter.Definition as InternalDefinition;

            // Depending on what type of parameter we have, we can guess if it is a shared parameter or not, or if it is a built-in parameter.
            if (parameterDefinitionExternal != null)
            {
                // Our parameter is an external definition, which means it is a shared parameter.
                return ParameterDefinitionTypes.Shared;
            }
            else
            {
                if (parameterDefinitionInternal != null)
                {
                    // Our parameter is an internal definition.
                    // We can determine if the parameter is a built-in parameter by checking to see if it has a built-in parameter type associated with it.
                    ForgeTypeId parameterBuiltInType = null;
                    try
                    {
                        // GetParameterTypeId may throw for non-built-in parameters; that failure
                        // falls through to the shared/family check.
                        parameterBuiltInType = parameterDefinitionInternal.GetParameterTypeId();
                        if (parameterBuiltInType != null && !string.IsNullOrWhiteSpace(parameterBuiltInType.TypeId))
                        {
                            // This is a built-in parameter.
                            return ParameterDefinitionTypes.BuiltIn;
                        }
                    }
                    catch
                    {
                    }

                    // If the parameter is actually marked as shared, we'll just call it that.  Otherwise it is a family parameter.
                    if (parameter.IsShared)
                    {
                        return ParameterDefinitionTypes.Shared;
                    }

                    return ParameterDefinitionTypes.Family;
                }
            }

            // If we got here, we don't know what happened.
            throw new Exception("Unable to determine the type of parameter the family has with the name: " + parameter.Definition.Name + ".");
        }

        /// <summary>
        /// Gets the GUID and internal is visible value for a given parameter.
        /// </summary>
        /// <param name="parameter">The parameter to retrieve the GUID and internal is visible value for.  An exception will be thrown if the supplied parameter is null.  (Required)</param>
        /// <param name="GUID">The GUID of the supplied family parameter.</param>
        /// <param name="isVisible">The internal is visible value.</param>
        public void GetSharedParameterSettings(FamilyParameter parameter, ref string GUID, ref bool isVisible)
        {
            // Initialize the outputs.
            GUID = string.Empty;
            isVisible = true;

            if (parameter == null)
            {
                throw new System.ArgumentNullException("You must supply a family parameter object to the GetFamilyParameterValueAsString function.");
            }

            // Setup some common values.
            ExternalDefinition externalDefinition = (Definition)parameter.Definition as ExternalDefinition;
            InternalDefinition internalDefinition = parameter.Definition as InternalDefinition;
            if (externalDefinition != null)
            {
                // Get the shared parameter GUID.
                try
                {
                    GUID = externalDefinition.GUID.ToString();
                }
                catch
                {
                }

                // Get the internal is visible value.
                try
                {
                    isVisible = externalDefinition.Visible;
                }
                catch
                {
                }
            }
            else
            {
                if (internalDefinition != null)
                {
                    // Get the internal is visible value.
                    try
                    {
                        isVisible = internalDefinition.Visible;
                    }
                    catch
                    {
                    }

                    // Get the GUID of the parameter, if it is one of the built-in shared parameters which doesn't have it's own external definition.
                    try
                    {
                        // An internal definition can still be shared, in which case its GUID comes
                        // from the parameter itself.
                        if (parameter.IsShared)
                        {
                            GUID = parameter.GUID.ToString();
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
        #endregion

        #region "Parameter Group and Type Conversion Code"
        /// <summary>
        /// Gets the parameter group name for the given specified parameter group ID found in a typical family member's parameter information.
        /// </summary>
        /// <param name="groupIDToFind">The ID of a given family member's parameter grouping they are associated to.</param>
        /// <returns>Returns the display name of the parameter group for display purposes.</returns>
        public string GetParameterGroupName(Int32 groupIDToFind)
        {
            // Get the parameter group in the dataset.
            string returnName = string.Empty;
            try
            {
                DashboardDS.ParameterGroupRow groupRow = FamilyUtils.Common.GetInitialDashboardDS().ParameterGroup.FindByID(groupIDToFind);
                if (groupRow != null)
                {
                    returnName = groupRow.DisplayName;
                }
            }
            catch
            {
                // If we fail, just fail.
            }

            return returnName;
        }

        /// <summary>
        /// Gets the parameter group name for the given specified parameter group ID enum value typical of the type found in a typical family member's parameter information.
        /// </summary>
        /// <param name="groupTypeIdTypeIdToFind">The ID of a given family member's parameter grouping they are associated to.  This is typically retrieved with the partial version excluded already - IE: "autodesk.parameter.group:otherPGE-2.0.0" becomes "autodesk.parameter.group:otherPGE".</param>
        /// <returns>Returns the display name of the parameter group for display purposes.</returns>
        public string GetParameterGroupName(string groupTypeIdTypeIdToFind)
        {
            // Get the parameter group in the dataset.
            string returnName = string.Empty;
            try
            {
                // Sanitize the input.
                string versionlessRow = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(groupTypeIdTypeIdToFind);

                // Get the group type id name.
                DashboardDS.GroupTypeIdRow groupTypeIdRow = FamilyUtils.Common.GetInitialDashboardDS().GroupTypeId.FindByTypeId(versionlessRow);
                if (groupTypeIdRow != null)
                {
                    returnName = groupTypeIdRow.DisplayName;
                }
            }
            catch
            {
                // If we fail, just fail.
            }

            return returnName;
        }
        #endregion

        #region "Get Family Parameter Values as String"
        /// <summary>
        /// Gets the value of a given parameter in a family as a string.
        /// </summary>
        /// <param name="openedFamilyDocument">The family in the Revit application to get the value from.  Specifying anything other than a family document to this method will raise an exception.  (Required)</param>
        /// <param name="parameter">The parameter in the family to retrieve the value from.  (Required)</param>
        /// <returns>Returns a string containing the value of the supplied family parameter in the supplied family document name.</returns>
        [Obsolete("This method is obsolete, and defaults to NOT including unit symbols.  Please use the version that requires specifying whether or not to use unit symbols.", false)]
        public string GetFamilyParameterValueAsString(Document openedFamilyDocument, FamilyParameter parameter)
        {
            return GetFamilyParameterValueAsString(openedFamilyDocument, parameter, false);
        }

        /// <summary>
        /// Gets the value of a given parameter in a family as a string.
        /// </summary>
        /// <param name="openedFamilyDocument">The family in the Revit application to get the value from.  Specifying anything other than a family document to this method will raise an exception.  (Required)</param>
        /// <param name="parameter">The parameter in the family to retrieve the value from.  (Required)</param>
        /// <param name="includeUnitSymbols">Whether or not to include the symbols for unit data (e.g. inches).  Any unknown value of if data is 'read' as null, the parameter's value will be empty but successfully retrieved up to the point of getting the data.</param>
        /// <returns>Returns a string containing the value of the supplied family parameter in the supplied family document name.</returns>
        public string GetFamilyParameterValueAsString(Document openedFamilyDocument, FamilyParameter parameter, bool includeUnitSymbols)
        {
            return GetFamilyParameterValueAsString(openedFamilyDocument, parameter, includeUnitSymbols, true, false);
        }

        /// <summary>
        /// Gets the value of a given parameter in a family as a string.
        /// </summary>
        /// <param name="openedFamilyDocument">The family in the Revit application to get the value from.  Specifying anything other than a family document to this method will raise an exception.  (Required)</param>
        /// <param name="parameter">The parameter in the family to retrieve the value from.  (Required)</param>
        /// <param name="includeUnitSymbols">Whether or not to include the symbols for unit data (e.g. inches).  Any unknown value of if data is 'read' as null, the parameter's value will be empty but successfully retrieved up to the point of getting the data.</param>
        /// <param name="useDoubleValueForInches">Indicates if feet and fractional inches or fractional inches values should be returned from the double value instead of the formatted value string.</param>
        /// <returns>Returns a string containing the value of the supplied family parameter in the supplied family document name.</returns>
        public string GetFamilyParameterValueAsString(Document openedFamilyDocument, FamilyParameter parameter, bool includeUnitSymbols, bool useDoubleValueForInches)
        {
            return GetFamilyParameterValueAsString(openedFamilyDocument, parameter, includeUnitSymbols, useDoubleValueForInches, false);
        }

        /// <summary>
        /// Gets the value of a given parameter in a family as a string.
        /// </summary>
        /// <param name="openedFamilyDocument">The family in the Revit application to get the value from.  Specifying anything other than a family document to this method will raise an exception.  (Required)</param>
        /// <param name="parameter">The parameter in the family to retrieve the value from.  (Required)</param>
        /// <param name="includeUnitSymbols">Whether or not to include the symbols for unit data (e.g. inches).  Any unknown value of if data is 'read' as null, the parameter's value will be empty but successfully retrieved up to the point of getting the data.</param>
        /// <param name="useDoubleValueForInches">Indicates if feet and fractional inches or fractional inches values should be returned from the double value instead of the formatted value string.</param>
        /// <param name="forTypeCatalog">True to make the process return more type catalog appropriate value data (e.g. null when a referenced element is not found, etc.).</param>
        /// <returns>Returns a string containing the value of the supplied family parameter in the supplied family document name.</returns>
        public string GetFamilyParameterValueAsString(Document openedFamilyDocument, FamilyParameter parameter, bool includeUnitSymbols, bool useDoubleValueForInches, bool forTypeCatalog)
        {
            // Check the input parameters.
            if (openedFamilyDocument == null)
            {
                throw new System.ArgumentNullException("You must supply a family document object to the GetFamilyParameterValueAsString function.");
            }
            if (parameter == null)
            {
                throw new System.ArgumentNullException("You must supply a family parameter object to the GetFamilyParameterValueAsString function.");
            }

            // Setup for the operation.
            string returnValue = null;
            Transaction transaction = null;
            SubTransaction subTransaction = null;

            // If we don't already have a current family type, pick one.
            if (openedFamilyDocument.FamilyManager.CurrentType == null)
            {
                // Get the first family type to start with.
                foreach (FamilyType fType in openedFamilyDocument.FamilyManager.Types)
                {
                    // Setting CurrentType changes the document's active type and is not restored
                    // afterwards.
                    openedFamilyDocument.FamilyManager.CurrentType = fType;
                    break;
                }
            }

            // Start a transaction if there is still no current family type.
            bool currentTypeCreated = false;
            if (openedFamilyDocument.FamilyManager.CurrentType == null)
            {
                currentTypeCreated = true;

                // Start a transaction, or a subtransaction if a transaction cannot be started.
                try
                {
                    transaction = new Transaction(openedFamilyDocument, "Create Type for Getting Parameter Value");
                    // Starting a transaction fails when one is already open, so a subtransaction
                    // inside it is used instead.
                    transaction.Start();
                }
                catch (Exception)
                {
                    transaction = null;
                    subTransaction = new SubTransaction(openedFamilyDocument);
                    subTransaction.Start();
                }
            }

            // Create a new type if we still don't have a current type.
            if (openedFamilyDocument.FamilyManager.CurrentType == null)
            {
                string family_fileName = Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);
                if (string.IsNullOrEmpty(family_fileName))
                {
                    family_fileName = "Unknown Family";
                }
                // The new type is named after the file, or "Unknown Family" for an unsaved
                // document with no path.
                openedFamilyDocument.FamilyManager.NewType(family_fileName);
            }

            // Depending on the storage type, we'll need to retrieve the value in different ways.
            if (parameter.StorageType == StorageType.Double)
            {
                // Try to get the value, using the double value for inches if requested.
                try
                {
                    if (useDoubleValueForInches)
                    {
                        // If we need to use a different inches value value, we can get it manually from the dimension value as a double, but
                        // that will also require re-processing it depending on what the display units are for the dimension (e.g. fractional inches,
                        // decimal feet, etc.)
                        if (parameter.GetUnitTypeId() == UnitTypeId.FeetFractionalInches)
                        {
                            returnValue = openedFamilyDocument.FamilyManager.CurrentType.AsDouble(parameter).ToString();
                        }
                        else if (parameter.GetUnitTypeId() == UnitTypeId.FractionalInches)
                        {
                            returnValue = ((decimal)openedFamilyDocument.FamilyManager.CurrentType.AsDouble(parameter).Value * 12).ToString();
                        }
                        else
                        {
                            returnValue = openedFamilyDocument.FamilyManager.CurrentType.AsValueString(parameter);
                        }
                    }
                    else
                    {
                        returnValue = openedFamilyDocument.FamilyManager.CurrentType.AsValueString(parameter);
                    }
                }
                catch
                {
                    // If the raw read fails, the formatted value string is used instead.
                    returnValue = openedFamilyDocument.FamilyManager.CurrentType.AsValueString(parameter);
                }
            }
            else
            {
                returnValue = openedFamilyDocument.FamilyManager.CurrentType.AsValueString(parameter);
            }

            // A null formatted value falls back to reading by storage type; a non-null one only
            // has unit symbols stripped when requested.
            if (returnValue == null)
            {
                switch (parameter.StorageType)
                {
                    case StorageType.Double:
                        // If it is a double, get the values as a double, then get it as a string.
                        double? doubleValue = openedFamilyDocument.FamilyManager.CurrentType.AsDouble(parameter);
                        if (doubleValue != null)
                        {
                            if (includeUnitSymbols)
                            {
                                returnValue = openedFamilyDocument.FamilyManager.CurrentType.AsValueString(parameter);
                            }
                            else
                            {
                                returnValue = doubleValue.Value.ToString();
                            }
                        }
                        break;
                    case StorageType.ElementId:
                        // If it is an element, tye and get the name of the element it refers to.
                        ElementId elementIDValue = openedFamilyDocument.FamilyManager.CurrentType.AsElementId(parameter);

                        // Check whether the parameter refers to a material.
                        bool parameterIsMaterial = false;
                        ForgeTypeId parameterSpecType = null;
                        try
                        {
                            parameterSpecType = parameter.Definition.GetDataType();
                        }
                        catch
                        {
                        }
                        if (parameterSpecType != null && parameterSpecType == SpecTypeId.Reference.Material)
                        {
                            parameterIsMaterial = true;
                        }

                        if (parameterIsMaterial)
                        {
                            // We cannot return null right now as the parameter value for the material.
                            returnValue = string.Empty;
                            List<Material> materialList = FamilyUtils.Common.GetMaterialClassInstance().GetMaterials(openedFamilyDocument);
                            foreach (Material material in materialList)
                            {
                                // The last material with a matching id wins; with none, the value
                                // stays empty rather than null.
                                if (material.Id.Value == elementIDValue.Value)
                                {
                                    returnValue = material.Name;
                                }
                            }
                        }
                        else
                        {
                            Element referencedElement = FamilyUtils.Common.GetCommonClassInstance().GetFamilyDocumentElement(openedFamilyDocument, elementIDValue);
                            if (referencedElement != null)
                            {
                                FamilySymbol symbol = referencedElement as FamilySymbol;
                                if (symbol != null)
                                {
                                    returnValue = symbol.Name;
                                    // A type whose name differs from its family is shown as
                                    // "Family : Type", e.g. "Door : 900x2100".
                                    if (symbol.Family != null && symbol.Name != null && symbol.Family.Name != symbol.Name)
                                    {
                                        returnValue = symbol.Family.Name + " : " + symbol.Name;
                                    }
                                }
                                else
                                {
                                    returnValue = referencedElement.Name;
                                }
                            }
                            else
                            {
                                // In the case of the type catalog, we do not send back an element ID.
                                if (forTypeCatalog)
                                {
                                    returnValue = null;
                                }
                                else
                                {
                                    // We're not type catalog, so return the element ID.
                                    returnValue = elementIDValue.Value.ToString();
                                }
                            }
                        }
                        break;
                    case StorageType.Integer:
                        // If it is an integer, get the values as an integer, then get it as a string.
                        int? intValue = openedFamilyDocument.FamilyManager.CurrentType.AsInteger(parameter);
                        if (intValue != null)
                        {
                            if (includeUnitSymbols)
                            {
                                returnValue = openedFamilyDocument.FamilyManager.CurrentType.AsValueString(parameter);
                            }
                            else
                            {
                                returnValue = intValue.Value.ToString();
                            }
                        }
                        break;
                    case StorageType.String:
                        // If it is a string, well, shoot - just get it as a string.
                        returnValue = openedFamilyDocument.FamilyManager.CurrentType.AsString(parameter);
                        break;
                    default:
                        break;
                }
            }
            else if (!includeUnitSymbols)
            {
                // If we haven't specified to include unit symbols in the output data, remove the unit symbols.
                returnValue = Regex.Replace(returnValue, "[\u2212][%][%][d]|[\u2212][%][%][p]|[\u2212]∅|[\u2212]ø|∅|ø|°|²|½|′|\\u201D|\\u201D|\\u27CB|\\u201D|\\u201C|¼|" ,"");
            }

            // Get rid of any transactions we started.
            if (currentTypeCreated)
            {
                if (subTransaction != null)
                {
                    subTransaction.RollBack();
                }
                else if (transaction != null)
                {
                    transaction.RollBack();
                }
            }

            return returnValue;
        }
        #endregion

        #region "Get Family Parameter Values as ElementID"
        /// <summary>
        /// Gets the value of a given parameter in a family as an ElementId (only if the storage type of the parameter is ElementId).
        /// </summary>
        /// <param name="openedFamilyDocument">The family in the Revit application to get the value from.  Specifying anything other than a family document to this method will raise an exception.  (Required)</param>
        /// <param name="parameter">The parameter in the family to retrieve the value from.  (Required)</param>
        /// <returns>Returns an ElementId containing the value of the supplied family parameter in the supplied family document name, or null if the parameter's storage type is not ElementId.</returns>
        public ElementId GetFamilyParameterValueAsElementID(Document openedFamilyDocument, FamilyParameter parameter)
        {
            // Check the family document.
            FamilyUtils.Common.GetFamilyClassInstance().ValidateFamilyDocument(openedFamilyDocument);

            // Check the input parameters.
            if (parameter == null)
            {
                throw new System.ArgumentNullException("You must supply a family parameter object to the GetFamilyParameterValueAsString function.");
            }

            // Check the parameter for the right function.
            if (parameter.StorageType != StorageType.ElementId)
            {
                // Non element-id parameters give null rather than an exception.
                return null;
            }

            // Setup for the operation.
            Transaction transaction = null;
            SubTransaction subTransaction = null;

            // If we don't already have a current family type, pick one.
            if (openedFamilyDocument.FamilyManager.CurrentType == null)
            {
                // Get the first family type to start with.
                foreach (FamilyType fType in openedFamilyDocument.FamilyManager.Types)
                {
                    openedFamilyDocument.FamilyManager.CurrentType = fType;
                    break;
                }
            }

            // Start a transaction if there is still no current family type.
            bool currentTypeCreated = false;
            if (openedFamilyDocument.FamilyManager.CurrentType == null)
            {
                currentTypeCreated = true;

                // Start a transaction, or a subtransaction if a transaction cannot be started.
                try
                {
                    transaction = new Transaction(openedFamilyDocument, "Create Type for Getting Parameter Value");
                    transaction.Start();
                }
                catch (Exception)
                {
                    transaction = null;
                    subTransaction = new SubTransaction(openedFamilyDocument);
                    subTransaction.Start();
                }
            }

            // Create a new type if we still don't have a current type.
            if (openedFamilyDocument.FamilyManager.CurrentType == null)
            {
                string family_fileName = Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);
                if (string.IsNullOrEmpty(family_fileName))
                {
                    family_fileName = "Unknown Family";
                }
                openedFamilyDocument.FamilyManager.NewType(family_fileName);
            }

            // Get the family parameter value as an element id.
            ElementId returnValue = openedFamilyDocument.FamilyManager.CurrentType.AsElementId(parameter);

            // Get rid of any transactions we started.
            if (currentTypeCreated)
            {
                if (subTransaction != null)
                {
                    subTransaction.RollBack();
                    // Same temporary-type handling as the string reader; rolling back removes the
                    // type but keeps the id read.
                    return returnValue;
                }
                else if (transaction != null)
                {
                    transaction.RollBack();
                }
            }

            return returnValue;
        }
        #endregion
    }
}
