/*
 * Reads Revit parameters and their definitions for the dashboard layer: it lists an element's
 * parameters, extracts shared-parameter GUIDs and tooltip descriptions, classifies built-in
 * parameters and resolves family-type categories. The static row lookups map a Definition's Forge
 * data type or group id to rows of the DashboardDS constants tables. The legacy lookups then chain
 * through those rows to the older ParameterType and ParameterGroup tables. Instance methods need a
 * constructed object, whose constructor runs the authorization check first, while the static
 * lookups can be called without an instance and use either a supplied DashboardDS or the one from
 * Common.GetDashboardConstantsDS.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using System;
using System.Collections.Generic;

namespace TELBEZO.Revit.DashboardDAL
{
    public class ParameterFunctions
    {
        /// <summary>
        /// Each instance creates a VersionParser and runs Authorization.ValidateAuthorization, so
        /// every instance method is reached only after that check has run.
        /// </summary>
        public ParameterFunctions()
        {
            VersionParser version = new VersionParser();
            Authorization.ValidateAuthorization();
        }

        /// <summary>
        /// Returns whatever element.LookupParameter yields for the name; only the element is
        /// checked for null here.
        /// </summary>
        public Parameter GetParameter(Element element, string parameterName)
        {
            if (element == null)
            {
                throw new ArgumentNullException("Element cannot be null in call to GetAllParameters.");
            }

            return element.LookupParameter(parameterName);
        }

        /// <summary>
        /// Builds a new list of the element's parameters from one of two sources. If the element
        /// has a category whose built-in category is listed in
        /// projectDataFilters.ExcludeBuiltInParametersByBuiltInCategories, it takes
        /// element.GetOrderedParameters(); otherwise, including when Category is null, it takes
        /// every entry of element.Parameters. projectDataFilters is dereferenced without a null
        /// check whenever the element has a category, so it must be supplied in that case.
        /// </summary>
        public List<Parameter> GetAllParameters(Element element, DashboardDS dashboardDS, bool isFamilyElementInstance,
                                                GetProjectDataFilters projectDataFilters)
        {
            if (element == null)
            {
                throw new ArgumentNullException("Element cannot be null in call to GetAllParameters.");
            }

            if (dashboardDS == null)
            {
                throw new ArgumentNullException("dashboardDS cannot be null in call to GetAllParameters.");
            }

            List<Parameter> parameterList = new List<Parameter>();

            // The flag keeps the two sources exclusive, so the list is filled from only one of
            // them and no parameter is added twice.
            bool skipCheckAllElementIdParameters = false;
            // Common.GetBuiltInCategory is only called when Category is set; elements without a
            // category go straight to the full Parameters set.
            if (element.Category != null)
            {
                BuiltInCategory elementBuiltInCategory = Common.GetBuiltInCategory(element);
                if (projectDataFilters.ExcludeBuiltInParametersByBuiltInCategories.Contains(elementBuiltInCategory) == true)
                {
                    foreach (Parameter parameter in element.GetOrderedParameters())
                    {
                        parameterList.Add(parameter);
                    }
                    skipCheckAllElementIdParameters = true;
                }
            }

            if (skipCheckAllElementIdParameters == false)
            {
                foreach (Parameter parameter in element.Parameters)
                {
                    parameterList.Add(parameter);
                }
            }

            return parameterList;
        }

        /// <summary>
        /// Returns the GUID in Guid.ToString's default hyphenated 36-character form for shared
        /// parameters and an empty string for all others, so an empty result means the parameter is
        /// not shared.
        /// </summary>
        public string GetSharedParameterGUIDAsString(Parameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("Parameter cannot be null in call to GetSharedParameterGUIDAsString.");
            }

            bool isShared = parameter.IsShared;
            string parameterGUIDString = string.Empty;
            if (isShared == true)
            {
                Guid parameterGUID = parameter.GUID;
                parameterGUIDString = parameterGUID.ToString();
            }

            return parameterGUIDString;
        }

        /// <summary>
        /// Only a definition that is an ExternalDefinition, the kind shared parameters have,
        /// carries a Description; any other definition yields an empty string.
        /// </summary>
        public string GetParameterTooltipText(Parameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("Parameter cannot be null in call to GetParameterTooltipText.");
            }

            string parameterTooltipText = string.Empty;
            ExternalDefinition externalDefinition = parameter.Definition as ExternalDefinition;
            if (externalDefinition != null)
            {
                parameterTooltipText = externalDefinition.Description;
            }
            return parameterTooltipText;
        }

        /// <summary>
        /// Same rule as the Parameter overload, for callers that hold only a Definition.
        /// </summary>
        public string GetParameterTooltipText(Definition definition)
        {
            if (definition == null)
            {
                throw new ArgumentNullException("Definition cannot be null in call to GetParameterTooltipText.");
            }

            string parameterTooltipText = string.Empty;
            ExternalDefinition externalDefinition = definition as ExternalDefinition;
            if (externalDefinition != null)
            {
                parameterTooltipText = externalDefinition.Description;
            }
            return parameterTooltipText;
        }

        public bool IsUserModifiableParameter(Parameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("Parameter cannot be null in call to IsUserModifiableParameter.");
            }

            return parameter.UserModifiable;
        }

        /// <summary>
        /// Returns true only when the definition is an InternalDefinition and one of the two checks
        /// below succeeds; a parameter whose definition is not internal is always reported as not
        /// built-in. The parameter itself is not null-checked, so a null argument raises a
        /// NullReferenceException.
        /// </summary>
        public bool IsBuiltInParameter(Parameter parameter)
        {
            bool IsBuiltIn = false;
            InternalDefinition internalDefinition = parameter.Definition as InternalDefinition;
            if (internalDefinition != null)
            {
                // A non-blank parameter type id marks the parameter as built-in. If
                // GetParameterTypeId throws, the result falls back to comparing BuiltInParameter
                // with INVALID.
                try
                {
                    ForgeTypeId typeId = internalDefinition.GetParameterTypeId();
                    if (typeId != null && string.IsNullOrWhiteSpace(typeId.TypeId) == false)
                    {
                        IsBuiltIn = true;
                    }
                }
                catch
                {
                    //old version of Forge API
                    if (internalDefinition.BuiltInParameter != BuiltInParameter.INVALID)
                    {
                        IsBuiltIn = true;
                    }
                }

            }

            return IsBuiltIn;
        }

        /// <summary>
        /// Returns null when the definition is not an InternalDefinition or when GetParameterTypeId
        /// throws, so callers must handle a null result rather than an exception.
        /// </summary>
        public ForgeTypeId GetParameterTypeId(Parameter parameter)
        {
            ForgeTypeId parameterTypeId = null;
            InternalDefinition internalDefinition = parameter.Definition as InternalDefinition;
            if (internalDefinition != null)
            {
                try
                {
                    parameterTypeId = internalDefinition.GetParameterTypeId();
                }
                catch
                {
                    //do nothing
                }
            }

            return parameterTypeId;
        }

        /// <summary>
        /// Resolves which built-in category a family-type parameter refers to by reading its
        /// definition's data type. A data type that is not a built-in category id throws a plain
        /// Exception. A failure inside Category.GetBuiltInCategory is swallowed and returns null,
        /// so a null result and an exception mean different things to the caller.
        /// </summary>
        public BuiltInCategory? GetFamilyTypeParameterCategory(Document projectDocument, Parameter familyTypeParameter)
        {
            Common.GetInstance().ValidateProjectDocument(projectDocument);

            if (familyTypeParameter == null)
            {
                throw new ArgumentNullException("familyTypeParameter cannot be null in call to GetFamilyTypeParameterCategory.");
            }

            bool hasCategory = false;
            ForgeTypeId dataTypeId = familyTypeParameter.Definition.GetDataType();
            if (Autodesk.Revit.DB.Category.IsBuiltInCategory(dataTypeId))
            {
                hasCategory = true;
            }
            
            if (hasCategory == false)
            {
                throw new Exception("Family Type Parameter does not have an associated Category - exiting GetFamilyTypeParameterCategory.");
            }

            BuiltInCategory? category = null;
            try
            {
                category = Category.GetBuiltInCategory(dataTypeId);
            }
            catch
            {
                //do nothing
            }

            return category;
        }

        /// <summary>
        /// Not entirely sure if this is thread-safe, so don't do multiple calls to this method in parallel.
        /// </summary>
        public static DashboardDS.SpecTypeIdRow GetSpecTypeIdRow(Definition parameterDefinition, DashboardDS constantsTablesToUse = null)
        {
            if (parameterDefinition == null)
            {
                throw new ArgumentNullException("Definition cannot be null in call to GetSpecTypeIdRow.");
            }

            // The result stays null if GetDataType throws or returns null, or if no row in the
            // SpecTypeId table has the reduced id.
            DashboardDS.SpecTypeIdRow specRow = null;
            ForgeTypeId specTypeId = null;
            try
            {
                specTypeId = parameterDefinition.GetDataType();
            }
            catch
            {
                //do nothing
                //return null on purpose
            }
            if (specTypeId != null)
            {
                DashboardDS dashboardDS = null;
                // A caller-supplied DashboardDS takes precedence; otherwise the constants set from
                // Common.GetDashboardConstantsDS is used.
                if (constantsTablesToUse != null)
                {
                    dashboardDS = constantsTablesToUse;
                }
                else
                {
                    dashboardDS = Common.GetDashboardConstantsDS();
                }

                // The TypeId string is passed through
                // ForgeUtils.GetForgeTypeIDWithoutVersionNumber before the lookup, so the
                // SpecTypeId table is searched by that reduced string rather than by the full
                // TypeId.
                string specTypeIdWithoutVersionNumber = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(specTypeId.TypeId);

                specRow = dashboardDS.SpecTypeId.FindByTypeId(specTypeIdWithoutVersionNumber);
            }

            return specRow;
        }

        /// <summary>
        /// Not entirely sure if this is thread-safe, so don't do multiple calls to this method in parallel.
        /// </summary>
        public static DashboardDS.ParameterTypeRow GetParameterTypeRow(Definition parameterDefinition, DashboardDS constantsTablesToUse = null)
        {
            if (parameterDefinition == null)
            {
                throw new ArgumentNullException("Definition cannot be null in call to GetParameterTypeRow.");
            }

            // Two-step lookup: the spec row found by GetSpecTypeIdRow supplies
            // LegacyParameterTypeEnumValue, which is then used as the ID key into the
            // ParameterType table. Both steps use the same choice of constantsTablesToUse.
            DashboardDS.ParameterTypeRow parameterTypeRow = null;
            DashboardDS.SpecTypeIdRow specRow = GetSpecTypeIdRow(parameterDefinition, constantsTablesToUse);

            // The IsLegacyParameterTypeEnumValueNull check must come before the column is read,
            // because a typed DataSet row throws when a DBNull column is read through its
            // property. Spec rows without a legacy value therefore give null.
            if (specRow != null && specRow.IsLegacyParameterTypeEnumValueNull() == false)
            {
                DashboardDS dashboardDS = null;
                if (constantsTablesToUse != null)
                {
                    dashboardDS = constantsTablesToUse;
                }
                else
                {
                    dashboardDS = Common.GetDashboardConstantsDS();
                }

                parameterTypeRow = dashboardDS.ParameterType.FindByID(specRow.LegacyParameterTypeEnumValue);
            }
            return parameterTypeRow;
        }

        /// <summary>
        /// Not entirely sure if this is thread-safe, so don't do multiple calls to this method in parallel.
        /// </summary>
        public static DashboardDS.GroupTypeIdRow GetGroupTypeIdRow(Definition parameterDefinition, DashboardDS constantsTablesToUse = null)
        {
            if (parameterDefinition == null)
            {
                throw new ArgumentNullException("Definition cannot be null in call to GetGroupTypeIdRow.");
            }

            // Mirrors GetSpecTypeIdRow for the parameter's group. The result is null if
            // GetGroupTypeId throws or returns null, or if no GroupTypeId row matches the reduced
            // id.
            DashboardDS.GroupTypeIdRow groupRow = null;
            ForgeTypeId groupTypeId = null;
            try
            {
                groupTypeId = parameterDefinition.GetGroupTypeId();
            }
            catch
            {
                //do nothing
                //return null on purpose
            }
            if (groupTypeId != null)
            {
                DashboardDS dashboardDS = null;
                if (constantsTablesToUse != null)
                {
                    dashboardDS = constantsTablesToUse;
                }
                else
                {
                    dashboardDS = Common.GetDashboardConstantsDS();
                }

                string groupTypeIdWithoutVersionNumber = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(groupTypeId.TypeId);

                groupRow = dashboardDS.GroupTypeId.FindByTypeId(groupTypeIdWithoutVersionNumber);
            }

            return groupRow;
        }

        /// <summary>
        /// Not entirely sure if this is thread-safe, so don't do multiple calls to this method in parallel.
        /// </summary>
        public static DashboardDS.ParameterGroupRow GetParameterGroupRow(Definition parameterDefinition, DashboardDS constantsTablesToUse = null)
        {
            if (parameterDefinition == null)
            {
                throw new ArgumentNullException("Definition cannot be null in call to GetParameterGroupRow.");
            }

            // Chains GetGroupTypeIdRow to the ParameterGroup table through
            // LegacyBuiltInParameterGroupEnumValue, in the same way GetParameterTypeRow chains
            // spec rows to ParameterType.
            DashboardDS.ParameterGroupRow parameterGroupRow = null;
            DashboardDS.GroupTypeIdRow groupRow = GetGroupTypeIdRow(parameterDefinition, constantsTablesToUse);

            // Group rows whose legacy enum column is DBNull yield null instead of reading the
            // column, which would throw.
            if (groupRow != null && groupRow.IsLegacyBuiltInParameterGroupEnumValueNull() == false)
            {
                DashboardDS dashboardDS = null;
                if (constantsTablesToUse != null)
                {
                    dashboardDS = constantsTablesToUse;
                }
                else
                {
                    dashboardDS = Common.GetDashboardConstantsDS();
                }

                parameterGroupRow = dashboardDS.ParameterGroup.FindByID(groupRow.LegacyBuiltInParameterGroupEnumValue);
            }
            return parameterGroupRow;
        }

        /// <summary>
        /// Only categoryTypeId is tested: the result is true whenever it is non-null, whatever
        /// category is passed.
        /// </summary>
        private bool IsCategoryTypeIdSet(BuiltInCategory category, ForgeTypeId categoryTypeId)
        {
            if (categoryTypeId == null)
            {
                return false;
            }

            return true;
        }
    }
}
