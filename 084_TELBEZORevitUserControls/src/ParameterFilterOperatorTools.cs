using System;
using System.Collections.Generic;
using TELBEZO.Revit.DashboardDAL;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.UserControls
{
    internal class ParameterFilterOperatorTools
    {
        /// <summary>
        /// This function returns the filter operators that fit the data type of the parameter
        /// provided in the method parameters.
        /// </summary>
        /// <param name="propId">The data type id of the parameter.</param>
        /// <returns>A list of filter operators that fit the data type, or the string operators when no
        /// data type is provided.</returns>
        internal static List<ParameterFilterOperator> GetFilterOperatorsBasedOnPropId(ForgeTypeId propId)
        {
            // With no data type to go on, the text operators are the fallback.
            if (propId == null) return ParameterFilterOperatorUtils.GetParameterFilterOperatorsForStringStorageTypes();

            List<ParameterFilterOperator> operators = null;

            // Yes/no parameters are stored as integers, so this check must come before the
            // storage-type switch or they would get the numeric operators instead of the boolean
            // ones.
            if (propId == SpecTypeId.Boolean.YesNo)
            {
                operators = ParameterFilterOperatorUtils.GetParameterFilterOperatorsForBooleanStorageTypes();
            }
            else
            {
                var storageType = StorageTypeFunctions.GetStorageType(propId);

                switch (storageType)
                {
                    case StorageType.Double:
                    case StorageType.Integer:
                        operators = ParameterFilterOperatorUtils.GetParameterFilterOperatorsForNumericStorageTypes();
                        break;
                    case StorageType.String:
                    // Element references are filtered with the text operators, the same as plain
                    // text.
                    case StorageType.ElementId:
                        operators = ParameterFilterOperatorUtils.GetParameterFilterOperatorsForStringStorageTypes();
                        break;
                    // Any other storage type, including None, has no matching operator set and
                    // stops the filter with an error naming the data type.
                    default:
                        throw new Exception(string.Format(Messages.StorageTypeIsNotDefined, propId.ToString()));
                }
            }

            return operators;
        }
    }
}
