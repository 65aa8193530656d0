/*
 * Maps a Revit spec type identifier to the StorageType that parameters of that spec use. Fixed
 * spec identifiers are tested first in a chain of branches. Anything unmatched is looked up in the
 * dashboard data set, where a spec with at least one unit type row counts as a measured double. A
 * spec that no branch resolves ends in an exception, so callers get either a storage type or a
 * throw, never a default.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using System;
using System.Linq;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Class method for getting the Revit Storage Type of a parameter.
    /// </summary>
    public class StorageTypeFunctions
    {
        public static StorageType GetStorageType(ForgeTypeId specTypeId)
        {
            // A null spec returns ElementId at once, before the data set is fetched.
            if (specTypeId == null)
            {
                return StorageType.ElementId;
            }

            // Stays null until a branch picks a type; still being null after the chain is what
            // triggers the throw below.
            StorageType? result = null;
            DashboardDS dashboardDS = Common.GetDashboardDataSet();
            if (specTypeId == SpecTypeId.Boolean.YesNo ||
                specTypeId == SpecTypeId.Int.Integer ||
                specTypeId == SpecTypeId.Int.NumberOfPoles)
            {
                result = StorageType.Integer;
            }
            else if (specTypeId == SpecTypeId.Number)
            {
                result = StorageType.Double;
            }
            else if (string.IsNullOrWhiteSpace(specTypeId.TypeId) == true ||
                    specTypeId == SpecTypeId.Reference.Material ||
                    specTypeId == SpecTypeId.Reference.Image ||
                    specTypeId == SpecTypeId.Reference.LoadClassification)
            {
                result = StorageType.ElementId;
            }
            else if (specTypeId == SpecTypeId.String.Text ||
                    specTypeId == SpecTypeId.String.MultilineText ||
                    specTypeId == SpecTypeId.String.Url)
            {
                result = StorageType.String;
            }
            else if (Category.IsBuiltInCategory(specTypeId) == true)
            {
                result = StorageType.ElementId;
            }
            else
            {
                DashboardDS.SpecTypeIdRow specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(specTypeId);
                if (specTypeIdRow != null)
                {
                    // A spec row with unit types counts as a measured value; a row with none
                    // leaves result null, so the method throws.
                    if (specTypeIdRow.GetUnitTypeIdRows().Count() > 0)
                    {
                        result = StorageType.Double;
                    }
                }
            }

            // displayName prefers the data set's display name and falls back to the raw TypeId
            // when the spec has no row.
            if (result == null)
            {
                string displayName = "Unknown";
                DashboardDS.SpecTypeIdRow specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(specTypeId);
                if (specTypeIdRow != null)
                {
                    displayName = specTypeIdRow.DisplayName;
                } 
                else
                {
                    displayName = specTypeId.TypeId;
                }
                throw new System.Exception(String.Format("StorageType.GetStorageType.InvalidSpecTypeId", (object)displayName));
            }
            return (StorageType)result;
        }
    }
}
