/*
 * Enables the command only while there is an active UI document with a document behind it; the
 * selected categories are ignored.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.SheetAssistant
{
	internal class ButtonAvailability : IExternalCommandAvailability
	{
		public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
		{
			return ActiveDocumentAvailable(applicationData);
		}

		private bool ActiveDocumentAvailable(UIApplication applicationData)
		{
			// The checks short-circuit, so a null application returns false.
			return applicationData != null && applicationData.ActiveUIDocument != null && applicationData.ActiveUIDocument.Document != null;
		}
	}
}
