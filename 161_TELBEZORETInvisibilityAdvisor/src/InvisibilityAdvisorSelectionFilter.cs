using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	internal class InvisibilityAdvisorSelectionFilter : ISelectionFilter
	{
		/// <summary>
		/// Shared by all instances and set once in the static constructor; each element is checked
		/// against the document it belongs to.
		/// </summary>
		private static ElementFilter _ef;
		private static Autodesk.Revit.DB.Document _doc;
		public bool AllowElement(Element element)
		{
			// Elements without a category are rejected before the filter is consulted.
			return element.Category != null && _ef.PassesFilter(element.Document, element.Id);
		}
		public bool AllowReference(Reference refer, XYZ point)
		{
			// Rejects every reference, so only whole elements can be picked.
			return false;
		}
		static InvisibilityAdvisorSelectionFilter()
		{
			_ef = InvisibilityHelper.GetElementClassAndCategoryFilter();
			_doc = Common.GetUIDocument(false).Document;
		}
	}
}
