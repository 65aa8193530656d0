/*
 * Reads Revit parameter data for the Dashboard: looking up a parameter by name, gathering an
 * element's parameters, and reporting a parameter's shared GUID, tooltip description, editability
 * and built-in enum. Instance methods work directly on Revit Element, Parameter and Definition
 * objects. The static Get...Row methods map a Definition's ParameterType or ParameterGroup enum
 * onto rows of DashboardDS constants tables. When no DashboardDS is passed, they fall back to the
 * tables returned by Common.RegisterInstance(). GetSpecTypeIdRow and GetGroupTypeIdRow build on
 * GetParameterTypeRow and GetParameterGroupRow, so a missing first-level row yields null rather
 * than an exception.
 */
using System;
using System.Collections.Generic;

using Autodesk.Revit.DB;

using TELBEZO.Revit.DashboardData;

using TELBEZO.Util.DataSetTools;


namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// This class performs all the Revit Parameter related operations/functions for the Dashboard
    /// </summary>
    public class ParameterFunctions
    {
        #region Constructors

        /// <summary>
        /// Creates an instance of the ParameterFunctions class.
        /// </summary>
        public ParameterFunctions()
        {
            // Instance methods are reachable only after this Authorization call returns; the
            // static row lookups below do not pass through it.
            Authorization.ValidateAccess();
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Finds a parameter by its display name with Element.LookupParameter; a null element
        /// throws, while a name with no match gives a null result that callers must check.
        /// </summary>
        public Parameter GetParameter(
            Element element, 
            string parameterName)
        {
            if (null == element)
            {
                throw new ArgumentNullException(
                    "element");
            }
            else
            {
            }

            Parameter parameterResult =
                    element.LookupParameter(parameterName);

            return (parameterResult);
        }

        public List<Parameter> GetAllParameters(
            Element element,
            DashboardDS dashboardDS,
            bool isFamilyElementInstance,
            GetProjectDataFilters projectDataFilters)
        {
            if (null == element)
            {
                throw new ArgumentNullException(
                    "element");
            }
            else
            {
            }

            if (null == dashboardDS)
            {
                throw new ArgumentNullException(
                    "dashboardDS");
            }
            else
            {
            }
            
            List<Parameter> resultParamterList =
                new List<Parameter>();

            // Set when the category filter has already filled the list, so the second source at
            // the end is skipped and no parameter is added twice.
            bool excludeAllParametersInElement = false;
            // Elements without a category skip the filter and always take their parameters from
            // element.Parameters.
            if (null != element.Category)
            {
                // Determine if paramaters for this element need to
                // be excluded

                BuiltInCategory categoryEnum =
                    Common.RegisterInstance().GetBuiltInCategoryAsEnum(
                        element);

                // For elements whose category is listed in the filter, the list comes from
                // GetOrderedParameters instead of the full element.Parameters set; dashboardDS is
                // checked for null but not otherwise read here.
                if (projectDataFilters.
                        ExcludeBuiltInParametersByBuiltInCategories.Contains(
                            categoryEnum))
                {
                    // Don't use built in parameters for this element

                    foreach (Parameter parameter in element.GetOrderedParameters())
                    {
                        resultParamterList.Add(parameter);
                    }

                    excludeAllParametersInElement = true;
                }
            }

            // Exactly one of the two sources fills the result, so its order and content depend on
            // which branch ran.
            if (!excludeAllParametersInElement)
            {
                foreach (Parameter parameter in element.Parameters)
                {
                    resultParamterList.Add(parameter);
                }
            }

            return (resultParamterList);
        }

        /// <summary>
        /// Returns the GUID in the default Guid.ToString format, which is 32 hex digits with
        /// hyphens, for shared parameters, or an empty string for any parameter that is not shared,
        /// so callers can test the result with string.IsNullOrEmpty.
        /// </summary>
        public string GetSharedParameterGUIDAsString(
            Parameter parameter)
        {
            if (null == parameter)
            {
                throw new ArgumentNullException(
                    "parameter");
            }
            else
            {
            }

            String resultGuidString =
                String.Empty;
            if (parameter.IsShared)
            {
                Guid ignore = parameter.GUID;
                resultGuidString = parameter.GUID.ToString();
            }

            return (resultGuidString);
        }

        /// <summary>
        /// Only definitions that are ExternalDefinition carry a Description to show; every other
        /// definition yields an empty string.
        /// </summary>
        public string GetParameterTooltipText(
            Parameter parameter)
        {
            if (null == parameter)
            {
                throw new ArgumentNullException(
                    "parameter");
            }
            else
            {
            }

            String parameterTooltipText =
                String.Empty;

            if (parameter.Definition is ExternalDefinition)
            {
                parameterTooltipText =
                    (parameter.Definition as ExternalDefinition).Description;
            }

            return (parameterTooltipText);
        }

        /// <summary>
        /// Same rule as the Parameter overload, for callers that hold only a Definition.
        /// </summary>
        public string GetParameterTooltipText(
            Definition definition)
        {
            if (null == definition)
            {
                throw new ArgumentNullException(
                    "definition");
            }
            else
            {
            }

            String parameterTooltipText =
                String.Empty;

            if (definition is ExternalDefinition)
            {
                parameterTooltipText =
                    (definition as ExternalDefinition).Description;
            }

            return (parameterTooltipText);
        }

        /// <summary>
        /// Thin wrapper over Parameter.UserModifiable that adds the null check.
        /// </summary>
        public bool IsUserModifiableParameter(
            Parameter parameter)
        {
            if (null == parameter)
            {
                throw new ArgumentNullException(
                    "parameter");
            }
            else
            {
            }

            return (parameter.UserModifiable);
        }

        /// <summary>
        /// A parameter counts as built in only when its definition is internal and names a
        /// BuiltInParameter other than INVALID; internal definitions reporting INVALID return
        /// false.
        /// </summary>
        public bool IsBuiltInParameter(
            Parameter parameter)
        {
            bool isBuiltInParameter = false;

            if (parameter.Definition is InternalDefinition)
            {
                InternalDefinition internalDefinition =
                    parameter.Definition as InternalDefinition;

                if (BuiltInParameter.INVALID != internalDefinition.BuiltInParameter)
                {
                    isBuiltInParameter = true;
                }
            }

            return (isBuiltInParameter);
        }

        /// <summary>
        /// Same test as IsBuiltInParameter, but it returns the enum itself, or an empty
        /// BuiltInParameter? when the test fails, so one call serves as both check and lookup.
        /// </summary>
        public BuiltInParameter? GetBuiltInParameterEnum(
          Parameter parameter)
        {
            BuiltInParameter? builtInParameter =
                new BuiltInParameter?();

            if (parameter.Definition is InternalDefinition)
            {
                InternalDefinition internalDefinition =
                    parameter.Definition as InternalDefinition;

                if (BuiltInParameter.INVALID != internalDefinition.BuiltInParameter)
                {
                    builtInParameter =
                        internalDefinition.BuiltInParameter;
                }
            }

            return (builtInParameter);
        }

        /// <summary>
        /// Resolves the category of the element that a family-type parameter points at. It returns
        /// null when the parameter has no value, the id resolves to no element, the element has no
        /// category, or any step inside the try throws.
        /// </summary>
        public BuiltInCategory? GetFamilyTypeParameterCategory(
            Autodesk.Revit.DB.Document projectDocument,
            Parameter familyTypeParameter)
        {
            Common.RegisterInstance().ValidateProjectDocument(
                projectDocument);

            if (null == familyTypeParameter)
            {
                throw new ArgumentNullException(
                    "familyTypeParameter");
            }
            else
            {
            }

            // Any other parameter type is rejected with a plain Exception before any lookup.
            if (ParameterType.FamilyType != familyTypeParameter.Definition.ParameterType)
            {
                throw new Exception("The parameter is not of Family Type");
            }

            BuiltInCategory? categoryEnum =
                new BuiltInCategory?();

            try
            {
                if (!familyTypeParameter.HasValue)
                {
                    return (categoryEnum);
                }

                // The stored value of a family-type parameter is the ElementId of the chosen type,
                // which is resolved against projectDocument below.
                ElementId familyParameterId =
                    familyTypeParameter.AsElementId();

                Element familyElement =
                    Common.RegisterInstance().GetElementByID(
                        projectDocument, 
                        familyParameterId);

                if (null != familyElement)
                {
                    if (null != familyElement.Category)
                    {
                        categoryEnum =
                            Common.RegisterInstance().
                                GetBuiltInCategoryAsEnum(
                                    familyElement);
                    }
                }
            }
            catch
            {
                // do nothing
                // this site throws an exception when the value is
                // attempted to be retrieved
            }

            return (categoryEnum);
        }

        /// <summary>
        /// Maps the definition's ParameterType enum to its row by casting the enum to Int32 and
        /// using it as the table key. For example, an enum whose integer value is 5 finds the row
        /// with ID 5, and a value with no row gives null.
        /// </summary>
        public static DashboardDS.ParameterTypeRow GetParameterTypeRow(
            Definition parameterDefinition,
            DashboardDS constantsTablesToUse = null)
        {
            if (null == parameterDefinition)
            {
                throw new ArgumentNullException(
                    "parameterDefinition");
            }
            else
            {
            }

            // A supplied DashboardDS takes precedence over the shared constants tables, which lets
            // a caller pass one dataset through several lookups.
            DashboardDS constantsTables =
                null;
            if (null != constantsTablesToUse)
            {
                constantsTables = constantsTablesToUse;
            }
            else
            {
                constantsTables =
                    Common.RegisterInstance().GetConstantsTablesDashboardDS();
            }

            return (
                constantsTables.ParameterType.FindByID(
                    (Int32)(parameterDefinition.ParameterType)));
        }

        public static DashboardDS.SpecTypeIdRow GetSpecTypeIdRow(
            Definition parameterDefinition,
            DashboardDS constantsTablesToUse = null)
        {
            if (null == parameterDefinition)
            {
                throw new ArgumentNullException(
                    "parameterDefinition");
            }
            else
            {
            }

            DashboardDS.SpecTypeIdRow specRow =
                null;

            // Goes through the ParameterType row first; no row there means no spec row, and null
            // is returned.
            DashboardDS.ParameterTypeRow typeRow =
                GetParameterTypeRow(
                    parameterDefinition,
                    constantsTablesToUse);

            if (null != typeRow)
            {
                specRow =
                    typeRow.GetSpecTypeIdRow();
            }

            return (specRow);
        }

        /// <summary>
        /// Same pattern as GetParameterTypeRow, keyed on the integer value of the definition's
        /// ParameterGroup enum.
        /// </summary>
        public static DashboardDS.ParameterGroupRow GetParameterGroupRow(
            Definition parameterDefinition,
            DashboardDS constantsTablesToUse = null)
        {
            if (null == parameterDefinition)
            {
                throw new ArgumentNullException(
                    "parameterDefinition");
            }
            else
            {
            }

            DashboardDS constantsTables =
                null;
            if (null != constantsTablesToUse)
            {
                constantsTables = constantsTablesToUse;
            }
            else
            {
                constantsTables =
                    Common.RegisterInstance().GetConstantsTablesDashboardDS();
            }

            return (
                constantsTables.ParameterGroup.FindByID(
                    (Int32)(parameterDefinition.ParameterGroup)));
        }

        public static DashboardDS.GroupTypeIdRow GetGroupTypeIdRow(
            Definition parameterDefinition,
            DashboardDS constantsTablesToUse = null)
        {
            if (null == parameterDefinition)
            {
                throw new ArgumentNullException(
                    "parameterDefinition");
            }
            else
            {
            }

            DashboardDS.GroupTypeIdRow groupTypeRow =
                null;

            // The ParameterGroup row is found first, and its ID, the integer value of the legacy
            // group enum, is then used to look up the matching GroupTypeId row.
            DashboardDS.ParameterGroupRow parameterGroupRow =
                GetParameterGroupRow(
                    parameterDefinition,
                    constantsTablesToUse);

            if (null != parameterGroupRow)
            {
                // Resolved again with the same rule as in GetParameterGroupRow, so both lookups
                // read the same dataset.
                DashboardDS constantsTables =
                    null;
                if (null != constantsTablesToUse)
                {
                    constantsTables = constantsTablesToUse;
                }
                else
                {
                    constantsTables =
                        Common.RegisterInstance().GetConstantsTablesDashboardDS();
                }

                groupTypeRow =
                    constantsTables.GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue(
                        parameterGroupRow.ID);
            }

            return (groupTypeRow);
        }

        /// <summary>
        /// Returns true for any value other than INVALID; the category argument does not affect the
        /// result.
        /// </summary>
        private bool IsBuiltInParameter(
            BuiltInCategory categoryEnum,
            BuiltInParameter builtInParameter)
        {
            if (BuiltInParameter.INVALID == builtInParameter)
            {
                return (false);
            }

            return (true);
        }
        #endregion
    }
}
