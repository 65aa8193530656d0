/*
 * Makes the add-in's command available only when Revit has an active UI document that has a
 * Document.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.BIMAutomation
{
    public class ButtonAvailability : IExternalCommandAvailability
    {
        /// <summary>
        /// The selected categories are ignored, so availability depends only on whether a document
        /// is active.
        /// </summary>
        public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        {
            return IsCommandAvailableByDefault(applicationData);
        }

        private bool IsCommandAvailableByDefault(UIApplication applicationData)
        {
            return (applicationData != null)
                   && (applicationData.ActiveUIDocument != null)
                   && (applicationData.ActiveUIDocument.Document != null);
        }
    }
}
