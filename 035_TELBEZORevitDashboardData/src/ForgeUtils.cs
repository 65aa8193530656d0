/*
 * Two static helpers: one trims a type id at its last dash, the other flags null or blank ids.
 */
using System;

namespace TELBEZO.Revit.DashboardData
{
    public class ForgeUtils
    {
        public static string GetForgeTypeIDWithoutVersionNumber(string typeId)
        {
            string trimmedTypeId = typeId;
            int versionLocation = typeId.LastIndexOf("-");
            // Cuts at the last dash, so "x-1.0.0" becomes "x"; no dash (-1) or a dash only at
            // index 0 leaves the id unchanged.
            if (versionLocation > 0)
            {
                trimmedTypeId = trimmedTypeId.Substring(0, versionLocation);
            }
            return trimmedTypeId;
        }

        public static bool IsForgeTypeIdInvalid(string typeId)
        {
            if (string.IsNullOrWhiteSpace(typeId))
            {
                return true;
            }
            return false;
        }
    }
}
