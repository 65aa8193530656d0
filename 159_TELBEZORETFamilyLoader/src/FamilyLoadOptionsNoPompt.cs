using Autodesk.Revit.DB;

namespace TELBEZO.RET.FamilyLoader
{
    /// <summary>
    /// Load options that ask nothing: a family already in the project is reloaded, its parameter values
    /// overwritten as chosen up front; notes whether the family was found.
    /// </summary>
    internal class FamilyLoadOptionsNoPompt : IFamilyLoadOptions
    {
        private readonly bool _overwriteParameterValues;
        private bool _familyFound;

        internal FamilyLoadOptionsNoPompt(bool overwriteParameterValues)
        {
            _overwriteParameterValues = overwriteParameterValues;
        }

        public bool OnFamilyFound(bool familyInUse, out bool overwriteParameterValues)
        {
            _familyFound = true;
            overwriteParameterValues = _overwriteParameterValues;
            return true;
        }

        public bool OnSharedFamilyFound(Family sharedFamily, bool familyInUse, out FamilySource source, out bool overwriteParameterValues)
        {
            _familyFound = true;
            source = FamilySource.Family;
            overwriteParameterValues = _overwriteParameterValues;
            return true;
        }

        internal bool WasFamilyFound() => _familyFound;
    }
}
