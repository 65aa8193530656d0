/*
 * Picks the filter operators a user may choose for a Revit parameter type. Yes/No parameters get
 * boolean operators directly. Every other type is first resolved to its storage type: Integer and
 * Double share the numeric operators, String and ElementId share the string operators, and
 * anything else throws.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDAL;
using System;
using System.Collections.Generic;

namespace TELBEZO.Revit.UserControls
{
    class ParameterFilterOperatorTools
    {
        internal static List<ParameterFilterOperator> 
                    GetParameterFilterOperatorsForParameterType(ParameterType ParameterType)
        {
            List<ParameterFilterOperator> ParameterFilterOperators = null;

            // Revit stores Yes/No values as integers, so this check must come before the
            // storage-type lookup or Yes/No parameters would get numeric operators.
            if (ParameterType == ParameterType.YesNo)
            {
                ParameterFilterOperators =
                    ParameterFilterOperatorUtils.GetParameterFilterOperatorsForBooleanStorageTypes();
            }
            else
            {
                //get the storage type of the parameter
                StorageType StorageType = StorageTypeFunctions.GetStorageType(ParameterType);

                switch (StorageType)
                {
                    case StorageType.Integer:
                    case StorageType.Double:
                        {
                            ParameterFilterOperators =
                             ParameterFilterOperatorUtils.GetParameterFilterOperatorsForNumericStorageTypes();

                            break;
                        }
                    case StorageType.String:
                    case StorageType.ElementId:
                        {
                            ParameterFilterOperators =
                             ParameterFilterOperatorUtils.GetParameterFilterOperatorsForStringStorageTypes();

                            break;
                        }
                    // Any other storage type, such as None, throws here, so every path either
                    // assigns a list or throws and the method never returns its initial null.
                    default:
                        {
                            throw new Exception(
                              String.Format("{0} is an unsupported parameter type or storage type." +
                                            "GetParameterFilterOperatorsForParameterType()", ParameterType.ToString()));
                        }
                }
            }
            return ParameterFilterOperators;
        }
    }
}
