using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.FamilyLoader
{
    /// <summary>
    /// Load options that ask the user, for a family already in the Revit file, whether to overwrite its
    /// parameter values (Yes), keep them (No) or not load it (Cancel); notes whether the family was found.
    /// </summary>
    internal class FamilyLoadOptionsPrompt : IFamilyLoadOptions
    {
        private readonly string _revitFilePath;
        private readonly string _familyPath;
        private bool _familyFound;

        internal FamilyLoadOptionsPrompt(string revitFilePath, string familyPath)
        {
            _revitFilePath = revitFilePath;
            _familyPath = familyPath;
        }

        public bool OnFamilyFound(bool familyInUse, out bool overwriteParameterValues)
        {
            _familyFound = true;
            return Ask(out overwriteParameterValues);
        }

        public bool OnSharedFamilyFound(Family sharedFamily, bool familyInUse, out FamilySource source, out bool overwriteParameterValues)
        {
            _familyFound = true;
            source = FamilySource.Family;
            return Ask(out overwriteParameterValues);
        }

        internal bool WasFamilyFound() => _familyFound;

        private bool Ask(out bool overwriteParameterValues)
        {
            var answer = MessageBox.Show(
                string.Format("The family [ {0} ] already exists in [ {1} ].\n\nOverwrite its parameter values?\n" +
                              "Yes: load and overwrite. No: load and keep the values. Cancel: don't load it.", _familyPath, _revitFilePath),
                Common.ApplicationName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            overwriteParameterValues = answer == DialogResult.Yes;
            return answer != DialogResult.Cancel;
        }
    }
}
