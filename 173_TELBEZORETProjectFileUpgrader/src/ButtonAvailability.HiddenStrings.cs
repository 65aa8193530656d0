/*
 * Marks the add-in command as available in every Revit state.
 */
using TELBEZO.Util.EncryptionTools;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ProjectFileUpgrader
{
    class ButtonAvailability : IExternalCommandAvailability
    {
        public bool IsCommandAvailable(UIApplication e, CategorySet o)
        {
            // Returns true whatever application state or categories are passed.
            return true;
        }   // method IsCommandAvailable
    }   // Class ButtonAvailability
}   // Namespace TELBEZO.RET.ProjectFileUpgrader
