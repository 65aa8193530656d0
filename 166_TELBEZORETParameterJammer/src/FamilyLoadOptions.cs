/*
 * Answers Revit's callbacks when a loaded family already exists in the project, so that the load
 * always goes ahead.
 */
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ParameterJammer
{
    class FamilyLoadOptions : IFamilyLoadOptions
    {
        public bool OnFamilyFound(bool theFamilyAlreadyExistsInTheDocument, out bool theSourceFilesShouldOverwriteExistingFiles)
        {
            theSourceFilesShouldOverwriteExistingFiles = false;
            // Returning true lets the load continue; the false out value leaves existing parameter
            // values unchanged.
            return true;
        }

        public bool OnSharedFamilyFound(Family sharedFamily, bool familyAlreadyExistsInTheDocument, out FamilySource source, out bool overwriteParameterValues)
        {
            source = FamilySource.Family;                                     //Family loaded and overwrite the existing one
            overwriteParameterValues = false;
            return true;
        }
    }
}
