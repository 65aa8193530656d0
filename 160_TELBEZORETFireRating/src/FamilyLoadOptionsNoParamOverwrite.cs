/*
 * Lets Revit reload an existing family without overwriting its parameter values, and records in a
 * static flag that the family was already present.
 */
using Autodesk.Revit.DB;

namespace TELBEZO.RET.FireRating
{
    class FamilyLoadOptionsNoParamOverwrite : IFamilyLoadOptions
    {
        /// <summary>
        /// Set by both callbacks and never cleared in this class.
        /// </summary>
        internal static bool FamilyFound;

        bool IFamilyLoadOptions.OnFamilyFound(bool familyInUse, out bool overwriteInUse)
        {
            FamilyFound = true;
            overwriteInUse = false;
            return true;
        }

        bool IFamilyLoadOptions.OnSharedFamilyFound(Family sharedFamily, bool familyInUse, out FamilySource source, out bool overwriteInUse)
        {
            FamilyFound = true;
            // Keeps the project's copy of a shared nested family.
            source = FamilySource.Project;
            overwriteInUse = false;
            return true;
        }
    }
}
